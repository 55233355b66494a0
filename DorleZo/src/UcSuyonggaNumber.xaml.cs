/*
 * Defines a user control that exposes, as dependency properties, a SuyonggaNumber string with its
 * input count and group count, a CustomerSite of type ServerCode with a change callback, a contact
 * phone number, four visibility flags for contact and query items, and three commands for those
 * queries. The code-behind only stores these values; the constructor loads the control's XAML
 * content except when running in a designer.
 */
using LanvoRix;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
    /// <summary>
    /// Interaction logic for UcSuyonggaNumber.xaml
    /// </summary>
    public partial class UcSuyonggaNumber : UserControl
    {
        /// <summary>
        /// Defaults to null, not an empty string, so a binding target sees null until a number is
        /// set.
        /// </summary>
        public static readonly DependencyProperty SuyonggaNumberProperty = DependencyProperty.Register(nameof(SuyonggaNumber), typeof(string), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Both counts default to 0 and have no validation or coerce callback, so zero or negative
        /// values are stored as given.
        /// </summary>
        public static readonly DependencyProperty SuyonggaNumberCountProperty = DependencyProperty.Register(nameof(SuyonggaNumberCount), typeof(int), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(0));
        public static readonly DependencyProperty SuyonggaNumberGroupCountProperty = DependencyProperty.Register(nameof(SuyonggaNumberGroupCount), typeof(int), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(0));

        /// <summary>
        /// The default site is ServerCode.NONE. OnCustomerSiteChanged runs on every change, including
        /// the first set from XAML, but not for the default value itself.
        /// </summary>
        public static readonly DependencyProperty CustomerSiteProperty = DependencyProperty.Register(nameof(CustomerSite), typeof(ServerCode), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(ServerCode.NONE, OnCustomerSiteChanged));

        // 연락처 전화번호
        public static readonly DependencyProperty ContactPhoneNumberProperty = DependencyProperty.Register(nameof(ContactPhoneNumber), typeof(string), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata("000-000-0000"));
        // Visible 연락처 전화번호
        public static readonly DependencyProperty IsVisibleContactPhoneNumberProperty = DependencyProperty.Register(nameof(IsVisibleContactPhoneNumber), typeof(bool), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(true));
        // Visible 연락처 카카오톡 문의
        public static readonly DependencyProperty IsVisibleKakaoTalkQueryProperty = DependencyProperty.Register(nameof(IsVisibleKakaoTalkQuery), typeof(bool), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(true));
        // Visible 화면선정 문의
        public static readonly DependencyProperty IsVisibleCaptureQueryProperty = DependencyProperty.Register(nameof(IsVisibleCaptureQuery), typeof(bool), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(true));
        // Visible 유지보수 문의
        public static readonly DependencyProperty IsVisibleTechSupportQueryProperty = DependencyProperty.Register(nameof(IsVisibleTechSupportQuery), typeof(bool), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(true));

        /// <summary>
        /// The three commands default to null and are only stored here; nothing in this class
        /// executes them or checks CanExecute.
        /// </summary>
        public static readonly DependencyProperty KakaoTalkQueryCommandProperty = DependencyProperty.Register(nameof(KakaoTalkQueryCommand), typeof(ICommand), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty CaptureQueryCommandProperty = DependencyProperty.Register(nameof(CaptureQueryCommand), typeof(ICommand), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty TechSupportQueryCommandProperty = DependencyProperty.Register(nameof(TechSupportQueryCommand), typeof(ICommand), typeof(UcSuyonggaNumber), new FrameworkPropertyMetadata(null));

        public UcSuyonggaNumber()
        {
            // In a designer the constructor returns before InitializeComponent, so the control's
            // XAML content is not loaded and its named elements stay null; the dependency
            // properties still work because they are registered statically.
            if (DesignerProperties.GetIsInDesignMode(this) == true)
            {
                return;
            }

            // Outside a designer this loads the control's XAML content, and it must run before any
            // named element from that content is touched.
            this.InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        // 수용기호
        public string SuyonggaNumber
        {
            // A null value casts to a null string, so reading before any set returns null.
            get => (string)GetValue(SuyonggaNumberProperty);
            set => SetValue(SuyonggaNumberProperty, value);
        }

        // 수용기호 입력갯수
        public int SuyonggaNumberCount
        {
            // Reading before any set returns the registered default 0, never null, because int is
            // a value type.
            get => (int)GetValue(SuyonggaNumberCountProperty);
            set => SetValue(SuyonggaNumberCountProperty, value);
        }

        // 수용기호 구분 갯수
        public int SuyonggaNumberGroupCount
        {
            get => (int)GetValue(SuyonggaNumberGroupCountProperty);
            set => SetValue(SuyonggaNumberGroupCountProperty, value);
        }

        private static void OnCustomerSiteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        // 지사
        public ServerCode CustomerSite
        {
            get => (ServerCode)GetValue(CustomerSiteProperty);
            set => SetValue(CustomerSiteProperty, value);
        }
        // 연락처 전화번호
        public string ContactPhoneNumber
        {
            // Until set, this returns the fixed "000-000-0000" literal from the registration
            // rather than null or an empty string.
            get => (string)GetValue(ContactPhoneNumberProperty);
            set => SetValue(ContactPhoneNumberProperty, value);
        }
        // Visible 연락처 전화번호
        public bool IsVisibleContactPhoneNumber
        {
            // All four visibility flags default to true, so each reads true until a caller sets it
            // to false.
            get => (bool)GetValue(IsVisibleContactPhoneNumberProperty);
            set => SetValue(IsVisibleContactPhoneNumberProperty, value);
        }

        // Visible 연락처 카카오톡 문의
        public bool IsVisibleKakaoTalkQuery
        {
            get => (bool)GetValue(IsVisibleKakaoTalkQueryProperty);
            set => SetValue(IsVisibleKakaoTalkQueryProperty, value);
        }
        // Visible 화면선정 문의
        public bool IsVisibleCaptureQuery
        {
            get => (bool)GetValue(IsVisibleCaptureQueryProperty);
            set => SetValue(IsVisibleCaptureQueryProperty, value);
        }
        // Visible 유지보수 문의
        public bool IsVisibleTechSupportQuery
        {
            get => (bool)GetValue(IsVisibleTechSupportQueryProperty);
            set => SetValue(IsVisibleTechSupportQueryProperty, value);
        }
        // 연락처 카카오톡 문의
        public ICommand KakaoTalkQueryCommand
        {
            get => (ICommand)GetValue(KakaoTalkQueryCommandProperty);
            set => SetValue(KakaoTalkQueryCommandProperty, value);
        }
        // 연락처 화면선정 문의
        public ICommand CaptureQueryCommand
        {
            get => (ICommand)GetValue(CaptureQueryCommandProperty);
            set => SetValue(CaptureQueryCommandProperty, value);
        }
        // 유지보수 문의
        public ICommand TechSupportQueryCommand
        {
            get => (ICommand)GetValue(TechSupportQueryCommandProperty);
            set => SetValue(TechSupportQueryCommandProperty, value);
        }
    }

}
