/*
 * Handles two actions on the selected SuyonggaTotalInfoDtoViewModel rows of a dialog, and reloads
 * the dialog's list. OnASCompanySet checks that the command argument is a non-empty sequence whose
 * first row has SuyonggaInfo, then toggles the AS-company selection popup.
 * OnInstallInfoManagementByASProcess needs exactly one checked row in SuyonggaTotalInfoListVM,
 * then opens the install-information menu in AS-processing mode for it. QueryAsync builds a
 * first-page query from QueryParameterVM and runs the list's page command on a worker thread. Both
 * handlers log and swallow exceptions, because as async void methods they have no caller that
 * could observe them.
 */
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


using Res = FensaTia.Localization.Res;
namespace NorveVio;

public partial class ASCompanyStatusViewModel : DialogViewModel {
    // OnApplyInterestSuyongga(): the copy built is in ASCompanyStatusViewModel.PropertiesAndCommands.cs

    private async void OnASCompanySet(object obj) {
        try {
            if (!CanASCompanySet(obj)) {
                return;
            }

            LogUtil.AddLog($"AS업체 설정: obj={obj}", LogType.INFO);

            // The is-test binds before the equality, so this branch runs when ParentViewModel is
            // null or does not implement IOverlay.
            if (ParentViewModel is IOverlay == false) { // 오버레이 객체가 없더라도 기본 처리를 수행할 수 있도록 조처
                // The discard evaluates the Overlay getter only for its side effects and keeps no
                // value.
                _ = Overlay;
            }

            // Any argument that is not this sequence type, including null, takes the else branch,
            // which closes the popup and shows a toast.
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> multipleSelectedList) {
                if (multipleSelectedList.IsNullOrEmpty()) {
                    ShowASCompanySelectPopUp = false;
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                    return;
                }

                int? projectId = QueryParameterVM.SelectedProjectId;
                int? projectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                // Only the first row is checked for SuyonggaInfo. Other rows in the sequence are
                // not inspected here.
                SuyonggaTotalInfoDtoViewModel selectedSuyongga = multipleSelectedList.FirstOrDefault();
                if (selectedSuyongga != null && selectedSuyongga.SuyonggaInfo != null) {
                    //AS업체 설정 시에 다른 팝업 호출 하지 않음.  분리
                    IsASCompanySelectAllPopUp = false;
                    // The popup state is toggled, not set. A second valid call while it is open
                    // closes it.
                    ShowASCompanySelectPopUp = !ShowASCompanySelectPopUp;
                } else {
                    ShowASCompanySelectPopUp = false;
                    Overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!", NotiLevel.IMPORTANT);
                    return;
                }
            } else {
                ShowASCompanySelectPopUp = false;
                Overlay?.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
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

            LogUtil.AddLog($"설치정보 관리 - AS처리(교체설치/재설치): obj={obj}", LogType.INFO);

            if (ParentViewModel is IOverlay == false) { // 오버레이 객체가 없더라도 기본 처리를 수행할 수 있도록 조처
                _ = Overlay;
            }

            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> multipleSelectedList) {
                if (SuyonggaTotalInfoListVM.CheckedRawItems.IsNullOrEmpty()) {
                    Overlay.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                    return;
                }

                // With two checked rows this stops with a single-selection toast before any menu
                // is requested.
                if (SuyonggaTotalInfoListVM.CheckedRawItems.Count() > 1) {
                    Overlay.ToastAsync(Res.common_SelectSingleItemOnly, NotiLevel.IMPORTANT);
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
                    MngType mngType = MngType.AS처리;
                    // The menu receives the whole selected row together with the AS-processing
                    // mode in one load parameter.
                    RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel obj2 = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel() {
                        SuyonggaTotalInfo = selectedSuyongga,
                        MngType = mngType,
                    };

                    await Overlay.RequestMenu(MenuType.단말기설치정보, loadParam: obj2);
                    
                    // The popup closes only after RequestMenu returns. If the request throws, the
                    // catch logs the exception and the popup stays as it was.
                    ShowInstallInfoManagementPopUp = false;
                } else {
                    Overlay?.ToastAsync($"수용가 정보가 없습니다! selectedSuyongga is NULL!", NotiLevel.IMPORTANT);
                    return;
                }
            } else {
                Overlay?.ToastAsync(Res.common_NoSelectedItems, NotiLevel.IMPORTANT);
                return;
            }
            
        } catch (Exception ex) {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    protected virtual async Task QueryAsync(bool isSearchAll, IProgress<string> progress = null) {
        // Logs the thread id and background flag, so callers on the UI thread can be told apart
        // from callers on worker threads.
        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
        progress?.Report(Res.common_Begin ?? "");

        // 현재 페이지 상태 식별
        if (SuyonggaTotalInfoListVM != null) {
            var currPageIndex = SuyonggaTotalInfoListVM.CurrentPageIndex;
            var currPageCount = SuyonggaTotalInfoListVM.TotalPagesCount;
            if (SuyonggaTotalInfoListVM.PageQueryDelegateParameter != null) {
                var currPageParam = SuyonggaTotalInfoListVM.PageQueryDelegateParameter;

            }
        }

        if(isSearchAll) {
            // The flag is only ever set here, never cleared. Once a search-all query has run,
            // later calls with false leave it true.
            QueryParameterVM.IsAllSearch = true;
        }

        // 모든 기존 데이터 무효화 수행, 전체 카운트 새로 가져옴
        PaginationQueryItemViewModel<ASCompanyStatusQueryParameterDtoViewModel> newPageQueryParam =
            new(PageMoveType.FirstPage, 0, 1, 100, QueryParameterVM);
        newPageQueryParam.AsAsync = false;
        // The new query item replaces LastPageQueryParam before the command runs, so the command
        // works with this first-page request.
        LastPageQueryParam = newPageQueryParam;
        
        if (SuyonggaTotalInfoListVM != null) {
            // ICommand.Execute returns void, so the await covers only the synchronous part of
            // Execute running on the thread pool.
            await Task.Run(() => SuyonggaTotalInfoListVM.PageQueryCommand.Execute(LastPageQueryParam));
        }

        progress?.Report(Res.common_End ?? "");
    }

    // CreateDataGridColumnFilterListViewModel(): the copy built is in ASCompanyStatusViewModel.ColumnFilterAndListEvents.cs (returns the ItemsControlViewModel<object, DataColumnItem> that DataGridColumnFilterListVM holds)
}
