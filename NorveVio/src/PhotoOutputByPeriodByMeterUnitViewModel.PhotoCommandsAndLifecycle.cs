/*
 * Runs the commands of a dialog that saves meter photos by period, and hooks it into the dialog
 * lifecycle. Saving the selection takes the rows passed in, asks for confirmation, collects one
 * maintenance key per row and queries attached files. It then hands AttatchedFileList to
 * SaveFileItems. Saving all re-fetches every row through QueryAllListAsync and drops rows with
 * missing parts. It queries attachments in sublists inside a progress runner and clears
 * QueryParameterVM.IsAllSearch on exit. Two navigation commands need exactly one row and open
 * another menu with a parameter object. Lifecycle overrides register reload handlers and may
 * broadcast a reload request on close.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using DorleZo;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodByMeterUnitViewModel : DialogViewModel
    {
        #region 명령
        #region 사진저장
        /// <summary>
        /// Enables the command only when obj is a non-empty sequence of
        /// SuyonggaTotalInfoDtoViewModel; null, another type or an empty sequence gives false.
        /// </summary>
        bool CanPhotoSave(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyongaList && !suyongaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Being async void, nothing can observe its failures, so every exception is caught below
        /// and only logged. A failed guard returns without any toast.
        /// </summary>
        async void OnPhotoSave(object obj)
        {
            try
            {
                if (!CanPhotoSave(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사진저장: obj={obj}", logType: LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    if (suyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    var count = suyonggaList.Count();
                    var fileSaveFolderPath = AttatchedFilesVM.FileSaveFolderPath;

                    // With 3 rows selected, the prompt ends in "(3항목)" and shows the save folder
                    // on a second line.
                    var strMsg = $"{FensaTia.Localization.Res.common_SaveAsk} ({count}항목)\r\n- 저장경로 ({fileSaveFolderPath})";
                    var result = DialogManager.Confirm(Overlay, strMsg,
                                                                useOkCancelResult: true,
                                                                iconType: MessageBoxIconType.INFO);
                    // YES and OK both count as consent; any other dialog result skips to the
                    // return and nothing is queried or saved.
                    if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                    {
                        // Yields one key per selected row in selection order; duplicates and blank
                        // keys are passed on as they are.
                        var maintenanceKeyList = suyonggaList.Select(i => i.HistoryBySuyonggaMaintenance.MaintenanceKey);
                        if (maintenanceKeyList.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync(message: "유효한 유지관리 키가 없습니다!");
                            return;
                        }

                        // The returned result gives only success and a reason; the files
                        // themselves are read from AttatchedFileList after the await.
                        var runResult = await QueryAttatchedFile(maintenanceKeyList); //사진정보 조회
                        if (runResult.IsSuccess)
                        {
                            // AddRange appends rather than replaces, and it runs before the empty
                            // check, so an empty result adds nothing.
                            AttatchedFilesVM.FileRawDataList.AddRange(AttatchedFileList);
                            if (AttatchedFileList.IsNullOrEmpty())
                            {
                                DialogManager.Alert(Overlay, message: "조회결과 사진이 없습니다!");
                                return;
                            }

                            // Both the files and the selected rows are passed on, and the save
                            // waits for the query to finish.
                            await SaveFileItems(AttatchedFileList, suyonggaList); //파일저장
                        }
                        else
                        {
                            DialogManager.Alert(Overlay, runResult.Reason);
                        }
                    }

                    return;
                }

                Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                // Type, message and stack trace go to the error log only; the user sees no message
                // for a failure here.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion

        #region 사진저장(전체)
        /// <summary>
        /// Always true, so the save-all command is always enabled and obj is ignored.
        /// </summary>
        bool CanPhotoSaveAll(object obj)
        {
            return true;
        }

        /// <summary>
        /// The finally block resets QueryParameterVM.IsAllSearch on every exit, whether an early
        /// return, a completed save or a caught exception.
        /// </summary>
        async void OnPhotoSaveAll(object obj)
        {
            try
            {
                if (!CanPhotoSaveAll(obj))
                {
                    return;
                }

                LogUtil.AddLog($"전체사진저장: obj={obj}", logType: LogType.INFO);

                // The displayed items only act as a gate showing that a query has run; the rows
                // actually saved come from the fresh full query below.
                if (!SuyonggaTotalInfoListVM.Items.IsNullOrEmpty())
                {
                    string warningMsg = null;

                    var retVal = await QueryAllListAsync(QueryParameterVM);                    
                    // A null result is treated as a failed query and alerted, while an empty
                    // result is only reported as having no rows.
                    if (retVal is null)
                    {
                        warningMsg = "전체수용가 조회 실패!";
                        DialogManager.Alert(Overlay, warningMsg);
                        return;
                    }

                    if (!retVal.Any())
                    {
                        DialogManager.DisplayMessage(Overlay, "전체수용가 조회 결과 없음!");
                        return;
                    }

                    var suyonggaTotalInfoList = retVal;
                    if (suyonggaTotalInfoList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    // Rows are counted here only to warn. The filter below removes rows whose
                    // SuyonggaInfo or HistoryBySuyonggaMaintenance is null, so rows with a blank
                    // SuyPkMain or MaintenanceKey are still kept.
                    var noSuyonggaInfo = suyonggaTotalInfoList.Where(i => i.SuyonggaInfo is null || string.IsNullOrWhiteSpace(i.SuyonggaInfo.SuyPkMain));
                    if (!noSuyonggaInfo.IsNullOrEmpty())
                    {
                        // The N0 format adds group separators, so 1234 bad rows shows as "1,234"
                        // in a culture using commas.
                        Overlay.ToastAsync($"수용가정보 오류 항목 존재{noSuyonggaInfo.Count():N0}!", level: NotiLevel.IMPORTANT);
                    }

                    var noHistoryBySuyonggaMaintenance = suyonggaTotalInfoList.Where(i => i.HistoryBySuyonggaMaintenance is null || string.IsNullOrWhiteSpace(i.HistoryBySuyonggaMaintenance.MaintenanceKey));
                    if (!noHistoryBySuyonggaMaintenance.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync($"유지관리이력 오류 항목 존재{noHistoryBySuyonggaMaintenance.Count():N0}!", level: NotiLevel.IMPORTANT);
                    }

                    var filteredSuyonggaList = suyonggaTotalInfoList.Where(i => i.SuyonggaInfo is not null && i.HistoryBySuyonggaMaintenance is not null);
                    if (filteredSuyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync($"유효한 수용가정보가 없습니다!", level: NotiLevel.URGENT);
                        return;
                    }

                    // ToList fixes the filtered rows once, so the count, the key list and
                    // SaveFileItems all see the same rows instead of re-running the filter.
                    var suyonggaList = filteredSuyonggaList?.ToList() ?? Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
                    if (suyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    var count = suyonggaList.Count();
                    var fileSaveFolderPath = AttatchedFilesVM.FileSaveFolderPath;

                    var strMsg = $"{FensaTia.Localization.Res.common_SaveAsk} ({count}항목)\r\n- 저장경로 ({fileSaveFolderPath})";
                    var result = DialogManager.Confirm(Overlay, strMsg,
                                                                useOkCancelResult: true,
                                                                iconType: MessageBoxIconType.INFO);
                    if (result == DialogReturnType.YES || result == DialogReturnType.OK)
                    {
                        // Deferred, so the keys are read again when they are turned into a list
                        // for splitting.
                        var maintenanceKeyList = suyonggaList.Select(i => i.HistoryBySuyonggaMaintenance.MaintenanceKey);
                        if (maintenanceKeyList.IsNullOrEmpty())
                        {
                            Overlay.ToastAsync(message: "유효한 유지관리 키가 없습니다!");
                            return;
                        }

                        //사진정보 조회 및 로딩프로그래스바
                        AttatchedFileList.Clear();
                        // AttatchedFileList is cleared just before this call, so after the batches
                        // it holds only this run's results. The empty check and the save below
                        // depend on that.
                        await RunActionInProgressAsync(async progress =>
                        {
                            // Logs the thread id and background flag to show which thread runs the
                            // batch work.
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                            progress?.Report($"사진정보 조회{FensaTia.Localization.Res.common_Begin}");

                            // The keys are turned into a list and split by Util.SplitList with the
                            // argument 10; the resulting sublists are queried one at a time.
                            var splitlist = Util.SplitList(maintenanceKeyList.ToList(), 10).ToList();
                            foreach (var list in splitlist)
                            {
                                // IndexOf gives the position of the current sublist, so the second
                                // of three shows "(2/3)".
                                progress?.Report($"사진정보 조회{FensaTia.Localization.Res.common_Begin} ({splitlist.IndexOf(list) + 1}/{splitlist.Count})");
                                // Each sublist is awaited before the next starts, and a 50 ms
                                // pause follows every sublist, including the last.
                                await TaskQueryAttatchedFile(list);
                                await Task.Delay(50);
                            }

                            progress?.Report($"사진정보 조회{FensaTia.Localization.Res.common_End}" + $" 저장시작");
                        }, FensaTia.Localization.Res.common_OnQuery, true, false, false, true);

                        // Checked after the progress runner returns, when all sublists have been
                        // queried.
                        if (AttatchedFileList.IsNullOrEmpty())
                        {
                            DialogManager.Alert(Overlay, message: "조회결과 사진이 없습니다!");
                            return;
                        }

                        await SaveFileItems(AttatchedFileList, suyonggaList); //파일저장
                    }

                    return;
                }

                Overlay.ToastAsync("조회결과가 없습니다.먼저 조회를 수행하세요!");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
            finally
            {
                // Reset here so a cancel, an empty result or an exception still clears the
                // all-search flag.
                QueryParameterVM.IsAllSearch = false;
            }
        }
        #endregion

        #region 수용가별이력
        /// <summary>
        /// Same rule as the photo-save guard: only a non-empty sequence of rows enables the
        /// command.
        /// </summary>
        bool CanOverallBySuyongga(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyongaList && !suyongaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the combined per-customer view for exactly one selected row and carries over the
        /// current filter's date range.
        /// </summary>
        async void OnOverallBySuyongga(object obj)
        {
            try
            {
                if (!CanOverallBySuyongga(obj))
                {
                    return;
                }

                LogUtil.AddLog($"수용가별이력: obj={obj}", logType: LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    if (suyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    // More than one row is refused with a toast; since empty input was handled
                    // above, only a single row gets past this point.
                    if (suyonggaList.Count() > 1)
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var suyonggaInfo = suyonggaList.FirstOrDefault();

                    // The parameter carries both the one-item list and that same item as the
                    // selected row.
                    var param = new OverallBySuyonggaQueryParameterDtoViewModel(null) { SuyonggaTotalInfoList = suyonggaList, SelectedSuyonggaInfo = suyonggaInfo };

                    var extraInfoDeliveryQFVM = QueryParameterVM.QueryFilterVM.CurrentQueryFilterItem;
                    // Only StartDate and EndDate are copied from the current filter item; the
                    // other settings come from the constructor arguments as written.
                    param.QueryFilterVM.ExtraInfoDeliveryQueryFilterItem = new QueryFilterBaseDtoViewModel(2020, 2035, 1, 12, true) { StartDate = extraInfoDeliveryQFVM.StartDate, EndDate = extraInfoDeliveryQFVM.EndDate };

                    // Awaited so that a failure to open the menu reaches the catch below and is
                    // logged.
                    await Overlay.RequestMenu(targetMenu: MenuType.수용가별종합정보, loadParam: param);

                    return;
                }

                Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion

        #region 유지관리상세보기
        bool CanMaintenanceManagementDetailView(object obj)
        {
            if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyongaList && !suyongaList.IsNullOrEmpty())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens a detail view for one selected row, choosing the target menu from the row's
        /// maintenance type.
        /// </summary>
        async void OnMaintenanceManagementDetailView(object obj)
        {
            try
            {
                if (!CanMaintenanceManagementDetailView(obj))
                {
                    return;
                }

                LogUtil.AddLog($"유지관리상세보기: obj={obj}", logType: LogType.INFO);

                if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> suyonggaList)
                {
                    if (suyonggaList.IsNullOrEmpty())
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
                        return;
                    }

                    if (suyonggaList.Count() > 1)
                    {
                        Overlay.ToastAsync(FensaTia.Localization.Res.common_SelectSingleItemOnly);
                        return;
                    }

                    var suyonggaInfo = suyonggaList.FirstOrDefault();
                    // Without maintenance history there is no key or type to route on, so an alert
                    // is shown instead of navigating.
                    var historyInfo = suyonggaInfo.HistoryBySuyonggaMaintenance;
                    if (historyInfo is not null)
                    {
                        var maintenanceKey = historyInfo.MaintenanceKey;
                        var mngType = historyInfo.MngType;

                        // The five AS types open the AS request detail with the row list. Every
                        // other type opens the maintenance board detail, which also receives the
                        // type.
                        if (mngType == MngType.AS요청 || mngType == MngType.AS승인 || mngType == MngType.AS거절 || mngType == MngType.AS처리 || mngType == MngType.AS이력)
                        {
                            var param = new AfterServiceItemDetailViewQueryParameterDtoViewModel(null) { TargetSuyonggaInfoList = suyonggaList, TargetSuyonggaInfo = suyonggaInfo, MaintenanceKey = maintenanceKey, };
                            await Overlay.RequestMenu(targetMenu: MenuType.AS요청게시판_상세, loadParam: param);
                        }
                        else
                        {
                            var param = new DetailViewMaintenanceBoardItemQueryParameterDtoViewModel(null) { SuyonggaTotalInfo = suyonggaInfo, MaintenanceKey = maintenanceKey, MngType = mngType };
                            await Overlay.RequestMenu(targetMenu: MenuType.유지관리게시판_상세보기, loadParam: param);
                        }
                    }
                    else
                    {
                        DialogManager.Alert(Overlay, message: "수용가 변경 이력 정보가 없습니다!: HistoryBySuyonggaMaintenance");
                    }

                    return;
                }

                Overlay.ToastAsync(FensaTia.Localization.Res.common_NoSelectedItems);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", logType: LogType.ERROR);
            }
        }
        #endregion
        #endregion 명령

        #region Constructors
        /// <summary>
        /// Adds nothing beyond the base initialization, but keeps the caller name flowing through.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // The loadParam argument is ignored; the stored LoadParam is passed on.
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Both handlers below are registered with this instance as recipient on the shared
        /// MessagingManager.Instance.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;

            //한꺼번에 변경 요청건
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // Logs recipient, sender and this instance's id so reloads can be traced to a
                // specific dialog instance.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", logType: LogType.INFO);

                // Reloads only when this dialog's menu type is among the message targets; messages
                // for other menus are ignored.
                if (message != null && message.TargetList.Contains(MenuType.사진저장_기간별_계량기))
                {
                    // Called without arguments, so the override above reloads with the stored
                    // LoadParam.
                    await ReLoadAsync();
                }
            });

            //수용가선택VM에서 수용가 선택시 수신
            MessagingService.RegisterMessage<MultiItemsSelectedMessage<SuyonggaTotalInfoDtoViewModel, MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}", logType: LogType.INFO);

                if (message is not null)
                {
                    var targetList = message.TargetMenus;

                    if (targetList.Contains(MenuType.사진저장_기간별_계량기))
                    {

                    }
                }
            });
        }

        /// <summary>
        /// When SendUpdateNoti is set, this menu sends a reload request for CommonBaseDataType.ALL
        /// before the base close logic runs.
        /// </summary>
        protected override void OnCloseRequested()
        {
            if (SendUpdateNoti)
            {
                MessagingService.SendMessage(new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.사진저장_기간별_계량기, new List<CommonBaseDataType>() { CommonBaseDataType.ALL }));
            }

            base.OnCloseRequested();
        }

        /// <summary>
        /// Disposes this instance before the base teardown runs.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #endregion Constructors
    }
}
