/*
 * A templated control that carries the inputs for a progress overlay: an activation flag, the
 * current ProgressItem, a message string, a hide-message-box flag and a nullable delay. It holds
 * no logic of its own, only dependency properties for the style keyed by this type to read. The
 * static constructor routes default style lookup to this type and removes the control from Tab
 * navigation.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    public class ProgressScreen : System.Windows.Controls.Control
    {
        public bool IsActivated
        {
            get { return (bool)GetValue(IsActivatedProperty); }
            set { SetValue(IsActivatedProperty, value); }
        }

        /// <summary>
        /// Holds a reference to a ProgressItem; the item's Message and IsShowMessageBox are
        /// separate from this control's Message and IsHideMessageBox, and nothing here copies one
        /// into the other.
        /// </summary>
        public ProgressItem Item
        {
            get { return (ProgressItem)GetValue(ItemProperty); }
            set { SetValue(ItemProperty, value); }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// A plain bool defaulting to false, unlike the item's nullable IsShowMessageBox, and with
        /// the opposite sense.
        /// </summary>
        public bool IsHideMessageBox
        {
            get { return (bool)GetValue(IsHideMessageBoxProperty); }
            set { SetValue(IsHideMessageBoxProperty, value); }
        }

        /// <summary>
        /// Nullable so it can be cleared; the registered default is 500 ms, not null.
        /// </summary>
        public TimeSpan? Delay
        {
            get { return (TimeSpan?)GetValue(DelayProperty); }
            set { SetValue(DelayProperty, value); }
        }


        static ProgressScreen()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ProgressScreen), new FrameworkPropertyMetadata(typeof(ProgressScreen)));
            IsTabStopProperty.OverrideMetadata(
                typeof(ProgressScreen), new FrameworkPropertyMetadata(false));
        }

        public static readonly DependencyProperty IsActivatedProperty =
            DependencyProperty.Register(
                nameof(IsActivated),
                typeof(bool),
                typeof(ProgressScreen),
                new FrameworkPropertyMetadata(false)
            );

        public static readonly DependencyProperty ItemProperty =
            DependencyProperty.Register(
                nameof(Item),
                typeof(ProgressItem),
                typeof(ProgressScreen),
                new FrameworkPropertyMetadata(null)
            );


            public static readonly DependencyProperty MessageProperty =
                DependencyProperty.Register(
                    nameof(Message),
                    typeof(string),
                    typeof(ProgressScreen),
                    new FrameworkPropertyMetadata(null)
                );


        public static readonly DependencyProperty IsHideMessageBoxProperty =
            DependencyProperty.Register(
                nameof(IsHideMessageBox),
                typeof(bool),
                typeof(ProgressScreen),
                new FrameworkPropertyMetadata(false)
            );

        /// <summary>
        /// Every instance that leaves Delay unset reads 500 ms; setting Delay to null explicitly
        /// replaces that default with no value.
        /// </summary>
        public static readonly DependencyProperty DelayProperty =
             DependencyProperty.Register(
                 nameof(Delay),
                 typeof(TimeSpan?),
                 typeof(ProgressScreen),
                 new FrameworkPropertyMetadata(TimeSpan.FromMilliseconds(500))
             );
    }
}
