/*
 * Adds AddColumnCount read-only template columns to a DataGrid and marks each one with an attached
 * flag, so that a later pass removes exactly those columns. On Loaded, and whenever
 * ItemsChangedToggleFlag changes, the behavior removes the flagged columns and rebuilds them
 * inside BeginInit/EndInit. Each column takes its width, templates, styles and binding path from
 * this behavior's dependency properties. The header comes from HeaderTemplate first, then from the
 * fixed Header, and otherwise from the matching HeaderSequence element formatted by
 * HeaderSequenceType. Columns are appended, unless InsertColumnIndexBegin is set, in which case
 * they are inserted one after another from that index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;
using LanvoRix;

namespace DorleZo {
	public class DataGridColumnAddBehavior : Behavior<DataGrid>
	{
		public static readonly DependencyProperty AddColumnCountProperty = DependencyProperty.Register(
			nameof(AddColumnCount),
			typeof(int),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(0)
		);
		/// <summary>
		/// A value of zero or less makes the loop run zero times, so no columns are added.
		/// </summary>
		public int AddColumnCount
		{
			get => (int)GetValue(AddColumnCountProperty);
			set => SetValue(AddColumnCountProperty, value);
		}
		#region InsertColumnIndexBegin / InsertColumnIndexEnd
		public static readonly DependencyProperty InsertColumnIndexBeginProperty = DependencyProperty.Register(
			nameof(InsertColumnIndexBegin),
			typeof(int),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(int.MaxValue)
		);
		/// <summary>
		/// The default int.MaxValue means "append at the end". Any other value is the position of
		/// the first inserted column, and it must not exceed the current column count.
		/// </summary>
		public int InsertColumnIndexBegin
		{
			get => (int)GetValue(InsertColumnIndexBeginProperty);
			set => SetValue(InsertColumnIndexBeginProperty, value);
		}
		public static readonly DependencyProperty InsertColumnIndexEndProperty = DependencyProperty.Register(
			nameof(InsertColumnIndexEnd),
			typeof(int),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(int.MaxValue)
		);
		public int InsertColumnIndexEnd { 
			get => (int)GetValue(InsertColumnIndexEndProperty);
			set => SetValue(InsertColumnIndexEndProperty, value);
		}
		#endregion
		public static readonly DependencyProperty ColumnWidthProperty = DependencyProperty.Register(
			nameof(ColumnWidth),
			typeof(double),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(0.0, OnColumnWidthChanged)
		);
		/// <summary>
		/// This value is used both as the column's MinWidth and as the value of its DataGridLength,
		/// which is read in ColumnWidthUnitType units.
		/// </summary>
		public double ColumnWidth
		{
			get => (double)GetValue(ColumnWidthProperty);
			set => SetValue(ColumnWidthProperty, value);
		}
		private static void OnColumnWidthChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}

		public static readonly DependencyProperty ColumnWidthUnitTypeProperty = DependencyProperty.Register(
			nameof(ColumnWidthUnitType),
			typeof(DataGridLengthUnitType),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(DataGridLengthUnitType.Pixel)
		);

		public DataGridLengthUnitType ColumnWidthUnitType
		{
			get => (DataGridLengthUnitType)GetValue(ColumnWidthUnitTypeProperty);
			set => SetValue(ColumnWidthUnitTypeProperty, value);
		}


		#region HeaderSequenceType / HeaderSequenceFormatString / HeaderSequence
		public static readonly DependencyProperty HeaderSequenceTypeProperty = DependencyProperty.Register(
			nameof(HeaderSequenceType),
			typeof(HeaderSequenceType),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(HeaderSequenceType.NONE)
		);
		public HeaderSequenceType HeaderSequenceType
		{
			get => (HeaderSequenceType)GetValue(HeaderSequenceTypeProperty);
			set => SetValue(HeaderSequenceTypeProperty, value);
		}
		public static readonly DependencyProperty HeaderSequenceFormatStringProperty = DependencyProperty.Register(
			nameof(HeaderSequenceFormatString),
			typeof(string),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(null)
		);
		public string HeaderSequenceFormatString {
			get => (string)GetValue(HeaderSequenceFormatStringProperty);
			set => SetValue(HeaderSequenceFormatStringProperty, value);
		}
		public static readonly DependencyProperty HeaderSequenceProperty = DependencyProperty.Register(
			nameof(HeaderSequence),
			typeof(IEnumerable<object>),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(null)
		);
		/// <summary>
		/// Element i gives the header of column i. Columns past the end of the sequence, or whose
		/// element is null, get a null header.
		/// </summary>
		public IEnumerable<object> HeaderSequence
		{
			get => (IEnumerable<object>)GetValue(HeaderSequenceProperty);
			set => SetValue(HeaderSequenceProperty, value);
		}
		#endregion
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
			nameof(Header),
			typeof(string),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(string.Empty)
		);
		public string Header {
			get => (string)GetValue(HeaderProperty);	
			set => SetValue(HeaderProperty, value);
		}
		public static readonly DependencyProperty HeaderTemplateProperty = DependencyProperty.Register(
			nameof(HeaderTemplate),
			typeof(DataTemplate),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(null)
		);
		public DataTemplate HeaderTemplate {
			get => (DataTemplate)GetValue(HeaderTemplateProperty);
			set => SetValue(HeaderTemplateProperty, value); 
		}
		public static readonly DependencyProperty HeaderStyleProperty = DependencyProperty.Register(
			nameof(HeaderStyle),
			typeof(Style),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(null)
		);
		public Style HeaderStyle
		{
			get => (Style)GetValue(HeaderStyleProperty);
			set => SetValue(HeaderStyleProperty, value);
		}
		public static readonly DependencyProperty CellStyleProperty = DependencyProperty.Register(
			nameof(CellStyle),
			typeof(Style),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(null)
		);
		public Style CellStyle
		{
			get => (Style)GetValue(CellStyleProperty);
			set => SetValue(CellStyleProperty, value);
		}
		public static readonly DependencyProperty CellTemplateProperty = DependencyProperty.Register(
			nameof(CellTemplate),
			typeof(DataTemplate),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(null)
		);
		public DataTemplate CellTemplate
		{
			get => (DataTemplate)GetValue(CellTemplateProperty);
			set => SetValue(CellTemplateProperty, value);
		}
		public static readonly DependencyProperty ItemsChangedToggleFlagProperty = DependencyProperty.Register(
			nameof(ItemsChangedToggleFlag),
			typeof(bool),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(false, OnItemsChangedToggleFlagChanged)
		);
		/// <summary>
		/// The columns are rebuilt only when the value actually changes. To trigger a rebuild, a
		/// source must flip the value; setting the same value again does nothing.
		/// </summary>
		public bool ItemsChangedToggleFlag
		{
			get => (bool)GetValue(ItemsChangedToggleFlagProperty);
			set => SetValue(ItemsChangedToggleFlagProperty, value);
		}
		/// <summary>
		/// This callback can fire before the behavior is attached, when AssociatedObject is null.
		/// In that case nothing is rebuilt until Loaded.
		/// </summary>
		private static void OnItemsChangedToggleFlagChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is DataGridColumnAddBehavior behavior && behavior.AssociatedObject != null)
			{
				behavior.RemoveDynamicColumns();
				behavior.AddDataGridColumns();
			}
		}
		public static readonly DependencyProperty IsRemarkableProperty = DependencyProperty.Register(
			nameof(IsRemarkable),
			typeof(bool),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(false)
		);
		/// <summary>
		/// HeaderStyle is applied only when this flag is true. A style alone has no effect.
		/// </summary>
		public bool IsRemarkable
		{
			get => (bool)GetValue(IsRemarkableProperty);
			set => SetValue(IsRemarkableProperty, value);
		}
		public static readonly DependencyProperty BindingPathProperty = DependencyProperty.Register(
			nameof(BindingPath),
			typeof(string),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(null)
		);
		public string BindingPath
		{
			get => (string)GetValue(BindingPathProperty);
			set => SetValue(BindingPathProperty, value);
		}
		public static readonly DependencyProperty IsBindingPathAsIsProperty = DependencyProperty.Register(
			nameof(IsBindingPathAsIs),
			typeof(bool),
			typeof(DataGridColumnAddBehavior),
			new FrameworkPropertyMetadata(false)
		);
		/// <summary>
		/// When this is true, every column binds to the same BindingPath. When it is false, the
		/// column index is appended: "Values" becomes "Values[0]", "Values[1]" and so on.
		/// </summary>
		public bool IsBindingPathAsIs
		{
			get => (bool)GetValue(IsBindingPathAsIsProperty);
			set => SetValue(IsBindingPathAsIsProperty, value);
		}

		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.Loaded += AssociatedObject_Loaded;
		}

		protected override void OnDetaching()
		{
			base.OnDetaching();
			AssociatedObject.Loaded -= AssociatedObject_Loaded;
		}

		/// <summary>
		/// Removing the columns first keeps Loaded, which can fire again after the grid is unloaded
		/// and reloaded, from stacking duplicate columns.
		/// </summary>
		private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
		{
			this.RemoveDynamicColumns();
			this.AddDataGridColumns();
		}

		private void RemoveDynamicColumns()
		{
			if (AssociatedObject is not null)
			{
				// ToList takes a snapshot of the columns, so removing them does not change the
				// collection while it is being enumerated.
				var dynamicColumns = AssociatedObject.Columns
					.Where(i => AttachedProperties.GetIsDynamicallyGenerated(i))
					.ToList();

				if (dynamicColumns.Any())
				{
					foreach (var col in dynamicColumns)
					{
						var width = col.Width;
						AssociatedObject.Columns.Remove(col);
					}
				}
				else
				{
					return;
				}
			}
		}
		private void AddDataGridColumns()
		{
			if (this.AssociatedObject == null)
			{
				return;
			}
			// BeginInit/EndInit batch the column changes. The finally block keeps EndInit paired
			// with BeginInit even if building a column throws.
			this.AssociatedObject.BeginInit();
			try
			{
				AddColumnsInternal();
			}
			finally
			{
				this.AssociatedObject.EndInit();
			}
		}
		private void AddColumnsInternal()
		{
			// This local cursor advances after each insert, so the columns keep their order: a
			// begin of 2 with three columns inserts at 2, 3 and 4.
			var index = InsertColumnIndexBegin;
			// The sequence is enumerated only once, into a list that can be read by index.
			var headers = HeaderSequence?.ToList();

			for (int i = 0; i < AddColumnCount; i++)
			{
				var column = new DataGridBindingTemplateColumn
				{
					IsReadOnly = true,
					MinWidth = ColumnWidth,
					Width = new DataGridLength(this.ColumnWidth, this.ColumnWidthUnitType),
					CellTemplate = this.CellTemplate,
					BindingPath = IsBindingPathAsIs ? BindingPath : $"{BindingPath}[{i}]",

				};
				// This flag is what RemoveDynamicColumns filters on. Columns declared in XAML lack
				// it and survive a rebuild.
				AttachedProperties.SetIsDynamicallyGenerated(column, true);

				if (CellStyle != null)
				{
					column.CellStyle = CellStyle;
				}

				// A template takes priority. When one is set, neither Header nor the sequence is
				// used.
				if (HeaderTemplate != null)
				{
					column.HeaderTemplate = HeaderTemplate;
				}
				else if (!string.IsNullOrWhiteSpace(Header))
				{
					column.Header = this.Header;
				}
				else
				{
					string? val = null;
					if (headers != null && i < headers.Count)
					{
						var header = headers[i];
						if (header != null)
						{
							var format = this.HeaderSequenceFormatString;
							switch (this.HeaderSequenceType)
							{
								case HeaderSequenceType.STRING:
									val = header.ToString();
									break;
								case HeaderSequenceType.INT:
									// These casts unbox the element, so it must be a boxed value
									// of exactly the named type, or an InvalidCastException is
									// thrown.
									val = string.IsNullOrWhiteSpace(format) ? ((int)header).ToString() : ((int)header).ToString(format);
									break;
								case HeaderSequenceType.DOUBLE:
									val = string.IsNullOrWhiteSpace(format) ? ((double)header).ToString() : ((double)header).ToString(format);
									break;
								case HeaderSequenceType.DATE:
								case HeaderSequenceType.TIME:
								case HeaderSequenceType.DATETIME:
									val = string.IsNullOrWhiteSpace(format) ? ((DateTime)header).ToString() : ((DateTime)header).ToString(format);
									break;
								case HeaderSequenceType.DATETIME_AS_LINES:
									if (string.IsNullOrWhiteSpace(format))
									{
										val = ((DateTime)header).ToString();
									}
									else
									{
										// The format is split on single spaces. "yyyy-MM-dd HH:mm"
										// gives two parts, so the header shows the date and the
										// time on two lines. A format with any other number of
										// parts is applied whole, on one line.
										var parts = format.Split(" ", StringSplitOptions.None);
										val = parts.Length == 2
											? ((DateTime)header).ToString(parts[0]) + "\r\n" + ((DateTime)header).ToString(parts[1])
											: ((DateTime)header).ToString(format);
									}
									break;
								case HeaderSequenceType.DATETIME_AS_WEEK:
									if (string.IsNullOrWhiteSpace(format))
									{
										val = ((DateTime)header).ToString();
									}
									else
									{
										var date = (DateTime)header;
										// The result of GetWeekdayOccurrence for the date with
										// DayOfWeek.Sunday is shown as the week number. The header
										// joins the year, the date in the given format, and that
										// number.
										int week = UtilExtensions.GetWeekdayOccurrence(date, DayOfWeek.Sunday);
										val = $"{date.ToString("yyyy년")} {date.ToString(format)} {week}주";
									}
									break;
								default:
									val = header.ToString();
									break;
							}
						}
					}
					// A null value is assigned when the sequence has no usable element for this
					// column.
					column.Header = val;
				}

				if (IsRemarkable && HeaderStyle != null)
				{
					column.HeaderStyle = HeaderStyle;
				}

				if(this.AssociatedObject is not null)
				{
					// The property is checked here rather than the cursor, so the append/insert
					// mode stays the same for every column in a pass.
					if(this.InsertColumnIndexBegin == int.MaxValue)
					{
						AssociatedObject.Columns.Add(column);
					}
					else
					{
						AssociatedObject.Columns.Insert(index++, column);
					}
				}
			}
		}
	}
}
