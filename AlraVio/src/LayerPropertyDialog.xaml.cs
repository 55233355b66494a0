/*
 * Code-behind for the layer property dialog window. It only builds the XAML-defined content and
 * adds no logic of its own.
 */
using LanvoRix;
using FensaTia;
using AlraVio;
using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace AlraVio
{
    /// <summary>
    /// LayerPropertyDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LayerPropertyDialog : DialogWindowBase
    {
        public LayerPropertyDialog()
        {
            this.InitializeComponent();
        }
    }
}
