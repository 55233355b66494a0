/*
 * Models one node of a checkable, searchable tree for a WPF tree view. Each node knows its parent
 * and takes its depth and single-check mode from it. It owns a lazily created child collection
 * whose changes keep the leaf flag and child count current, and its children are shown through a
 * sorted, keyword-filtered default collection view. Check state moves through explicit calls
 * rather than through the IsChecked setter: IsCheckChanged and ApplyChangeDownward push a node's
 * state to its children, while ApplyChangeUpward and the RefreshTree extension recompute ancestors
 * from their children.
 */
using LanvoRix;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Data;

namespace FensaTia;

/// <summary>
/// The parent link sets depth and mode, and check propagation runs through the methods at the end
/// of the class rather than through property setters.
/// </summary>
public class TreeViewItemViewModel : ServiceBaseViewModel, ICheckable
{
    private TreeViewItemViewModel _parentNode;
    private bool _isSelected;
    private bool _isChecked;
    private bool _isChildrenAllChecked;
    private bool _canOnlySingleItemCheck;
    /// <summary>
    /// Starts true because a new node has no children; the collection-changed handler keeps it in
    /// step afterwards.
    /// </summary>
    private bool _isLeafNode = true;
    private bool _isExpanded;
    private int _level;
    private bool _isVisible = true;
    private string _displayName = "RootNode";
    /// <summary>
    /// Kept in a field so that Dispose can detach the same delegate instance that the
    /// ChildrenNodeItems getter attached.
    /// </summary>
    private NotifyCollectionChangedEventHandler _childrenNodeItemsCollectionChangedHandler;
    private QuarelixObservableCollection<TreeViewItemViewModel> _childrenNodeItems;
    private ListCollectionView _itemCollectionView;
    private string _childItemSearchKeyword;
    private bool _isItemCountVisible = true;
    private int _childrenNodeItemsCount;
    private bool _isDummy;
    private bool _isSelectAllDummy;
    private IEnumerable<int> _extraSubItemIdList;
    private int _extraSubItemIdListCount;
    private string _extraSubItemIdListDisplay;

    public TreeViewItemViewModel(TreeViewItemViewModel parentNode, string displayName, bool isChecked = false, bool isExpanded = false, bool isDummy = false, bool isSelectAllDummy = false, ViewModelBase parentViewModel = null)
            : base(parentViewModel)
    {
        WhoAmI = "트리뷰 항목 VM";

        // Assigned before ParentNode is set: that setter assigns CanOnlySingleItemCheck, whose
        // setter reads ChildrenNodeItems, which creates the collection and subscribes this
        // handler. If the field were still null at that moment, the subscription would add nothing
        // and the leaf flag and count would never update.
        _childrenNodeItemsCollectionChangedHandler = (sender, e) =>
        {
            // Any add, remove, replace or reset recomputes both values from the whole collection;
            // for example, removing the last of two children gives IsLeafNode true and a count of
            // 0.
            if (_childrenNodeItems.IsNullOrEmpty())
            {
                IsLeafNode = true;
                ChildrenNodeItemsCount = 0;
            }
            else
            {
                IsLeafNode = false;
                ChildrenNodeItemsCount = _childrenNodeItems.Count();
            }
        };

        ParentNode = parentNode;
        DisplayName = displayName;
        IsChecked = isChecked;
        IsExpanded = isExpanded;
        // IsSelectAllDummy is applied before IsDummy so the dummy flag wins: with both true,
        // DisplayName first becomes "전체", then IsDummy sets "-----" and clears IsSelectAllDummy
        // again.
        IsSelectAllDummy = isSelectAllDummy;
        IsDummy = isDummy;
    }

