/*
 * Attaches to any button-derived control, subscribing to its Click event when the behavior is
 * attached and removing that subscription when it detaches, and exposes a bindable ClickCommand
 * dependency property.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace DorleZo {
    /// <summary>
    /// Buttonクリックビヘイビア
    /// </summary>
    public class ButtonClickBehavior : Behavior<ButtonBase> {
        /// <summary>
        /// 依存プロパティ
        /// ClickCommand
        /// </summary>
        public static readonly DependencyProperty ClickCommandProperty = DependencyProperty.Register(nameof(ClickCommand),
                typeof(ICommand), typeof(ButtonClickBehavior), new FrameworkPropertyMetadata(default));

        /// <summary>
        /// ClickCommandプロパティ
        /// </summary>
        public ICommand ClickCommand {
            get => (ICommand)this.GetValue(ClickCommandProperty);
            set => this.SetValue(ClickCommandProperty, value);
        }

        /// <summary>
        /// Subscribing here rather than in a constructor ties the handler to the attached lifetime,
        /// because AssociatedObject is only set once the behavior is attached.
        /// </summary>
        protected override void OnAttached() {
            base.OnAttached();

            this.AssociatedObject.Click += AssociatedObject_Click;
        }

        /// <summary>
        /// Unsubscribing stops the button's Click event from keeping a reference to this behavior
        /// after it is detached.
        /// </summary>
        protected override void OnDetaching() {
            base.OnDetaching();
            this.AssociatedObject.Click -= AssociatedObject_Click;
        }

        private void AssociatedObject_Click(object sender, RoutedEventArgs e) {
        }
    }
}
