/*
 * Shows a StateLevel value as a status indicator with a text label. Text is derived from State by
 * asking the StateLevel value for its NAME display attribute, once when the template is applied
 * and again in OnStateChanged whenever State changes. TooltipText and TextVisible are plain
 * settings for the layout to bind to; no code here reads them.
 */
using System.Windows;
using System.Windows.Controls;

using LanvoRix;

namespace DorleZo
{
    /// <summary>
    /// UcLED.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UcLED : UserControl
    {
        #region Constructors..................................................
        public UcLED()
        {
            this.InitializeComponent();
        }
        #endregion Constructors...............................................

        /// <summary>
        /// Sets Text from the current State. This is needed because OnStateChanged only fires on a
        /// change, so a State left at its default OFF would otherwise never fill in Text.
        /// </summary>
        public override void OnApplyTemplate() 
        {
            base.OnApplyTemplate();
            // Reads whatever State holds at this point, so a State set in markup before the
            // template is applied is also shown.
            this.Text = State.GetDisplayAttributeInfo(DisplayAttrType.NAME);
        }
        #region Event.........................................................
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }
        #endregion Event......................................................

        #region PropertyChanged...............................................
        /// <summary>
        /// Runs on each real change of State; because it is static, it gets the instance through d.
        /// </summary>
        private static void OnStateChanged(
            DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (d is UcLED control)
            {
                // The cast cannot fail, because StateProperty is registered with type StateLevel
                // and so NewValue always holds a StateLevel.
                StateLevel value = (StateLevel)e.NewValue;
                // Overwrites Text on every State change, so a Text set directly by the host lasts
                // only until State changes next.
                control.Text = value.GetDisplayAttributeInfo( DisplayAttrType.NAME);
            }
        }
        #endregion PropertyChanged............................................

        #region Dependency Properties Of Members.............................
        /// <summary>
        /// Defaults to StateLevel.OFF. Setting the same value again does not call OnStateChanged.
        /// </summary>
        public static readonly DependencyProperty StateProperty = 
            DependencyProperty.Register( 
                nameof(State), 
                typeof(StateLevel), 
                typeof(UcLED),
                new FrameworkPropertyMetadata(
                    StateLevel.OFF, 
                    new PropertyChangedCallback(OnStateChanged)));

        public StateLevel State 
        {
            get { return (StateLevel)GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// The metadata has no default value, so Text starts as null for a string property until
        /// OnApplyTemplate or OnStateChanged fills it in.
        /// </summary>
        public static readonly DependencyProperty TextProperty = 
            DependencyProperty.Register( 
                nameof(Text), 
                typeof(string), 
                typeof(UcLED),
                new FrameworkPropertyMetadata());

        public string Text 
        {
            get { return (string)GetValue(TextProperty);}
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Stored only; nothing in this class sets or reads it.
        /// </summary>
        public static readonly DependencyProperty TooltipTextProperty = 
            DependencyProperty.Register( 
                nameof(TooltipText), 
                typeof(string), 
                typeof(UcLED),
                new FrameworkPropertyMetadata());
        
        public string TooltipText 
        {
            get { return (string)GetValue(TooltipTextProperty);}
            set { SetValue(TooltipTextProperty, value); }
        }

        /// <summary>
        /// Defaults to false; it is independent of Text, which is filled in even while this flag is
        /// false.
        /// </summary>
        public static readonly DependencyProperty TextVisibleProperty = 
            DependencyProperty.Register( 
                nameof(TextVisible), 
                typeof(bool), 
                typeof(UcLED),
                new FrameworkPropertyMetadata(false));
        
        public bool TextVisible 
        {
            get { return (bool)GetValue(TextVisibleProperty);}
            set { SetValue(TextVisibleProperty, value); }
        }
        #endregion Dependency Properties Of Members.........................
    }
}
