/*
 * Shows the authentication window and, once its content first renders, closes the splash window
 * the application still holds and clears that reference so the check does not fire again. Errors
 * there are logged at error level, not rethrown.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using LanvoRix;
using DorleZo;

namespace NorveVio
{
    /// <summary>
    /// AuthenticationWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AuthenticationWindow : MainWindowBase
	{
		public AuthenticationWindow()
        {
            // In the designer the constructor returns before InitializeComponent, so the XAML
            // content is not built there.
            if( DesignerProperties.GetIsInDesignMode( this ) )
                return;
            
            InitializeComponent();            
        }
		
		#region window event handler
        void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {

		}
		void LayoutRoot_Unloaded(object sender, RoutedEventArgs e)
        {

        }
        void LayoutRoot_ContentRendered(object sender, EventArgs e)
        {
            try
            {
                LogUtil.AddLog( $"[Window ContentRendered] {DataContext?.GetType()?.Name}", LogType.DEBUG, LogSrcType.PC );
                // The splash is closed only when a main window already exists as well as the
                // splash.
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
