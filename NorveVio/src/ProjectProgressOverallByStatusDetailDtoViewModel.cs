/*
 * Backs a detail list of ProjectProgressStatusDetailInfo items shown through an
 * ItemsControlViewModel, along with a filter choice and a customer site. The constructor builds
 * the items view model, wires a keyword filter and selection, check and cell handlers, and narrows
 * the filter choices. Setting CustomerSite can widen those choices and show the division area.
 * Assigning ProgressStatusDetailInfoList pushes the items into the items view model, so that view
 * model must exist first, which the constructor ensures.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using PellaRen;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    public class ProjectProgressOverallByStatusDetailDtoViewModel : ServiceBaseViewModel
    {
        public ProjectProgressOverallByStatusDetailDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI is kept exactly as written; it labels this view model.
            WhoAmI = "추진현황: 상세 VM";

            // By default the filter choices are every ProjectProgressDetailItem except 사업소; only
            // the CustomerSite setter puts 사업소 back.
            StatusDetailFilterList = Enum.GetValues<ProjectProgressDetailItem>()
                .Where(i => i != ProjectProgressDetailItem.사업소);

            // The items view model is built and wired only when none is present, so its handlers
            // are attached once.
            if (DetailStatusItemsVM == null)
            {
                // Titles and pagination are off; each item is shown by ItemName and grouped by its
                // ItemType rendered as text.
                DetailStatusItemsVM = new ItemsControlViewModel<ProjectProgressStatusDetailRequestDTO, ProjectProgressStatusDetailInfo>(parent: this)
                {
                    IsTitleVisible = false,
                    IsPaginationEnabled = false,

                    // set item delegates
                    GetItemDisplayNameDelegate = (item) => item.ItemName,
                    GetItemCategoryDelegate = (item) => $"{item.ItemType}",
                };

                // The filter does a lowercase substring match of SearchKeyword in ItemName, so
                // keyword "PuMp" keeps an item named "Main pump 2"; a blank or whitespace keyword
                // keeps every item.
                DetailStatusItemsVM.Filter = obj =>
                {
                    if (obj is ProjectProgressStatusDetailInfo o)
                    {
                        var keyword = DetailStatusItemsVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(keyword))
                            return true;

                        keyword = keyword.ToLower();

                        return o.ItemName.ToLower().Contains(keyword);
                    }
                    // Objects that are not ProjectProgressStatusDetailInfo are never filtered out.
                    return true;
                };

                // initialize managed objects by myself
                DetailStatusItemsVM.InitiaizeVM();

                // handle item selection
                DetailStatusItemsVM.ItemSelectionChanged += (sender, e) =>
                {
                    // Only the first selected item is used below, even when the selection mode
                    // allows several.
                    LogUtil.AddLog($"ItemSelectionChanged / {DetailStatusItemsVM.SelectionMode} / {e.Items.Count()}");

                    var firstSelectedItem = e.Items.FirstOrDefault();

                    if (firstSelectedItem != null)
                    {
                        // PaginationInfo is reused as a status line: an item with ItemName "B-1"
                        // and ItemId 12 shows "B-1/12"; an empty selection leaves the previous
                        // text.
                        DetailStatusItemsVM.PaginationInfo = $"{firstSelectedItem.Payload.ItemName}/{firstSelectedItem.Payload.ItemId}";
                    }
                };

                DetailStatusItemsVM.ItemCheckedChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()}");

                    // The text is rebuilt from all of CheckedItems, not from e.Items, so it always
                    // reflects the full checked set after each change.
                    DetailStatusItemsVM.PaginationInfo = DetailStatusItemsVM.CheckedItems.Select(i => i.Payload.ItemName).AggregatedPrint();
                };

                // log cell selection changes
                DetailStatusItemsVM.SelectedCellCollectionChanged += (sender, e) =>
                {
                    // Cell selection changes are only logged; they change no state.
                    LogUtil.AddLog($"SelectedCellCollectionChanged / {DetailStatusItemsVM.SelectionMode} / {e.Cells.Count()}");
                };
            }
        }

        /// <summary>
        /// The switch runs only when SetProperty reports a change. For each listed ServerCode it
        /// restores the full filter list, including 사업소, and shows the division area. Any other
        /// code leaves both as they were, so a list widened by an earlier site stays wide.
        /// </summary>
        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                if (SetProperty(ref _customerSite, value))
                {
                    switch (_customerSite)
                    {
                        case ServerCode.KHW_WP:
                        case ServerCode.KHW_XM:
                        case ServerCode.KOS_DC:
                        case ServerCode.KOS_WC:
                        case ServerCode.KOS_UDC:
                        case ServerCode.KOS_YDC:
                        case ServerCode.KOS_SDC:
                        case ServerCode.KOS_PDC:
                        case ServerCode.KOS_YGC:
                        case ServerCode.KOS_SWC:
                        case ServerCode.KOS_NEWBIZ:
                        case ServerCode.KEPCO_NIS_UNKNOWN:
                        case ServerCode.로컬:
                            StatusDetailFilterList = Enum.GetValues<ProjectProgressDetailItem>();
                            IsDivisionVisible = true;
                            break;
                        default: 
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The site name is independent of CustomerSite; setting one does not update the other.
        /// </summary>
        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        private bool _isDivisionVisible;
        public bool IsDivisionVisible
        {
            get => _isDivisionVisible;
            set => SetProperty(ref _isDivisionVisible, value);
        }

        private ItemsControlViewModel<ProjectProgressStatusDetailRequestDTO, ProjectProgressStatusDetailInfo> _detailStatusItemsVM;
        public ItemsControlViewModel<ProjectProgressStatusDetailRequestDTO, ProjectProgressStatusDetailInfo> DetailStatusItemsVM
        {
            get => _detailStatusItemsVM;
            set => SetProperty(ref _detailStatusItemsVM, value);
        }

        //// 컨텍스트 : 가공된 전체 목록(체크/필터/ 대상으로 실제로 보여줄 항목들)의 원본 
        private IEnumerable<ProjectProgressStatusDetailInfo> _progressStatusDetailInfoList;
        /// <summary>
        /// On a changed assignment the new sequence is loaded into DetailStatusItemsVM with
        /// ItemName as the key selector. Assigning the same reference again does not reload,
        /// because the load only runs when SetProperty reports a change.
        /// </summary>
        public IEnumerable<ProjectProgressStatusDetailInfo> ProgressStatusDetailInfoList
        {
            get => _progressStatusDetailInfoList;
            set
            {
                if (SetProperty(ref _progressStatusDetailInfoList, value))
                {
                    DetailStatusItemsVM.LoadData(
                        _progressStatusDetailInfoList,
                        false, true, false,
                        (i) => i.ItemName);
                }
            }
        }

        /// <summary>
        /// The filter starts at 블록, which stays in every version of StatusDetailFilterList.
        /// </summary>
        private ProjectProgressDetailItem _statusDetailFilter = ProjectProgressDetailItem.블록;
        public ProjectProgressDetailItem StatusDetailFilter
        {
            get => _statusDetailFilter;
            set => SetProperty(ref _statusDetailFilter, value);
        }

        /// <summary>
        /// StatusDetailFilter is not checked against this list, so the current choice can fall
        /// outside it after the list changes.
        /// </summary>
        private IEnumerable<ProjectProgressDetailItem> _statusDetailFilterList;
        public IEnumerable<ProjectProgressDetailItem> StatusDetailFilterList
        {
            get => _statusDetailFilterList;
            set => SetProperty(ref _statusDetailFilterList, value);
        }

        #region block of ViewModel override Functions
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Loading forwards to the base with the original caller's name; the detail items arrive
        /// through ProgressStatusDetailInfoList, not through this method.
        /// </summary>
        async public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
