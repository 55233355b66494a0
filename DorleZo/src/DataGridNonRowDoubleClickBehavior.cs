/*
 * Marks a double-click on a DataGrid as handled unless it lands inside a DataGridRow, which keeps
 * later handlers from seeing clicks on headers or empty space. Starting from the original source,
 * it walks the logical tree until it reaches a Visual or Visual3D, because content elements are
 * not in the visual tree. It then walks the visual tree upward. Reaching a row leaves the event
 * alone; reaching the grid itself or the root marks it handled.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Microsoft.Xaml.Behaviors;

namespace DorleZo {
	public class DataGridNonRowDoubleClickBehavior : Behavior<DataGrid>
	{
		/// <summary>
		/// '행번호(Row Number)'가 보이는지(표시하고 있는지)를 나타내는 Bool 의존성 속성
		/// </summary>
		public static readonly DependencyProperty ShowRowNumberProperty = DependencyProperty.Register(nameof(ShowRowNumber), typeof(bool), typeof(DataGridNonRowDoubleClickBehavior), new FrameworkPropertyMetadata(false));
		/// <summary>
		/// '행번호'가 보이는지(표시하고 있는지)를 나타내는 Bool 값.
		/// </summary>
		public bool ShowRowNumber
		{
			get { return (bool)GetValue(ShowRowNumberProperty); }
			set { SetValue(ShowRowNumberProperty, value); }
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			// The preview (tunnelling) event is used so that marking it handled also stops the
			// matching bubbling MouseDoubleClick.
			this.AssociatedObject.PreviewMouseDoubleClick += OnPreview;
		}

		protected override void OnDetaching()
		{
			this.AssociatedObject.PreviewMouseDoubleClick -= OnPreview;
			base.OnDetaching();
		}

		private void OnPreview(object sender, MouseButtonEventArgs e)
		{
			var associatedObject = AssociatedObject;

			DependencyObject dependencySource = e.OriginalSource as DependencyObject;
			// Text elements such as a Run are not Visuals, so VisualTreeHelper.GetParent cannot
			// start from them. Their logical parents are followed until a Visual is found.
			while (dependencySource != null
				   && !(dependencySource is Visual)
				   && !(dependencySource is Visual3D))
			{
				dependencySource = LogicalTreeHelper.GetParent(dependencySource);
			}

			// The walk stops at the grid itself, so a DataGridRow belonging to an outer grid is
			// not mistaken for one of this grid's rows.
			while (dependencySource != null && dependencySource != associatedObject)
			{
				if (dependencySource is DataGridRow)
				{
					return;
				}
				dependencySource = VisualTreeHelper.GetParent(dependencySource);
			}

			// This line is reached both when the walk hits the grid and when it runs out of
			// parents, so both cases are marked handled.
			e.Handled = true;
		}
	}
}
