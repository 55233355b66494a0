/*
 * Keeps a set of prebuilt customer hierarchy trees, shows one of them as the single root of a tree
 * view according to the selected filter type, and tracks which of its nodes are checked. Toggling
 * one node, toggling all nodes, or switching trees rebuilds CheckedItems. The change handler on
 * CheckedItems updates the count and display-name summary, then re-raises
 * CheckedItemCollectionChanged to subscribers. Keyword search hides nodes whose own names miss the
 * keyword and that have no visible child. The side-panel methods restore or apply a per-menu
 * selection stored on the main view model, by checking matching nodes and reporting their ids.
 * InitMessaging must run before checks are toggled, because toggling sends messages through
 * MessagingService.
 */
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 계층적 고객정보 (지자체<->사업소<->검침원) DTO ViewModel
    /// </summary>
    public class HierarchicalCustomerInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// Fills TargetFilterTypeList from the default AvailableFilterType, which starts as ALL,
        /// before any caller can narrow it. Assigning AvailableFilterType later rebuilds the list
        /// with an equivalent test. WhoAmI is set first to a fixed description string.
        /// </summary>
        public HierarchicalCustomerInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = $" 고객 계층구조 정보(지자체-사업소-검침원/블록/동/사업/업체/통신타입)  DTO VM";

            // Enum.GetValues yields the defined values sorted by their unsigned magnitude, so the
            // list keeps that order. As a result, TargetFilterTypeList.First() in the side-filter
            // methods picks the smallest offered value. ALL and 미지정 are skipped, so this loop
            // never offers either as a choice.
            foreach (TargetFilterType filterType in Enum.GetValues<TargetFilterType>())
            {
                if (filterType == TargetFilterType.ALL)
                    continue;
                if (filterType == TargetFilterType.미지정)
                    continue;

                // A value is kept when all of its bits are also set in AvailableFilterType. This
                // masked comparison is the same test HasFlag makes in the AvailableFilterType
                // setter, so both paths produce the same list for the same mask.
                if((AvailableFilterType & filterType) == filterType)
                {
                    TargetFilterTypeList.Add(filterType);
                }
            }
        }

        private bool _canUseFilterTypeList = true;
        public bool CanUseFilterTypeList
        {
            get => _canUseFilterTypeList;
            set =>  SetProperty(ref _canUseFilterTypeList, value);
        }

        /// <summary>
        /// Bit mask of the filter types this instance may offer. Starting at ALL means the
        /// constructor lists every defined type, apart from the two skipped values, whose bits fall
        /// inside ALL.
        /// </summary>
        private TargetFilterType _availableFilterType = TargetFilterType.ALL;  // 사용가능한 필터 유형

        public TargetFilterType AvailableFilterType
        {
            get => _availableFilterType;
            // Rebuilds the list on every assignment, even when SetProperty reports that the value
            // did not change. The list is cleared and refilled in place, so the
            // TargetFilterTypeList reference stays the same and that property's own setter is not
            // run by this rebuild.
            set 
            {
                SetProperty(ref _availableFilterType, value); 

                TargetFilterTypeList.Clear();
                foreach (TargetFilterType filterType in Enum.GetValues<TargetFilterType>())
                {
                    if (filterType == TargetFilterType.ALL)
                        continue;
                    if (filterType == TargetFilterType.미지정)
                        continue;

                    if (_availableFilterType.HasFlag(filterType))
                    {
                        TargetFilterTypeList.Add(filterType);
                    }
                }
            }
        }

        /// <summary>
        /// Starts as 미지정. The SelectedTargetFilterType mapping does not accept this value, and no
        /// ReloadCheckedItems case matches it. Until a real type is assigned, a multi-check rebuild
        /// therefore collects nothing.
        /// </summary>
        private TargetFilterType _selectedTargetFilterType = TargetFilterType.미지정;  // 필터 유형

        /// <summary>
        /// 필터(고객정보 유형) : 사용자인가, 업체인가, 업자사인가 등, 즉 B/C 같은 단말기보안서버의 필터;
        /// </summary>
        public TargetFilterType SelectedTargetFilterType
        {
            get => _selectedTargetFilterType;
            // Stores the new type, picks the stored tree that belongs to it, and hands that tree
            // to SelectedCustomerNode. That setter swaps the displayed root, rebuilds CheckedItems
            // and clears the keyword filter. A value with no arm below throws
            // NotImplementedException after the field has already been stored.
            set
            {
                SetProperty(ref _selectedTargetFilterType, value);

                // Twelve filter types map to twelve stored trees. CustomerBySiGunGuNode and the
                // two AS company trees cannot be reached from this switch. Example: assigning
                // 업체_통신타입 shows CustomerByCommTypeNode, while assigning ALL or 미지정 reaches the
                // discard arm and throws.
                var targetNode = _selectedTargetFilterType switch
                {
                    TargetFilterType.사업소_검침원 => CustomerByMeterManNode,
                    TargetFilterType.사업소_블록 => CustomerByBlockNode,
                    TargetFilterType.사업소_행정동 => CustomerByDistrictAsAdminNode,
                    TargetFilterType.사업소_법정동 => CustomerByDistrictAsLegalNode,
                    TargetFilterType.사업소_사용자 => CustomerByUserNode,
                    TargetFilterType.사업_단말기업체 => CustomerByCompanyNode,
                    TargetFilterType.사업_단말기업체_사용자 => CustomerByCompanyUserNode,
                    TargetFilterType.사업_단말기업체_통신_프로토콜타입 => CustomerByCompanyCommTypeAndProtocolTypeNode,
                    TargetFilterType.사업_계량기업체 => CustomerByCompanyByMeterUnitNode,
                    TargetFilterType.사업_계량기업체_사용자 => CustomerByCompanyByMeterUnitUserNode,
                    TargetFilterType.업체_통신타입 => CustomerByCommTypeNode,
                    TargetFilterType.업체_프로토콜타입 => CustomerByProtocolTypeNode,
                    _ => throw new NotImplementedException(),
                };

                // If the mapped node is still null, SelectedCustomerNode receives null and the
                // displayed tree is left empty.
                SelectedCustomerNode = targetNode;
            }
        }

        /// <summary>
        /// Filter types offered to the user, filled by the constructor and by the
        /// AvailableFilterType setter. The side-filter restore methods fall back to its first entry
        /// when no usable type is saved, and First throws if the list is empty.
        /// </summary>
        private List<TargetFilterType> _targetFilterTypeList = [];
        public List<TargetFilterType> TargetFilterTypeList
        {
            get => _targetFilterTypeList;
            set => SetProperty(ref _targetFilterTypeList, value);
        }


        /// <summary>
        /// 검색 활성화(True) 비활성화(False)
        /// </summary>
        private bool _isKeywordSearchEnabled = true;
        /// <summary>
        /// 검색 활성화(True) 비활성화(False)
        /// </summary>
        public bool IsKeywordSearchEnabled
        {
            get => _isKeywordSearchEnabled;
            set => SetProperty(ref _isKeywordSearchEnabled, value);
        }

        private string _searchKeyword;
        public string SearchKeyword
        {
            get => _searchKeyword;
            // A changed keyword runs the visibility filter immediately through FilterCommand. That
            // command's handler does nothing while keyword search is disabled or no tree is
            // displayed. Example: assigning "ab" twice runs one filter pass, because the second
            // SetProperty reports no change.
            set
            {
                if (SetProperty(ref _searchKeyword, value))
                {
                    FilterCommand?.Execute(_searchKeyword);
                }
            }
        }

        /// <summary>
        /// 체크항목 요약 활성화(True) 비활성화(False)
        /// </summary>
        private bool _isCheckedItemsSummaryEnabled = true;
        /// <summary>
        /// 체크항목 요약 활성화(True) 비활성화(False)
        /// </summary>
        public bool IsCheckedItemsSummaryEnabled
        {
            get => _isCheckedItemsSummaryEnabled;
            set => SetProperty(ref _isCheckedItemsSummaryEnabled, value);
        }

        private ObservableCollection<TreeViewItemByCustomerInfoViewModel> _rootNodeList;
        public ObservableCollection<TreeViewItemByCustomerInfoViewModel> RootNodeList
        {
            get
            {
                // Created on first read, so bindings and callers get a collection rather than
                // null. Within this class it is changed only by the SelectedCustomerNode setter,
                // which leaves it holding zero or one root node.
                if (_rootNodeList is null)
                {
                    _rootNodeList = [];
                }
                return _rootNodeList;
            }
        }

        private TreeViewItemByCustomerInfoViewModel _selectedCustomerNode;

        public TreeViewItemByCustomerInfoViewModel SelectedCustomerNode
        {
            get => _selectedCustomerNode;
            // Switching the displayed tree runs in order: replace the root in RootNodeList, log,
            // rebuild CheckedItems from the new tree, then reset the keyword so every node of the
            // new tree becomes visible again. Nothing runs when SetProperty reports the same node,
            // so reassigning the current tree keeps its filter state and checked list as they are.
            set
            {
                if (SetProperty(ref _selectedCustomerNode, value))
                {
                    // The list is cleared before the add so the view shows only the new tree. A
                    // null node leaves the tree view empty.
                    RootNodeList.Clear();
                    if (_selectedCustomerNode != null)
                    {
                        RootNodeList.Add(_selectedCustomerNode);
                    }

                    // Logs the checked-item collection as it stands before the rebuild, which
                    // still holds the previous tree's selection.
                    LogUtil.AddLog($"{CheckedItems}");

                    // The rebuild requires a node, so it is skipped when the selection is cleared.
                    if (_selectedCustomerNode != null)
                    {
                        // Called without a selectedItem. For a single-check tree this only clears
                        // SelectedItem and leaves CheckedItems empty, so an earlier single
                        // selection is not carried over. A multi-check tree instead collects the
                        // nodes that are already checked in it.
                        ReloadCheckedItems(_selectedCustomerNode);
                    }
                    // Resetting the keyword runs FilterCommand through the SearchKeyword setter,
                    // but only when the keyword actually changes.
                    SearchKeyword = string.Empty;
                    // This explicit run covers the case where the keyword was already empty and
                    // the setter skipped the filter. An empty string reaches SetFilterForRootNode
                    // as a blank keyword, which marks every node of the new tree visible. Example:
                    // switching trees with no keyword typed still restores full visibility on the
                    // newly shown tree.
                    FilterCommand?.Execute(SearchKeyword);
                }
            }
        }

        private TreeViewItemViewModel _selectedItem;
        public TreeViewItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // A changed selection raises CheckedItemCollectionChanged with a Reset action, so
                // subscribers re-read the state even when CheckedItems itself has not changed.
                if(SetProperty(ref _selectedItem, value))
                {
                    OnCheckedItemCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }


        private QuarelixObservableCollection<TreeViewItemViewModel> _checkedItems;
        public QuarelixObservableCollection<TreeViewItemViewModel> CheckedItems
        {
            get
            {
                // Created on first access together with its CollectionChanged handler. The handler
                // is therefore attached once per instance, and every change the collection reports
                // updates the count and the display-name summary.
                if (_checkedItems is null)
                {
                    _checkedItems = [];
                    // Order matters: the count and the display-name list are refreshed before
                    // subscribers are notified, so handlers of CheckedItemCollectionChanged
                    // already read the new values.
                    _checkedItems.CollectionChanged += new NotifyCollectionChangedEventHandler((sender, e) =>
                    {
                        CheckedItemsCount = _checkedItems.Count();
                        // Select is deferred, so the assigned sequence reads _checkedItems each
                        // time it is enumerated instead of copying the names at this moment.
                        CheckedItemsDisplayNameList = _checkedItems.Select(i => i.DisplayName);
                        OnCheckedItemCollectionChanged(e);
                    });
                }
                return _checkedItems;
            }
        }

        /// <summary>
        /// 체크 항목 요약 명
        /// </summary>
        private string _checkedItemsDisplayName;

        /// <summary>
        /// 체크 항목 요약 명
        /// </summary>
        public string CheckedItemsDisplayName
        {
            get => _checkedItemsDisplayName;
            set => SetProperty(ref _checkedItemsDisplayName, value);
        }

        /// <summary>
        /// 체크 항목 요약 명 리스트
        /// </summary>
        private IEnumerable<string> _checkedItemsDisplayNameList;

        /// <summary>
        /// 체크 항목 요약 명 리스트
        /// </summary>
        public IEnumerable<string> CheckedItemsDisplayNameList
        {
            get => _checkedItemsDisplayNameList;
            set
            {
                // Runs only when SetProperty reports a new sequence. An empty or null sequence
                // sets the summary text to null. Otherwise the names are joined into one summary
                // string through AggregatedPrint, which is what CheckedItemsDisplayName then
                // exposes.
                if (SetProperty(ref _checkedItemsDisplayNameList, value))
                {
                    if (_checkedItemsDisplayNameList.IsNullOrEmpty())
                    {
                        CheckedItemsDisplayName = null;
                        return;
                    }

                    CheckedItemsDisplayName = _checkedItemsDisplayNameList.AggregatedPrint(true, ",  ", 1, "항목");
                }
            }
        }

        /// <summary>
        /// 체크 항목 요약 개수(예, 2)
        /// </summary>
        private int _checkedItemsCount = 0;

        /// <summary>
        /// 체크 항목 요약 개수(예, 2)
        /// </summary>
        public int CheckedItemsCount
        {
            get => _checkedItemsCount;
            set => SetProperty(ref _checkedItemsCount, value);
        }

        // -------------- 각기 다른 노드 하위 트리항목들 ---------------
        /// <summary>
        /// 사용자 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByUserNode;

        /// <summary>
        /// 사용자 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByUserNode
        {
            get => _customerByUserNode;
            // Assigning a tree here also makes it the displayed tree through SelectedCustomerNode.
            // When several trees are loaded one after another, the last one assigned stays shown
            // until SelectedTargetFilterType picks another. Example: setting CustomerByUserNode
            // and then CustomerByBlockNode leaves the block tree displayed, with CheckedItems
            // rebuilt for it.
            set
            {
                if (SetProperty(ref _customerByUserNode, value))
                {
                    SelectedCustomerNode = _customerByUserNode;
                }
            }
        }

        /// <summary>
        /// 검침원 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByMeterManNode;

        /// <summary>
        /// 검침원 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByMeterManNode
        {
            get => _customerByMeterManNode;
            set
            {
                if (SetProperty(ref _customerByMeterManNode, value))
                {
                    SelectedCustomerNode = _customerByMeterManNode;
                }
            }
        }

        /// <summary>
        /// 블록 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByBlockNode;

        /// <summary>
        /// 블록 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByBlockNode
        {
            get => _customerByBlockNode;
            set
            {
                if (SetProperty(ref _customerByBlockNode, value))
                {
                    SelectedCustomerNode = _customerByBlockNode;
                }
            }
        }

        /// <summary>
        /// 지자체(관리) 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByDistrictAsAdminNode;

        /// <summary>
        /// 지자체(관리) 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByDistrictAsAdminNode
        {
            get => _customerByDistrictAsAdminNode;
            set
            {
                if (SetProperty(ref _customerByDistrictAsAdminNode, value))
                {
                    SelectedCustomerNode = _customerByDistrictAsAdminNode;
                }
            }
        }

        /// <summary>
        /// 지자체(법정) 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByDistrictAsLegalNode;

        /// <summary>
        /// 지자체(법정) 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByDistrictAsLegalNode
        {
            get => _customerByDistrictAsLegalNode;
            set
            {
                if (SetProperty(ref _customerByDistrictAsLegalNode, value))
                {
                    SelectedCustomerNode = _customerByDistrictAsLegalNode;
                }
            }
        }

        /// <summary>
        /// 업체 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyNode;
        /// <summary>
        /// 업체 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyNode
        {
            get => _customerByCompanyNode;
            set
            {
                // Besides being a displayable tree, this node's CanOnlySingleItemCheck flag is
                // read by the three side-filter methods to decide single-check trimming. It must
                // therefore be set on the side panel's filter view model before those methods run,
                // or reading the flag throws.
                if (SetProperty(ref _customerByCompanyNode, value))
                {
                    SelectedCustomerNode = _customerByCompanyNode;
                }
            }
        }

        /// <summary>
        /// 업체(미터단위) 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyByMeterUnitNode;

        /// <summary>
        /// 업체(미터단위) 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyByMeterUnitNode
        {
            get => _customerByCompanyByMeterUnitNode;
            set
            {
                if (SetProperty(ref _customerByCompanyByMeterUnitNode, value))
                {
                    SelectedCustomerNode = _customerByCompanyByMeterUnitNode;
                }
            }
        }

        /// <summary>
        /// 업체 사용자 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyUserNode;
        /// <summary>
        /// 업체 사용자 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyUserNode
        {
            get => _customerByCompanyUserNode;
            set
            {
                if (SetProperty(ref _customerByCompanyUserNode, value))
                {
                    SelectedCustomerNode = _customerByCompanyUserNode;
                }
            }
        }

        /// <summary>
        /// 업체(미터단위) 사용자 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyByMeterUnitUserNode;

        /// <summary>
        /// 업체(미터단위) 사용자 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyByMeterUnitUserNode
        {
            get => _customerByCompanyByMeterUnitUserNode;
            set
            {
                if (SetProperty(ref _customerByCompanyByMeterUnitUserNode, value))
                {
                    SelectedCustomerNode = _customerByCompanyByMeterUnitUserNode;
                }
            }
        }

        /// <summary>
        /// 업체 통신타입 & 업체 프로토콜타입 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyCommTypeAndProtocolTypeNode;

        /// <summary>
        /// 업체 통신타입 & 업체 프로토콜타입 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyCommTypeAndProtocolTypeNode
        {
            get => _customerByCompanyCommTypeAndProtocolTypeNode;
            set
            {
                // This tree has no case in ReloadCheckedItems. While it is displayed, a
                // multi-check rebuild leaves CheckedItems empty, and a single-check rebuild keeps
                // just the toggled node without a type check.
                if (SetProperty(ref _customerByCompanyCommTypeAndProtocolTypeNode, value))
                {
                    SelectedCustomerNode = _customerByCompanyCommTypeAndProtocolTypeNode;
                }
            }
        }

        /// <summary>
        /// 업자사(미터단위) 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByASCompanyNode;

        /// <summary>
        /// 업자사(미터단위) 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByASCompanyNode
        {
            get => _customerByASCompanyNode;
            set
            {
                // No filter type maps to this tree, and neither ResetAllCheckedState nor
                // ExpandAllTreeItems touches it. It becomes the displayed tree only through an
                // assignment here or a direct SelectedCustomerNode assignment.
                if (SetProperty(ref _customerByASCompanyNode, value))
                {
                    SelectedCustomerNode = _customerByASCompanyNode;
                }
            }
        }

        /// <summary>
        /// 업자사(미터단위) 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByASCompanyByMeterUnitNode;
        /// <summary>
        /// 업자사(미터단위) 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByASCompanyByMeterUnitNode
        {
            get => _customerByASCompanyByMeterUnitNode;
            set
            {
                if (SetProperty(ref _customerByASCompanyByMeterUnitNode, value))
                {
                    SelectedCustomerNode = _customerByASCompanyByMeterUnitNode;
                }
            }
        }

        /// <summary>
        /// 통신타입 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCommTypeNode;
        /// <summary>
        /// 통신타입 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCommTypeNode
        {
            get => _customerByCommTypeNode;
            set
            {
                if (SetProperty(ref _customerByCommTypeNode, value))
                {
                    SelectedCustomerNode = _customerByCommTypeNode;
                }
            }
        }

        /// <summary>
        /// 프로토콜타입 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByProtocolTypeNode;
        /// <summary>
        /// 프로토콜타입 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByProtocolTypeNode
        {
            get => _customerByProtocolTypeNode;
            set
            {
                if (SetProperty(ref _customerByProtocolTypeNode, value))
                {
                    SelectedCustomerNode = _customerByProtocolTypeNode;
                }
            }
        }

        /// <summary>
        /// 시/군/구 하위 트리항목 정보 DTO
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerBySiGunGuNode;
        /// <summary>
        /// 시/군/구 하위 트리항목 정보 DTO
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerBySiGunGuNode
        {
            get => _customerBySiGunGuNode;
            set
            {
                // No filter type maps to this tree. The unfiltered branch of ResetAllCheckedState
                // and ExpandAllTreeItems still include it, while the filtered reset branch does
                // not.
                if (SetProperty(ref _customerBySiGunGuNode, value))
                {
                    SelectedCustomerNode = _customerBySiGunGuNode;
                }
            }
        }


        private RelayCommand<object> _selectionChangedCommand; 

        private RelayCommand<TreeViewItemViewModel> _itemCheckToggleCommand;
        /// <summary>
        /// Created on first read. The command parameter is the node whose check box was toggled,
        /// and the handler ignores a null node.
        /// </summary>
        public ICommand ItemCheckToggleCommand => _itemCheckToggleCommand ??= new RelayCommand<TreeViewItemViewModel>(OnItemCheckToggle);

        private RelayCommand<object> _filterCommand;
        /// <summary>
        /// The predicate lets bound controls disable filtering. Direct Execute calls from the
        /// keyword setters do not pass through CanExecute, which is why the handler checks the same
        /// conditions again.
        /// </summary>
        public ICommand FilterCommand => _filterCommand ??= new RelayCommand<object>(OnFilterCommand, CanFilterCommand);
        
        private RelayCommand<object> _itemAllCheckToggleCommand;
        /// <summary>
        /// Bound to an all-check control. Its parameter must be a bool giving the new state for the
        /// whole displayed tree, and any other parameter is ignored.
        /// </summary>
        public ICommand ItemAllCheckToggleCommand => _itemAllCheckToggleCommand ??= new RelayCommand<object>(OnItemAllCheckToggle, CanItemAllCheckToggle);

        /// <summary>
        /// Applies one check toggle, rebuilds CheckedItems against the displayed tree, and
        /// broadcasts the filter type together with the checked items. The root's
        /// CanOnlySingleItemCheck flag selects the mode. In single-check mode the whole tree is
        /// reset before the item is flipped. In multi-check mode the flipped state is pushed
        /// through AllNodeIsChecked on the item and the tree is refreshed. ReloadCheckedItems may
        /// call back into this method for a child node, so one click can toggle twice and send two
        /// messages.
        /// </summary>
        private async void OnItemCheckToggle(TreeViewItemViewModel item)
        {
            if (item is null)
            {
                return;
            }


            // The mode comes from the item's own root, not from SelectedCustomerNode, so the tree
            // the item belongs to decides how it is checked.
            var rootNode = item.FindRootTreeViewItem();

            // The root-wide reset runs before the flip, so the flip applies to the state left by
            // that reset rather than to whichever node was checked before.
            if(rootNode.CanOnlySingleItemCheck)
            {
                rootNode.AllNodeIsChecked(false);
                item.IsChecked = !item.IsChecked;
            }
            else
            {
                // The new state is the inverse of the item's state before this call. RefreshTree
                // follows so the tree reflects the changed checks.
                item.AllNodeIsChecked(!item.IsChecked);

                item.RefreshTree();
            }


            // With no displayed tree, the check change stays on the nodes, but CheckedItems is not
            // rebuilt and no message is sent.
            if (SelectedCustomerNode is null)
            {
                return;
            }

            // Passing the item lets the single-check branch of ReloadCheckedItems validate its
            // node type and make it the SelectedItem.
            ReloadCheckedItems(SelectedCustomerNode, item);

            // After logging, the current filter type and the live CheckedItems collection are sent
            // through MessagingService, which this class assigns in InitMessaging.
            LogUtil.AddLog($"TreeView CheckedItems.Count={CheckedItems.Count}");

            // 검색 ToolBar --> ViewModel 중계 메시지 송신
            MessagingService.SendMessage(new TargetFilterSelectionMessage<TargetFilterType, TreeViewItemViewModel>(SelectedTargetFilterType, CheckedItems));
        }


        /// <summary>
        /// Filtering needs keyword search enabled and a displayed tree. Both are re-read on every
        /// call, so toggling IsKeywordSearchEnabled takes effect at the next keystroke.
        /// </summary>
        private bool CanFilterCommand(object obj)
        {
            if (!IsKeywordSearchEnabled)
                return false;

            if (SelectedCustomerNode is null)
                return false;

            return true;
        }
        /// <summary>
        /// Runs the visibility filter on the displayed tree. The toolkit's RelayCommand does not
        /// consult its predicate inside Execute, so the direct Execute calls from the keyword
        /// setters are stopped here instead.
        /// </summary>
        private void OnFilterCommand(object obj)
        {
            if (CanFilterCommand(obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"Filter Command: obj={obj}");

            // A null parameter filters with no keyword, which marks every node visible.
            if (obj == null)
            {
                SetFilterForRootNode(targetTreeViewItemVM: SelectedCustomerNode);
                return;
            }

            // A string parameter is used as the keyword. A non-null parameter of any other type
            // falls through and changes nothing.
            if (obj is string keyword)
            {
                SetFilterForRootNode(targetTreeViewItemVM: SelectedCustomerNode, keyword);
            }
        }

        /// <summary>
        /// Requires the summary feature to be enabled and at least one displayed root.
        /// </summary>
        private bool CanItemAllCheckToggle(object obj)
        {
            if (!IsCheckedItemsSummaryEnabled)
                return false;

            if (RootNodeList.IsNullOrEmpty()) // 표시 노드가 없으면(null 아니고 & Count > 0)
                return false;

            return true;
        }
        /// <summary>
        /// Sets every node of each displayed root to the given state, then rebuilds CheckedItems
        /// and broadcasts once per root. The root itself is passed to ReloadCheckedItems as the
        /// selectedItem. In a single-check tree, the root's node type is therefore what the
        /// filter-type check inspects.
        /// </summary>
        private void OnItemAllCheckToggle(object obj)
        {
            if (CanItemAllCheckToggle(obj) == false)
            {
                return;
            }

            LogUtil.AddLog($"Filter Command: obj={obj}");

            // Only a bool parameter acts; anything else leaves the tree unchanged.
            if (obj is bool isChecked)
            {
                // As filled by the SelectedCustomerNode setter, this list holds one root, so the
                // loop normally runs once.
                foreach (var rootItem in RootNodeList)
                {
                    // Both branches apply the same state. Only multi-check roots are refreshed
                    // afterwards.
                    if (rootItem.CanOnlySingleItemCheck)
                    {
                        rootItem.AllNodeIsChecked(isChecked);
                    }
                    else
                    {
                        rootItem.AllNodeIsChecked(isChecked);

                        rootItem.RefreshTree();
                    }


                    // This return leaves the whole method, so any later roots in the list are
                    // skipped as well.
                    if (SelectedCustomerNode is null)
                    {
                        return;
                    }

                    ReloadCheckedItems(SelectedCustomerNode, rootItem);

                    LogUtil.AddLog($"TreeView CheckedItems.Count={CheckedItems.Count}");

                    // 검색 ToolBar --> ViewModel 중계 메시지 송신
                    MessagingService.SendMessage(new TargetFilterSelectionMessage<TargetFilterType, TreeViewItemViewModel>(SelectedTargetFilterType, CheckedItems));
                }
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        { 
            base.InitiaizeVM(caller); 
        }


        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // Runs the base messaging setup first, then assigns the shared MessagingManager
            // instance. OnItemCheckToggle, OnItemAllCheckToggle and the single-check warning path
            // all send through MessagingService, so this must run before any of them.
            base.InitMessaging(caller);


            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }


        /// <summary>
        /// 일치하는 대상의 모든 노드의 Check 상태초기화
        /// </summary>
        public void ResetAllCheckedState(IEnumerable<TargetFilterType> targetFilterTypeList = null, bool isChecked = false)
        {
            // null or None or All
            if (targetFilterTypeList.IsNullOrEmpty())
            {
                // A null or empty list applies the state to all thirteen stored trees, including
                // CustomerBySiGunGuNode, and skips any tree that is still null. The two AS company
                // trees are not part of this set.
                CustomerByUserNode?.AllNodeIsChecked(isChecked);
                CustomerByMeterManNode?.AllNodeIsChecked(isChecked);
                CustomerByBlockNode?.AllNodeIsChecked(isChecked);
                CustomerByDistrictAsAdminNode?.AllNodeIsChecked(isChecked);
                CustomerByDistrictAsLegalNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyByMeterUnitNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyCommTypeAndProtocolTypeNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyUserNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyByMeterUnitUserNode?.AllNodeIsChecked(isChecked);
                CustomerByCommTypeNode?.AllNodeIsChecked(isChecked);
                CustomerByProtocolTypeNode?.AllNodeIsChecked(isChecked);
                CustomerBySiGunGuNode?.AllNodeIsChecked(isChecked);

                // Unchecking also unchecks each node already in CheckedItems and then empties the
                // collection. Clear raises the change handler, so the count drops to 0 and
                // subscribers are notified. Checking with isChecked true leaves CheckedItems as it
                // was, because no rebuild follows here.
                if (isChecked == false)
                {
                    foreach (var item in CheckedItems)
                    {
                        item.AllNodeIsChecked(isChecked);
                    }
                    CheckedItems.Clear();
                }

            }
            else 
            {
                // With a list, only the twelve listed filter types are matched to their trees.
                // CustomerBySiGunGuNode and CheckedItems are left alone in this branch. A type
                // given twice is applied once, because each test is a separate Contains check.
                if(targetFilterTypeList.Contains(TargetFilterType.사업소_검침원))
                {
                    CustomerByMeterManNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업소_블록))
                {
                    CustomerByBlockNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업소_행정동))
                {
                    CustomerByDistrictAsAdminNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업소_법정동))
                {
                    CustomerByDistrictAsLegalNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업소_사용자))
                {
                    CustomerByUserNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업_단말기업체))
                {
                    CustomerByCompanyNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업_단말기업체_통신_프로토콜타입))
                {
                    CustomerByCompanyCommTypeAndProtocolTypeNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업_단말기업체_사용자))
                {
                    CustomerByCompanyUserNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업_계량기업체))
                {
                    CustomerByCompanyByMeterUnitNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.사업_계량기업체_사용자))
                {
                    CustomerByCompanyByMeterUnitUserNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.업체_통신타입))
                {
                    CustomerByCommTypeNode?.AllNodeIsChecked(isChecked);
                }

                if (targetFilterTypeList.Contains(TargetFilterType.업체_프로토콜타입))
                {
                    CustomerByProtocolTypeNode?.AllNodeIsChecked(isChecked);
                }
            }
        }

        /// <summary>
        /// 모든 트리 노드항목 확장/축소(펼침/접음)
        /// </summary>
        public void ExpandAllTreeItems(IEnumerable<TargetFilterType> targetFilterTypeList = null, bool isExpand = true)
        {
            if (isExpand == true)
            {
                // Expands all thirteen stored trees that are set, including trees that are not
                // currently displayed.
                CustomerByUserNode?.ExpandAllNodes(isExpand);
                CustomerByMeterManNode?.ExpandAllNodes(isExpand);
                CustomerByBlockNode?.ExpandAllNodes(isExpand);
                CustomerByDistrictAsAdminNode?.ExpandAllNodes(isExpand);
                CustomerByDistrictAsLegalNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyByMeterUnitNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyCommTypeAndProtocolTypeNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyUserNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyByMeterUnitUserNode?.ExpandAllNodes(isExpand);
                CustomerByCommTypeNode?.ExpandAllNodes(isExpand);
                CustomerByProtocolTypeNode?.ExpandAllNodes(isExpand);
                CustomerBySiGunGuNode?.ExpandAllNodes(isExpand);
            }
        }

        /// <summary>
        /// 로드시 계정 단말기 체크항목 리로드
        /// </summary>
        private void ReloadCheckedItems(TreeViewItemByCustomerInfoViewModel customerNode, TreeViewItemViewModel selectedItem = null)
        {
            // Rebuilds CheckedItems from customerNode. A single-check tree keeps the one node the
            // user toggled, after checking that it has the node type the current filter expects. A
            // multi-check tree gathers every checked node at the level the filter type names. The
            // callers in this class guard against null before calling.
            if (customerNode is null)
            {
                throw new ArgumentNullException(nameof(customerNode));
            }

            // Emptied first, so every path below starts from no checked items and the change
            // handler reports the reset count immediately.
            CheckedItems.Clear();

            // First level under the root. The nodes collected below sit one level further down, as
            // grandchildren of customerNode.
            var nodeTypeList = customerNode.ChildrenNodeItems;

            // Single-check mode returns from inside this block on every path, so the multi-check
            // switch further down is never reached for such trees.
            if (customerNode.CanOnlySingleItemCheck)
            {
                // No toggled node, as when a tree is switched, means nothing is selected and
                // CheckedItems stays empty.
                if (selectedItem is null)
                {
                    SelectedItem = null;
                    return;
                }

                string warningMessage = string.Empty;

                // Only a node that is checked after the toggle is validated and stored. An
                // unchecked node clears SelectedItem instead.
                if (selectedItem.IsChecked)
                {
                    var selectedType = SelectedTargetFilterType;
                    switch (selectedType)
                    {
                        case TargetFilterType.사업소_검침원:
                            {
                                // A node of the wrong type records a warning. If one of its direct
                                // children is a meter-man node, the first such child is toggled
                                // instead. Example: clicking a group node whose children are
                                // meter-man nodes A and B re-enters OnItemCheckToggle for A. That
                                // nested call flips A, and if A ends up checked its own rebuild
                                // stores A. This outer call then only shows the warning.
                                if ((selectedItem is TreeViewItemByMeterManInfoViewModel) == false)
                                {
                                    warningMessage = "검침원 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var meterManNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByMeterManInfoViewModel>();

                                        if (!meterManNodeList.IsNullOrEmpty())
                                        {
                                            var topMeterMan = meterManNodeList.FirstOrDefault();

                                            if (topMeterMan is not null)
                                            {
                                                // The nested toggle resets the tree again and sends
                                                // its own message. The outer OnItemCheckToggle later
                                                // sends a second message carrying the same
                                                // CheckedItems collection.
                                                OnItemCheckToggle(topMeterMan);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case TargetFilterType.사업소_블록:
                            {
                                if ((selectedItem is TreeViewItemByBlockInfoViewModel) == false)
                                {
                                    warningMessage = "블록 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var blockNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByBlockInfoViewModel>();

                                        if (!blockNodeList.IsNullOrEmpty())
                                        {
                                            var topBlock = blockNodeList.FirstOrDefault();

                                            if (topBlock is not null)
                                            {
                                                OnItemCheckToggle(topBlock);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case TargetFilterType.사업소_행정동:
                        case TargetFilterType.사업소_법정동:
                            {
                                // District filters skip the node-type check, so the warning stays
                                // empty. The checked district nodes of the displayed tree are
                                // collected as in multi-check mode, and the selected node is
                                // appended after them.
                                var districtSiDoNodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();

                                if (!districtSiDoNodeList.IsNullOrEmpty())
                                {
                                    var districtSiGunGuNodeList = districtSiDoNodeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();

                                    if (!districtSiGunGuNodeList.IsNullOrEmpty())
                                    {
                                        if (!districtSiGunGuNodeList.IsNullOrEmpty())
                                        {
                                            var checkedItemList = districtSiGunGuNodeList.Where(i => i.IsChecked);
                                            CheckedItems.AddRange(checkedItemList);

                                        }
                                    }
                                    else
                                    {
                                        var checkedItemList = districtSiDoNodeList.Where(i => i.IsChecked);
                                        CheckedItems.AddRange(checkedItemList);
                                    }
                                }
                            }
                            break;

                        case TargetFilterType.사업소_사용자:
                            {
                                if ((selectedItem is TreeViewItemByUserInfoViewModel) == false)
                                {
                                    warningMessage = "사용자 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var userNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByUserInfoViewModel>();

                                        if (!userNodeList.IsNullOrEmpty())
                                        {
                                            var topUser = userNodeList.FirstOrDefault();
                                            if (topUser is not null)
                                            {
                                                OnItemCheckToggle(topUser);
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case TargetFilterType.사업_단말기업체:
                            {
                                if ((selectedItem is TreeViewItemByProjectCompanyInfoViewModel) == false)
                                {
                                    warningMessage = "단말기 업체 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var projCompanyNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                                        if (!projCompanyNodeList.IsNullOrEmpty())
                                        {
                                            var topProject = projCompanyNodeList.FirstOrDefault();

                                            if (topProject is not null)
                                            {
                                                OnItemCheckToggle(topProject);
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case TargetFilterType.사업_계량기업체:
                            {
                                // Terminal-company and meter-company filters both expect project
                                // company nodes. Only the warning text differs between the two
                                // cases.
                                if ((selectedItem is TreeViewItemByProjectCompanyInfoViewModel) == false)
                                {
                                    warningMessage = "계량기 업체 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var projCompanyNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                                        if (!projCompanyNodeList.IsNullOrEmpty())
                                        {
                                            var topProject = projCompanyNodeList.FirstOrDefault();

                                            if (topProject is not null)
                                            {
                                                OnItemCheckToggle(topProject);
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case TargetFilterType.사업_단말기업체_사용자:
                            {
                                if ((selectedItem is TreeViewItemByUserInfoViewModel) == false)
                                {
                                    warningMessage = "단말기 업체 사용자 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var userNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByUserInfoViewModel>();

                                        if (!userNodeList.IsNullOrEmpty())
                                        {
                                            var topUser = userNodeList.FirstOrDefault();

                                            if (topUser is not null)
                                            {
                                                OnItemCheckToggle(topUser);
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case TargetFilterType.사업_계량기업체_사용자:
                            {
                                if ((selectedItem is TreeViewItemByUserInfoViewModel) == false)
                                {
                                    warningMessage = "계량기 업체 사용자 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var userNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByUserInfoViewModel>();

                                        if (!userNodeList.IsNullOrEmpty())
                                        {
                                            var topUser = userNodeList.FirstOrDefault();

                                            if (topUser is not null)
                                            {
                                                OnItemCheckToggle(topUser);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case TargetFilterType.업체_통신타입:
                            {
                                // The communication-type and protocol-type cases follow the same
                                // descend-one-level pattern, each with its own node type.
                                if ((selectedItem is TreeViewItemByIspCommTypeInfoViewModel) == false)
                                {
                                    warningMessage = "통신타입 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var ispCommTypeNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();

                                        if (!ispCommTypeNodeList.IsNullOrEmpty())
                                        {
                                            var topUser = ispCommTypeNodeList.FirstOrDefault();

                                            if (topUser is not null)
                                            {
                                                OnItemCheckToggle(topUser);
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        case TargetFilterType.업체_프로토콜타입:
                            {
                                if ((selectedItem is TreeViewItemByProtocolTypeInfoViewModel) == false)
                                {
                                    warningMessage = "프로토콜타입 노드를 선택하세요!";

                                    if (selectedItem is not null)
                                    {
                                        var protocolTypeNodeList = selectedItem.ChildrenNodeItems.OfType<TreeViewItemByProtocolTypeInfoViewModel>();

                                        if (!protocolTypeNodeList.IsNullOrEmpty())
                                        {
                                            var topUser = protocolTypeNodeList.FirstOrDefault();

                                            if (topUser is not null)
                                            {
                                                OnItemCheckToggle(topUser);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }

                    //---------
                    if (string.IsNullOrWhiteSpace(warningMessage))
                    {
                        // An empty warning means the node passed its type check, or the filter
                        // type had no case here, such as 사업_단말기업체_통신_프로토콜타입. The node becomes
                        // SelectedItem, which raises a Reset notice, and is then added to
                        // CheckedItems.
                        SelectedItem = selectedItem;
                        CheckedItems.Add(SelectedItem);
                    }
                    else
                    {
                        // 선택해야 하는 트리뷰 항목
                        LogUtil.AddLog(warningMessage, LogType.WARN);
                        // A non-empty warning is logged at WARN and shown as a toast. Any child
                        // toggled above may already have replaced CheckedItems through its nested
                        // call, so nothing is added here.
                        MessagingService.SendMessage(new ToastMessage(warningMessage, NotiLevel.IMPORTANT));
                    }
                }
                else
                {
                    // Unchecking the node clears SelectedItem and leaves CheckedItems empty.
                    SelectedItem = null;
                }
                return;
            }






            // Multi-check trees: the current filter type decides which node type is gathered from
            // the grandchildren, and only nodes whose IsChecked is true are added. A type with no
            // case here, such as 사업_단말기업체_통신_프로토콜타입 or 미지정, leaves CheckedItems empty.
            switch (SelectedTargetFilterType)
            {
                case TargetFilterType.사업소_검침원:
                    {
                        // Example: a root with two group nodes whose children are meter-man nodes
                        // A (checked), B and C (checked) gives CheckedItems A and C, in tree
                        // order.
                        var meterManNodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByMeterManInfoViewModel>();
                        if (!meterManNodeList.IsNullOrEmpty())
                        {
                            var checkedItemList = meterManNodeList.Where(i => i.IsChecked);
                            CheckedItems.AddRange(checkedItemList);
                        }
                    }
                    break;

                case TargetFilterType.사업소_블록:
                    {
                        var blockNodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByBlockInfoViewModel>();
                        if (!blockNodeList.IsNullOrEmpty())
                        {
                            var checkedItemList = blockNodeList.Where(i => i.IsChecked);
                            CheckedItems.AddRange(checkedItemList);
                        }
                    }
                    break;
                case TargetFilterType.사업소_행정동:
                case TargetFilterType.사업소_법정동:
                    {
                        // Districts have two levels. Example: first-level node S1 has second-level
                        // children X (checked) and Y, and first-level node S2 has none. The
                        // second-level list is then non-empty, so only X is added and a checked S2
                        // is not collected. Checked first-level nodes are taken only when no
                        // first-level node has district children.
                        var districtSiDoNodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!districtSiDoNodeList.IsNullOrEmpty())
                        {
                            var districtSiGunGuNodeList = districtSiDoNodeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();

                            if (!districtSiGunGuNodeList.IsNullOrEmpty())
                            {
                                if (!districtSiGunGuNodeList.IsNullOrEmpty())
                                {
                                    var checkedItemList = districtSiGunGuNodeList.Where(i => i.IsChecked);
                                    CheckedItems.AddRange(checkedItemList);

                                }
                            }
                            else
                            {
                                var checkedItemList = districtSiDoNodeList.Where(i => i.IsChecked);
                                CheckedItems.AddRange(checkedItemList);
                            }
                        }
                    }
                    break;

                case TargetFilterType.사업소_사용자:
                    {
                        var userNodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();
                        if (!userNodeList.IsNullOrEmpty())
                        {
                            var checkedItemList = userNodeList.Where(i => i.IsChecked);
                            CheckedItems.AddRange(checkedItemList);
                        }
                    }
                    break;
  
                case TargetFilterType.사업_단말기업체:
                    {
                        // The terminal-company and meter-company filters both gather checked
                        // project company nodes at the grandchild level.
                        var nodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var checkedItemList = nodeList.Where(i => i.IsChecked);
                            CheckedItems.AddRange(checkedItemList);
                        }
                    }
                    break;
                case TargetFilterType.사업_계량기업체:
                    {
                        var nodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var checkedItemList = nodeList.Where(i => i.IsChecked);
                            CheckedItems.AddRange(checkedItemList);
                        }
                    }
                    break; 

                case TargetFilterType.사업_단말기업체_사용자:
                case TargetFilterType.사업_계량기업체_사용자:
                    {
                        // User filters under a company look one level deeper than the other types.
                        // Example: company nodes P1 and P2 that have user children yield the
                        // checked users. If no company has user children, the checked company
                        // nodes are collected instead.
                        var nodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var userList = nodeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();
                            if (!userList.IsNullOrEmpty())
                            {
                                var checkedItemList = userList.Where(i => i.IsChecked);
                                CheckedItems.AddRange(checkedItemList);
                            }
                            else
                            {
                                var checkedItemList = nodeList.Where(i => i.IsChecked);
                                CheckedItems.AddRange(checkedItemList);
                            }
                        }
                    }
                    break;

                case TargetFilterType.업체_통신타입:
                    {
                        var nodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var checkedItemList = nodeList.Where(i => i.IsChecked);
                            CheckedItems.AddRange(checkedItemList);
                        }
                    }
                    break;

                case TargetFilterType.업체_프로토콜타입:
                    {
                        var nodeList = nodeTypeList.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProtocolTypeInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var checkedItemList = nodeList.Where(i => i.IsChecked);
                            CheckedItems.AddRange(checkedItemList);
                        }
                    }
                    break;
            }
        }


        /// <summary>
        /// 상단 트리항목 상태 복원 & 하단 상세보기 항목 표시
        /// </summary>
        /// <param name="selectedMenuType"></param>
        /// <returns>typeof(TargetFilterType, IEnumerable<TreeViewItemViewModel> itemList)</returns>
        public (TargetFilterType targetType, IEnumerable<TreeViewItemViewModel> itemList, IEnumerable<int> nodeidList) RestoreSideFilterSelectionState(ManagementCategorySidePanelViewModel sidePanelVM, MenuType selectedMenuType, ViewModelMain mainVM)
        {
            // Restores the side-panel filter saved for selectedMenuType on mainVM. It reads the
            // saved filter type and nodes, re-checks the matching nodes in the trees of
            // mainVM.HierarchicalCustomerInfoVM, switches sidePanelVM.TargetFilterVM to that type,
            // and sets this instance's count and summary. It returns the type used, the restored
            // nodes and their ids.
            if (sidePanelVM is null)
                throw new ArgumentNullException(nameof(sidePanelVM));

            if (mainVM is null)
                throw new ArgumentNullException(nameof(mainVM));


            Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> itemListByFilterTypeDict = null;


            // State is kept per menu as a dictionary that maps a filter type to its saved nodes.
            bool isSaved = mainVM.SideFilterSelectionStateDict.TryGetValue(selectedMenuType, out itemListByFilterTypeDict);

            TargetFilterType savedTargetFilterType = TargetFilterType.미지정;

            IEnumerable<TreeViewItemViewModel> savedTreeViewitemList = [];

            IEnumerable<int> nodeIdList = [];

            if (isSaved)
            {
                if (itemListByFilterTypeDict.Count() > 0)
                {
                    // Only the first key the dictionary yields is used. Any other filter types
                    // saved for this menu are not read.
                    savedTargetFilterType = itemListByFilterTypeDict.Keys.FirstOrDefault();
                    if (savedTargetFilterType != TargetFilterType.미지정)
                    {
                        // A missing entry for that key leaves an empty node list.
                        if (itemListByFilterTypeDict.TryGetValue(savedTargetFilterType, out savedTreeViewitemList) == false)
                        {
                            savedTreeViewitemList = [];
                        }
                    }
                }
            }
            else
            {
                // On the first visit for a menu, an empty state dictionary is registered on
                // mainVM. Later calls therefore find the menu saved but with no entries.
                itemListByFilterTypeDict = [];
                mainVM.SideFilterSelectionStateDict.Add(selectedMenuType, itemListByFilterTypeDict);
            }


            // The single-check switch is read from the side panel's CustomerByCompanyNode, which
            // must not be null here. In that mode, each saved node that has a parent is unchecked
            // together with its parent. Then only the first saved node is checked and kept.
            // Example: saved nodes A, B and C become the one-element list A, with A checked.
            if (sidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck)
            {
                if (savedTreeViewitemList.IsNullOrEmpty() == false)
                {
                    foreach (var item in savedTreeViewitemList)
                    {
                        if (item is not null)
                        {
                            if (item.ParentNode is not null)
                            {
                                if (item.ParentNode is not null)
                                {
                                    item.ParentNode.IsChecked = false;
                                }
                                item.IsChecked = false;
                            }
                        }
                    }

                    var firstItem = savedTreeViewitemList.First();
                    firstItem.IsChecked = true;
                    savedTreeViewitemList = new List<TreeViewItemViewModel>() { firstItem };
                }
            }



            // When no usable type is saved, the method falls back to the first offered type. An
            // empty TargetFilterTypeList makes First throw InvalidOperationException.
            if (savedTargetFilterType == TargetFilterType.미지정 || savedTargetFilterType == TargetFilterType.ALL)
            {
                savedTargetFilterType = sidePanelVM.TargetFilterVM.TargetFilterTypeList.First();
            }


            // Each case filters the saved nodes to the type the filter expects. It then finds
            // nodes with the same key among the grandchildren of the matching tree on mainVM,
            // checks each match through AllNodeIsChecked, refreshes it, and records the saved
            // nodes' ids. Saved nodes of another type are dropped by OfType; when none remain, the
            // ids stay empty.
            switch (savedTargetFilterType)
            {
                case TargetFilterType.사업소_검침원:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByMeterManInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByMeterManInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    // Example: saved meter men with ids 3 and 7, compared against
                                    // tree nodes with ids 1 to 9, check the nodes with ids 3 and
                                    // 7. A saved id that is missing from the tree checks nothing
                                    // but is still reported in the ids.
                                    if (nodeList.Any(i => i.Payload.MeterManId == item.Payload.MeterManId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            // The ids are a deferred projection of the saved nodes, evaluated when
                            // the count below or the caller enumerates them.
                            nodeIdList = nodeList.Select(i => i.Payload.MeterManId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_블록:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByBlockInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByBlockInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.BlockId == item.Payload.BlockId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.BlockId);
                        }
                    }
                    break;
                // Legal and administrative districts both match on LocGovId, but each searches a
                // different tree on mainVM.
                case TargetFilterType.사업소_법정동:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNode = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>(); ;

                            if (!rootNode.IsNullOrEmpty())
                            {
                                foreach (var item in rootNode)
                                {
                                    if (nodeList.Any(i => i.Payload.LocGovId == item.Payload.LocGovId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.LocGovId);
                        }
                    }
                    break;
                case TargetFilterType.사업소_행정동:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNode = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>(); ;

                            if (!rootNode.IsNullOrEmpty())
                            {
                                foreach (var item in rootNode)
                                {
                                    if (nodeList.Any(i => i.Payload.LocGovId == item.Payload.LocGovId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.LocGovId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_사용자:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByUserInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    // Users match on both UserSeqId and DivisionID, but only
                                    // UserSeqId is reported. Two saved users that differ only by
                                    // division therefore yield the same id twice.
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.DivisionID == item.Payload.DivisionID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;
                case TargetFilterType.사업_단말기업체:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProjectCompanyMapId == item.Payload.ProjectCompanyMapId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.ProjectCompanyMapId);
                        }
                    }
                    break;
                case TargetFilterType.사업_계량기업체:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProjectCompanyMapId == item.Payload.ProjectCompanyMapId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.ProjectCompanyMapId);
                        }
                    }
                    break;

                case TargetFilterType.사업_단말기업체_통신_프로토콜타입:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByIspCommTypeWithProtocolTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeWithProtocolTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    // This tree matches on CompanyId, and CompanyId is also the
                                    // reported id.
                                    if (nodeList.Any(i => i.Payload.CompanyId == item.Payload.CompanyId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                case TargetFilterType.사업_단말기업체_사용자:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByUserInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.CompanyID == item.Payload.CompanyID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;
                case TargetFilterType.사업_계량기업체_사용자:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByUserInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.CompanyID == item.Payload.CompanyID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;

                case TargetFilterType.업체_통신타입:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByIspCommTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    // Nodes match on IspCommType, while the reported ids are the
                                    // CompanyId of each saved node. The protocol-type case below
                                    // does the same with ProtocolType.
                                    if (nodeList.Any(i => i.Payload.IspCommType == item.Payload.IspCommType))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                case TargetFilterType.업체_프로토콜타입:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByProtocolTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProtocolTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProtocolType == item.Payload.ProtocolType))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                default:
                    // A type not listed above throws an ArgumentException whose message is the
                    // text TargetFilterType.
                    throw new ArgumentException(nameof(TargetFilterType));
            }

            // Assigning the type on the side panel's filter view model runs its setter, which
            // shows the mapped tree there and rebuilds that instance's CheckedItems. Every case
            // above has a mapping in that setter, so it does not throw for these types.
            sidePanelVM.TargetFilterVM.SelectedTargetFilterType = savedTargetFilterType;

            // The count comes from the ids and the summary names come from the saved nodes. Both
            // are set on this instance, not on sidePanelVM.
            if (nodeIdList.IsNullOrEmpty())
            {
                CheckedItemsCount = 0;
            }
            else
            {
                CheckedItemsCount = nodeIdList.Count();
            }

            if (savedTreeViewitemList.IsNullOrEmpty())
            {
                CheckedItemsDisplayNameList = Enumerable.Empty<string>();
            }
            else
            {
                CheckedItemsDisplayNameList = savedTreeViewitemList.Select(i => i.DisplayName);
            }

            // In single-check mode, the returned node list is the trimmed one-element list.
            return (savedTargetFilterType, savedTreeViewitemList, nodeIdList);
        }



        /// <summary>
        /// 검색조건 유형설정 후 리턴 typeof(filterType, itemList) ,리얼타임 트리뷰항목 접근
        /// </summary>
        /// <param name="sidePanelVM"></param>
        /// <param name="selectedMenuType"></param>
        /// <param name="mainVM"></param>
        /// <param name="targetFilterType"></param>
        /// <param name="targetItemList"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public (TargetFilterType targetType, IEnumerable<TreeViewItemViewModel> itemList, IEnumerable<int> nodeidList) SetSideFilterSelectionState(ManagementCategorySidePanelViewModel sidePanelVM, MenuType selectedMenuType, ViewModelMain mainVM, TargetFilterType targetFilterType, IEnumerable<TreeViewItemViewModel> targetItemList)
        {
            // Validates its arguments, then restores from the state saved for selectedMenuType.
            // From there it follows the same steps as RestoreSideFilterSelectionState: the same
            // fallback type, single-check trimming, tree marking, display switch and summary
            // updates.
            if (sidePanelVM is null)
                throw new ArgumentNullException(nameof(sidePanelVM));

            if (mainVM is null)
                throw new ArgumentNullException(nameof(mainVM));

            // An empty targetItemList is rejected with ArgumentNullException, just like a null
            // one.
            if (targetItemList.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(targetItemList));

            // ALL and 미지정 are rejected because neither names a single tree.
            if (targetFilterType == TargetFilterType.ALL || targetFilterType == TargetFilterType.미지정)
                throw new ArgumentException("유효하지 않은 TargetFilterType");


            Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> itemListByFilterTypeDict = null;

            
            bool isSaved = mainVM.SideFilterSelectionStateDict.TryGetValue(selectedMenuType, out itemListByFilterTypeDict);

            TargetFilterType savedTargetFilterType = TargetFilterType.미지정;

            IEnumerable<TreeViewItemViewModel> savedTreeViewitemList = [];

            IEnumerable<int> nodeIdList = [];
            
            if(isSaved)
            {
                if(itemListByFilterTypeDict.Count() > 0)
                {
                    savedTargetFilterType = itemListByFilterTypeDict.Keys.FirstOrDefault();
                    if (savedTargetFilterType != TargetFilterType.미지정)
                    {
                        if (itemListByFilterTypeDict.TryGetValue(savedTargetFilterType, out savedTreeViewitemList) == false)
                        {
                            savedTreeViewitemList = [];
                        }
                    }
                }
            }
            else
            {
                itemListByFilterTypeDict = [];
                mainVM.SideFilterSelectionStateDict.Add(selectedMenuType, itemListByFilterTypeDict);
            }



            // The side panel's CustomerByCompanyNode must not be null here either, since its flag
            // is read unconditionally.
            if(sidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck)
            {
                if (savedTreeViewitemList.IsNullOrEmpty() == false)
                {
                    foreach (var item in savedTreeViewitemList)
                    {
                        if (item is not null)
                        {
                            if (item.ParentNode is not null)
                            {
                                if (item.ParentNode is not null)
                                {
                                    item.ParentNode.IsChecked = false;
                                }
                                item.IsChecked = false;
                            }
                        }
                    }

                    var firstItem = savedTreeViewitemList.First();
                    firstItem.IsChecked = true;
                    savedTreeViewitemList = new List<TreeViewItemViewModel>() { firstItem };
                }
            }


            

            if (savedTargetFilterType == TargetFilterType.미지정 || savedTargetFilterType == TargetFilterType.ALL)
            {
                savedTargetFilterType = sidePanelVM.TargetFilterVM.TargetFilterTypeList.First();
            }


            switch (savedTargetFilterType)
            {
                case TargetFilterType.사업소_검침원:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByMeterManInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByMeterManInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.MeterManId == item.Payload.MeterManId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.MeterManId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_블록:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByBlockInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByBlockInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.BlockId == item.Payload.BlockId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.BlockId);
                        }
                    }
                    break;
                case TargetFilterType.사업소_법정동:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNode = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>(); ;

                            if (!rootNode.IsNullOrEmpty())
                            {
                                foreach (var item in rootNode)
                                {
                                    if (nodeList.Any(i => i.Payload.LocGovId == item.Payload.LocGovId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.LocGovId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_행정동:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNode = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>(); ;

                            if (!rootNode.IsNullOrEmpty())
                            {
                                foreach (var item in rootNode)
                                {
                                    if (nodeList.Any(i => i.Payload.LocGovId == item.Payload.LocGovId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.LocGovId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_사용자:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByUserInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.DivisionID == item.Payload.DivisionID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;
                case TargetFilterType.사업_단말기업체:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProjectCompanyMapId == item.Payload.ProjectCompanyMapId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.ProjectCompanyMapId);
                        }
                    }
                    break;

                case TargetFilterType.사업_계량기업체:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProjectCompanyMapId == item.Payload.ProjectCompanyMapId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.ProjectCompanyMapId);
                        }
                    }
                    break;

                case TargetFilterType.사업_단말기업체_통신_프로토콜타입:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByIspCommTypeWithProtocolTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeWithProtocolTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.CompanyId == item.Payload.CompanyId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                case TargetFilterType.사업_단말기업체_사용자:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByUserInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.CompanyID == item.Payload.CompanyID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;

                case TargetFilterType.사업_계량기업체_사용자:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByUserInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.CompanyID == item.Payload.CompanyID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;

                case TargetFilterType.업체_통신타입:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByIspCommTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.IspCommType == item.Payload.IspCommType))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                case TargetFilterType.업체_프로토콜타입:
                    {
                        var nodeList = savedTreeViewitemList.OfType<TreeViewItemByProtocolTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProtocolTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProtocolType == item.Payload.ProtocolType))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                default:
                    throw new ArgumentException(nameof(TargetFilterType));
            }

            sidePanelVM.TargetFilterVM.SelectedTargetFilterType = savedTargetFilterType;

            if (nodeIdList.IsNullOrEmpty())
            {
                CheckedItemsCount = 0;
            }
            else
            {
                CheckedItemsCount = nodeIdList.Count();
            }

            if (savedTreeViewitemList.IsNullOrEmpty())
            {
                CheckedItemsDisplayNameList = Enumerable.Empty<string>();
            }
            else
            {
                CheckedItemsDisplayNameList = savedTreeViewitemList.Select(i => i.DisplayName);
            }

            return (savedTargetFilterType, savedTreeViewitemList, nodeIdList);
        }


        /// <summary>
        /// 주어진 검색조건 유형과 트리항목으로 트리 체크상태 설정 후 리턴 typeof(filterType, itemList, nodeIdList)
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public (TargetFilterType targetType, IEnumerable<TreeViewItemViewModel> itemList, IEnumerable<int> nodeidList) SetSideFilterSelectionState2(ManagementCategorySidePanelViewModel sidePanelVM, TargetFilterType targetFilterType, IEnumerable<TreeViewItemViewModel> targetItemList, ViewModelMain mainVM)
        {
            // Applies a given filter type and node list directly, without reading or writing the
            // per-menu saved state. It trims the list to one node in single-check mode, checks the
            // matching nodes in mainVM's tree, and switches the side panel to the type. Unlike the
            // other two methods, it leaves CheckedItemsCount and the summary names unchanged.
            if (sidePanelVM is null)
                throw new ArgumentNullException(nameof(sidePanelVM));

            if (mainVM is null)
                throw new ArgumentNullException(nameof(mainVM));

            if (targetItemList.IsNullOrEmpty())
                throw new ArgumentNullException(nameof(targetItemList));

            if (targetFilterType == TargetFilterType.ALL || targetFilterType == TargetFilterType.미지정)
                throw new ArgumentException("유효하지 않은 TargetFilterType");

            IEnumerable<int> nodeIdList = [];

            // Example: in single-check mode, a list of three nodes becomes a new list holding only
            // the first. Unlike the restore path, no node's IsChecked is cleared here.
            if (sidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck)
            {
                if (targetItemList.IsNullOrEmpty() == false && targetItemList.Count() > 1)
                {
                    targetItemList = new List<TreeViewItemViewModel>() { targetItemList.First() };
                }
            }


            // The type was validated above, so no fallback is needed. Matching keys and reported
            // ids are the same as in the restore method.
            switch (targetFilterType)
            {
                case TargetFilterType.사업소_검침원:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByMeterManInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByMeterManInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.MeterManId == item.Payload.MeterManId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.MeterManId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_블록:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByBlockInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByBlockInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.BlockId == item.Payload.BlockId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.BlockId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_법정동:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNode = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();

                            if (!rootNode.IsNullOrEmpty())
                            {
                                foreach (var item in rootNode)
                                {
                                    if (nodeList.Any(i => i.Payload.LocGovId == item.Payload.LocGovId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.LocGovId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_행정동:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNode = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();

                            if (!rootNode.IsNullOrEmpty())
                            {
                                foreach (var item in rootNode)
                                {
                                    if (nodeList.Any(i => i.Payload.LocGovId == item.Payload.LocGovId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.LocGovId);
                        }
                    }
                    break;

                case TargetFilterType.사업소_사용자:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByUserInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.DivisionID == item.Payload.DivisionID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;

                case TargetFilterType.사업_단말기업체:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProjectCompanyMapId == item.Payload.ProjectCompanyMapId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.ProjectCompanyMapId);
                        }
                    }
                    break;

                case TargetFilterType.사업_계량기업체:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProjectCompanyMapId == item.Payload.ProjectCompanyMapId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.ProjectCompanyMapId);
                        }
                    }
                    break;

                case TargetFilterType.사업_단말기업체_통신_프로토콜타입:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByIspCommTypeWithProtocolTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeWithProtocolTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.CompanyId == item.Payload.CompanyId))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                case TargetFilterType.사업_단말기업체_사용자:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByUserInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.CompanyID == item.Payload.CompanyID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;

                case TargetFilterType.사업_계량기업체_사용자:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByUserInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.UserSeqId == item.Payload.UserSeqId && i.Payload.CompanyID == item.Payload.CompanyID))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.UserSeqId);
                        }
                    }
                    break;

                case TargetFilterType.업체_통신타입:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByIspCommTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.IspCommType == item.Payload.IspCommType))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                case TargetFilterType.업체_프로토콜타입:
                    {
                        var nodeList = targetItemList.OfType<TreeViewItemByProtocolTypeInfoViewModel>();

                        if (!nodeList.IsNullOrEmpty())
                        {
                            var rootNodeList = mainVM.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProtocolTypeInfoViewModel>();

                            if (!rootNodeList.IsNullOrEmpty())
                            {
                                foreach (var item in rootNodeList)
                                {
                                    if (nodeList.Any(i => i.Payload.ProtocolType == item.Payload.ProtocolType))
                                    {
                                        item.AllNodeIsChecked(true);

                                        item.RefreshTree();
                                    }
                                }
                            }

                            nodeIdList = nodeList.Select(i => i.Payload.CompanyId);
                        }
                    }
                    break;

                default:
                    throw new ArgumentException(nameof(TargetFilterType));
            }

            // Runs the side panel's SelectedTargetFilterType setter, which shows the mapped tree
            // there and rebuilds that instance's checked items.
            sidePanelVM.TargetFilterVM.SelectedTargetFilterType = targetFilterType;

            // Returns the given type, the possibly trimmed list and the deferred ids.
            return (targetFilterType, targetItemList, nodeIdList);
        }


        /// <summary>
        /// 트리항목 변경알림 이벤트 헨들러
        /// </summary>
        public event EventHandler<NotifyCollectionChangedEventArgs> CheckedItemCollectionChanged;
        /// <summary>
        /// 트리항목 변경알림 이벤트 헨들러 >> 추가
        /// </summary>
        /// <param name="eventHandler"></param>
        public void AddCheckedItemCollectionChangedEvent(EventHandler<NotifyCollectionChangedEventArgs> eventHandler, bool ignoreExistDelegates = false)
        {
            // Replaces the current subscribers by default. Example: with handlers h1 and h2
            // attached, adding h3 removes both and leaves only h3; with ignoreExistDelegates true,
            // all three stay. The existing count is logged at ERROR level whenever any subscriber
            // exists, even when none is removed.
            Delegate[] invocationList = CheckedItemCollectionChanged?.GetInvocationList();
            if (invocationList.IsNullOrEmpty() == false)
            {
                LogUtil.AddLog($"delegateList={invocationList.Count()} -> will be removed!", LogType.ERROR);
                if (ignoreExistDelegates == false)
                {
                    foreach (var item in invocationList)
                    {
                        // Entries are removed one by one. GetInvocationList returns a separate
                        // array, so removing subscribers inside this loop does not disturb the
                        // iteration.
                        CheckedItemCollectionChanged -= (EventHandler<NotifyCollectionChangedEventArgs>)item;
                    }
                }
            }
            CheckedItemCollectionChanged += eventHandler;
        }
        /// <summary>
        /// 트리항목 변경알림 이벤트 핸들러 >> 삭제
        /// </summary>
        /// <param name="eventHandler"></param>
        public void RemoveCheckedItemCollectionChangedEvent(EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
        {
            // Removes the handler only when an equal delegate is already subscribed. Delegate
            // equality compares target and method, so a new delegate built from the same method on
            // the same object matches.
            Delegate[] invocationList = CheckedItemCollectionChanged?.GetInvocationList();
            if (invocationList.IsNullOrEmpty() == false)
            {
                LogUtil.AddLog($"delegateList={invocationList.Count()}", LogType.ERROR);
                if (invocationList.Contains(eventHandler))
                {
                    CheckedItemCollectionChanged -= eventHandler;
                }
            }
        }

        /// <summary>
        /// 상단트리 항목 변경알림 이벤트 송신
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnCheckedItemCollectionChanged(NotifyCollectionChangedEventArgs args)
        {   
            // Raises CheckedItemCollectionChanged for real collection changes and for the Reset
            // notice sent when SelectedItem changes. A non-Reset event that carries neither old
            // nor new items is logged but still raised.
            if(args.OldItems == null && args.NewItems == null && args.Action != NotifyCollectionChangedAction.Reset)
            {
                LogUtil.AddLog($"args.OldItems & args.NewItems all NULL! But,Action is Not Match! args.Action={args.Action} ", LanvoRix.LogType.ERROR);
            }
            CheckedItemCollectionChanged?.Invoke(this, args);
        }

        


        /// <summary>
        /// 주어진 트리조회 뷰모델 인스턴스 항목에 대해서 주어진 키워드를 갖는 항목의 visible을 on(True) 함, <see cref="OnFilterCommand"/>에서 호출, 내부적으로 HierarchicalCustomerInfoDtoViewModel 인스턴스의 루트 노드에 포함된 노드를 대상으로 필터링 수행/1단계 하위노드가 없으면  targetTreeViewItemVM 항목 자체를 대상으로 키워드 필터링 수행
        /// </summary>
        /// <param name="targetTreeViewItemVM">1단계 하위항목이 없으면 자기자신 노드 한개만으로 필터링 수행(TreeViewItemViewModel? 아님, 오직 TreeViewItemByXXXXXXXXXXViewModel만 가능!/이 항목의 하위항목을 필터링함</param>
        /// <param name="keyword">이 위의 키워드로 하위항목 필터링 수행</param>
        internal static void SetFilterForRootNode(TreeViewItemViewModel targetTreeViewItemVM, string keyword = null)
        {
            // Applies keyword visibility to a node and all of its descendants. A null node is
            // ignored.
            if (targetTreeViewItemVM is null)
            {
                return;
            }

            var isAnyVisibleChild = false;
            var visibleCount = 0;

            // Children are filtered first, so the parent's decision below can rely on its
            // children's new IsVisible values.
            if (targetTreeViewItemVM.ChildrenNodeItems.IsNullOrEmpty() == false)
            {
                foreach (var treeViewItem in targetTreeViewItemVM.ChildrenNodeItems)
                {
                    SetFilterForRootNode(treeViewItem, keyword);
                }
            }

            // ChildrenNodeItems is read here without a null check, so every node this recursion
            // reaches must have a non-null children collection.
            isAnyVisibleChild = targetTreeViewItemVM.ChildrenNodeItems.Any(i => i.IsVisible);
            visibleCount = targetTreeViewItemVM.ChildrenNodeItems.Count(i => i.IsVisible);

            // A blank keyword, or a node with a blank name, makes the node visible and counts all
            // of its children. This is how an empty search restores the whole tree.
            if (string.IsNullOrWhiteSpace(keyword) || string.IsNullOrWhiteSpace(targetTreeViewItemVM.DisplayName))
            {
                targetTreeViewItemVM.IsVisible = true;
                targetTreeViewItemVM.ChildrenNodeItemsCount = targetTreeViewItemVM.ChildrenNodeItems?.Count() ?? 0;

                return;
            }

            // A parent stays visible when any child is visible, and it reports only the visible
            // children. Example: with keyword north and children North Gate and South Gate, the
            // first child is shown and the second hidden, and the parent is shown with a count of
            // 1.
            if (isAnyVisibleChild)
            {
                targetTreeViewItemVM.IsVisible = true;
                targetTreeViewItemVM.ChildrenNodeItemsCount = visibleCount;
            }
            else
            {
                // With no visible child, the node's own name decides, compared case-insensitively
                // under the current culture. A matching parent keeps its full child count even
                // though its children stay hidden.
                targetTreeViewItemVM.IsVisible = targetTreeViewItemVM.DisplayName.Contains(keyword, StringComparison.CurrentCultureIgnoreCase);
                targetTreeViewItemVM.ChildrenNodeItemsCount = targetTreeViewItemVM.ChildrenNodeItems?.Count() ?? 0;
            }
        }

    }
}
