using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;


namespace NorveVio;

public partial class ASCompanyStatusViewModel : DialogViewModel {
    private async void OnApplyInterestSuyongga(object obj) {
        string errorLog = string.Empty;

        // This is handed to the confirm popup as ActionConfirmAsync, so it runs only after the
        // user confirms. errorLog is captured, so a failure text written here stays visible to the
        // enclosing method.
        async Task RunActionInProgressAsync(IProgress<string> progress) {

            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

            progress?.Report($"{Localization.Res.common_Delete}: {Localization.Res.common_Begin}");
            //중요 작업 처리
            DataQueryResult<SetResponseBaseDTO<SuyonggaTotalInfoDtoViewModel>> queryResult = await MainVM.FundamentalDataSaveInterestGroupItem(SuyonggaInfoListToBookmarkRemove, SetType.Delete, true, true,false);

            if (queryResult.QueryResult.IsSuccess) {
                IEnumerable<SuyonggaTotalInfoDtoViewModel> successList = queryResult.ResultData.SuccessList;
                IEnumerable<SuyonggaTotalInfoDtoViewModel> failList = queryResult.ResultData.FailList;
                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.MESSAGE);

                // Distinct removes repeats, for example when the current and last-accessed menus
                // are the same or either one falls back to default. The second argument names
                // MenuType.AS업체설정현황 as the target menu.
                var dataReloadRequestMessage = new DataReloadRequestMessageWithTarget<MenuType>(
                        new List<MenuType>() {
                            MainVM.CurrentTotalMenuItem?.MenuID ?? default,
                            MainVM.LastAccessMenuItem?.MenuID ?? default,
                            MenuType.AS업체설정현황,
                            MenuType.관심그룹}.Distinct().ToList(), MenuType.AS업체설정현황);

                MessagingService.SendMessage(dataReloadRequestMessage);
            } else {
                errorLog = $"{queryResult.ErrorLog}" +
                    $"\r\n- {queryResult.QueryResult.ResultCode}" +
                    $"({Localization.Res.common_ErrorCode}: {queryResult.QueryResult.ResultErrorCodeDisplay})" +
                    $"\r\n- {queryResult.QueryResult.Reason}";
                LogUtil.AddLog(errorLog, LogType.ERROR);

                // Runs through BeginInvoke because this local function can resume off the UI
                // thread after the await, and the result popup is a WPF window that must be built
                // on the dispatcher thread.
                BeginInvoke(async () => {
                    PopUpResultViewModel viewModel = new PopUpResultViewModel(queryResult.QueryResult, this);

                    var view = new PopUpResult() {
                        DataContext = viewModel,
                        Owner = IO.GetActiveWindow(),
                        RenderTransform = IO.CreateDefaultScaleTransform()
                    };

                    var window = Owner.AddWindow(view, IsModalPopUp, IsWindowCacheUsage);

                    // A window with no owner is shown modally, and one with an owner is shown
                    // modeless. The discard only lets both branches sit in a single conditional
                    // expression.
                    _ = window.Owner == null ? window.ShowDialog() : window.Show();
                });
            }

            progress?.Report($"{Localization.Res.common_Delete}: {Localization.Res.common_End}");
        }


        var isRemove = false;
        PopUpConfirmViewModel popUpConfirmVM = new() {
            ContentSource = @"PopUps/PopupRemoveInterestSuyongga",
            ActionConfirmAsync = RunActionInProgressAsync,
            //버튼 활성
            IsButtonOK = true,
            IsButtonCancel = true,
            Target = this,
            //파라매터
            ExtraParameter = isRemove,
            //추가 체크
            OnConfirmedAdditinalCheck = () => true
        };

        PopUpConfirm popupView = new PopUpConfirm(popUpConfirmVM);
        // Closes the interest menu popup first, so it does not stay open under the confirm window.
        if (ShowInterestSuyonggaMenuPopUp) {
            ShowInterestSuyonggaMenuPopUp = false;
        }

