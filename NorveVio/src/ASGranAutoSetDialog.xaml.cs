/*
 * Code-behind for a dialog on DialogWindowBase; all its content comes from the XAML loaded in the
 * constructor.
 */
using DorleZo;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// ASGranAutoSetDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ASGranAutoSetDialog : DialogWindowBase
    {
        public ASGranAutoSetDialog()
        {
            // Design mode returns before the XAML loads.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }


    }
}
