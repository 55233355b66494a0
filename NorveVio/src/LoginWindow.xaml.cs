/*
 * Login window code-behind: copies the typed password into the login view model and logs load,
 * unload and first render with the data context's type name. On first render it also closes any
 * splash window the application still holds. Each handler catches its own exceptions and logs
 * their type, message and stack trace at error level instead of letting them escape.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using LanvoRix;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// LoginWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LoginWindow : MainWindowBase
    {
		public LoginWindow()
        {
            // In design mode nothing from the XAML is loaded, because InitializeComponent is
            // skipped.
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;
            
            InitializeComponent();
        }
		
		/// <summary>
		/// The password box hands what is typed to the view model's UserPassword, which the login reads.
		/// </summary>
		void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
		{
			// If the data context is not a LoginViewModel, or is null, the typed password is
			// dropped and nothing is stored.
			if (DataContext is LoginViewModel vm)
				vm.UserPassword = ((PasswordBox)sender).Password;
		}

		#region window event handler
        void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LogUtil.AddLog( $"[Window Loaded] {DataContext?.GetType()?.Name}", LogType.DEBUG, LogSrcType.PC );
            }
            catch( Exception ex )
            {
                LogUtil.AddLog( $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC );
            }
        }
		void LayoutRoot_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LogUtil.AddLog( $"[Window UnLoaded] {DataContext?.GetType()?.Name}", LogType.DEBUG, LogSrcType.PC );
            }
            catch( Exception ex )
            {
                LogUtil.AddLog( $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC );
            }
        }
        void LayoutRoot_ContentRendered(object sender, EventArgs e)
        {
            try
            {
                LogUtil.AddLog( $"[Window ContentRendered] {DataContext?.GetType()?.Name}", LogType.DEBUG, LogSrcType.PC );
                // Both windows must exist; setting SplashMainWindow to null afterwards keeps a
                // second render from closing it again.
                if( App.Current.SplashMainWindow != null && App.Current.MainWindow != null )
                {
                    LogUtil.AddLog( $"SplashMainWindow is Alive. Disposing  SplashMainWindow...", LogType.WARN, LogSrcType.PC );
                    App.Current.SplashMainWindow?.Close();
                    App.Current.SplashMainWindow = null;
                }
            }
            catch( Exception ex )
            {
                LogUtil.AddLog( $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC );
            }
        }
        #endregion
    }
}
