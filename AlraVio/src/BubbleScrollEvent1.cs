/*
 * Attached behavior that handles PreviewMouseWheel on its element while attached, with the same
 * attach and detach wiring as BubbleScrollEvent. It marks wheel input as handled and builds a
 * MouseWheelEvent argument. It then checks whether RaiseElement is a UserControl placed directly
 * in a Grid.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AlraVio
{
	public sealed class BubbleScrollEvent1 : Behavior<UIElement>
	{
		public static readonly DependencyProperty RaiseElementProperty =
	DependencyProperty.Register(
		nameof(RaiseElement),
		typeof(UIElement),
		typeof(BubbleScrollEvent1),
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
				// Handled is set before RaiseElement is checked, so the associated element stops
				// scrolling from unhandled wheel input whatever RaiseElement holds.
				e.Handled = true;
				MouseWheelEventArgs wheelEventArgs;
				wheelEventArgs = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
				{
					RoutedEvent = UIElement.MouseWheelEvent,
				};

				if (RaiseElement != null)
				{
					// The handler returns early unless RaiseElement is a UserControl whose Parent
					// is a Grid.
					if (RaiseElement is not System.Windows.Controls.UserControl uc)
						return;

					if (uc.Parent is not System.Windows.Controls.Grid grid)
						return;

					foreach (var child in grid.Children)
					{
					}
				}
			}
		}
	}
}
