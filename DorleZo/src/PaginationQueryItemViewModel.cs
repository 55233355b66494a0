/*
 * Carries the request and the result of one paged query. The request holds a PageMoveType with a
 * description read from its display attribute, current and target page indexes, the page size,
 * filter entries and an async flag; its generic form adds a payload that is cleared on dispose.
 * The result holds total item and page counts and the current page, and its generic form keeps the
 * page's items as a list whose length becomes CurrentPageItemsCount. QueryFilterInfo holds one
 * filter's on flag, kind and text.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using LanvoRix;
using FensaTia;

namespace DorleZo;
// PageMoveType: the copy built is PageMoveType.cs (Paginator uses its members); the second
// declaration that stood here (NewToOld ... ToSpecifiedPage) was a repeat of the name that no caller used.
public class QueryFilterInfo
{
	public bool UseFilter { get; set; }
	public object? FilterType { get; set; }
	public string? FilterValue { get; set; }
}
public class PaginationQueryItemViewModel : ViewModelBase
{
    /// <summary>
    /// Public backing field; writing it directly skips SetProperty in the PageMoveType setter.
    /// </summary>
    public PageMoveType _pageMoveType;
    private string? _pageMoveTypeDescription;

    private int _currentPageIndex = 1;
    private int _targetPageIndex = 1;
    private int _itemsPerPageCount = 100;
	/// <summary>
	/// No constructor sets this and its setter is protected, so outside subclasses it stays an
	/// empty sequence.
	/// </summary>
	private IEnumerable<QueryFilterInfo> _queryFilterList = [];


    /// <summary>
    /// AsyncStateで保持させても良いが、、汎用性と使いやすさのためにViewModelのフィールドにする
    /// クエリ時に非同期にする場合はAsyncQuery監視してみる試みだったが、方針ちょっと変更
    /// 専用のサブクラスで実装すればよさそうではあるが、SearchControl系を全て似た構造にするためにこのままでおく
    /// </summary>
    public bool _asAsync = true;
    public PaginationQueryItemViewModel(PageMoveType pageMoveType, int currentPageIndex, int targetPageIndex, int itemsPerPageCount)
    {
        this.PageMoveType = pageMoveType;
        // The description is taken once here; PageMoveType's setter is private and only called
        // above, so the two stay consistent.
        PageMoveTypeDescription = pageMoveType.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
        // The field initializers (1, 1 and 100) are always overwritten by these assignments.
        CurrentPageIndex = currentPageIndex;
        TargetPageIndex = targetPageIndex;
        ItemsPerPageCount = itemsPerPageCount;
    }

	public PageMoveType PageMoveType
	{
		get => _pageMoveType;
        private set => SetProperty(ref _pageMoveType, value);
	}
	public int CurrentPageIndex
	{
		get => _currentPageIndex;
		protected set => SetProperty(ref _currentPageIndex, value);
	}
	public int TargetPageIndex
	{
		get => _targetPageIndex;
		protected set => SetProperty(ref _targetPageIndex, value);
	}
	public int ItemsPerPageCount
	{
		get => _itemsPerPageCount;
		protected set => SetProperty(ref _itemsPerPageCount, value);
	}
	public string? PageMoveTypeDescription
	{
		get => _pageMoveTypeDescription;
		protected set => SetProperty(ref _pageMoveTypeDescription, value);
	}
	public IEnumerable<QueryFilterInfo> QueryFilterList
	{
		get => _queryFilterList;
		protected set => SetProperty(ref _queryFilterList, value);
	}
	public bool AsAsync
	{
		get => _asAsync;
		set => SetProperty(ref _asAsync, value);
	}
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}
	/// <summary>
	/// クエリ前の非同期対応。基本的に非同期で実行することが望ましい
	/// </summary>
	public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
	#region IDisposable
	/// <summary>
	/// Nothing of its own to release; both branches are empty and cleanup is left to the base
	/// class.
	/// </summary>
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
public class PaginationQueryItemViewModel<T>: PaginationQueryItemViewModel
{
	private T? _payload;

    public PaginationQueryItemViewModel(PageMoveType pageMoveType, int currentPageIndex, int targetPageIndex, int itemsPerPageCount, T? payload = default!) : base(pageMoveType, currentPageIndex, targetPageIndex, itemsPerPageCount)
    {
        Payload = payload;
    }

	public T? Payload
	{
		get => _payload;
		set => SetProperty(ref _payload, value);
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
				// Drops the reference to the payload but does not dispose it, unlike
				// SelectableItemViewModel<T>, which disposes an IDisposable payload.
				Payload = default!;
			}
		}

		base.Dispose(disposing);
	}
	#endregion
}
public class PaginationQueryResultItemViewModel : ViewModelBase
{
    private int _currentPageIndex = 1;
    private int _totalItemsCount;
    private int _totalPagesCount;
    private int _currentPageItemsCount;
    private RunResult? _result;
    private object? _attachedData;

    /// <summary>
    /// CurrentPageItemsCount is not set here and stays 0 until the generic subclass assigns Items.
    /// </summary>
    public PaginationQueryResultItemViewModel(int totalItemsCount, int totalPagesCount, int currentPageIndex)
    {
        TotalItemsCount = totalItemsCount;
        TotalPagesCount = totalPagesCount;
        CurrentPageIndex = currentPageIndex;
    }

	public int TotalItemsCount
	{
		get => _totalItemsCount;
		protected set => SetProperty(ref _totalItemsCount, value);
	}
	public int TotalPagesCount
	{
		get => _totalPagesCount;
		protected set => SetProperty(ref _totalPagesCount, value);
	}
	public int CurrentPageItemsCount
	{
		get => _currentPageItemsCount;
		protected set => SetProperty(ref _currentPageItemsCount, value);
	}
	public int CurrentPageIndex
	{
		get => _currentPageIndex;
		protected set => SetProperty(ref _currentPageIndex, value);
	}

	public RunResult? Result
	{
		get => _result;
		protected set => SetProperty(ref _result, value);
	}
	/// <summary>
	/// The only property of the result with a public setter.
	/// </summary>
	public object? AttachedData
	{
		get => _attachedData;
		set => SetProperty(ref _attachedData, value);
	}
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}
	public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
}
public class PaginationQueryResultItemViewModel<T> : PaginationQueryResultItemViewModel
{
	private IEnumerable<T>? _items;

	public PaginationQueryResultItemViewModel(int totalItemsCount, int totalPagesCount, int currentPageIndex, IEnumerable<T>? items) : base(totalItemsCount, totalPagesCount, currentPageIndex)
	{
		Items = items;
	}

    public IEnumerable<T>? Items
	{
		get => _items;
        set
        {
			// ToList runs a lazy sequence once and gives a cheap Count; as the list is always a
			// new instance, every non-null assignment counts as a change. For 25 items
			// CurrentPageItemsCount becomes 25, and null gives 0.
			var listItems = value?.ToList();
			if (SetProperty(ref _items, listItems))
			{
				CurrentPageItemsCount = listItems?.Count ?? 0;
			}
        }
	}
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}
	public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
}
