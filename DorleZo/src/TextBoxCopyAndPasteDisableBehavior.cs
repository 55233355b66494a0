using Microsoft.Xaml.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DorleZo
{
	/// <summary>
	/// Blocks Ctrl+A always, and Ctrl+C and Ctrl+X when CanCopyOrCut is false; only exact
	/// Control is matched, so Ctrl+Shift combinations pass through. Copy and cut by other ways
	/// (context menu, Ctrl+Insert, Shift+Delete) are cancelled in the Copying handler.
	/// </summary>
	public class TextBoxCopyAndPasteDisableBehavior : Behavior<TextBox>
	{
		public static readonly DependencyProperty CanCopyOrCutProperty
			= DependencyProperty.Register("CanCopyOrCut",
										  typeof(bool),
										  typeof(TextBoxCopyAndPasteDisableBehavior),
										  new FrameworkPropertyMetadata(true));

		public bool CanCopyOrCut
		{
			get => (bool)GetValue(CanCopyOrCutProperty);
			set => SetValue(CanCopyOrCutProperty, value);
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
			DataObject.AddCopyingHandler(AssociatedObject, AssociatedObject_Copying);
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
			DataObject.RemoveCopyingHandler(AssociatedObject, AssociatedObject_Copying);
		}

		private void AssociatedObject_Copying(object sender, DataObjectCopyingEventArgs e)
		{
			if (CanCopyOrCut == false)
			{
				e.CancelCommand();
			}
		}

		private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+A is swallowed whatever CanCopyOrCut says, so select-all by keyboard never
			// works in a box using this behavior.
			if (Keyboard.Modifiers == ModifierKeys.Control &&
				e.Key == Key.A)
			{
				e.Handled = true;
			}

			// Copy 또는 
			if (CanCopyOrCut == false &&
				Keyboard.Modifiers == ModifierKeys.Control)
			{
				// Only Key.C and Key.X are checked here; Key.V is not in this
				// test.
				if (e.Key == Key.X ||
					e.Key == Key.C)
				{
					e.Handled = true;
				}
			}
		}
	}
}
