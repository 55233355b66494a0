/*
 * Mirrors a ComboBox's drop-down state into the bindable bool IsDropDownClosed. Attaching
 * subscribes to DropDownOpened and DropDownClosed, which set the bool to false and true. Detaching
 * removes both handlers.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace DorleZo {
	public class ComboBoxDropDownCloseBehavior : Behavior<ComboBox>
	{
		/// <summary>
		/// The default of true matches a drop-down that has not been opened yet.
		/// BindsTwoWayByDefault lets a XAML binding push the value back to its source without
		/// stating Mode=TwoWay.
		/// </summary>
		public static readonly DependencyProperty IsDropDownClosedProperty = DependencyProperty.Register("IsDropDownClosed", typeof(bool), typeof(ComboBoxDropDownCloseBehavior), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsDropDownClosedPropertyChanged));

		public bool IsDropDownClosed
		{
			get => (bool)GetValue(IsDropDownClosedProperty);
			set => SetValue(IsDropDownClosedProperty, value);
		}

		private static void IsDropDownClosedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			AssociatedObject.DropDownOpened += AssociatedObject_DropDownOpened;
			AssociatedObject.DropDownClosed += AssociatedObject_DropDownClosed;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();

			// The handlers are removed here so that the ComboBox no longer holds delegates to this
			// behavior after it is detached.
			AssociatedObject.DropDownOpened -= AssociatedObject_DropDownOpened;
			AssociatedObject.DropDownClosed -= AssociatedObject_DropDownClosed;
		}

		private void AssociatedObject_DropDownOpened(object sender, System.EventArgs e)
		{
			if (AssociatedObject is not null)
			{
				this.IsDropDownClosed = false;
			}
		}

		private void AssociatedObject_DropDownClosed(object sender, System.EventArgs e)
		{
			if (AssociatedObject is not null)
			{
				this.IsDropDownClosed = true;
			}
		}
	}
}
