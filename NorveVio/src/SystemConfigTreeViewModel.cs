/*
 * Holds the view-model behind a filter tree view with several alternative root nodes, one per
 * grouping of customer data, and keeps the displayed root, the keyword filter and the checked-item
 * notifications in step. Assigning any of the twelve CustomerBy…Node properties makes it the
 * SelectedCustomerNode; that rebuilds RootNodeList, resets CheckedItems and reruns the keyword
 * filter. Check toggles go through OnItemCheckToggle, which changes node check states and then
 * calls ReloadCheckedItems. Changes to CheckedItems and to SelectedItem reach outside listeners
 * through the CheckedItemCollectionChanged event. RestoreSideFilterSelectionState and
 * SetSideFilterSelectionState map a saved or given item list onto the matching nodes of the main
 * view-model's tree and return the filter type, items and ids.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;


namespace NorveVio
{
    /// <summary>
    /// The class owns three pieces of shared state that its setters keep consistent: the selected
    /// root node, the single-entry RootNodeList that mirrors it, and the CheckedItems collection
    /// whose change events are forwarded to outside subscribers.
    /// </summary>
    public class SystemConfigTreeViewModel : ServiceBaseViewModel
    {
        #region Private & Protected Methods

        #endregion

        /// <summary>
        /// The parent view-model is optional and is handed straight to the base class; nothing else
        /// is set up here, because the collections and commands are all created lazily on first
        /// access.
        /// </summary>
        public SystemConfigTreeViewModel(ViewModelBase parentViewModel = null)
            : base(parentViewModel)
        {
            this.WhoAmI = "환경설정 트리뷰 VM";
        }

        #region Properties

        /// <summary>
        /// Defaults to true. When false, CanFilterCommand refuses every filter request, so typing
        /// into SearchKeyword still updates the property but leaves node visibility unchanged.
        /// </summary>
        private bool _isKeywordSearchEnabled = true;
        /// <summary>
        /// 트리 아이템 검색 키워드 필터 사용 여부
        /// </summary>
        public bool IsKeywordSearchEnabled
        {
            get => _isKeywordSearchEnabled;
            set => this.SetProperty(ref _isKeywordSearchEnabled, value, nameof(this.IsKeywordSearchEnabled));
        }

        private string _searchKeyword;
        /// <summary>
        /// 트리 아이템 표시 명칭 필터(검색 키워드)
        /// </summary>
        public string SearchKeyword
        {
            get => _searchKeyword;
            set
            {
                // SetProperty returns true only when the stored value actually changed, so setting
                // the same keyword twice runs the filter once, and the filter reads the new value
                // from the field.
                if (this.SetProperty(ref _searchKeyword, value, nameof(this.SearchKeyword)))
                {
                    // The field goes in as the command parameter; OnFilterCommand only filters
                    // when it receives a string, so a null keyword leaves visibility untouched.
                    this.FilterCommand?.Execute(_searchKeyword);
                }
            }
        }

        private ObservableCollection<TreeViewItemByCustomerInfoViewModel> _rootNodeList;
        /// <summary>
        /// 컨트롤 바인딩하여 루트 노드 표시용(고객별보기 -> 하나, 사용자별보기 -> 여러개일 수 있음!)
        /// RootNodeList.Add(CustomerByUserNode);
        /// 대표값=SelectedCustomerNode
        /// </summary>
        public ObservableCollection<TreeViewItemByCustomerInfoViewModel> RootNodeList
        {
            get
            {
                // Created on first read and never replaced, so a view bound to RootNodeList keeps
                // the same collection instance while the SelectedCustomerNode setter clears and
                // refills it.
                if (_rootNodeList == null)
                {
                    _rootNodeList = new ObservableCollection<TreeViewItemByCustomerInfoViewModel>();
                }
                return _rootNodeList;
            }
        }

        #region Customer Node & Method

        #endregion

        #region 트리뷰 방식 개선

        #endregion

        #endregion

        #region Process Methods
        /// <summary>
        /// The caller argument is passed on explicitly; otherwise the CallerMemberName attribute on
        /// the base call would record this override's name instead of the original caller.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Only forwards to the base load with the same parameter and caller name; this view-model
        /// adds no loading steps of its own.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // The base setup runs first so that the assignment below is the final value of
            // MessagingService once this method returns.
            base.InitMessaging(caller);
            //전역으로 동작할 Messaging서비스를 선언하는 경우 MessagingManager.Instance를 사용한다.
            this.MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// Only forwards to the base teardown; handlers added through
        /// AddCheckedItemCollectionChangedEvent are not detached here and must be removed with
        /// RemoveCheckedItemCollectionChangedEvent.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
        }
        #endregion

        #region 필터 트리뷰 아이템 체크/언체크(선택/선택해제)

        /// <summary>
        /// The root node that is currently displayed and filtered; every CustomerBy…Node setter
        /// routes through this property, so it is the one place where a view switch takes effect.
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _selectedCustomerNode;
        /// <summary>
        /// 트리뷰 컨트롤의 SelectedItem과 바인딩
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel SelectedCustomerNode
        {
            get => _selectedCustomerNode;
            set
            {
                // All follow-up work runs only on a real change. Its order matters: RootNodeList
                // is rebuilt first, then CheckedItems is rebuilt for the new node, and only then
                // is the keyword cleared and the filter rerun against the new tree.
                if (this.SetProperty(ref _selectedCustomerNode, value, nameof(this.SelectedCustomerNode)))
                {
                    // RootNodeList holds exactly one entry after a switch, and it is left empty
                    // when the selection is cleared.
                    this.RootNodeList.Clear();
                    if (_selectedCustomerNode != null)
                    {
                        this.RootNodeList.Add(_selectedCustomerNode);
                    }

                    // Writes the CheckedItems collection's string form to the log before it is
                    // rebuilt.
                    LogUtil.AddLog($"{CheckedItems}");
                    // The rebuild requires a node, so it is skipped when the selection is cleared.
                    if (_selectedCustomerNode != null)
                    {
                        this.ReloadCheckedItems(_selectedCustomerNode);
                    }

                    // The filter ignores a null keyword, so the explicit Execute with an empty
                    // keyword after it makes one unfiltered pass.
                    this.SearchKeyword = null;
                    FilterCommand?.Execute(this.SearchKeyword ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// The single item chosen in a single-check tree. ReloadCheckedItems sets it to null when a
        /// single-check root is reloaded without a triggering item.
        /// </summary>
        private TreeViewItemViewModel _selectedItem;
        /// <summary>
        /// TreeviewItemViewModel< CompanyDto> < UserDto> < MeterManDto> < LocGovDto> < BlockDto>
        /// </summary>
        public TreeViewItemViewModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Outside listeners get no separate selection event; a selection change is
                // reported as a synthetic Reset through the same channel as CheckedItems changes,
                // so subscribers must re-read state on Reset.
                if (this.SetProperty(ref _selectedItem, value, nameof(this.SelectedItem)))
                {
                    this.OnCheckedItemCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                }
            }
        }

        /// <summary>
        /// Backing field for CheckedItems; it stays null until the getter first runs, and the
        /// getter also attaches the forwarding handler.
        /// </summary>
        private QuarelixObservableCollection<TreeViewItemViewModel> _checkedItems;
        /// <summary>
        /// 선택된 아이템 리스트
        /// </summary>
        public QuarelixObservableCollection<TreeViewItemViewModel> CheckedItems
        {
            get
            {
                if (_checkedItems == null)
                {
                    _checkedItems = new QuarelixObservableCollection<TreeViewItemViewModel>();
                    // The forwarding handler is attached once, when the collection is created.
                    // Because the collection is never replaced, every later Clear or Add reaches
                    // OnCheckedItemCollectionChanged and then the public event.
                    _checkedItems.CollectionChanged += (sender, e) => { OnCheckedItemCollectionChanged(e); };
                }
                return _checkedItems;
            }
        }

        #region Customer Node & Method
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=계약사용자별)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByUserNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=계약사용자별) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByUserNode
        {
            // Each CustomerBy…Node property below follows this pattern: assigning a new node also
            // makes it SelectedCustomerNode, and assigning null clears the displayed root.
            // Assigning the node already stored changes nothing and does not reselect it.
            get => _customerByUserNode;
            set
            {
                if (this.SetProperty(ref _customerByUserNode, value, nameof(this.CustomerByUserNode)))
                {
                    // Reassigning an earlier node through its own property has no effect once its
                    // field already holds that node. For example, after setting CustomerByUserNode
                    // and then CustomerByBlockNode, setting CustomerByUserNode to the same
                    // instance again does not switch back; SelectedCustomerNode has to be assigned
                    // directly.
                    this.SelectedCustomerNode = _customerByUserNode;
                }
            }
        }
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=수용가별)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByMeterManNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=수용가별) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByMeterManNode
        {
            get => _customerByMeterManNode;
            set
            {
                if (this.SetProperty(ref _customerByMeterManNode, value, nameof(this.CustomerByMeterManNode)))
                {
                    this.SelectedCustomerNode = _customerByMeterManNode;
                }
            }
        }
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=라우터별)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByBlockNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=라우터별) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByBlockNode
        {
            get => _customerByBlockNode;
            set
            {
                if (this.SetProperty(ref _customerByBlockNode, value, nameof(this.CustomerByBlockNode)))
                {
                    // Switching views here also clears CheckedItems and the search keyword through
                    // the SelectedCustomerNode setter.
                    this.SelectedCustomerNode = _customerByBlockNode;
                }
            }
        }
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=읍면동별(관리지역))
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByDistrictAsAdminNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=읍면동별(관리지역)) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByDistrictAsAdminNode
        {
            get => _customerByDistrictAsAdminNode;
            set
            {
                if (this.SetProperty(ref _customerByDistrictAsAdminNode, value, nameof(this.CustomerByDistrictAsAdminNode)))
                {
                    this.SelectedCustomerNode = _customerByDistrictAsAdminNode;
                }
            }
        }
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=읍면동별(법정지역))
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByDistrictAsLegalNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=읍면동별(법정지역)) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByDistrictAsLegalNode
        {
            get => _customerByDistrictAsLegalNode;
            set
            {
                if (this.SetProperty(ref _customerByDistrictAsLegalNode, value, nameof(this.CustomerByDistrictAsLegalNode)))
                {
                    this.SelectedCustomerNode = _customerByDistrictAsLegalNode;
                }
            }
        }


        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=업체)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 ->기준=업체) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyNode
        {
            get => _customerByCompanyNode;
            set
            {
                if (this.SetProperty(ref _customerByCompanyNode, value, nameof(this.CustomerByCompanyNode)))
                {
                    // The company grouping is the node whose CanOnlySingleItemCheck the
                    // side-filter methods below read from the side panel's own filter view-model
                    // to decide whether single-check mode applies.
                    this.SelectedCustomerNode = _customerByCompanyNode;
                }
            }
        }
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=계량기 업체별)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyByMeterUnitNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=계량기 업체별) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyByMeterUnitNode
        {
            get => _customerByCompanyByMeterUnitNode;
            set
            {
                if (this.SetProperty(ref _customerByCompanyByMeterUnitNode, value, nameof(this.CustomerByCompanyByMeterUnitNode)))
                {
                    this.SelectedCustomerNode = _customerByCompanyByMeterUnitNode;
                }
            }
        }
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=업체별=사용자)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyUserNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 ->기준=업체별=사용자) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyUserNode
        {
            get => _customerByCompanyUserNode;
            set
            {
                if (this.SetProperty(ref _customerByCompanyUserNode, value, nameof(this.CustomerByCompanyUserNode)))
                {
                    this.SelectedCustomerNode = _customerByCompanyUserNode;
                }
            }
        }
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=계량기 업체별=사용자)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCompanyByMeterUnitUserNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=계량기 업체별=사용자) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCompanyByMeterUnitUserNode
        {
            get => _customerByCompanyByMeterUnitUserNode;
            set
            {
                if (this.SetProperty(ref _customerByCompanyByMeterUnitUserNode, value, nameof(this.CustomerByCompanyByMeterUnitUserNode)))
                {
                    this.SelectedCustomerNode = _customerByCompanyByMeterUnitUserNode;
                }
            }
        }
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=통신사별)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByCommTypeNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=통신사별) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByCommTypeNode
        {
            get => _customerByCommTypeNode;
            set
            {
                if (this.SetProperty(ref _customerByCommTypeNode, value, nameof(this.CustomerByCommTypeNode)))
                {
                    this.SelectedCustomerNode = _customerByCommTypeNode;
                }
            }
        }

        /// <summary>
        /// 환경설정 트리뷰(고객별보기(-> 기준=프로토콜별)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerByProtocolTypeNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=프로토콜별) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerByProtocolTypeNode
        {
            get => _customerByProtocolTypeNode;
            set
            {
                if (this.SetProperty(ref _customerByProtocolTypeNode, value, nameof(this.CustomerByProtocolTypeNode)))
                {
                    this.SelectedCustomerNode = _customerByProtocolTypeNode;
                }
            }
        }

        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=시군구별)
        /// </summary>
        private TreeViewItemByCustomerInfoViewModel _customerBySiGunGuNode;
        /// <summary>
        /// 환경설정 트리뷰(고객별보기 -> 기준=시군구별) [바인딩 대상]
        /// </summary>
        public TreeViewItemByCustomerInfoViewModel CustomerBySiGunGuNode
        {
            get => _customerBySiGunGuNode;
            set
            {
                if (this.SetProperty(ref _customerBySiGunGuNode, value, nameof(this.CustomerBySiGunGuNode)))
                {
                    // This grouping has its own property and is reset and expanded with the
                    // others, but neither side-filter switch has a case for it.
                    this.SelectedCustomerNode = _customerBySiGunGuNode;
                }
            }
        }
        #endregion

        #region DelegateCommand        
        private RelayCommand<object> _selectionChangedCommand;
        /// <summary>
        /// Created on first access, like the other commands, so all bindings share one instance.
        /// </summary>
        private RelayCommand<TreeViewItemViewModel> _itemCheckToggleCommand;
        /// <summary>
        /// Tree 아이템 체크/언체크(선택/해제)
        /// </summary>
        public ICommand ItemCheckToggleCommand => _itemCheckToggleCommand ?? (_itemCheckToggleCommand = new RelayCommand<TreeViewItemViewModel>(OnItemCheckToggle));


        private RelayCommand<TreeViewItemViewModel> _itemCheckToggleAllCommand;
        /// <summary>
        /// Tree 아이템 체크/언체크(선택/해제)
        /// </summary>
        public ICommand ItemCheckToggleAllCommand => _itemCheckToggleAllCommand ?? (_itemCheckToggleAllCommand = new RelayCommand<TreeViewItemViewModel>(OnItemCheckToggle));


        /// <summary>
        /// Tree 아이템 체크/언체크(선택/해제) 변경시 처리
        /// (부모 노드의 경우 순차적으로 아래 단계에서 처리됨)
        /// 최종 자식노드는 모든 트리 노드에 대해서 순차적으로 처리됨(SiGunGu -> Meterman -> Admin -> Legal -> Block)
        /// </summary>
        /// <param name="item">TreeViewItemViewModel< CompanyDto> < UserDto> < MeterManDto> < LocGovDto> < BlockDto></param>
        private async void OnItemCheckToggle(TreeViewItemViewModel item)
        {
            // A command fired with no bound item, such as from an empty tree row, does nothing and
            // leaves CheckedItems as it is.
            if (item == null)
            {
                return;
            }

            // The check mode is a property of the tree as a whole, so it is read from the root
            // reached by walking up from the clicked item, not from the item itself.
            var rootItem = item.FindRootTreeViewItem();
            if (rootItem.CanOnlySingleItemCheck == true)
            {
                // Single-check mode: the whole tree is unchecked first, so at most the clicked
                // item can remain checked. The toggle below reads the item's state after this
                // clear, so the order of these two lines determines the result.
                rootItem.AllNodeIsChecked(false);
                item.IsChecked = !item.IsChecked;
            }
            else
            {
                // Multi-check mode: the negation of the item's current state is passed to
                // AllNodeIsChecked. For example, clicking an unchecked node passes true, and
                // clicking a checked node passes false.
                item.AllNodeIsChecked(!item.IsChecked);
                // RefreshTree runs after the check states are written so that the tree reflects
                // the values just set.
                item.RefreshTree();
            }


            // With no root selected there is nothing to rebuild from, so check states change but
            // CheckedItems and its listeners are not touched.
            if (SelectedCustomerNode != null)
            {
                // The clicked item is passed so that, in single-check mode, ReloadCheckedItems
                // keeps SelectedItem instead of clearing it.
                this.ReloadCheckedItems(SelectedCustomerNode, item);
                LogUtil.AddLog($"TreeView CheckedItems.Count={this.CheckedItems.Count}");
            }
        }

        /// <summary>
        /// Tree 전체 아이템 체크/언체크(선택/해제) 변경시 처리(현재는 User 전용임!)
        /// (부모 노드의 경우 순차적으로 아래 단계에서 처리되고, 최종 자식 노드에 대해서만 전체 동작하라!)
        /// </summary>
        /// <param name="item">TreeViewItemViewModel< MeterManDto></param>
        private async void OnItemCheckAllToggle(TreeViewItemViewModel item)
        {
            // Runs the same steps as OnItemCheckToggle: a null item is ignored, single-check trees
            // are cleared before the toggle, and multi-check trees receive the negated state and a
            // refresh.
            if (item == null)
            {
                return;
            }

            var rootItem = item.FindRootTreeViewItem();
            // As in OnItemCheckToggle, the mode comes from the item's root, and in single-check
            // mode the clear happens before the item's state is read.
            if (rootItem.CanOnlySingleItemCheck == true)
            {
                rootItem.AllNodeIsChecked(false);
                item.IsChecked = !item.IsChecked;
            }
            else
            {
                item.AllNodeIsChecked(!item.IsChecked);
                item.RefreshTree();
            }

            // CheckedItems is rebuilt only when a root node is selected; the item is passed on so
            // the single-check selection survives the reload.
            if (SelectedCustomerNode != null)
            {
                this.ReloadCheckedItems(SelectedCustomerNode, item);
                LogUtil.AddLog($"TreeView CheckedItems.Count={this.CheckedItems.Count}");
            }
        }




        #region 트리 아이템 필터 검색 기능 제공
        /// <summary>
        /// Created on first read with both the action and its guard. SearchKeyword and the
        /// SelectedCustomerNode setter call it through the public FilterCommand property.
        /// </summary>
        private RelayCommand<object> _filterCommand;
        /// <summary>
        /// 트리뷰 기준별 보기 검색 임의 문자열 필터 적용
        /// </summary>
        public ICommand FilterCommand =>
           _filterCommand ?? (_filterCommand = new RelayCommand<object>(OnFilterCommand, CanFilterCommand));

        /// <summary>
        /// Filtering is allowed only while keyword search is switched on and a root node is
        /// selected, because ApplyKeywordFilter always starts from SelectedCustomerNode.
        /// </summary>
        private bool CanFilterCommand(object obj)
        {
            if (IsKeywordSearchEnabled == false)
            {
                return false;
            }

            if (SelectedCustomerNode == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 트리뷰 필터 커맨드 처리
        /// </summary>
        /// <param name="obj">string searchKeyword</param>
        private void OnFilterCommand(object obj)
        {
            // The guard is repeated because the setters call Execute directly, not only through a
            // bound control, so the action itself must reject calls that CanFilterCommand would
            // refuse.
            if (!CanFilterCommand(obj))
            {
                return;
            }

            LogUtil.AddLog($"Filter Command: obj={obj}");
            // A parameter that is not a string, including null, is logged and then ignored,
            // leaving the tree's visibility as it was.
            if (obj is string searchKeyword)
            {
                ApplyKeywordFilter(SelectedCustomerNode, searchKeyword);
            }
        }

        /// <summary>
        /// Recursive and stateless: a node's visibility and visible-child count are derived from
        /// the keyword, its own DisplayName and the results already computed for its children.
        /// Because it is static, it can also be applied to any subtree, not just the selected root.
        /// </summary>
        internal static void ApplyKeywordFilter(TreeViewItemViewModel targetTreeViewItemVM, string keyword)
        {
            if (targetTreeViewItemVM == null)
            {
                return;
            }

            // Both values keep their defaults for a leaf, so a leaf's visibility depends only on
            // its own name match.
            bool isChildNodeItemsVisible = false;
            int visibleChildrenCount = 0;
            if (targetTreeViewItemVM.IsLeafNode == true)
            {
                LogUtil.AddLog("IsLeafNode");
            }
            else
            {
                // Children are filtered before the parent is decided (post-order), because the
                // parent's visibility depends on whether any child ended up visible.
                foreach (var childTreeViewItemVM in targetTreeViewItemVM.ChildrenNodeItems)
                {
                    ApplyKeywordFilter(childTreeViewItemVM, keyword);
                }
                // Read after the recursion, so these reflect the children's freshly computed
                // visibility. Example: children "abc1" and "xyz" with keyword "abc" give true and
                // 1.
                isChildNodeItemsVisible = targetTreeViewItemVM.ChildrenNodeItems.Any(i => i.IsVisible == true);
                visibleChildrenCount = targetTreeViewItemVM.ChildrenNodeItems.Count(i => i.IsVisible == true);
            }
            // 자식 노드들이 보이는 상태면 무조건 보이게 해라!
            if (string.IsNullOrWhiteSpace(keyword) || string.IsNullOrWhiteSpace(targetTreeViewItemVM.DisplayName))
            {
                // 검색어가 없다면, 모든 트리뷰 아이템을 표시한다.
                targetTreeViewItemVM.IsVisible = true;
                // With an empty or whitespace keyword, or a node without a name, the node is shown
                // and its count is the full number of children; a node with no child collection
                // gets 0.
                targetTreeViewItemVM.ChildrenNodeItemsCount = targetTreeViewItemVM.ChildrenNodeItems?.Count() ?? 0;
            }
            else
            {
                //검색어가 있다면, 검색어와 일치하는 트리뷰 아이템만 표시한다.
                if (isChildNodeItemsVisible == true)
                {
                    //자식 노드들이 보이는 상태면 무조건 보이게 해라!
                    targetTreeViewItemVM.IsVisible = true;
                    // A parent kept only because of its children reports the number of visible
                    // children, not all of them. For example, 1 of 2 in the "abc1" and "xyz" case,
                    // even if the parent's own name does not match.
                    targetTreeViewItemVM.ChildrenNodeItemsCount = visibleChildrenCount;
                }
                else
                {
                    // The name match is a case-insensitive substring test under the current
                    // culture. For example, keyword "ABC" matches "xabcx". A parent whose children
                    // are all hidden survives only through its own name.
                    targetTreeViewItemVM.IsVisible = targetTreeViewItemVM.DisplayName.Contains(keyword, StringComparison.CurrentCultureIgnoreCase);
                    // A parent that matches by its own name while all its children are hidden
                    // still reports its total child count.
                    targetTreeViewItemVM.ChildrenNodeItemsCount = targetTreeViewItemVM.ChildrenNodeItems?.Count() ?? 0;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// 현재 선택된 고객노드(SelectedCustomerNode)에 따라서 CheckedItems를 새로 갱신해줌.
        /// </summary>
        /// <param name="customerNode"></param>
        private void ReloadCheckedItems(TreeViewItemByCustomerInfoViewModel customerNode, TreeViewItemViewModel selectedItem = null)
        {
            // Every caller here checks for null before calling, so this exception only fires for a
            // new caller that skips that check.
            if (customerNode == null)
            {
                throw new ArgumentNullException(nameof(customerNode));
            }

            // CheckedItems is emptied first. The collection raises its change event, so outside
            // subscribers are notified of the rebuild through OnCheckedItemCollectionChanged.
            this.CheckedItems.Clear();
            var treeViewItemVMList = customerNode.ChildrenNodeItems;// TreeViewItemViewModel[]

            // In a single-check tree, a reload with no triggering item, such as a root switch,
            // also clears SelectedItem, which sends one more Reset to subscribers. A reload from a
            // toggle passes the item and keeps SelectedItem.
            if (customerNode.CanOnlySingleItemCheck == true)
            {
                if (selectedItem == null)
                {
                    SelectedItem = null;
                }
            }
        }

        #endregion

        #region [Cmd - 환경설정 트리뷰] 재설정(체크 상태 초기화), 펼침/접음

        #region 재설정(모두 체크 해제 or 아이템 지정하여 체크 요청), 펼침/접음 처리

        /// <summary>
        /// 트리뷰 필터 재설정(모두 체크 해제 or 아이템 지정하여 체크 요청)
        /// </summary>
        /// <param name="targetFilterTypeList">지정된 필터 타입의 모두 체크 해제처리</param>
        /// <param name="isChecked">체크 처리</param>
        public void ResetAllCheckedState(IEnumerable<TargetFilterType> targetFilterTypeList = null, bool isChecked = false)
        {
            // With no list, or an empty one, every root node is reset. With a list, only the root
            // nodes whose filter type appears in it are reset, and CheckedItems is left as it is.
            if (UtilExtensions.IsNullOrEmpty(targetFilterTypeList))
            {
                // The null-conditional calls let this run before some grouping nodes have been
                // assigned; unassigned roots are simply skipped.
                CustomerByUserNode?.AllNodeIsChecked(isChecked);
                CustomerByMeterManNode?.AllNodeIsChecked(isChecked);
                CustomerByBlockNode?.AllNodeIsChecked(isChecked);
                CustomerByDistrictAsAdminNode?.AllNodeIsChecked(isChecked);
                CustomerByDistrictAsLegalNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyByMeterUnitNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyUserNode?.AllNodeIsChecked(isChecked);
                CustomerByCompanyByMeterUnitUserNode?.AllNodeIsChecked(isChecked);
                CustomerByCommTypeNode?.AllNodeIsChecked(isChecked);
                CustomerByProtocolTypeNode?.AllNodeIsChecked(isChecked);
                CustomerBySiGunGuNode?.AllNodeIsChecked(isChecked);

                // Checking everything leaves CheckedItems as it was, while unchecking also clears
                // each item already in CheckedItems and then empties the collection. That clear
                // raises the change event to subscribers.
                if (isChecked == false)
                {
                    // Items in CheckedItems are unchecked individually as well, which covers
                    // checked items that belong to none of the root nodes reset above.
                    foreach (var item in CheckedItems)
                    {
                        item.AllNodeIsChecked(isChecked);
                    }
                      
                    //체크해제일 경우만 체크 아이템들 초기화
                    CheckedItems.Clear();
                }
            }
            else
            {
                // The filter-type branches below cover eleven root nodes; CustomerBySiGunGuNode
                // has no filter type here, so it is reset only when the list is null or empty.
                if (targetFilterTypeList.Contains(TargetFilterType.사업소_검침원))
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
                if (targetFilterTypeList.Contains(TargetFilterType.사업_계량기업체))
                {
                    CustomerByCompanyByMeterUnitNode?.AllNodeIsChecked(isChecked);
                }
                if (targetFilterTypeList.Contains(TargetFilterType.사업_단말기업체_사용자))
                {
                    CustomerByCompanyUserNode?.AllNodeIsChecked(isChecked);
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
        /// 지정된 트리뷰 필터에 대해서 펼침/접음 수행
        /// </summary>
        /// <param name="targetFilterTypeList">지정된 필터 타입의 펼침/접음 수행처리</param>
        /// <param name="isExpand">펼침(true), 접음(false)</param>
        public void ExpandAllTreeItems(IEnumerable<TargetFilterType> targetFilterTypeList = null, bool isExpand = true)
        {
            // Only expansion changes node state here. Each assigned root expands all its nodes,
            // regardless of the filter-type list; collapsing performs no node changes.
            if (isExpand == true)
            {
                targetFilterTypeList.IsNullOrEmpty();
                // Null-conditional calls skip grouping nodes that have not been assigned yet, so
                // expansion is safe to call during partial setup.
                CustomerByUserNode?.ExpandAllNodes(isExpand);
                CustomerByMeterManNode?.ExpandAllNodes(isExpand);
                CustomerByBlockNode?.ExpandAllNodes(isExpand);
                CustomerByDistrictAsAdminNode?.ExpandAllNodes(isExpand);
                CustomerByDistrictAsLegalNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyByMeterUnitNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyUserNode?.ExpandAllNodes(isExpand);
                CustomerByCompanyByMeterUnitUserNode?.ExpandAllNodes(isExpand);
                CustomerByCommTypeNode?.ExpandAllNodes(isExpand);
                CustomerByProtocolTypeNode?.ExpandAllNodes(isExpand);
                CustomerBySiGunGuNode?.ExpandAllNodes(isExpand);
            }
            else
            {
                targetFilterTypeList.IsNullOrEmpty();
            }
        }
        #endregion

        #region [Cmd - 환경설정 트리뷰] 외부 Sender 기능(체크) 처리

        /// <summary>
        /// 사이드 필터 체크상태 변경 기능(체크) 처리
        /// ※ 호출 전 SideFilterVM.SelectedTargetFilterType, SideFilterVM.SelectedTargetFilterValues 값을 반드시 지정 필요.
        /// <para>⚠️ SelectedTargetFilterType 미리 변경하지 않으면 (SelectedTargetFilterType != targetFilterType) 지정해놓고 동작시키지 않음!!</para>
        /// <para>⚠️ SelectedTargetFilterValues 미리 변경하지 않으면 (targetFilterType == Customer && filterValues != 미들웨어서버) 지정해놓고 동작시키지 않음!!</para>
        /// <para>※ 매뉴별 필터가 필요한 화면의 현재 필터 설정 상태를 복원(좌측 필터 선택 상태)!!</para>
        /// </summary>
        /// <param name="sidePanelVM"></param>
        /// <param name="selectedMenuType"></param>
        /// <param name="mainVM"></param>
        /// <returns>좌측 필터 선택 상태 복원 값</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public (TargetFilterType targetFilterType, IEnumerable<TreeViewItemViewModel> targetItemList, IEnumerable<int> targetFilterValues) RestoreSideFilterSelectionState(ManagementCategorySidePanelViewModel sidePanelVM, MenuType selectedMenuType, ViewModelMain mainVM)
        {
            // Both view-models are required because the method reads the side panel's filter
            // settings and writes check states into the main view-model's hierarchy;
            // selectedMenuType is the key of the saved state.
            if (sidePanelVM == null)
            {
                throw new ArgumentNullException(nameof(sidePanelVM));
            }
            if (mainVM == null)
            {
                throw new ArgumentNullException(nameof(mainVM));
            }

            // The defaults give an empty result: no items and no ids. The type is then chosen from
            // the side panel's list further down if nothing usable was saved.
            var tempTargetFilterType = TargetFilterType.미지정;
            var tempSelectedItems = Enumerable.Empty<TreeViewItemViewModel>();
            var tempTargetItemIds = Enumerable.Empty<int>();
            // The per-menu store maps a menu to a dictionary from filter type to the items that
            // were selected under it.
            if (mainVM.SideFilterSelectionStateDict.TryGetValue(selectedMenuType, out Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>> dict) == true)
            {
                // 매뉴별 필터가 필요한 화면의 현재 필터 설정 상태 복원!!
                if (dict.Count() > 0)
                {
                    // Only the first key of the saved dictionary is used, so one filter type per
                    // menu is restored even if the dictionary holds several.
                    tempTargetFilterType = dict.Keys.FirstOrDefault();
                    if (tempTargetFilterType != TargetFilterType.미지정)
                    {
                        // If the first key has no stored items, the item list falls back to empty,
                        // so the method still returns a valid, empty selection for that type.
                        if (dict.TryGetValue(tempTargetFilterType, out tempSelectedItems) == false)
                        {
                            tempSelectedItems = Enumerable.Empty<TreeViewItemViewModel>();
                        }
                    }
                }
            }
            else
            {
                // A menu seen for the first time gets an empty entry registered in the main
                // view-model, so later lookups for this menu find a dictionary instead of this
                // branch.
                dict = new Dictionary<TargetFilterType, IEnumerable<TreeViewItemViewModel>>();
                mainVM.SideFilterSelectionStateDict.Add(selectedMenuType, dict);
            }

            // 1.싱글모드의 경우 SelectedItem 에 매핑 되는 현재 필터 설정 상태를 복원(좌측 필터)
            if (sidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck == true)
            {
                // Reached only in single-check mode with saved items. Every saved item that has a
                // parent is unchecked along with that parent, then the first saved item is checked
                // and becomes the only item returned. Example: saved [A, B, C] returns [A] with
                // only A checked.
                if (tempSelectedItems.IsNullOrEmpty() == false)
                {
                    foreach (var tempItem in tempSelectedItems)
                    {
                        // Items without a parent are skipped by the unchecking loop, but the first
                        // item is still checked below even if it has no parent.
                        if (tempItem != null && tempItem.ParentNode != null)
                        {
                            if (tempItem.ParentNode != null)
                            {
                                tempItem.ParentNode.IsChecked = false;
                            }
                            tempItem.IsChecked = false;
                        }
                    }

                    var targetItem = tempSelectedItems.First();
                    targetItem.IsChecked = true;
                    tempSelectedItems = new List<TreeViewItemViewModel>() { targetItem };
                }
            }

            // ALL | ALL is the same value as ALL, so this condition tests for unset or ALL. In
            // either case, the first entry of the side panel's TargetFilterTypeList is used, and
            // an empty list makes First throw.
            if (tempTargetFilterType == TargetFilterType.미지정 || tempTargetFilterType == (TargetFilterType.ALL | TargetFilterType.ALL))
            {
                tempTargetFilterType = sidePanelVM.TargetFilterVM.TargetFilterTypeList.First();
            }

            // Every case follows the same steps: keep the saved items of the expected view-model
            // type, check the matching nodes in the main view-model's tree, and return their ids.
            // A type without a case, including one taken from TargetFilterTypeList, ends in the
            // default throw.
            switch (tempTargetFilterType)
            {
                case TargetFilterType.사업소_검침원:
                    // OfType drops saved items of other node types, so a list saved under one type
                    // and read under another type yields nothing and leaves the ids empty.
                    var tempFinalSelectedMeterMans = tempSelectedItems.OfType<TreeViewItemByMeterManInfoViewModel>();
                    if (tempFinalSelectedMeterMans.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        IEnumerable<TreeViewItemByMeterManInfoViewModel> tempMeterMans = mainVM.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByMeterManInfoViewModel>();
                        // Candidates come from SelectMany over the root's children, so only nodes
                        // exactly two levels below the root node can be matched and checked.
                        if (tempMeterMans.IsNullOrEmpty() == false)
                        {
                            foreach (var meterMan in tempMeterMans)
                            {
                                // Matching is by id, not by object identity, so saved items from
                                // an earlier build of the tree still find their counterparts in
                                // the current tree.
                                if (tempFinalSelectedMeterMans.Where(i => i.Payload.MeterManId == meterMan.Payload.MeterManId).Any())
                                {
                                    // Each match is checked with AllNodeIsChecked(true) and then
                                    // refreshed. Matches are only ever checked here, never
                                    // unchecked.
                                    meterMan.AllNodeIsChecked(true);
                                    meterMan.RefreshTree();
                                }
                            }
                        }

                        // Select is deferred, so the ids are produced from the saved items each
                        // time the returned sequence is enumerated.
                        tempTargetItemIds = tempFinalSelectedMeterMans.Select(i => i.Payload.MeterManId);
                    }
                    break;
                case TargetFilterType.사업소_블록:
                    var tempFinalSelectedBlocks = tempSelectedItems.OfType<TreeViewItemByBlockInfoViewModel>();
                    if (tempFinalSelectedBlocks.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        IEnumerable<TreeViewItemByBlockInfoViewModel> tempBlocks = mainVM.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByBlockInfoViewModel>();
                        if (tempBlocks.IsNullOrEmpty() == false)
                        {
                            foreach (var block in tempBlocks)
                            {
                                if (tempFinalSelectedBlocks.Where(i => i.Payload.BlockId == block.Payload.BlockId).Any())
                                {
                                    block.AllNodeIsChecked(true);
                                    block.RefreshTree();
                                }
                            }
                        }

                        // Blocks follow the meter-man case: match by BlockId two levels below the
                        // block root, check the matches, and return the BlockId values.
                        tempTargetItemIds = tempFinalSelectedBlocks.Select(i => i.Payload.BlockId);
                    }
                    break;
                case TargetFilterType.사업소_법정동:
                    var tempFinalSelectedDistrictLegals = tempSelectedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
                    if (tempFinalSelectedDistrictLegals.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempDistrictLegals = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (tempDistrictLegals.IsNullOrEmpty() == false)
                        {
                            foreach (var tempDistrictLegal in tempDistrictLegals)
                            {
                                if (tempFinalSelectedDistrictLegals.Where(i => i.Payload.LocGovId == tempDistrictLegal.Payload.LocGovId).Any())
                                {
                                    tempDistrictLegal.AllNodeIsChecked(true);
                                    tempDistrictLegal.RefreshTree();
                                }
                            }
                        }

                        // District nodes are matched by LocGovId, and the legal and administrative
                        // cases differ only in which root node they search.
                        tempTargetItemIds = tempFinalSelectedDistrictLegals.Select(i => i.Payload.LocGovId);
                    }
                    break;
                case TargetFilterType.사업소_행정동:
                    var tempFinalSelectedDistrictAdmins = tempSelectedItems.OfType<TreeViewItemByDistrictInfoViewModel>();
                    if (tempFinalSelectedDistrictAdmins.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempDistrictAdmins = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (tempDistrictAdmins.IsNullOrEmpty() == false)
                        {
                            foreach (var tempDistrictAdmin in tempDistrictAdmins)
                            {
                                if (tempFinalSelectedDistrictAdmins.Where(i => i.Payload.LocGovId == tempDistrictAdmin.Payload.LocGovId).Any())
                                {
                                    tempDistrictAdmin.AllNodeIsChecked(true);
                                    tempDistrictAdmin.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempFinalSelectedDistrictAdmins.Select(i => i.Payload.LocGovId);
                    }
                    break;
                case TargetFilterType.사업소_사용자:
                    var tempFinalSelectedUsers = tempSelectedItems.OfType<TreeViewItemByUserInfoViewModel>();
                    if (tempFinalSelectedUsers.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempUsers = mainVM.HierarchicalCustomerInfoVM.CustomerByUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();
                        if (tempUsers.IsNullOrEmpty() == false)
                        {
                            foreach (var tempUser in tempUsers)
                            {
                                // Users match only when both UserSeqId and DivisionID agree, but
                                // only UserSeqId is returned. Two selected users with seq id 7 in
                                // divisions 1 and 2 therefore yield the ids [7, 7].
                                if (tempFinalSelectedUsers.Where(i => i.Payload.UserSeqId == tempUser.Payload.UserSeqId && i.Payload.DivisionID == tempUser.Payload.DivisionID).Any())
                                {
                                    tempUser.AllNodeIsChecked(true);
                                    tempUser.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempFinalSelectedUsers.Select(i => i.Payload.UserSeqId);
                    }
                    break;
                case TargetFilterType.사업_단말기업체:
                    var tempFinalSelectedComapanys = tempSelectedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                    if (tempFinalSelectedComapanys.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempComapanys = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (tempComapanys.IsNullOrEmpty() == false)
                        {
                            foreach (var tempComapany in tempComapanys)
                            {
                                if (tempFinalSelectedComapanys.Where(i => i.Payload.ProjectCompanyMapId == tempComapany.Payload.ProjectCompanyMapId).Any())
                                {
                                    tempComapany.AllNodeIsChecked(true);
                                    tempComapany.RefreshTree();
                                }
                            }
                        }

                        // Company nodes are matched and reported by ProjectCompanyMapId; the
                        // meter-unit company case below searches a different root with the same
                        // key.
                        tempTargetItemIds = tempFinalSelectedComapanys.Select(i => i.Payload.ProjectCompanyMapId);
                    }
                    break;
                case TargetFilterType.사업_계량기업체:
                    var tempFinalSelectedComapanyByMeterUnits = tempSelectedItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                    if (tempFinalSelectedComapanyByMeterUnits.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempComapanyByMeterUnits = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (tempComapanyByMeterUnits.IsNullOrEmpty() == false)
                        {
                            foreach (var tempComapanyByMeterUnit in tempComapanyByMeterUnits)
                            {
                                if (tempFinalSelectedComapanyByMeterUnits.Where(i => i.Payload.ProjectCompanyMapId == tempComapanyByMeterUnit.Payload.ProjectCompanyMapId).Any())
                                {
                                    tempComapanyByMeterUnit.AllNodeIsChecked(true);
                                    tempComapanyByMeterUnit.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempFinalSelectedComapanyByMeterUnits.Select(i => i.Payload.ProjectCompanyMapId);
                    }
                    break;
                case TargetFilterType.사업_단말기업체_사용자:
                    var tempFinalSelectedComapanyUsers = tempSelectedItems.OfType<TreeViewItemByUserInfoViewModel>();
                    if (tempFinalSelectedComapanyUsers.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempComapanyUsers = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();
                        if (tempComapanyUsers.IsNullOrEmpty() == false)
                        {
                            foreach (var tempComapanyUser in tempComapanyUsers)
                            {
                                // Company users need both UserSeqId and CompanyID to match. The
                                // returned ids carry only UserSeqId, so duplicates are possible
                                // across companies.
                                if (tempFinalSelectedComapanyUsers.Where(i => i.Payload.UserSeqId == tempComapanyUser.Payload.UserSeqId && i.Payload.CompanyID == tempComapanyUser.Payload.CompanyID).Any())
                                {
                                    tempComapanyUser.AllNodeIsChecked(true);
                                    tempComapanyUser.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempFinalSelectedComapanyUsers.Select(i => i.Payload.UserSeqId);
                    }
                    break;
                case TargetFilterType.사업_계량기업체_사용자:
                    var tempFinalSelectedComapanyByMeterUnitUsers = tempSelectedItems.OfType<TreeViewItemByUserInfoViewModel>();
                    if (tempFinalSelectedComapanyByMeterUnitUsers.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempComapanyByMeterUnitUsers = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();
                        if (tempComapanyByMeterUnitUsers.IsNullOrEmpty() == false)
                        {
                            foreach (var tempComapanyByMeterUnitUser in tempComapanyByMeterUnitUsers)
                            {
                                if (tempFinalSelectedComapanyByMeterUnitUsers.Where(i => i.Payload.UserSeqId == tempComapanyByMeterUnitUser.Payload.UserSeqId && i.Payload.CompanyID == tempComapanyByMeterUnitUser.Payload.CompanyID).Any())
                                {
                                    tempComapanyByMeterUnitUser.AllNodeIsChecked(true);
                                    tempComapanyByMeterUnitUser.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempFinalSelectedComapanyByMeterUnitUsers.Select(i => i.Payload.UserSeqId);
                    }
                    break;
                case TargetFilterType.업체_통신타입:
                    var tempFinalSelectedCommTypes = tempSelectedItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                    if (tempFinalSelectedCommTypes.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempCommTypes = mainVM.HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                        if (tempCommTypes.IsNullOrEmpty() == false)
                        {
                            foreach (var tempCommType in tempCommTypes)
                            {
                                // Communication-type nodes are matched by IspCommType, while the
                                // returned ids are read from each selected item's CompanyId.
                                if (tempFinalSelectedCommTypes.Where(i => i.Payload.IspCommType == tempCommType.Payload.IspCommType).Any())
                                {
                                    tempCommType.AllNodeIsChecked(true);
                                    tempCommType.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempFinalSelectedCommTypes.Select(i => i.Payload.CompanyId);
                    }
                    break;
                case TargetFilterType.업체_프로토콜타입:
                    var tempFinalSelectedProtocolTypes = tempSelectedItems.OfType<TreeViewItemByProtocolTypeInfoViewModel>();
                    if (tempFinalSelectedProtocolTypes.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempProtocolTypes = mainVM.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProtocolTypeInfoViewModel>();
                        if (tempProtocolTypes.IsNullOrEmpty() == false)
                        {
                            foreach (var tempProtocolType in tempProtocolTypes)
                            {
                                // Protocol nodes are matched by ProtocolType, while the returned
                                // ids are read from each selected item's CompanyId.
                                if (tempFinalSelectedProtocolTypes.Where(i => i.Payload.ProtocolType == tempProtocolType.Payload.ProtocolType).Any())
                                {
                                    tempProtocolType.AllNodeIsChecked(true);
                                    tempProtocolType.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempFinalSelectedProtocolTypes.Select(i => i.Payload.CompanyId);
                    }
                    break;
                // Any other filter type, for example one taken from TargetFilterTypeList that has
                // no case above, throws here after check states may already have been changed in
                // single-check mode.
                default:
                    throw new ArgumentException("TargetFilterType");
            }

            //좌측필터 선택 상태에 매뉴별 필터 (SideFilterSelectionStateDict)에 매핑되는 현재 필터 설정 값을 전달
            sidePanelVM.TargetFilterVM.SelectedTargetFilterType = tempTargetFilterType;

            // The returned items may be the single-item list built in single-check mode, not the
            // stored sequence, and the stored dictionary itself is not updated with that trimmed
            // list.
            return (tempTargetFilterType, tempSelectedItems, tempTargetItemIds);
        }

        /// <summary>
        /// 사이드 필터 체크상태 변경 기능(체크) 처리
        /// </summary>
        /// <param name="sidePanelVM"></param>
        /// <param name="targetFilterType"></param>
        /// <param name="targetItemList"></param>
        /// <param name="mainVM"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="ArgumentException"></exception>
        public (TargetFilterType targetFilterType, IEnumerable<TreeViewItemViewModel> targetItemList, IEnumerable<int> targetFilterValues) SetSideFilterSelectionState(ManagementCategorySidePanelViewModel sidePanelVM, TargetFilterType targetFilterType, IEnumerable<TreeViewItemViewModel> targetItemList, ViewModelMain mainVM)
        {
            // The null checks run before any state is touched, so an invalid call leaves both the
            // side panel and the main tree unchanged.
            if (sidePanelVM == null)
            {
                throw new ArgumentNullException(nameof(sidePanelVM));
            }
            if (mainVM == null)
            {
                throw new ArgumentNullException(nameof(mainVM));
            }
            // An empty item list is rejected with the same ArgumentNullException as a null one, so
            // callers cannot use this method to clear a selection.
            if (targetItemList.IsNullOrEmpty())
            {
                throw new ArgumentNullException(nameof(targetItemList));
            }

            // Unlike the restore method, an unset or ALL type is an error here rather than a
            // reason to fall back to the side panel's first type.
            if (targetFilterType == TargetFilterType.미지정 || targetFilterType == (TargetFilterType.ALL | TargetFilterType.ALL))
            {
                throw new ArgumentException("유효하지 않은 TargetFilterType");
            }


            // Remains empty when no item of the expected node type is in the list, so the caller
            // then receives the type and list but no ids.
            var tempTargetItemIds = Enumerable.Empty<int>();
            TreeViewItemViewModel targetItem;

            // 1.싱글모드의 경우 현재 호출 직후 다음 화면 이동 안하율 사이드 필터 아이템 중 하나 선택은 피드백 시켜줘야 한다.
            if (sidePanelVM.TargetFilterVM.CustomerByCompanyNode.CanOnlySingleItemCheck == true)
            {
                if (targetItemList.IsNullOrEmpty() == false)
                {
                    // In single-check mode, a list of two or more items is cut to its first item.
                    // Unlike the restore path, no existing check states are cleared here before
                    // matching.
                    if (targetItemList.Count() > 1)
                    {
                        targetItem = targetItemList.First();
                        targetItemList = new List<TreeViewItemViewModel>() { targetItem };
                    }
                }
            }

            if (targetFilterType == TargetFilterType.미지정 || targetFilterType == (TargetFilterType.ALL | TargetFilterType.ALL))
            {
                targetFilterType = sidePanelVM.TargetFilterVM.TargetFilterTypeList.First();
            }

            // The cases mirror RestoreSideFilterSelectionState: filter by node type, check nodes
            // two levels below the matching root in the main view-model's tree, and return
            // deferred id sequences.
            switch (targetFilterType)
            {
                case TargetFilterType.사업소_검침원:
                    var tempMeterMans = targetItemList.OfType<TreeViewItemByMeterManInfoViewModel>();
                    if (tempMeterMans.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var tempFilterMeterMans = mainVM.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByMeterManInfoViewModel>();
                        if (tempFilterMeterMans.IsNullOrEmpty() == false)
                        {
                            foreach (var tempFilterMeterMan in tempFilterMeterMans)
                            {
                                // An item matches when any given item has the same MeterManId;
                                // duplicate ids in the input check the same node only once per
                                // loop pass.
                                if (tempMeterMans.Where(i => i.Payload.MeterManId == tempFilterMeterMan.Payload.MeterManId).Any())
                                {
                                    tempFilterMeterMan.AllNodeIsChecked(true);
                                    tempFilterMeterMan.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempMeterMans.Select(i => i.Payload.MeterManId);
                    }
                    break;
                case TargetFilterType.사업소_블록:
                    var tempBlocks = targetItemList.OfType<TreeViewItemByBlockInfoViewModel>();
                    if (tempBlocks.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByBlockInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                if (tempBlocks.Where(i => i.Payload.BlockId == nodeFinalItem.Payload.BlockId).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempBlocks.Select(i => i.Payload.BlockId);
                    }
                    break;
                case TargetFilterType.사업소_법정동:
                    var tempDistrictLegals = targetItemList.OfType<TreeViewItemByDistrictInfoViewModel>();
                    if (tempDistrictLegals.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                if (tempDistrictLegals.Where(i => i.Payload.LocGovId == nodeFinalItem.Payload.LocGovId).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempDistrictLegals.Select(i => i.Payload.LocGovId);
                    }
                    break;
                case TargetFilterType.사업소_행정동:
                    var tempDistrictAdmins = targetItemList.OfType<TreeViewItemByDistrictInfoViewModel>();
                    if (tempDistrictAdmins.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByDistrictInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                if (tempDistrictAdmins.Where(i => i.Payload.LocGovId == nodeFinalItem.Payload.LocGovId).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempDistrictAdmins.Select(i => i.Payload.LocGovId);
                    }
                    break;
                case TargetFilterType.사업소_사용자:
                    var tempUsers = targetItemList.OfType<TreeViewItemByUserInfoViewModel>();
                    if (tempUsers.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                // Users need both UserSeqId and DivisionID to match, while only
                                // UserSeqId is returned, as in the restore path.
                                if (tempUsers.Where(i => i.Payload.UserSeqId == nodeFinalItem.Payload.UserSeqId && i.Payload.DivisionID == nodeFinalItem.Payload.DivisionID).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempUsers.Select(i => i.Payload.UserSeqId);
                    }
                    break;
                case TargetFilterType.사업_단말기업체:
                    var tempComapanys = targetItemList.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                    if (tempComapanys.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                if (tempComapanys.Where(i => i.Payload.ProjectCompanyMapId == nodeFinalItem.Payload.ProjectCompanyMapId).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempComapanys.Select(i => i.Payload.ProjectCompanyMapId);
                    }
                    break;
                case TargetFilterType.사업_계량기업체:
                    var tempComapanyByMeterUnits = targetItemList.OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                    if (tempComapanyByMeterUnits.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProjectCompanyInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                if (tempComapanyByMeterUnits.Where(i => i.Payload.ProjectCompanyMapId == nodeFinalItem.Payload.ProjectCompanyMapId).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempComapanyByMeterUnits.Select(i => i.Payload.ProjectCompanyMapId);
                    }
                    break;
                case TargetFilterType.사업_단말기업체_사용자:
                    var tempComapanyUsers = targetItemList.OfType<TreeViewItemByUserInfoViewModel>();
                    if (tempComapanyUsers.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                if (tempComapanyUsers.Where(i => i.Payload.UserSeqId == nodeFinalItem.Payload.UserSeqId && i.Payload.CompanyID == nodeFinalItem.Payload.CompanyID).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempComapanyUsers.Select(i => i.Payload.UserSeqId);
                    }
                    break;
                case TargetFilterType.사업_계량기업체_사용자:
                    var tempComapanyByMeterUnitUsers = targetItemList.OfType<TreeViewItemByUserInfoViewModel>();
                    if (tempComapanyByMeterUnitUsers.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByUserInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                if (tempComapanyByMeterUnitUsers.Where(i => i.Payload.UserSeqId == nodeFinalItem.Payload.UserSeqId && i.Payload.CompanyID == nodeFinalItem.Payload.CompanyID).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempComapanyByMeterUnitUsers.Select(i => i.Payload.UserSeqId);
                    }
                    break;
                case TargetFilterType.업체_통신타입:
                    var tempCommTypes = targetItemList.OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                    if (tempCommTypes.IsNullOrEmpty() == false)
                    {
                        // 트리뷰 필터에 대해서 동일한 아이템이 있으면 체크상태로 반영
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByIspCommTypeInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                // The match uses IspCommType, while the ids below come from
                                // CompanyId.
                                if (tempCommTypes.Where(i => i.Payload.IspCommType == nodeFinalItem.Payload.IspCommType).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempCommTypes.Select(i => i.Payload.CompanyId);
                    }
                    break;
                case TargetFilterType.업체_프로토콜타입:
                    var tempProtocolTypes = targetItemList.OfType<TreeViewItemByProtocolTypeInfoViewModel>();
                    if (tempProtocolTypes.IsNullOrEmpty() == false)
                    {
                        var nodeFinalItems = mainVM.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).OfType<TreeViewItemByProtocolTypeInfoViewModel>();
                        if (nodeFinalItems.IsNullOrEmpty() == false)
                        {
                            foreach (var nodeFinalItem in nodeFinalItems)
                            {
                                if (tempProtocolTypes.Where(i => i.Payload.ProtocolType == nodeFinalItem.Payload.ProtocolType).Any())
                                {
                                    nodeFinalItem.AllNodeIsChecked(true);
                                    nodeFinalItem.RefreshTree();
                                }
                            }
                        }

                        tempTargetItemIds = tempProtocolTypes.Select(i => i.Payload.CompanyId);
                    }
                    break;
                default:
                    // A type with no case, including ones such as the SiGunGu grouping that have
                    // no entry in this switch, throws. Check states are not rolled back when that
                    // happens.
                    throw new ArgumentException("TargetFilterType");
            }

            //좌측필터 선택 상태에 매뉴별 필터 (SideFilterSelectionStateDict)에 매핑되는 현재 필터 설정 값을 전달
            sidePanelVM.TargetFilterVM.SelectedTargetFilterType = targetFilterType;

            // The list returned is the possibly trimmed input, so callers should store this value,
            // not their original list, to keep single-check mode consistent.
            return (targetFilterType, targetItemList, tempTargetItemIds);
        }
        #endregion

        #endregion

        /// <summary>
        /// Tree View 아이템 체크/언체크(선택/언선택) 선택 아이템 외부 진행 처리 핸들러
        /// </summary>
        public event EventHandler<NotifyCollectionChangedEventArgs> CheckedItemCollectionChanged;

        /// <summary>
        /// 외부 OtherBView 선언시 연결되는 이벤트 핸들러
        /// </summary>
        /// <param name="eventHandler"></param>
        public void AddCheckedItemCollectionChangedEvent(EventHandler<NotifyCollectionChangedEventArgs> eventHandler, bool ignoreExistDelegates = false)
        {
            // Handlers are read as a snapshot of the invocation list before any are removed, so
            // removing handlers inside the loop does not disturb the iteration.
            var delegateList = CheckedItemCollectionChanged?.GetInvocationList();
            if (delegateList.IsNullOrEmpty() == false)
            {
                // Attaching while any handler is already registered is logged at ERROR level,
                // whether or not the existing handlers are kept.
                LogUtil.AddLog($"delegateList={delegateList.Count()} -> will be removed!", LogType.ERROR);

                // By default the new handler replaces all existing ones, so only the most recently
                // attached view receives events. Passing true keeps the earlier handlers and adds
                // the new one alongside them.
                if (ignoreExistDelegates == false)
                {
                    foreach (var item in delegateList)
                    {
                        CheckedItemCollectionChanged -= (EventHandler<NotifyCollectionChangedEventArgs>)item;
                    }
                }
            }

            // Added after any removal, so with the default flag the event ends up with exactly
            // this one handler. Adding the same handler twice with the flag set makes it run twice
            // per change.
            CheckedItemCollectionChanged += eventHandler;
        }

        /// <summary>
        /// 외부 OtherBView 제거시 연결된 이벤트 핸들러 삭제
        /// 명시적으로 호출해서 제거처리 할것
        /// </summary>
        /// <param name="eventHandler"></param>
        public void RemoveCheckedItemCollectionChangedEvent(EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
        {
            // Snapshot of the currently attached handlers; with none attached, the method returns
            // without changing anything.
            var delegateList = CheckedItemCollectionChanged?.GetInvocationList();
            if (delegateList.IsNullOrEmpty() == false)
            {
                LogUtil.AddLog($"delegateList={delegateList.Count()}", LogType.ERROR);
                // Delegate equality compares target and method, so a handler removes correctly
                // when the same method on the same instance is passed again, even as a new
                // delegate object.
                if (delegateList.Contains(eventHandler))
                {
                    CheckedItemCollectionChanged -= eventHandler;
                }
            }
        }

        protected virtual void OnCheckedItemCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            // Only Reset is expected to carry neither old nor new items; any other action without
            // items is logged as an error but is still forwarded below.
            if (args.OldItems == null && args.NewItems == null && args.Action != NotifyCollectionChangedAction.Reset)
            {
                LanvoRix.LogUtil.AddLog($"args.OldItems & args.NewItems all NULL! But,Action is Not Match! args.Action={args.Action} ", LanvoRix.LogType.ERROR);
            }

            // Raised with this view-model as sender, so subscribers read CheckedItems or
            // SelectedItem from it; with no subscribers the call does nothing.
            CheckedItemCollectionChanged?.Invoke(this, args);
        }
    }
}
