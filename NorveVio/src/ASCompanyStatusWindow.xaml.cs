/*
 * Code-behind for a main window on MainWindowBase whose constructor loads its XAML except in
 * design mode.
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
    /// ASCompanyStatusWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ASCompanyStatusWindow : MainWindowBase
    {
        public ASCompanyStatusWindow()
        {
            // Design-time instances stay empty of XAML content.
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }

    }
}
