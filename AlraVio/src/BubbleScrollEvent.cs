/*
 * Attached behavior that moves mouse-wheel input from its element to another element. OnAttached
 * subscribes to the tunnelling PreviewMouseWheel event and OnDetaching unsubscribes, so the
 * handler runs only while the behavior is attached. The target element comes from the RaiseElement
 * dependency property.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace AlraVio
{
	public sealed class BubbleScrollEvent : Behavior<UIElement>
	{
		public static readonly DependencyProperty RaiseElementProperty =
	DependencyProperty.Register(
		nameof(RaiseElement),
		typeof(UIElement),
		typeof(BubbleScrollEvent),
		new PropertyMetadata(OnRaiseElementPropertyChanged));

		public UIElement RaiseElement
		{
			get => (UIElement)GetValue(RaiseElementProperty);
			set => SetValue(RaiseElementProperty, value);
		}

		private static void OnRaiseElementPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewMouseWheel += AssociatedObject_PreviewMouseWheel;
		}

		protected override void OnDetaching()
		{
			AssociatedObject.PreviewMouseWheel -= AssociatedObject_PreviewMouseWheel;
			base.OnDetaching();
		}

		private void AssociatedObject_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (!e.Handled)
			{
				// Marking the original input handled stops this element from scrolling. A copy of
				// the input, routed as the bubbling MouseWheelEvent, is then raised on
				// RaiseElement, or dropped when RaiseElement is null.
				e.Handled = true;
				var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
				{
					RoutedEvent = UIElement.MouseWheelEvent,
				};

				RaiseElement?.RaiseEvent(eventArg);
			}
		}
	}
}
