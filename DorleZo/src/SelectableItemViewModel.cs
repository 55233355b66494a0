/*
 * Models one entry in a selectable list: display text, an optional key, numeric or text value and
 * unit, selection, enabled and highlight flags, a category and description, and layout widths. The
 * IsSelected setter raises IsSelectedChanged only when the value actually changes, which is the
 * event MultiSelectComboBoxViewMode<T> subscribes to. The generic subclass attaches a payload that
 * the item owns and disposes along with itself when it is IDisposable.
 */
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;

namespace DorleZo;

public class SelectableItemViewModel : ViewModelBase
{
	private string _displayName = "";
	private int _itemKey;
	private double _itemValue;
	private Enum? _itemValueByEnum;
	private string? _itemValueByString;
	private string? _unit;
	private bool _isSelected;
	private bool _isEnabled;
	private bool _isHighlighted;
	private bool _isNew;
	private string? _category = "";
	private string? _description;
	private bool _isLabelVisible = true;
	private int _labelWidth;
	private int _valueWidth;
	private DataColorType _dataColorType;
	private MapInterOpViewModel? _mapInterOpData;

	/// <summary>
	/// Protected, so items are built through a subclass such as SelectableItemViewModel&lt;T&gt;.
	/// ItemKey, ItemValue, Unit and Category have private setters and are fixed here;
	/// ItemValueByEnum, DataColorType, MapInterOpData and the label and width settings are left for
	/// callers to set.
	/// </summary>
	protected SelectableItemViewModel(string displayName, bool isSelected, bool isEnabled = true, bool isHighlighted = false, bool isNew = false,
		int itemKey = 0, double itemValue = 0, string? itemValueByString = null, string? unit = null, bool isBookmarked = false, string? category = null, string? description = null)
	{
		DisplayName = displayName;
		// No handler can be attached while the constructor runs, so a selection set here raises
		// IsSelectedChanged to no one; MultiSelectComboBoxViewMode<T>.Load rebuilds its selection
		// after adding items, which picks such items up.
		IsSelected = isSelected;
		IsEnabled = isEnabled;
		// _category starts as an empty string, but this assignment always overwrites it, so an
		// item built without a category has a null Category.
		Category = category;
		Description = description;
		IsHighlighted = isHighlighted;
		IsNew = isNew;
		ItemKey = itemKey;
		ItemValue = itemValue;
		ItemValueByString = itemValueByString;
		Unit = unit;
	}
	public event EventHandler? IsSelectedChanged;
	protected virtual void OnIsSelectedChanged()
	{
		IsSelectedChanged?.Invoke(this, EventArgs.Empty);
	}
	public string DisplayName
	{
		get => _displayName;
		set => SetProperty(ref _displayName, value);
	}
	public int ItemKey
	{
		get => _itemKey;
		private set => SetProperty(ref _itemKey, value);
	}
	public double ItemValue
	{
		get => _itemValue;
		private set => SetProperty(ref _itemValue, value);
	}
	public Enum? ItemValueByEnum
	{
		get => _itemValueByEnum;
		set => SetProperty(ref _itemValueByEnum, value);
	}
	public string? ItemValueByString
	{
		get => _itemValueByString;
		set => SetProperty(ref _itemValueByString, value);
	}
	public string? Unit
	{
		get => _unit;
		private set => SetProperty(ref _unit, value);
	}
	public bool IsSelected
	{
		get => _isSelected;
		set
		{
			// Assigning the value it already has raises no IsSelectedChanged.
			if (SetProperty(ref _isSelected, value))
			{
				OnIsSelectedChanged();
			}
		}
	}
	public bool IsEnabled
	{
		get => _isEnabled;
		set => SetProperty(ref _isEnabled, value);
	}
	public bool IsHighlighted
	{
		get => _isHighlighted;
		set => SetProperty(ref _isHighlighted, value);
	}
	public bool IsNew
	{
		get => _isNew;
		set => SetProperty(ref _isNew, value);
	}
	public string? Category
	{
		get => _category;
		private set => SetProperty(ref _category, value);
	}
	public string? Description
	{
		get => _description;
		set => SetProperty(ref _description, value);
	}
	public bool IsLabelVisible
	{
		get => _isLabelVisible;
		set => SetProperty(ref _isLabelVisible, value);
	}
	public int LabelWidth
	{
		get => _labelWidth;
		set => SetProperty(ref _labelWidth, value);
	}
	public int ValueWidth
	{
		get => _valueWidth;
		set => SetProperty(ref _valueWidth, value);
	}

	public DataColorType DataColorType
	{
		get => _dataColorType;
		set => SetProperty(ref _dataColorType, value);
	}

	public MapInterOpViewModel? MapInterOpData
	{
		get => _mapInterOpData;
		set => SetProperty(ref _mapInterOpData, value);
	}

	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);


	}
	public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
	#region IDisposable
	protected override void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			if (disposing)
			{
			}
		}

		base.Dispose(disposing);
	}
	#endregion
}
public class SelectableItemViewModel<T> : SelectableItemViewModel
{
	/// <summary>
	/// Public field; writing it bypasses the Payload setter, which is private and used only by the
	/// constructor and Dispose.
	/// </summary>
	public T? _payload;

	public SelectableItemViewModel(string displayName, bool isSelected, T payload, bool isEnabled = true, bool isHighlighted = false, bool isNew = false,
		int itemKey = 0, double itemValue = 0, string? itemValueByString = null, string? unit = null, bool isBookmarked = false,
		string? category = null, string? description = null)
		: base(displayName, isSelected, isEnabled, isHighlighted, isNew, itemKey, itemValue, itemValueByString, unit, isBookmarked,
			  category, description)
	{
		Payload = payload;
	}
	public T? Payload
	{
		get => _payload;
		private set => SetProperty(ref _payload, value);
	}
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}
	public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
	#region IDisposable
	protected override void Dispose(bool disposing)
	{
		if (!disposedValue)
		{
			if (disposing)
			{
				// The payload is treated as owned: an IDisposable payload is disposed here, so one
				// object shared by several items is disposed when the first of them is.
				if (Payload is IDisposable disposable) { disposable.Dispose(); }
				Payload = default;
			}
		}

		base.Dispose(disposing);
	}
	#endregion
}
