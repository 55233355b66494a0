/*
 * Provides a WPF window base for main windows, with slots for a title bar header, a subtitle bar,
 * a header, a footer and a full-window overlay, each as a content object paired with a
 * DataTemplate, plus heights, title visibility and flags for six caption buttons. As in
 * DialogWindowBase, the static constructor keys the default style to this type. When the template
 * is applied, the element named PART_TitleBar is kept in _titleBar, and unloading clears it again,
 * so the field holds a part only while the window is loaded with a template that supplies one.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// The attribute tells designers and template authors that a FrameworkElement named
    /// PART_TitleBar is expected; WPF does not enforce it, and a template without the part only
    /// leaves _titleBar null.
    /// </summary>
    [TemplatePart(Name = "PART_TitleBar", Type = typeof(FrameworkElement))]
    public class MainWindowBase : WindowBase
    {
        /// <summary>
        /// Null before OnApplyTemplate runs, when the template lacks the part or it is not a
        /// FrameworkElement, and after Unloaded; any code that reads it has to allow for null.
        /// </summary>
        private FrameworkElement _titleBar;

        // Property = Dependency Property

        
        public static readonly DependencyProperty TitleBarHeaderProperty = DependencyProperty.Register(nameof(TitleBarHeader), typeof(object), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// Content and template come in pairs, in the manner of ContentControl's Content and
        /// ContentTemplate, so a template can hand both to one ContentPresenter: the object is the
        /// data and the DataTemplate decides how it is drawn.
        /// </summary>
        public static readonly DependencyProperty TitleBarHeaderTemplateProperty = DependencyProperty.Register(nameof(TitleBarHeaderTemplate), typeof(DataTemplate), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));


        /// <summary>
        /// Registered with MainWindowBase as owner, so it is a different property from
        /// DialogWindowBase.SubTitleBar; the same name may be registered twice only because the
        /// owner types differ.
        /// </summary>
        public static readonly DependencyProperty SubTitleBarProperty = DependencyProperty.Register(nameof(SubTitleBar), typeof(object), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty SubTitleBarTemplateProperty = DependencyProperty.Register(nameof(SubTitleBarTemplate), typeof(DataTemplate), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));


        /// <summary>
        /// The default must be a Visibility value, not a bool, and the property reads Collapsed
        /// until a window sets it to Visible.
        /// </summary>
        public static readonly DependencyProperty TitleVisibilityProperty = DependencyProperty.Register(nameof(TitleVisibility), typeof(Visibility), typeof(MainWindowBase), new FrameworkPropertyMetadata(Visibility.Collapsed));


        /// <summary>
        /// A main window starts with an 80 unit header, taller than the 50 used by
        /// DialogWindowBase, while the footer keeps 50.
        /// </summary>
        public static readonly DependencyProperty HeaderHeightProperty = DependencyProperty.Register(nameof(HeaderHeight), typeof(double), typeof(MainWindowBase), new FrameworkPropertyMetadata(80.0));
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(nameof(Header), typeof(object), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register(nameof(HeaderTemplate), typeof(DataTemplate), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));


        public static readonly DependencyProperty FooterHeightProperty = DependencyProperty.Register(nameof(FooterHeight), typeof(double), typeof(MainWindowBase), new FrameworkPropertyMetadata(50.0));
        public static readonly DependencyProperty FooterProperty = DependencyProperty.Register(nameof(Footer), typeof(object), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty FooterTemplateProperty = DependencyProperty.Register(nameof(FooterTemplate), typeof(DataTemplate), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));


        public static readonly DependencyProperty AllOverlayProperty = DependencyProperty.Register(nameof(AllOverlay), typeof(object), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty AllOverlayTemplateProperty = DependencyProperty.Register(nameof(AllOverlayTemplate), typeof(DataTemplate), typeof(MainWindowBase), new FrameworkPropertyMetadata(null));

        // RestoreButton 보이기 여부
        public static readonly DependencyProperty ShowRestoreButtonProperty = DependencyProperty.Register(nameof(ShowRestoreButton), typeof(bool), typeof(MainWindowBase), new FrameworkPropertyMetadata(true));
        // MinimizationButton 보이기 여부
        public static readonly DependencyProperty ShowMinimizeButtonProperty = DependencyProperty.Register(nameof(ShowMinimizeButton), typeof(bool), typeof(MainWindowBase), new FrameworkPropertyMetadata(true));
        // MaximizationButton 보이기 여부
        public static readonly DependencyProperty ShowMaximizeButtonProperty = DependencyProperty.Register(nameof(ShowMaximizeButton), typeof(bool), typeof(MainWindowBase), new FrameworkPropertyMetadata(true));
        // CloseButton 보이기 여부
        public static readonly DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register(nameof(ShowCloseButton), typeof(bool), typeof(MainWindowBase), new FrameworkPropertyMetadata(true));
        // FullScreenButton 보이기 여부
        public static readonly DependencyProperty ShowFullScreenButtonProperty = DependencyProperty.Register(nameof(ShowFullScreenButton), typeof(bool), typeof(MainWindowBase), new FrameworkPropertyMetadata(false));
        // MiniViewButton 보이기 여부
        public static readonly DependencyProperty ShowMiniViewButtonProperty = DependencyProperty.Register(nameof(ShowMiniViewButton), typeof(bool), typeof(MainWindowBase), new FrameworkPropertyMetadata(false));

        static MainWindowBase()
        {
            // Same override as in DialogWindowBase: the default style key becomes
            // typeof(MainWindowBase), so a style keyed to this type applies instead of one
            // inherited from the base type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MainWindowBase), new FrameworkPropertyMetadata(typeof(MainWindowBase)));

        }

        public MainWindowBase()
        {
            this.Unloaded += MainWindowBase_Unloaded;
            this.StateChanged += MainWindowBase_StateChanged;
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // GetTemplateChild returns null when the template has no element of that name, and the
            // as cast gives null when the element is not a FrameworkElement, so either case leaves
            // _titleBar null without throwing.
            _titleBar = GetTemplateChild("PART_TitleBar") as FrameworkElement;
        }

        private void MainWindowBase_Unloaded(object sender, RoutedEventArgs e)
        {
            // Dropping the reference here means the field stays null after the window leaves the
            // tree until a later OnApplyTemplate call sets it again.
            _titleBar = null;
        }
        private void MainWindowBase_StateChanged(object sender, System.EventArgs e)
        {
        }


        public object TitleBarHeader
        {
            get => GetValue(TitleBarHeaderProperty);
            set => SetValue(TitleBarHeaderProperty, value);
        }
        public DataTemplate TitleBarHeaderTemplate
        {
            get => (DataTemplate)GetValue(TitleBarHeaderTemplateProperty);
            set => SetValue(TitleBarHeaderTemplateProperty, value);
        }
        public object SubTitleBar
        {
            get => GetValue(SubTitleBarProperty);
            set => SetValue(SubTitleBarProperty, value);
        }
        public DataTemplate SubTitleBarTemplate
        {
            get => (DataTemplate)GetValue(SubTitleBarTemplateProperty);
            set => SetValue(SubTitleBarTemplateProperty, value);
        }
        public Visibility TitleVisibility
        {
            get => (Visibility)base.GetValue(TitleVisibilityProperty);
            set => SetValue(TitleVisibilityProperty, value);
        }
        public double HeaderHeight
        {
            get => (double)GetValue(HeaderHeightProperty);
            set => SetValue(HeaderHeightProperty, value);
        }
        public object Header
        { 
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value); 
        }
        public DataTemplate HeaderTemplate
        { 
            get => (DataTemplate)GetValue(HeaderTemplateProperty);
            set => SetValue(HeaderTemplateProperty, value); 
        }

        public double FooterHeight
        {
            get => (double)GetValue(FooterHeightProperty);
            set => SetValue(FooterHeightProperty, value);
        }
        public object Footer
        {
            get => GetValue(FooterProperty);
            set => SetValue(FooterProperty, value);
        }
        public DataTemplate FooterTemplate
        { 
            get => (DataTemplate)GetValue(FooterTemplateProperty);
            set => SetValue(FooterTemplateProperty, value); 
        }
        public object AllOverlay
        {
            get => GetValue(AllOverlayProperty); 
            set => SetValue(AllOverlayProperty, value);
        }

        public DataTemplate AllOverlayTemplate
        {
            get => (DataTemplate)GetValue(AllOverlayTemplateProperty); 
            set => SetValue(AllOverlayTemplateProperty, value);
        }


        // RestoreButton 보이기 여부
        public bool ShowRestoreButton
        {
            get => (bool)GetValue(ShowRestoreButtonProperty);
            set => SetValue(ShowRestoreButtonProperty, value);
        }
        // MinimizationButton 보이기 여부
        public bool ShowMinimizeButton
        {
            get => (bool)GetValue(ShowMinimizeButtonProperty);
            set => SetValue(ShowMinimizeButtonProperty, value);
        }
        // MaximizationButton 보이기 여부
        public bool ShowMaximizeButton
        {
            get => (bool)GetValue(ShowMaximizeButtonProperty);
            set => SetValue(ShowMaximizeButtonProperty, value);
        }
        // CloseButton 보이기 여부
        public bool ShowCloseButton
        {
            get => (bool)GetValue(ShowCloseButtonProperty);
            set => SetValue(ShowCloseButtonProperty, value);
        }
        // FullScreenButton 보이기 여부
        public bool ShowFullScreenButton
        {
            get => (bool)GetValue(ShowFullScreenButtonProperty);
            set => SetValue(ShowFullScreenButtonProperty, value);
        }
        // MiniViewButton 보이기 여부
        public bool ShowMiniViewButton
        {
            get => (bool)GetValue(ShowMiniViewButtonProperty);
            set => SetValue(ShowMiniViewButtonProperty, value);
        }
    }
}
