/*
 * Code-behind for a window derived from MainWindowBase whose constructor builds the XAML-defined
 * content at run time but not in a designer.
 */
using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using ObvoTo;
using AlraVio;
using DorleZo;
using FenteTro;
using DevExpress.Xpf.Map;

namespace NorveVio
{
    /// <summary>
    /// CommunicationTestOverallWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CommunicationTestOverallWindow : MainWindowBase
    {
        public CommunicationTestOverallWindow()
        {
            // Returning early here leaves the window's XAML content unbuilt in the designer view.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