    public TreeViewItemViewModel ParentNode
    {
        get
        {
            return _parentNode;
        }
        set
        {
            // Level and the single-check mode are derived only when the parent actually changes,
            // and are copied at that moment, so a later change to the parent's Level does not
            // reach this node. Example: the root has Level 0, its child 1, a grandchild 2.
            if (SetProperty(ref _parentNode, value))
            {
                if (_parentNode is not null)
                {
                    Level = _parentNode.Level + 1;
                    CanOnlySingleItemCheck = _parentNode.CanOnlySingleItemCheck;
                }
                else
                {
                    // Without a parent the node keeps whatever CanOnlySingleItemCheck it already
                    // had; only the depth is reset.
                    Level = 0;
                }
            }
        }
    }
    public bool IsSelected
    {
        get
        {
            return _isSelected;
        }
        set
        {
            SetProperty(ref _isSelected, value);
        }
    }
    public bool IsChecked
    {
        get
        {
            return _isChecked;
        }
        set
        {
            SetProperty(ref _isChecked, value);
        }
    }
    public bool IsChildrenAllChecked
    {
        get
        {
            return _isChildrenAllChecked;
        }
        set
        {
            SetProperty(ref _isChildrenAllChecked, value);
        }
    }
    public bool CanOnlySingleItemCheck
    {
        get
        {
            return _canOnlySingleItemCheck;
        }
        set
        {
            // The push to children runs on every assignment, even when the value did not change,
            // so the whole subtree is forced to the same mode. Reading ChildrenNodeItems here
            // creates an empty child collection if there was none.
            SetProperty(ref _canOnlySingleItemCheck, value);

            ChildrenNodeItems.ForEach((i) =>
            {
                i.CanOnlySingleItemCheck = _canOnlySingleItemCheck;
            });
        }
    }
    public bool IsLeafNode
    {
        get
        {
            return _isLeafNode;
        }
        set
        {
            SetProperty(ref _isLeafNode, value);
        }
    }
    public bool IsVisible
    {
        get
        {
            return _isVisible;
        }
        set
        {
            SetProperty(ref _isVisible, value);
        }
    }
    public bool IsExpanded
    {
        get
        {
            return _isExpanded;
        }
        set
        {
            SetProperty(ref _isExpanded, value);
        }
    }
    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            SetProperty(ref _level, value);
        }
    }
    public string DisplayName
    {
        get
        {
            return _displayName;
        }
        set
        {
            SetProperty(ref _displayName, value, true);
        }
    }
    public QuarelixObservableCollection<TreeViewItemViewModel> ChildrenNodeItems
    {
        get
        {
            // Created on first read, so nodes never asked for children carry no collection; the
            // handler is attached once, right after creation.
            if (_childrenNodeItems is null)
            {
                _childrenNodeItems = new QuarelixObservableCollection<TreeViewItemViewModel>
                {
                    IsKeyHashEnabled = false,
                };

                _childrenNodeItems.CollectionChanged += _childrenNodeItemsCollectionChangedHandler;
            }

            return _childrenNodeItems;
        }
    }
    public ICollectionView ItemCollectionView
    {
        get
        {
            if (_itemCollectionView is null)
            {
                // GetDefaultView returns the single default view WPF keeps for this collection, so
                // the sort and filter set here also apply to any binding that uses
                // ChildrenNodeItems directly.
                _itemCollectionView = CollectionViewSource.GetDefaultView(ChildrenNodeItems) as ListCollectionView;
                _itemCollectionView?.SortDescriptions.Add(
                    new System.ComponentModel.SortDescription("DisplayName", System.ComponentModel.ListSortDirection.Ascending)
                );
                // The filter reads this node's ChildItemSearchKeyword. When that keyword is null or
                // whitespace every child is shown, and any object that is not a
                // TreeViewItemViewModel is always shown.
                _itemCollectionView.Filter = (obj) =>
                {
                    if (obj is TreeViewItemViewModel item)
                    {
                        var keyword = ChildItemSearchKeyword;

                        if (string.IsNullOrWhiteSpace(keyword))
                        {
                            return true;
                        }

                        keyword = keyword.ToLower();
                        // Matching is a case-insensitive substring test: the keyword "Ab" matches
                        // a child named "Cable".
                        return item.DisplayName.ToLower().Contains(keyword);
                    }

                    return true;
                };
            }

            return _itemCollectionView;
        }
    }
    public string ChildItemSearchKeyword
    {
        get
        {
            return _childItemSearchKeyword;
        }
        set
        {
            // Refreshes only when the keyword changed and the view already exists; a view built
            // later reads the current keyword through its filter.
            if (SetProperty(ref _childItemSearchKeyword, value))
            {
                _itemCollectionView?.Refresh();
            }
        }
    }
    public bool IsItemCountVisible
    {
        get
        {
            return _isItemCountVisible;
        }
        set
        {
            SetProperty(ref _isItemCountVisible, value);
        }
    }
    public int ChildrenNodeItemsCount
    {
        get
        {
            return _childrenNodeItemsCount;
        }
        set
        {
            SetProperty(ref _childrenNodeItemsCount, value);
        }
    }
    public bool IsDummy
    {
        get
        {
            return _isDummy;
        }
        set
        {
            if (SetProperty(ref _isDummy, value))
            {
                // Turning the flag off leaves DisplayName and IsSelectAllDummy as they are.
                // Turning it on renames the node and always clears IsSelectAllDummy, since
                // !_isDummy is false here.
                if (_isDummy)
                {
                    DisplayName = "-----";
                    IsSelectAllDummy = !_isDummy;
                }
            }
        }
    }
    public bool IsSelectAllDummy
    {
        get
        {
            return _isSelectAllDummy;
        }
        set
        {
            if (SetProperty(ref _isSelectAllDummy, value))
            {
                if (_isSelectAllDummy)
                {
                    DisplayName = "전체";
                }
            }
        }
    }
    public IEnumerable<int> ExtraSubItemIdList
    {
        get
        {
            return _extraSubItemIdList;
        }
        set
        {
            if (SetProperty(ref _extraSubItemIdList, value))
            {
                // Both values are snapshots taken when the list is assigned, and each enumerates
                // the sequence; a null list gives 0 and a null display string.
                ExtraSubItemIdListCount = _extraSubItemIdList?.Count() ?? 0;
                ExtraSubItemIdListDisplay = _extraSubItemIdList?.AggregatedPrint(true, ",", 1, "항목") ?? null;

            }
        }
    }
    public int ExtraSubItemIdListCount
    {
        get
        {
            return _extraSubItemIdListCount;
        }
        set
        {
            SetProperty(ref _extraSubItemIdListCount, value);
        }
    }
    public string ExtraSubItemIdListDisplay
    {
        get
        {
            return _extraSubItemIdListDisplay;
        }
        set
        {
            SetProperty(ref _extraSubItemIdListDisplay, value);
        }
    }

    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // The caller name is passed on explicitly so the base sees the original caller rather than
        // this override's own name.
        base.InitiaizeVM(caller);
    }
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }
    protected override void Dispose(bool disposing)
    {
        // The collection handler is detached only if the collection was ever created; base.Dispose
        // runs in every case.
        if (!disposedValue)
        {
            if (disposing)
            {
                if (_childrenNodeItemsCollectionChangedHandler is not null && _childrenNodeItems is not null)
                {
                    _childrenNodeItems.CollectionChanged -= _childrenNodeItemsCollectionChangedHandler;
                }
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// In single-check mode every child is unchecked; otherwise each child takes this node's
    /// IsChecked. The method also sets this node's IsChildrenAllChecked and updates only the
    /// parent's IsChildrenAllChecked, not the parent's IsChecked. Example: if sibling X is checked
    /// and Y is now checked without single-check, the parent's IsChildrenAllChecked becomes true.
    /// </summary>
    public void IsCheckChanged(bool check = true)
    {
        if (CanOnlySingleItemCheck)
        {
            foreach (var item in ChildrenNodeItems)
            {
                item.IsChecked = false;
            }
        }
        else
        {
            foreach (var item in ChildrenNodeItems)
            {
                item.IsChecked = IsChecked;
            }
        }

        IsChildrenAllChecked = IsChecked;

        if (ParentNode is not null)
        {
            if (CanOnlySingleItemCheck)
            {
                // In single-check mode the parent never reports all children checked, whatever
                // their state.
                ParentNode.IsChildrenAllChecked = false;
            }
            else
            {
                ParentNode.IsChildrenAllChecked = ParentNode.ChildrenNodeItems.All(i => i.IsChecked);
            }
        }
    }

    public void ApplyChangeUpward(bool check = true)
    {
        // Recomputes at most three ancestors, nearest first, so each level reads the state just
        // written to the level below. For example, checking the last unchecked child makes the
        // parent checked, which can in turn make the grandparent checked. In single-check mode
        // nothing changes.
        if (ParentNode is not null && CanOnlySingleItemCheck == false)
        {
            ParentNode.IsChildrenAllChecked = ParentNode.ChildrenNodeItems.All(i => i.IsChecked);
            ParentNode.IsChecked = ParentNode.IsChildrenAllChecked;

            if (ParentNode.ParentNode is not null)
            {
                ParentNode.ParentNode.IsChildrenAllChecked = ParentNode.ParentNode.ChildrenNodeItems.All(i => i.IsChecked);
                ParentNode.ParentNode.IsChecked = ParentNode.ParentNode.IsChildrenAllChecked;

                if (ParentNode.ParentNode.ParentNode is not null)
                {
                    ParentNode.ParentNode.ParentNode.IsChildrenAllChecked = ParentNode.ParentNode.ParentNode.ChildrenNodeItems.All(i => i.IsChecked);
                    ParentNode.ParentNode.ParentNode.IsChecked = ParentNode.ParentNode.ParentNode.IsChildrenAllChecked;
                }
            }
        }
    }

    /// <summary>
    /// Reaches direct children only: a grandchild keeps its state unless the same method is called
    /// on its own parent.
    /// </summary>
    public void ApplyChangeDownward(bool check = true)
    {
        foreach (var item in ChildrenNodeItems)
        {
            item.IsChecked = IsChecked;
        }

        IsChildrenAllChecked = IsChecked;
    }
}

/// <summary>
/// Recursive helpers that walk a node's ancestors or its whole subtree; each throws
/// ArgumentNullException for a null node.
/// </summary>
public static class TreeViewItemViewModelExtension
{
    public static TreeViewItemViewModel FindRootTreeViewItem(this TreeViewItemViewModel self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // Recurses one step per level until it reaches a node without a parent, so a root passed
        // in is returned as itself.
        if (self.ParentNode is null)
        {
            return self;
        }
        else
        {
            return FindRootTreeViewItem(self.ParentNode);
        }
    }
    public static bool AllNodeIsChecked(this TreeViewItemViewModel self, bool isChecked = false)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        bool isAllChecked = true;

        // Every node in the subtree is set to isChecked, which defaults to false, so a call with
        // no argument unchecks the whole subtree. ChildrenNodeItems never returns null, so the
        // test below only checks for an empty collection, and reading it creates an empty
        // collection on each leaf.
        self.IsChecked = isChecked;

        if (self.ChildrenNodeItems.IsNullOrEmpty())
        {
            return isAllChecked;
        }

        foreach (var item in self.ChildrenNodeItems)
        {
            isAllChecked &= AllNodeIsChecked(item, isChecked);
        }

        return isAllChecked;
    }
    public static bool ExpandAllNodes(this TreeViewItemViewModel self, bool isExpand = true)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        bool isAllExpanded = true;

        // Same walk as AllNodeIsChecked, but it sets IsExpanded on every node of the subtree, each
        // parent before its children.
        self.IsExpanded = isExpand;

        if (self.ChildrenNodeItems.IsNullOrEmpty())
        {
            return isAllExpanded;
        }

        foreach (var item in self.ChildrenNodeItems)
        {
            isAllExpanded &= ExpandAllNodes(item, isExpand);
        }

        return isAllExpanded;
    }
    public static void RefreshTree(this TreeViewItemViewModel self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // Stops at the root. At each step the parent's IsChecked is set from all of its children
        // unless the current node is in single-check mode, and the walk then continues from the
        // parent, so every ancestor up to the root is visited. Unlike ApplyChangeUpward, it leaves
        // IsChildrenAllChecked alone and has no depth limit.
        if (self.ParentNode is null) return;

        if (self.CanOnlySingleItemCheck == false)
        {
            self.ParentNode.IsChecked = self.ParentNode.ChildrenNodeItems.All(i => i.IsChecked);
        }

        self.ParentNode.RefreshTree();
    }
}
