/*
 * Code-behind for the compact main window, which exposes the main view model as MainVM and builds
 * its XAML content only outside design mode.
 */
using LanvoRix;
using JalbeNex;
using DorleZo;
using DevExpress.Xpf.Map;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 메인 화면
    /// </summary>
    public partial class MainWindowMiniView : MainWindowBase
    {
        /// <summary>
        /// 메인 화면 뷰 모델
        /// </summary>
        public ViewModelMain MainVM { get; private set; }
        public MainWindowMiniView()
        {
            // Assigned before the design-mode check, so MainVM is set even when the designer skips
            // InitializeComponent.
            MainVM = ViewModelMain.Instance;

            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
