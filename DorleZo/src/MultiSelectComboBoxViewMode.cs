/*
 * Backs a multi-select combo box: a list of selectable items, a filtered and grouped view over it,
 * the list of selected items, a comma-joined summary and a select-all flag for the visible items.
 * Load fills the items and hooks each item's IsSelectedChanged, and a selection change then flows
 * through Item_IsSelectedChanged, which rebuilds SelectedItems and recomputes the select-all flag.
 * Setting the select-all flag works the other way and pushes its value into the visible items. Two
 * shared suppression flags stop these paths from re-entering each other while one of them is
 * writing.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Input;
using FensaTia;
using CommunityToolkit.Mvvm.Input;

namespace DorleZo;

public class MultiSelectComboBoxViewMode<T> : ViewModelBase
{
	private bool _isReadOnly;
	private ObservableCollection<SelectableItemViewModel<T>>? _items;
	private ListCollectionView? _itemCollectionView;
	private bool _isAllDisplayItemSelected;
	private ObservableCollection<SelectableItemViewModel<T>>? _selectedItems;
	private string _displayName = "";
	private bool _isRequired = true;
	private Predicate<T>? _filter;
	private Func<string?> _validator = () => null;
	public class SelectorItemSelectionChangedEventArgs : EventArgs
	{
		public SelectorItemSelectionChangedEventArgs(SelectableItemViewModel<T> item) => Item = item ?? throw new ArgumentNullException(nameof(item));
		public SelectableItemViewModel<T> Item { get; }
	}
	public MultiSelectComboBoxViewMode() : base()
	{
	}
	public bool IsReadOnly
	{
		get { return _isReadOnly; }
		set => SetProperty(ref _isReadOnly, value);
	}
	public ObservableCollection<SelectableItemViewModel<T>> Items => _items ??= [];
	public ICollectionView ItemCollectionView
	{
		get
		{
			if (_itemCollectionView is null)
			{
				// Created on first use over Items, so it follows later additions and removals; its
				// CollectionChanged, which also fires when a filter is applied and the view
				// refreshes, recomputes the select-all flag.
				_itemCollectionView = new(Items);
				// Groups by the item property named Category, which SelectableItemViewModel
				// exposes; the name is matched as a string.
				_itemCollectionView.GroupDescriptions.Add(new PropertyGroupDescription("Category"));
				((INotifyCollectionChanged)_itemCollectionView).CollectionChanged += (_, __) => UpdateIsAllDisplayItemSelected(true);
			}
			return _itemCollectionView;
		}
	}
	public bool IsAllDisplayItemSelected
	{
		get => _isAllDisplayItemSelected;
		set
		{
			if (SetProperty(ref _isAllDisplayItemSelected, value))
			{
				// Only a real change reaches here, and the false argument makes the update copy
				// the new value onto every visible item.
				UpdateIsAllDisplayItemSelected(false);
			}
		}
	}
	public ObservableCollection<SelectableItemViewModel<T>> SelectedItems
	{
		get
		{
			if (_selectedItems is null)
			{
				_selectedItems = [];
				// Each Clear and each Add raises this handler, so one rebuild with three selected
				// items raises DataChanged four times and re-notifies Validator as often.
				_selectedItems.CollectionChanged += (_, __) =>
				{
					OnDataChanged();
					NotifyPropertyChange(nameof(Validator));
				};
			}
			return _selectedItems;
		}
	}
	public string DisplayName
	{
		get { return _displayName; }
		set => SetProperty(ref _displayName, value);
	}
	public bool IsRequired
	{
		get => _isRequired;
		set
		{
			if (SetProperty(ref _isRequired, value))
			{
				// Bindings on Validator re-query it after the flag changes.
				NotifyPropertyChange(nameof(Validator));
			}
		}
	}
	public Predicate<T>? Filter
	{
		get => _filter;
		set
		{
			if (_filter == value) return;

			_filter = value;

			if (value is null)
			{
				ItemCollectionView.Filter = null;
				return;
			}

			// The view hands out plain objects, so each is cast back to SelectableItemViewModel<T>
			// and the caller's predicate sees only its Payload; a null filter shows every item.
			ItemCollectionView.Filter = item =>
			{
				var selectableItem = (SelectableItemViewModel<T>)item;
				return value(selectableItem.Payload);
			};
		}
	}
	//Validator
	public Func<string?> Validator
	{
		get => _validator;
		set
		{
			// Assigning a new delegate raises no change notification; SelectedItems and IsRequired
			// changes are what make listeners re-read it.
			if (_validator == value) return;
			_validator = value;
		}
	}
	private bool _isSelectedItemsUpdateDisabled = false, _isIsAllDisplayItemSelectedUpdateDisabled = false;
	private RelayCommand<SelectableItemViewModel<T>>? unselectItemCommand;
	//Command
	public ICommand UnselectItemCommand
	{
		get => unselectItemCommand ??= new(UnselectItem);
	}
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}
	public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
	public void Load(IEnumerable<T> items, Func<T, string> getName, bool isItemSelected = false, bool isItemEnabled = true, Func<T, string?>? getCategory = null)
	{
		if (items == null) throw new ArgumentNullException(nameof(items));
		if (getName == null) throw new ArgumentNullException(nameof(getName));

		// Both flags stay raised while items are added, so view and item events do nothing; one
		// rebuild and one select-all recount run after the loop, and finally lowers the flags even
		// if getName throws.
		_isSelectedItemsUpdateDisabled = _isIsAllDisplayItemSelectedUpdateDisabled = true;
		try
		{
			Items.Clear();
			foreach (var item in items)
			{
				var vm = PrepareItem(
					new SelectableItemViewModel<T>(
						getName(item),
						isItemSelected,
						item,
						isItemEnabled,
						category: getCategory?.Invoke(item)),
					isInUse: true);
				Items.Add(vm);
			}
		}
		finally
		{
			_isSelectedItemsUpdateDisabled = _isIsAllDisplayItemSelectedUpdateDisabled = false;
		}

		UpdateSelectedItems();
		UpdateIsAllDisplayItemSelected(true);
	}
	private SelectableItemViewModel<T> PrepareItem(SelectableItemViewModel<T> item, bool isInUse)
	{
		// Unsubscribing first keeps one subscription per item however often it is prepared;
		// isInUse false leaves it detached.
		item.IsSelectedChanged -= Item_IsSelectedChanged;

		if (isInUse)
		{
			item.IsSelectedChanged += Item_IsSelectedChanged;
		}

		return item;
	}
	private void Item_IsSelectedChanged(object? sender, EventArgs e)
	{
		UpdateSelectedItems();
		UpdateIsAllDisplayItemSelected(true);
		// When the select-all loop drives the change, both updates above are suppressed and this
		// still fires once per item, before SelectedItems is rebuilt.
		OnItemSelectionChanged(new((SelectableItemViewModel<T>)sender!));
	}
	private void UpdateSelectedItems()
	{
		if (_isSelectedItemsUpdateDisabled) return;

		SelectedItems.Clear();
		foreach (var item in Items.Where(i => i.IsSelected))
		{
			SelectedItems.Add(item);
		}
		// For selected items named A and C this yields "A,C"; with none selected DisplayName
		// becomes empty.
		DisplayName = string.Join(",", SelectedItems.Select(i => i.DisplayName));
	}
	private void UpdateIsAllDisplayItemSelected(bool isToAll)
	{
		// Either flag means another update is running, so the call is dropped instead of
		// re-entering.
		if (_isIsAllDisplayItemSelectedUpdateDisabled || _isSelectedItemsUpdateDisabled) return;

		var isChanged = false;
		try
		{
			_isSelectedItemsUpdateDisabled = _isIsAllDisplayItemSelectedUpdateDisabled = true;

			if (isToAll)
			{
				// Setting the property re-enters its setter, which calls this method with false;
				// the flags raised above make that call return at once. An empty view counts as
				// not all selected, so a filter that hides everything clears the flag.
				IsAllDisplayItemSelected = !ItemCollectionView.IsEmpty
					&& ItemCollectionView.Cast<SelectableItemViewModel<T>>().All(p => p.IsSelected);
				return;
			}

			// Only items passing the current filter are written, hidden items keep their
			// selection; the per-item updates are suppressed here, so SelectedItems is rebuilt
			// once after the loop.
			foreach (SelectableItemViewModel<T> item in ItemCollectionView)
			{
				if (item.IsSelected != IsAllDisplayItemSelected)
				{
					item.IsSelected = IsAllDisplayItemSelected;
					isChanged = true;
				}
			}
		}
		finally
		{
			_isSelectedItemsUpdateDisabled = _isIsAllDisplayItemSelectedUpdateDisabled = false;
		}
		if (isChanged)
		{
			UpdateSelectedItems();
		}
	}
	private void UnselectItem(SelectableItemViewModel<T>? item)
	{
		if (item is null) return;

		// Disabled items stay selected.
		if (item.IsEnabled)
		{
			item.IsSelected = false;
		}
	}

	public void SetSelectedAndEnabled(T payload, bool? isSelected, bool? isEnabled)
	{
		// Matches the first item whose Payload Equals the argument; with no match nothing changes,
		// and a null flag leaves that property as it is. Setting IsSelected runs the usual
		// selection-change path.
		var findItem = Items.FirstOrDefault(i => i.Payload!.Equals(payload!));
		if (findItem is not null)
		{
			if (isSelected is not null) findItem.IsSelected = (bool)isSelected;
			if (isEnabled is not null) findItem.IsEnabled = (bool)isEnabled;
		}
	}
	// =====
	public event EventHandler? DataChanged;
	protected virtual void OnDataChanged()
	{
		DataChanged?.Invoke(this, EventArgs.Empty);
	}
	public event EventHandler<SelectorItemSelectionChangedEventArgs>? ItemSelectionChanged;
	protected virtual void OnItemSelectionChanged(SelectorItemSelectionChangedEventArgs args)
	{
		ItemSelectionChanged?.Invoke(this, args);
	}
}
