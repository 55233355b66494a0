/*
 * Dialog code-behind deriving from DialogWindowBase; the constructor only loads the dialog's XAML
 * content.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// RemoteUnitWorkManTargetManagementOverallDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RemoteUnitWorkManTargetManagementOverallDialog : DorleZo.DialogWindowBase
    {
        public RemoteUnitWorkManTargetManagementOverallDialog()
        {
            // Builds the dialog's XAML-declared elements and hooks up any events the markup names.
            InitializeComponent();
        }
    }
}
