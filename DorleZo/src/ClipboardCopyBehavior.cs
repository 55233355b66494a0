/*
 * Makes a UI element supply its own clipboard text. When the element gets focus, a Copy command
 * binding is added to it, so Copy routed to the element joins CopyText and CopyTextList into one
 * string and puts it on the clipboard. Both properties are read when Copy runs, not when focus
 * arrives, so later binding updates are reflected.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;
using LanvoRix;
using FensaTia;

namespace DorleZo {
    public class ClipboardCopyBehavior : Behavior<UIElement> {

        /// <summary>
        /// 依存プロパティ
        /// CopyText
        /// </summary>
        public static readonly DependencyProperty CopyTextProperty =
            DependencyProperty.Register(nameof(CopyText),
                typeof(string), typeof(ClipboardCopyBehavior), new FrameworkPropertyMetadata(default));

        /// <summary>
        /// CopyTextプロパティ
        /// </summary>
        public string CopyText {
            get => (string)this.GetValue(CopyTextProperty);
            set => this.SetValue(CopyTextProperty, value);
        }

        /// <summary>
        /// 依存プロパティ
        /// CopyTextList
        /// </summary>
        public static readonly DependencyProperty CopyTextListProperty =
            DependencyProperty.Register(nameof(CopyTextList),
                typeof(IEnumerable<string>), typeof(ClipboardCopyBehavior), new FrameworkPropertyMetadata(default));

        /// <summary>
        /// CopyTextListプロパティ
        /// </summary>
        public IEnumerable<string> CopyTextList {
            get => (IEnumerable<string>)this.GetValue(CopyTextListProperty);
            set => this.SetValue(CopyTextListProperty, value);
        }

        protected override void OnAttached() {
            base.OnAttached();

            this.AssociatedObject.GotFocus += AssociatedObject_GotFocus;
        }

        protected override void OnDetaching() {
            base.OnDetaching();
            this.AssociatedObject.GotFocus -= AssociatedObject_GotFocus;
        }

        private void AssociatedObject_GotFocus(object sender, RoutedEventArgs e) {
            // The binding goes into the element's own CommandBindings, so it answers Copy routed
            // through this element while focus is on or within it.
            var bind = new CommandBinding(
                ApplicationCommands.Copy,
                (o, p) => {
                    // Each part ends with a line break: CopyText "a" and list ["b","c"] give "a",
                    // "b" and "c", each followed by Environment.NewLine.
                    var t = new StringBuilder();
                    // Null, empty or whitespace-only CopyText is left out.
                    if (!string.IsNullOrWhiteSpace(this.CopyText)) {
                        t.AppendLine(this.CopyText);
                    }
                    if (this.CopyTextList.IsNullOrEmpty() != true) {
                        this.CopyTextList.ForEach(s => t.AppendLine(s));
                    }
                    Clipboard.SetText(t.ToString());
                },
                (o, p) => {
                    // Copy is reported as available even when both properties are empty.
                    p.CanExecute = true;
                }
            );
            this.AssociatedObject.CommandBindings.Add(bind);
        }
    }
}
