/*
 * A content control for one toast that signals when it should be dismissed. Setting IsExpired to
 * true, from code or through its two-way binding, runs the change callback, which raises the
 * Expired event. The other dependency properties carry expiration mode, corner radius, urgency and
 * level for the style keyed by this type. ToastScreen subscribes to Expired to remove the toast
 * from its list.
 */
using LanvoRix;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace DorleZo
{
    public class ToastItem : System.Windows.Controls.ContentControl
    {
        /// <summary>
        /// Raised only when IsExpired changes to true; setting it to false, or setting true while
        /// it is already true, raises nothing, because dependency property callbacks fire only on
        /// an actual change.
        /// </summary>
        public event EventHandler? Expired;

        public ExpirationMode ExpirationMode
        {
            get { return (ExpirationMode)GetValue(ExpirationModeProperty); }
            set { SetValue(ExpirationModeProperty, value); }
        }

        public bool IsExpired
        {
            get { return (bool)GetValue(IsExpiredProperty); }
            set { SetValue(IsExpiredProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public bool IsUrgent
        {
            get { return (bool)GetValue(IsUrgentProperty); }
            set { SetValue(IsUrgentProperty, value); }
        }

        public NotiLevel Level
        {
            get { return (NotiLevel)GetValue(LevelProperty); }
            set { SetValue(LevelProperty, value); }
        }


        static ToastItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ToastItem), new FrameworkPropertyMetadata(typeof(ToastItem)));
            IsTabStopProperty.OverrideMetadata(
                typeof(ToastItem), new FrameworkPropertyMetadata(false));
        }

        public static readonly DependencyProperty ExpirationModeProperty =
             DependencyProperty.Register(
                 nameof(ExpirationMode),
                 typeof(ExpirationMode),
                 typeof(ToastItem),
                 new FrameworkPropertyMetadata(ExpirationMode.Auto)
             );

        /// <summary>
        /// BindsTwoWayByDefault lets a binding on IsExpired write the value back to its source
        /// without stating Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsExpiredProperty =
             DependencyProperty.Register(
                 nameof(IsExpired),
                 typeof(bool),
                 typeof(ToastItem),
                 new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, new PropertyChangedCallback(IsExpiredProperty_Changed))
             );
        /// <summary>
        /// Reads the current value through the property rather than e.NewValue; a change from true
        /// to false falls through with no event.
        /// </summary>
        private static void IsExpiredProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var notiItem = (ToastItem)d;

            if (notiItem.IsExpired)
            {
                notiItem.OnExpired();
            }
        }


        /// <summary>
        /// AddOwner reuses Border's CornerRadius property, so its type and default come from
        /// Border's registration and a template Border can bind to it directly.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
             Border.CornerRadiusProperty.AddOwner(typeof(ToastItem));


        public static readonly DependencyProperty IsUrgentProperty =
             DependencyProperty.Register(
                 nameof(IsUrgent),
                 typeof(bool),
                 typeof(ToastItem),
                 new FrameworkPropertyMetadata(false)
             );

        /// <summary>
        /// Defaults to NotiLevel.NORMAL when no level is set.
        /// </summary>
        public static readonly DependencyProperty LevelProperty =
             DependencyProperty.Register(
                 nameof(Level),
                 typeof(NotiLevel),
                 typeof(ToastItem),
                 new FrameworkPropertyMetadata(NotiLevel.NORMAL)
             );


        /// <summary>
        /// Protected and virtual so a subclass can add behaviour on expiry; an override that skips
        /// this call stops the Expired event and with it the removal done by ToastScreen.
        /// </summary>
        protected virtual void OnExpired()
        {
            Expired?.Invoke(this, EventArgs.Empty);
        }
    }
}
