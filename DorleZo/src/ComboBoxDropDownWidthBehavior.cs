/*
 * Sets ComboBoxItemWidth to the width of the widest item in the drop-down plus 20. The behavior
 * measures each ComboBoxItem container with unlimited space. It does this when the drop-down opens
 * and again when the container generator reports ContainersGenerated, because containers may not
 * exist before generation. Items that have no container are skipped. If no measured width is above
 * zero, the property keeps its previous value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using LanvoRix;

namespace DorleZo {
	public class ComboBoxDropDownWidthBehavior : Behavior<ComboBox>
	{
		public static readonly DependencyProperty ComboBoxItemWidthProperty =
			DependencyProperty.Register(
				"ComboBoxItemWidth",
				typeof(double),
				typeof(ComboBoxDropDownWidthBehavior),
				new FrameworkPropertyMetadata(
					0.0,
					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
					ComboBoxItemWidthPropertyChanged
				)
			);

		public double ComboBoxItemWidth
		{
			get => (double)(GetValue(ComboBoxItemWidthProperty) ?? 0.0);
			set => SetValue(ComboBoxItemWidthProperty, value);
		}

		private static void ComboBoxItemWidthPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		protected override void OnAttached()
		{
			base.OnAttached();

			AssociatedObject.DropDownOpened += this.AssociatedObject_DropDownOpened;
			// The StatusChanged subscription catches the point after containers are created, so
			// the width can be set before or without a drop-down open.
			AssociatedObject.ItemContainerGenerator.StatusChanged += this.ItemContainerGenerator_StatusChanged;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();

			AssociatedObject.DropDownOpened -= this.AssociatedObject_DropDownOpened;
			AssociatedObject.ItemContainerGenerator.StatusChanged -= this.ItemContainerGenerator_StatusChanged;
		}

		private void AssociatedObject_DropDownOpened(object sender, System.EventArgs e)
		{
			var comboBox = AssociatedObject;
			if (comboBox is not null)
			{
				double maxWidth = 0.0;
				foreach (var item in comboBox.Items)
				{
					var container = comboBox.ItemContainerGenerator.ContainerFromItem(item) as ComboBoxItem;
					if (container is not null)
					{
						// Measuring against infinite space gives each item its natural width
						// instead of a width clipped by the current popup.
						container.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
						maxWidth = Math.Max(maxWidth, container.DesiredSize.Width);
					}
				}

				if (maxWidth > 0.0)
				{
					// The margin is fixed at 20. For example, widest items of 60 and 85 give 85 +
					// 20 = 105.
					ComboBoxItemWidth = maxWidth + 20.0;
				}
			}
		}

		private void ItemContainerGenerator_StatusChanged(object sender, EventArgs e)
		{
			var generator = sender as ItemContainerGenerator;
			// Other generator statuses, such as GeneratingContainers, are ignored because
			// containers may still be missing at that point.
			if (generator is not null && generator.Status == System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated)
			{
				if (!generator.Items.IsNullOrEmpty())
				{
					double maxWidth = 0.0;
					foreach (var item in generator.Items)
					{
						var container = generator.ContainerFromItem(item) as ComboBoxItem;
						if (container is not null)
						{
							container.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
							maxWidth = Math.Max(maxWidth, container.DesiredSize.Width);
						}
					}

					// This uses the same rule as the drop-down handler: a zero width leaves the
					// last computed value in place.
					if (maxWidth > 0.0)
					{
						ComboBoxItemWidth = maxWidth + 20.0;
					}
				}
			}
		}
	}
}
