/*
 * Dialog deriving from DialogWindowBase that loads its XAML content only when it is not running in
 * a designer.
 */
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// RegisterProjectProhibitedReasonDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RegisterProjectProhibitedReasonDialog : DorleZo.DialogWindowBase
    {
        public RegisterProjectProhibitedReasonDialog()
        {
            // In a designer the constructor returns early, so the XAML content is not loaded
            // there.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
