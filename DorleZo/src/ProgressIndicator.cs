/*
 * A templated WPF control with no code-behind logic. It declares four dependency properties whose
 * values a style keyed by this type can bind to: an on/off flag, a text, and two size flags. The
 * static constructor points default style lookup at this type and keeps the control out of Tab
 * navigation, so all visuals come from that style.
 */
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    public class ProgressIndicator : System.Windows.Controls.Control
    {
        public bool IsActivated
        {
            get { return (bool)GetValue(IsActivatedProperty); }
            set { SetValue(IsActivatedProperty, value); }
        }

        public string DisplayText
        {
            get { return (string)GetValue(DisplayTextProperty); }
            set { SetValue(DisplayTextProperty, value); }
        }


        /// <summary>
        /// Runs once for the type before first use, so both overrides apply to every instance;
        /// without the DefaultStyleKey override the control would fall back to the base Control
        /// style rather than one keyed by ProgressIndicator.
        /// </summary>
        static ProgressIndicator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ProgressIndicator), new FrameworkPropertyMetadata(typeof(ProgressIndicator)));
            IsTabStopProperty.OverrideMetadata(
                typeof(ProgressIndicator), new FrameworkPropertyMetadata(false));
        }

        /// <summary>
        /// Defaults to false, so an indicator starts inactive until a setter or binding turns it
        /// on.
        /// </summary>
        public static readonly DependencyProperty IsActivatedProperty =
            DependencyProperty.Register(
                nameof(IsActivated),
                typeof(bool),
                typeof(ProgressIndicator),
                new FrameworkPropertyMetadata(false)
            );


            public static readonly DependencyProperty DisplayTextProperty =
                DependencyProperty.Register(
                    nameof(DisplayText),
                    typeof(string),
                    typeof(ProgressIndicator),
                    new FrameworkPropertyMetadata(null)
                );

        /// <summary>
        /// IsBig and IsSmall are independent flags with no coercion between them, and nothing here
        /// stops both from being true at once.
        /// </summary>
        public bool IsBig
        {
            get { return (bool)GetValue(IsBigProperty); }
            set { SetValue(IsBigProperty, value); }
        }

        public static readonly DependencyProperty IsBigProperty =
            DependencyProperty.Register(
                nameof(IsBig),
                typeof(bool),
                typeof(ProgressIndicator),
                new FrameworkPropertyMetadata(false)
            );

        public bool IsSmall
        {
            get { return (bool)GetValue(IsSmallProperty); }
            set { SetValue(IsSmallProperty, value); }
        }

        public static readonly DependencyProperty IsSmallProperty =
            DependencyProperty.Register(
                nameof(IsSmall),
                typeof(bool),
                typeof(ProgressIndicator),
                new FrameworkPropertyMetadata(false)
            );

    }
}
