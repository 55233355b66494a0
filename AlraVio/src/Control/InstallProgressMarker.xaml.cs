/*
 * Map marker for an install-progress item. After the control loads, it starts a blinking
 * storyboard when its InstallProgress data is flagged as the last point and its work time is later
 * than one hour ago.
 */
using LanvoRix;
using AlraVio;
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace AlraVio.Control
{
    /// <summary>
    /// InstallProgressMarker.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class InstallProgressMarker : UserControl
    {
        #region [Constructor]

        public InstallProgressMarker()
        {
            InitializeComponent();

            // The check runs on each Loaded only. A DataContext that changes after loading is not
            // re-evaluated.
            this.Loaded += CustomElementControl_Loaded;
        }

        #endregion
        
        #region [EventHandler]

        private void CustomElementControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext == null)
                return;

            // 현재시간 바로 전,후의 시공마커는 깜빡임 효과를 넣어준다.
            if (this.DataContext as InstallProgress is InstallProgress temp)
            {
                string strInstallTime = temp.WorkDate;

                // A plain string comparison orders times correctly only because both sides use the
                // fixed-width 14-digit yyyyMMddHHmmss form. A WorkDate one minute after the
                // threshold compares greater than it.
                if (strInstallTime.CompareTo(DateTime.Now.AddHours(-1.0d).ToString("yyyyMMddHHmmss")) > 0 && temp.IsLastPoint == true)
                {
                    // 비동기
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // The lookup needs a "VisibilityAnimation" storyboard in this control's
                        // resources. Queuing at Render priority starts it after the current load
                        // pass.
                        var storyboard = ((Storyboard)this.Resources["VisibilityAnimation"]);
                        storyboard.Begin();
                    }), System.Windows.Threading.DispatcherPriority.Render);
                }
            }
        }
        #endregion
    }
}
