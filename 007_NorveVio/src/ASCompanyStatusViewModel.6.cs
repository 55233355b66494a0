using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class ASCompanyStatusViewModel : DialogViewModel
    {
        public async Task QueryAsync(object loadParam, bool isSearchAll = false)
        {
            try
            {
                if (loadParam is ASCompanyStatusQueryParameterDtoViewModel queryParam)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        var errorLog = "";

                        IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaInfoList = [];
                        try
                        {

                            var requestParam = new GetASCompanyStatusParameterDto
                            {
                                MeterQueryStandard = queryParam.InfoQueryTargetMtrType.FilterParamValue,
                                MeterInstStepCode = queryParam.InfoQueryTargetMtrWorkStatus.FilterParamValue,
                                MtrStatusCode = -1,
                                ConsumptionQueryStandard = queryParam.CubicMeterQueryStandart.FilterParamValue,
                                MeterCntCriterion = queryParam.MeterCntCriterion.FilterParamValue,
                                AsOffsetResultDateFrom = queryParam.SearchDateFrom.Date,
                                AsOffsetResultDateTo = queryParam.SearchDateTo.EndOfDay(),
                                IsExistAsOffsetBreaketMeter = queryParam.IsExistBreakMeterMove.FilterParamValue,

                                IsExistAsOffsetBreaketMeter1Year = queryParam.IsExistBreakMeterMoveWithin1Year.FilterParamValue,
                                CompanyList = queryParam.SelectedCompanyList.Select(e => new CompanyInfoDtoViewModel
                                {
                                    CompanyId = e.CompanyId,
                                    CompanyCode = e.CompanyCode,
                                    CompanyNm = e.CompanyNm
                                }).ToList(),
                                SelectedMaker = new MeterMakerInfoDtoViewModel(),
                                SelectedModelList = [],
                                SizeList = [],
                                DstrList = queryParam.SelectedDstrList.Select(e => new ProjectInfoDtoViewModel
                                {
                                    ProjId = e.ProjId,
                                    ProjCode = e.ProjCode,
                                    ProjNm = e.ProjNm
                                }).ToList(),
                                CityList = [],
                                SelectedSuyongga = new SuyonggaInfoDtoViewModel(),
                                SuyonggaStats = [],
                                SelectedUser = new UserInfoDtoViewModel()
                            };

                            // ----------------- 수용가 토글 필터 적용 시작 -----------------
                            LogUtil.AddLog($"QueryParameterVM.ToggleFilterVM: {QueryParameterVM.ToggleFilterVM}", LogType.INFO); ;
                            LogUtil.AddLog($"QueryParameterVM.ToggleFilterVM: {QueryParameterVM.ToggleFilterVM.IsCheckedChanged}"); ;



                            // The -1 set in the initializer is only a placeholder; the toggle
                            // filter value always replaces it before the request is sent.
                            requestParam.MtrStatusCode = QueryParameterVM.ToggleFilterVM.FilterParamValue;
                            // ----------------- 수용가 토글 필터 적용 끝 -----------------

                            // ----------------- 업체id 갱신 시작 ----------------
                            requestParam.CompanyList = [.. queryParam.StructuredQueryFilterVM.CompanyOrderedList.Where(p => p.IsSelected)];
                            // ----------------- 업체id 갱신 끝 ----------------

                            // ----------------- S/N의  2,3번쨰 문자열 추가 시작 -----------------
                            if (queryParam.IncludeMtrMatchingChar2Code is not "ALL")
                            {
                                int targetStringLength = 2;

                                // Any value other than "ALL" is indexed at 0 and 1 directly, so it
                                // must hold at least two characters.
                                char char1 = queryParam.IncludeMtrMatchingChar2Code[0];
                                char char2 = queryParam.IncludeMtrMatchingChar2Code[1];


                                // Keeps the first two characters and pads to exactly two. For
                                // example, "AB7" gives "AB". The same two characters are also sent
                                // separately in the two fields below.
                                requestParam.IsContainMtrMatchingChar2Code = queryParam.IncludeMtrMatchingChar2Code
                                    [..Math.Min(queryParam.IncludeMtrMatchingChar2Code.Length, targetStringLength)]
                                    .PadRight(targetStringLength, ' ');

                                requestParam.IsContainMtrMatchingChar2Code1 = char1.ToString();
                                requestParam.IsContainMtrMatchingChar2Code2 = char2.ToString();
                            }
                            // ----------------- S/N의  2,3번쨰 문자열 추가 끝 -----------------




                            var grpcRes = await BasicApp.Client.GetASCompanyStatusListAsync(requestParam);

                            // A null response is turned into an exception so that the catch below
                            // logs it and the grid loads an empty list.
                            if (grpcRes == null)
                            { // 요청 실패, 개발자 모드일때
                                throw new InvalidOperationException(nameof(grpcRes));
                            }

                            if (grpcRes.Success == false)
                            { // 요청실패 사용자 잘못
                                // errorLog starts empty in each run, so the first message replaces
                                // it. Later messages are appended after a dashed separator line.
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = grpcRes.Message ?? "";
                                }
                                else
                                {
                                    errorLog = errorLog + "\r\n---------------\r\n" + grpcRes.Message;
                                }
                            }
                            else
                            { // 요청 성공

                                // 결과값 Process

                                suyonggaInfoList = grpcRes.SuyonggaInfoList.Select(summaryDto =>
                                {
                                    return new SuyonggaTotalInfoDtoViewModel
                                    {
                                    }.Init(summaryDto, "", "");
                                }).ToList();

                                // IsAllSearch is set only on success. The finally block clears it
                                // again whenever isSearchAll was true.
                                QueryParameterVM.IsAllSearch = isSearchAll;
                            }

                        }
                        catch (Exception ex)
                        {
                            // Any failure in the request is only logged here. suyonggaInfoList
                            // then keeps its empty or partly set value, and the steps below still
                            // run on it.
                            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.FATAL);
                        }

                        LogUtil.AddLog($"", LogType.DEBUG);
                        // 데이터로드
                        SuyonggaTotalInfoListVM.LoadData(suyonggaInfoList, false, true, false);

                        // Company groups are built only when the marker list is empty. Later
                        // queries, including page queries, only refresh the totals of the existing
                        // groups, so a company that appears only in a later result gets no group.
                        if (QueryParameterVM.MarkerFilterList.Count == 0)
                        {
                            // IdWiseCompanyDict을 개별 마커(location) 관점에서 구성
                            var companyDictByMarker = suyonggaInfoList
                                .SelectMany(ws => ws.SuyonggaMarkerInfoList, (_, location) => location)      // (ws, location)
                                .Where(p => p.AssignedCompanyInfo != null)                   // 배정업체가 null 아님
                                .ToList()
                                .GroupBy(p => p.AssignedCompanyInfo)                        // CompanyInfo 키로 그룹
                                .ToDictionary(
                                    g => g.Key,                                             // CompanyInfo
                                    g => g.ToList()                                               // WaterMeter 리스트
                                );

                            // Groups start expanded only when there are at most 10 companies,
                            // which keeps a long list collapsed.
                            var autoExpand = companyDictByMarker.Count <= 10;

                            // CompanyId Wise WaterMeter 총량을 재구성하고 Marker 필터리스트에 Source로 제공
                            foreach (var waterMeters in companyDictByMarker)
                            {

                                // Every total counts only the markers whose object is currently
                                // the Payload of a loaded row. A group's totals therefore follow
                                // the rows on screen, not everything in ResultList.
                                var totalInfo = new ASCompanyStatusTotalByCompanyDtoViewModel
                                {
                                    AssignedAsCompanyInfo = waterMeters.Key, // 초기화
                                    ResultList = waterMeters.Value,

                                    // 초기화
                                    SelectiveAppliedOrderCountInfo = [
                                            .. waterMeters.Value.Where(p =>
                                                        SuyonggaTotalInfoListVM.RawItems.Any(q => q.Payload.Equals(p)))
                                                .Select(p => p.TransactionType)
                                                .GroupBy(p => p)
                                                .ToDictionary(p => p.Key, p => p.Count())],

                                    // 초기화
                                    SelectiveAppliedDisplayOrder = [
                                                .. waterMeters.Value.Where(p =>
                                                        SuyonggaTotalInfoListVM.RawItems.Any(q => q.Payload.Equals(p)))
                                                .Take(5)
                                                .Select(p => p.TransactionType.ToDisplayName())],

                                    CompletionRateNotComplete = waterMeters.Value.Where(p =>
                                                        SuyonggaTotalInfoListVM.RawItems.Any(q => q.Payload.Equals(p)))
                                                .Select(p => p.AsOffsetResultOfPendingNotComplete.CompletionRateNotComplete.ToDecimal()).Average(),

                                    SumSystemMovingDistanceMeter = waterMeters.Value.Where(p =>
                                                        SuyonggaTotalInfoListVM.RawItems.Any(q => q.Payload.Equals(p)))
                                                .Select(p => p.AsOffsetResultOfPendingNotComplete.SystemMovingDistanceMeter.ToInt()).Sum(),

                                    IsExpanded = autoExpand
                                };

                                QueryParameterVM.MarkerFilterList.Add(totalInfo);
                            }
                        }
                        else
                        {
                            foreach (var queryBlock in QueryParameterVM.MarkerFilterList)
                            {
                                // This recomputes the same four totals as the branch above against
                                // the rows now loaded. The group keys and ResultList are left
                                // unchanged.
                                queryBlock.SelectiveAppliedOrderCountInfo =
                                    [.. queryBlock.ResultList.Where(p =>
                                                        SuyonggaTotalInfoListVM.RawItems.Any(q => q.Payload.Equals(p)))
                                                .Select(p => p.TransactionType)
                                                .GroupBy(p => p)
                                                .ToDictionary(p => p.Key, p => p.Count())];

                                queryBlock.SelectiveAppliedDisplayOrder =
                                            [.. queryBlock.ResultList.Where(p =>
                                                        SuyonggaTotalInfoListVM.RawItems.Any(q => q.Payload.Equals(p)))
                                                .Take(3)
                                                .Select(p => p.TransactionType.ToDisplayName())];

                                // The same empty-sequence rule for Average applies here when none
                                // of a group's markers are loaded.
                                queryBlock.CompletionRateNotComplete = queryBlock.ResultList.Where(p =>
                                                        SuyonggaTotalInfoListVM.RawItems.Any(q => q.Payload.Equals(p)))
                                                .Select(p => p.AsOffsetResultOfPendingNotComplete.CompletionRateNotComplete.ToDecimal()).Average();

                                queryBlock.SumSystemMovingDistanceMeter = queryBlock.ResultList.Where(p =>
                                                        SuyonggaTotalInfoListVM.RawItems.Any(q => q.Payload.Equals(p)))
                                                .Select(p => p.AsOffsetResultOfPendingNotComplete.SystemMovingDistanceMeter.ToInt()).Sum();
                            }
                        }

                        // The paging delegate calls QueryAsync again. Each page query therefore
                        // rebuilds this delegate and goes through the marker refresh branch above.
                        SuyonggaTotalInfoListVM.PageQueryDelegateParameter = new PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel>
                        {
                            PageQuery = (pageParam) =>
                            {
                                // Page size and attached data are read when a page is requested,
                                // not when this delegate is created.
                                pageParam.PageSize = AppConst.DefaultActiveRowCount;
                                pageParam.AttachedData = SuyonggaTotalInfoListVM.AttachedData;

                                // 참조업체 리스트 초기화
                                pageParam.SelectedRawFilterVM.AsAssignCompanyInfo = SuyonggaTotalInfoListVM.PageQueryDelegateParameter?.SelectedRawFilterVM.AsAssignCompanyInfo;

                                pageParam.QueryFilterVM.QueryHistoryList = [];

                                // The loading flag is raised before the query starts. The list is
                                // expected to clear it once the data arrives.
                                SuyonggaTotalInfoListVM.IsLoadingData = true;
                                return QueryAsync(pageParam);
                            },
                            PageSize = AppConst.DefaultActiveRowCount,
                        };
                    }, Res.common_OnQuery, true);
                }
                else
                {
                    var msg = $"loadParam type mismatch: {loadParam}";

                    // LogStr gathers the messages from one run, using the same separator rule as
                    // errorLog. It is shown and then cleared in finally.
                    if (string.IsNullOrWhiteSpace(LogStr))
                    {
                        LogStr = msg ?? "";
                    }
                    else
                    {
                        LogStr = LogStr + "\r\n---------------\r\n" + msg;
                    }
                }

                if (string.IsNullOrWhiteSpace(LogStr) == false)
                {
                    // IsBusy is dropped before the alert so the alert is not shown under a busy
                    // overlay.
                    IsBusy = false;

                    LogUtil.AddLog(LogStr, LogType.FATAL);

                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.FATAL);

                IsBusy = false;
            }
            finally
            {
                if (isSearchAll)
                {
                    QueryParameterVM.IsAllSearch = false;
                }

                // Clearing LogStr here means each call reports only its own messages.
                LogStr = "";
                IsBusy = false;
            }
        }

        public async void ShowRemoteUnitDumpAsLostTargetConfirm()
        {
            // The dialog gets the loaded rows themselves as its target list, not a copy.
            var winVM = Overlay.ShowWindow(typeof(RemoteUnitDumpAsLostTargetConfirmView).FullName,
                new RemoteUnitDumpAsLostTargetConfirmViewModel(null)
                {
                    DialogType = DialogType.OkCancel,
                    TargetSuyonggaInfoList = SuyonggaTotalInfoListVM.RawItems
                }, "원격검침기 분실건 전환 대상 확인") as RemoteUnitDumpAsLostTargetConfirmViewModel;

            // The cast result is awaited before the null check below, so this line requires the
            // window to return that view model type.
            var res = await winVM.WaitAsync();
            if (winVM != null)
            {
                if (winVM.IsOk)
                {
                    // Only the confirmed count is written out. No item state is changed here.
                    Console.WriteLine(winVM.ExportTargetSuyonggaList.Count());
                }
                else
                {
                    Console.WriteLine(winVM.IsOk);
                }
            }
        }

        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            try
            {
                // This first instance is replaced on the next line, so only the instance bound to
                // this view model is returned.
                var listVM = new ItemsControlViewModel<object, DataColumnItem>(null);

                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) => item.ColumnName,
                    GetItemCategoryDelegate = (item) => item.ColumnGroup,
                    Filter = (item) => true
                };
                listVM.InitiaizeVM("CreateDataGridColumnFilterListViewModel");

                // Every check change writes the full set of selected columns back to the app
                // config, so the config always holds the latest selection.
                listVM.ItemCheckedChanged += (_, e) =>
                {
                    MainVM.AppConfig.AssignDataGridColumnFilterList(filterTarget,
                        [..listVM.Items.Where(p => p.IsSelected).Select(p => p.Payload)]);
                };

                // The indexer throws when the target has no entry. The catch below then returns an
                // empty list view model.
                var curColumnFilterList = MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget];

                if (curColumnFilterList.IsNullOrEmpty() == false)
                {
                    listVM.LoadData(curColumnFilterList);

                    // Columns are matched by ColumnType. If several settings share a type, the
                    // last one decides the state. The payload flag and the item flag are both set
                    // so that they stay equal.
                    foreach (var item in listVM.Items)
                    {
                        foreach (var setting in curColumnFilterList)
                        {
                            if (setting.ColumnType == item.Payload.ColumnType)
                            {
                                item.Payload.IsSelected = item.IsSelected = setting.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.FATAL);
                }

                return listVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.FATAL);
                // On failure the caller still gets a usable, empty list instead of null.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        private void ItemsLoaded(object? sender, EventArgs e)
        {
            LogUtil.AddLog($"ItemsLoaded / {SuyonggaTotalInfoListVM.SelectionMode} /  ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

            if (SuyonggaTotalInfoListVM != null)
            {
                var count = SuyonggaTotalInfoListVM.Items.Count();

                if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null)
                {
                    // The last paging delegate is kept so that later code can repeat the query
                    // even after the list drops its own delegate.
                    LastPageQueryParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;
                }

                // The toggle filter handed back with the loaded data becomes the active one, so
                // the next query sends its value.
                if (SuyonggaTotalInfoListVM.AttachedData is ASCompanyStatusToggleFilterDtoViewModel multiPurposeInfo)
                {
                    QueryParameterVM.ToggleFilterVM = multiPurposeInfo;
                }

                var info = $"신규 데이터 로드: {count}항목 / {(SuyonggaTotalInfoListVM.AttachedData is not null ? "AttachedData" : null)} ";

                SuyonggaTotalInfoListVM.PaginationInfo = info;
            }
        }

        private void ItemCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            var view = SuyonggaTotalInfoListVM.ItemCollectionView;

            if (view != null)
            {
                LogUtil.AddLog($"ItemCollectionChanged / Total Count: {view.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);
            }
        }

        private void ItemSelectionChanged(object? sender,
                ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"ItemSelectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {e.Items.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            //  포커스된 item만 가능
            var item = e.Items.FirstOrDefault();

            if (item != null)
            {
                // Only the first row of the selection is shown and made current.
                SuyonggaTotalInfoListVM.PaginationInfo = $"{item.Payload.SuyonggaInfo.SuyonggaTitle}/{item.Payload.SuyonggaInfo.MeterManId}";

                SelectedSuyongga = item.Payload;
            }
        }

        private void ItemCheckedChanged(object? sender, ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.ItemSelectionChangedEventArgs e)
        {

            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / ManagedThreadId={Thread.CurrentThread.ManagedThreadId}  / IsBackground={Thread.CurrentThread.IsBackground}");

            var item = e.Items.FirstOrDefault();

            if (item != null)
            {
                ShowASCompanySelectPopUp = false;
                // This takes a snapshot of all checked rows at this moment, not only the row in
                // the event.
                AsCompanyTargetSuyonggaList = [.. SuyonggaTotalInfoListVM.CheckedRawItems];
            }
            else
            {
                AsCompanyTargetSuyonggaList = [];

                // When nothing is checked, the popup stays open only if it was opened for
                // select-all.
                if (IsASCompanySelectAllPopUp is false)
                {
                    ShowASCompanySelectPopUp = false;
                }
            }


            // The footer lists the checked titles with showCount 1, so only the first title is
            // written out in full.
            SuyonggaTotalInfoListVM.PaginationInfo =
                SuyonggaTotalInfoListVM.CheckedItems.Select(i => i.Payload.SuyonggaInfo.SuyonggaTitle)
                .AggregatedPrint(false, ",", showCount: 1, itemName: "항목");
        }

        private void SelectedCellCollectionChanged(object? sender,
                    ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellSelectionChangedEventArgs e)
        {
            LogUtil.AddLog($"SelectedCellCollectionChanged / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayHeaderName = null;
            SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel> item = null;

            var cell = SuyonggaTotalInfoListVM.CurrentCell;

            // Without a valid current cell, item stays null. In cell mode this clears
            // SelectedSuyongga.
            if (cell.IsValid)
            {
                var column = cell.Column;

                item = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;
                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayHeaderName = column.Header?.ToString() ?? @"TemplateCol";

                LogUtil.AddLog($"Selected DataGridCell:  displayIndex={displayIndex} / displanName={displayHeaderName} / isFrozen={isFrozen}");

            }

            // In row mode the selection handler above sets SelectedSuyongga, so this one acts only
            // when cells are selected.
            if (SuyonggaTotalInfoListVM.SelectionUnit == DataGridSelectionUnit.Cell)
            {
                SelectedSuyongga = item?.Payload;
            }
        }

        private void CellDoubleClick(object? sender,
                ItemsControlViewModel<ASCompanyStatusQueryParameterDtoViewModel, SuyonggaTotalInfoDtoViewModel>.CellDoubleClickEventArgs e)
        {
            LogUtil.AddLog($"CellDoubleClick / {SuyonggaTotalInfoListVM.SelectionMode} / {SuyonggaTotalInfoListVM.SelectionUnit} / {e.Cells.Count()} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            int displayIndex = -1;
            bool isFrozen = false;
            string displayHeaderName = null;

            SuyonggaTotalInfoDtoViewModel rowItem = e.RowItem;

            var cell = e.Cells.FirstOrDefault();


            // This reads cell.Item before checking IsValid, so the event must carry at least one
            // cell.
            var cellItem = cell.Item as SelectableItemViewModel<SuyonggaTotalInfoDtoViewModel>;

            if (cell.IsValid)
            {
                var column = cell.Column;


                isFrozen = column.IsFrozen;
                displayIndex = column.DisplayIndex;
                displayHeaderName = column.Header?.ToString() ?? "TemplateCol";

                LogUtil.AddLog($"Selected Cell By DoubleClick:  displayIndex={displayIndex} / displanName={displayHeaderName} / isFrozen={isFrozen}");
            }

            // The detail view receives all loaded rows and the double-clicked row, so it can move
            // between customers.
            var mapqueryparam = new OverallBySuyonggaQueryParameterDtoViewModel(null)
            {
                SuyonggaTotalInfoList = SuyonggaTotalInfoListVM.RawItems,
                SelectedSuyonggaInfo = rowItem
            };

            // By default the extra-info filter covers the last seven days. For example, if today
            // is the 10th, it runs from the 3rd at midnight to the end of the 10th. The year range
            // 2020–2035 limits what the picker offers.
            mapqueryparam.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem =
            new QueryFilterBaseDtoViewModel(startYear: 2020, endYear: 2035, startMonth: 1, endMonth: 12, true)
            {
                StartDate = DateTime.Today.AddDays(-7),
                EndDate = DateTime.Today.EndOfDay()
            };
            // The detail menu opens even when rowItem is null. The log below runs only when a row
            // is known.
            var getVMA = Overlay.RequestMenu(MenuType.수용가별종합정보, null, false, null, MenuType.NONE, mapqueryparam);





            if (rowItem != null)
            {
                LogUtil.AddLog($"Selected RowItem By DoubleClick:  SuyName=" + rowItem?.SuyonggaInfo.SuyName);
            }
        }


        private void BookMarkStatusChanged(object? sender, BookMarkStatusChangedEventArgs e)
        {
            // The handler reads the grid's selected item, so a bookmark toggle expects a selected
            // row.
            var item = this.SuyonggaTotalInfoListVM.SelectedItem.Payload;
            var assignBookmarkGroup = e.AssignBookmarkGroup;

            LogUtil.AddLog($"BookMarkStatusChanged:  IsBookmarked={item.SuyonggaInfo.IsBookmarked} / BookMarkStat={item.SuyonggaInfo.BookMarkStat} / e.BookMarkStat={e.BookMarkStat} / e.AssignBookmarkGroup={assignBookmarkGroup} / ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}");

            // A row counts as dirty only while a bookmark is pending, either a new add or a
            // removal of an existing one.
            IsDirty = SuyonggaTotalInfoListVM.RawItems.Any(i =>
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

            if (IsDirty)
            {
                var dirtyCount = SuyonggaTotalInfoListVM.RawItems.Count(i =>
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD) ||
                    i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                // Both lists are deferred queries over RawItems. They are evaluated again each
                // time they are enumerated, so they follow later bookmark changes.
                SuyonggaInfoListToBookmarkAdd = SuyonggaTotalInfoListVM.RawItems.Where(i =>
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.NO | BookMarkStatus.INTERIM_ADD));

                int itemToAdd = SuyonggaInfoListToBookmarkAdd.Count();

                SuyonggaInfoListToBookmarkRemove = SuyonggaTotalInfoListVM.RawItems.Where(i =>
                i.SuyonggaInfo.BookMarkStat == (BookMarkStatus.YES | BookMarkStatus.INTERIM_REMOVE));

                int itemToRemove = SuyonggaInfoListToBookmarkRemove.Count();

                List<string> list = [];

                var info = $"- {Res.common_InterestGroup}";

                string time;
                string add = null;
                string remove = null;

                // Summary example: 2 adds and 1 removal give "- <group>(All: 3 / Add: 2 / Delete:
                // 1)". A part with a zero count is left out.
                time = $"{Res.common_All}: {dirtyCount}";

                if (itemToAdd > 0)
                {
                    add = $" / {Res.common_Add}: {itemToAdd}";
                }
                if (itemToRemove > 0)
                {
                    remove = $" / {Res.common_Delete}: {itemToRemove}";
                }

                info += $"({time}{add}{remove})";
                list.Add(info);

                IsDirtyMessageList = list;
            }
            else
            {
                // With nothing pending, the message list is emptied so that no stale summary
                // remains.
                IsDirtyMessageList = [];
            }

            // The apply command's enabled state depends on the pending state, so it is
            // re-evaluated after every change.
            _applyInterestSuyonggaCommand?.NotifyCanExecuteChanged();
        }
    }
}
