/*
 * Copies the text of two password boxes into the view model, because PasswordBox.Password cannot
 * be data-bound.
 */
using System.Windows;
using System.Windows.Controls;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 사용자 등록 View
/// </summary>
public partial class SystemConfigManagementUserRegisterView : UserControl
{
    public SystemConfigManagementUserRegisterView()
    {
        this.InitializeComponent();
    }

    private void UserPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
        // Does nothing when the DataContext is null or of any other type.
        if (DataContext is SystemConfigManagementUserRegisterViewModel vm) vm.UserPassword = UserPasswordBox.Password;
    }

    private void UserPasswordConfirmBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
        // Same pattern for the confirmation box, feeding UserPasswordConfirm.
        if (DataContext is SystemConfigManagementUserRegisterViewModel vm) vm.UserPasswordConfirm = UserPasswordConfirmBox.Password;
    }
}