        // When IsANumberInterestMenuUsage is set, the change goes through the interest-group save
        // menu and the confirm popup built above is not shown. A failure opening that menu is
        // shown as a warning toast and is not thrown.
        if (MainVM.AppConfig.IsANumberInterestMenuUsage) {
            MenuType popUpMenuType = MenuType.관심그룹;
            
            try {
                DorleZo.WindowBase window = MainVM.ChangedMenuItem(popUpMenuType);
            } catch (Exception ex) {
                Overlay?.ToastAsync(ex.Message + "\r\n\r\n" + ex.StackTrace, NotiLevel.Warning);
            }
        } else {
            // The popup is added with no owner, so the check on the next lines opens it with
            // ShowDialog unless AddWindow assigns an owner.
            popupView.Owner = null;
            popupView.RenderTransform = IO.CreateDefaultScaleTransform();
            Window window = MainVM.ActiveWindow.AddWindow(popupView, false, IsWindowCacheUsage);
            if (window.Owner == null) { window.ShowDialog(); } else { window.Show(); }
        }
    }

    private async void OnASCompanySet(object obj) {
        try {
            if (!CanASCompanySet(obj)) {
                return;
            }

            LogUtil.AddLog($"AS업체 설정: obj={obj}", LogType.MESSAGE);

            // Reading Overlay when the parent is not an IOverlay still gives a usable overlay
            // object, so the toasts below can run without one from the parent.
            if (ParentViewModel is IOverlay == false) { // 오버레이 객체가 없더라도 기본 처리를 수행할 수 있도록 조처
                _ = Overlay;
            }

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> multipleSelectedList) {
                if (multipleSelectedList.IsNullOrEmpty()) {
                    ShowASCompanySelectPopUp = false;
                    Overlay.ToastAsync(Localization.Res.common_NoSelectedItems, NotiLevel.Warning);
                    return;
                }

                int? projectId = QueryParameterVM.SelectedProjectId;
                int? projectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                SuyonggaTotalInfoDtoViewModel selectedSuyongga = multipleSelectedList.FirstOrDefault();
                if (selectedSuyongga != null && selectedSuyongga.SuyonggaInfo != null) {
                    //AS업체 설정 시에 다른 팝업 호출 하지 않음.  분리
                    IsASCompanySelectAllPopUp = false;
                    // This toggles the select popup, so calling it again with a valid selection
                    // closes the popup. The select-all popup is turned off first, so the two never
                    // show together.
                    ShowASCompanySelectPopUp = !ShowASCompanySelectPopUp;
                } else {
                    ShowASCompanySelectPopUp = false;
                    Overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!", NotiLevel.Warning);
                    return;
                }
            } else {
                ShowASCompanySelectPopUp = false;
                Overlay?.ToastAsync(Localization.Res.common_NoSelectedItems, NotiLevel.Warning);
                return;
            }
            
        } catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    private async void OnInstallInfoManagementByASProcess(object obj) {
        try {
            if (!CanInstallInfoManagementByASProcess(obj)) {
                return;
            }

            LogUtil.AddLog($"설치정보 관리 - AS처리(교체설치/재설치): obj={obj}", LogType.MESSAGE);

            if (ParentViewModel is IOverlay == false) { // 오버레이 객체가 없더라도 기본 처리를 수행할 수 있도록 조처
                _ = Overlay;
            }

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> multipleSelectedList) {
                // The count comes from the list's checked rows, not from obj. Exactly one checked
                // row is needed, but the row that is used is the first element of obj.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty()) {
                    Overlay.ToastAsync(Localization.Res.common_NoSelectedItems, NotiLevel.Warning);
                    return;
                }

                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1) {
                    Overlay.ToastAsync(Localization.Res.common_SelectSingleItemOnly, NotiLevel.Warning);
                    return;
                }

                int? projectId = QueryParameterVM.SelectedProjectId;
                int? projectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                SuyonggaTotalInfoDtoViewModel selectedSuyongga = multipleSelectedList.FirstOrDefault();
                if (selectedSuyongga != null && selectedSuyongga.SuyonggaInfo != null) {
                    var buildStatus = selectedSuyongga.SuyonggaInfo.BuildStatus;
                    var projectSuyonggaInfo = selectedSuyongga.ProjectSuyonggaInfo;
                    var remoteUnitUserSeqId = projectSuyonggaInfo?.RmUnitUesrSeqId;
                    var remoteUnitUserInfo = projectSuyonggaInfo?.RmUnitUserInfo;

                    // AS처리
                    MngType mngType = MngType.AS_PROCESS;
                    RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel obj2 = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel() {
                        SuyonggaTotalInfo = selectedSuyongga,
                        MngType = mngType,
                    };

                    // The popup is closed only after the install menu request finishes. If the
                    // request throws, the popup stays open and the error is only logged.
                    await Overlay.RequestMenu(MenuType.단말기설치정보, parameter: obj2);
                    
                    ShowInstallInfoManagementPopUp = false;
                } else {
                    Overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!", NotiLevel.Warning);
                    return;
                }
            } else {
                Overlay?.ToastAsync(Localization.Res.common_NoSelectedItems, NotiLevel.Warning);
                return;
            }
            
        } catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    protected virtual async Task QueryAsync(bool isSearchAll, IProgress<string> progress = null) {
        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
        progress?.Report(Localization.Res.common_Begin ?? "");

        // 현재 페이지 상태 식별
        if (SuyonggaTotalInfoListVM != null) {
            var currPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
            var currPageCount = SuyonggaTotalInfoListVM.TotalPagesCount;
            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null) {
                var currPageParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

            }
        }

        // IsAllSearch is only ever set to true here and never reset, so a later call with false
        // keeps any earlier all-search.
        if(isSearchAll) {
            QueryParameterVM.IsAllSearch = true;
        }

        // 모든 기존 데이터 무효화 수행, 전체 카운트 새로 가져옴
        PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel> newPageQueryParam =
            new(PageMoveType.First, 0, 1, 100, QueryParameterVM);
        // AsAsync is false and the page command runs inside Task.Run, so the await below should
        // finish only after the page query has run, off the UI thread.
        newPageQueryParam.AsAsync = false;
        LastPageQueryParam = newPageQueryParam;
        
        if (SuyonggaTotalInfoListVM != null) {
            await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));
        }

        progress?.Report(Localization.Res.common_End ?? "");
    }

    public DataGridColumnFilterListViewModel CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget) {
        ItemsControlViewModel<object, DataColumnItem> listVM = new ItemsControlViewModel<object, DataColumnItem>(MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget]);
        var lenListCheckedVM = listVM.CheckedItems.Count();

        // The keyword is matched case-insensitively against ColumnName only. For example, "amt"
        // matches "TotalAmt". An empty or blank keyword shows every column.
        listVM.FilterCondition = (item => {
            if (item is DataColumnItem dataColumn) {
                var listFilterKeyword = listVM.SearchKeyword;

                // 대소문자 구분없는 필터
                if (string.IsNullOrWhiteSpace(listFilterKeyword)) {
                    return true;
                }
                listFilterKeyword = listFilterKeyword.ToLower();
                var tempColumnName = dataColumn.ColumnName.ToLower();
                var tempColumnGroup = dataColumn.ColumnGroup.ToLower();
                return tempColumnName.Contains(listFilterKeyword);
            }
            return true;
        });

        listVM.ItemCheckedChanged += (sender, e) => {
            var selectedColumnTypeItems = from i in listVM.CheckedItems select i.Payload;

            CheckedDataGridColumnTypeList = selectedColumnTypeItems.Select(i => i.ColumnType).ToList();

            // 저장된 리스트를
            foreach (var colItem in MainVM.AppConfig.DataGridColumnFilteListDict[filterTarget]) {
                // 혹은 체크된 필수 항목이 있으면
                if (colItem.IsFixedSelected || CheckedDataGridColumnTypeList.Contains(colItem.ColumnType)) {
                    colItem.IsSelected = true;
                } else {
                    colItem.IsSelected = false;
                }
            }

            int selItemsCount = listVM.Items.Where(i => i.IsSelected == true).Count();
            int notSelItemsCount = listVM.Items.Where(i => i.IsSelected == false).Count();

            LogUtil.AddLog($"ItemCheckedChanged / {e.Items.Count()} / selItemsCount ={selItemsCount} / notSelItemsCount={notSelItemsCount}", LogType.MESSAGE);

            // The checked display names are joined into PaginationInfo, so the list header shows
            // the current picks.
            listVM.PaginationInfo = listVM.CheckedItems.Select(i => i.DisplayName).AggregatedPrint();
        };
        return new DataGridColumnFilterListViewModel(listVM);
    }
}
