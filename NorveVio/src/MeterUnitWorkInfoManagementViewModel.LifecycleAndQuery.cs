/*
 * Loads one customer's meter-unit work result into this dialog, reacts to reload messages, and
 * releases child view models on disposal. LoadAsync checks the load parameter, resets the step
 * flags, fills RegisterMeterUnitWorkResultItem through SpreadQueryResultData, and then awaits
 * QueryAsync. QueryAsync fetches the detail through MainVM, fills the same item again, moves the
 * map, and checks the position against the site's administrative area. After the query, LoadAsync
 * queues an alert and a close when editing is not allowed, and maps stored codes onto list
 * selections. LogStr is shared state: each step writes or appends errors to it, and it is alerted
 * and then cleared.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using DorleZo;
using JalbeNex;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using AlraVio;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Counts LoadAsync calls on this instance; the count is used only in the log line that
            // follows.
            loadAsyncHitCount++;
            LogUtil.AddLog($"loadAsyncHitCount={loadAsyncHitCount}");

            // Only a parameter of this type whose customer info has a non-blank SuyPkMain takes
            // the load path. A null parameter or any other object goes to the else branch, which
            // writes a mismatch message.
            if (loadParam is MeterUnitWorkInfoManagementQueryParameterDtoViewModel loadParamMeterUnitWorkInfo && loadParamMeterUnitWorkInfo.SuyonggaTotalInfo?.SuyonggaInfo != null && !string.IsNullOrWhiteSpace(loadParamMeterUnitWorkInfo.SuyonggaTotalInfo.SuyonggaInfo.SuyPkMain))
            {
                var suyonggaTotalInfo = loadParamMeterUnitWorkInfo.SuyonggaTotalInfo;
                var suyPkMain = suyonggaTotalInfo.SuyonggaInfo.SuyPkMain;

                EditMode = loadParamMeterUnitWorkInfo.EditMode;

                //수용가 대상의 진행상태 (외부주입)
                BuildStatusNow = suyonggaTotalInfo.SuyonggaInfo.BuildStatus;

                //* 시퀀스 상태값 초기화
                IsStep1Success = null;
                // Steps 2 to 5 start as true, while step 1, set just above, starts as null
                // (undecided).
                IsStep2Success = true;
                IsStep3Success = true;
                IsStep4Success = true;
                IsStep5Success = true;

                //*결과 조회
                SpreadQueryResultData(MeterUnitWorkResultHistoryDetailInfo);

                //검색값
                var registerMeterUnitWorkResultQueryParameterDtoViewModel = new RegisterMeterUnitWorkResultQueryParameterDtoViewModel()
                {
                    TargetSuyonggaInfo = loadParamMeterUnitWorkInfo.SuyonggaTotalInfo,
                };

                //조회
                await QueryAsync(registerMeterUnitWorkResultQueryParameterDtoViewModel);

                // QueryAsync does not replace suyonggaTotalInfo, and the loadParam guard above has
                // already checked it. This check can only log and does not stop the rest of the
                // method.
                if (suyonggaTotalInfo == null || suyonggaTotalInfo.SuyonggaInfo == null || string.IsNullOrWhiteSpace(suyonggaTotalInfo.SuyonggaInfo.SuyPkMain))
                {
                    LogUtil.AddLog($"suyonggaTotalInfo is NULL afterQueryAsync(suyonggaTotalInfo)", LogType.ERROR);
                }
            }
            else
            {
                // The shared check after this if/else logs and alerts the message.
                LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";
            }

            // On the main path, the finally block of QueryAsync has already reset LogStr to an
            // empty string, so this alert shows the mismatch message from the else branch.
            if(!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }

            //수용가 조회바 표시, 숨김여부 결정
            IsStep2SuccessOverride = true;

            // These checks read state that QueryAsync has just refreshed. The order decides which
            // message wins: first the empty project list, then a pending order at another company,
            // then output already done in MODIFY mode. Each case queues its alert and RequestClose
            // through BeginInvoke at Background priority instead of running them inline.
            if (TargetProjectList.IsNullOrEmpty() && EditMode != EditModeType.VIEW)
            {
                var logStr = "할당된 사업이 없습니다\r\n관리자에게 문의 해주세요";

                LogUtil.AddLog(logStr, LogType.ERROR);
                BeginInvoke(() => 
                {
                    DialogManager.Alert(Overlay, logStr);
                    RequestClose();
                }, DispatcherPriority.Background);
            }
            else
            {
                // VIEW mode skips both the other-company check and the output check, so the dialog
                // is not closed for those reasons.
                if (EditMode != EditModeType.VIEW)
                {
                    //타사에서 수행중인 작업인지 확인 
                    if (IsWorkOrderExistsByOtherCompany == true)
                    {
                        var logStr = "선택 하신 수용가는 타 업체에 작업대기 건이 있습니다";
                        LogUtil.AddLog(logStr, LogType.ERROR);

                        BeginInvoke(() => 
                        {
                            DialogManager.Alert(Overlay, logStr);
                            RequestClose();
                        }, DispatcherPriority.Background);
                    }
                    else
                    {
                        // Only MODIFY mode is blocked by IsDataOut; NEW mode with IsDataOut true
                        // continues.
                        if (EditMode == EditModeType.MODIFY && IsDataOut == true)
                        {
                            var logStr = "반영서식(요금)출력이 완료된 항목은 수정이 불가능합니다";
                            LogUtil.AddLog(logStr, LogType.ERROR);

                            BeginInvoke(() =>
                            {
                                DialogManager.Alert(Overlay, logStr);
                                RequestClose();
                            }, DispatcherPriority.Background);
                        }
                    }
                }
            }

            //계량기 작업구분
            if (IsWorkReasonClose == true)
            {
                // IsWorkReasonClose is a nullable bool, so only an explicit true selects the
                // closing-work type; null and false both select the replace/install type.
                WorkAddMngType = MngType.계량기관리_폐전작업;
            }
            else
            {
                WorkAddMngType = MngType.계량기관리_교체설치;
            }

            //AS 조치 사유
            var asFaultReasonSelected = SelectedSuyongga?.AfterServiceItemInfo?.ReplyReasonCode;
            // Each of the three lookups below maps a code stored on SelectedSuyongga to the list
            // entry with the same MstCode. A blank code, a null SelectedSuyongga, or a code with
            // no matching entry leaves the selection null.
            if (!string.IsNullOrWhiteSpace(asFaultReasonSelected))
            {
                AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault(i => i.MstCode == asFaultReasonSelected);
            }
            else
            {
                AsFaultReasonSelected = null;
            }

            //AS 조치유형
            var asFaultHandleSelected = SelectedSuyongga?.AfterServiceItemInfo?.ReplyProcessCode;
            if (!string.IsNullOrWhiteSpace(asFaultHandleSelected))
            {
                AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault(i => i.MstCode == asFaultHandleSelected);
            }
            else
            {
                AsFaultHandleSelected = null;
            }

            //이상사항
            var abnormalItemSelect = SelectedSuyongga?.HistoryBySuyonggaMaintenance?.MngNoteIndex;
            if (!string.IsNullOrWhiteSpace(abnormalItemSelect))
            {
                AbnormalItemSelect = AbnormalItemList.FirstOrDefault(i => i.MstCode == abnormalItemSelect);
            }
            else
            {
                AbnormalItemSelect = null;
            }

            // Clears the message so a later QueryAsync does not append to text left over from this
            // load.
            LogStr = null;
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Hands the base the stored LoadParam property, not the loadParam argument. The reload
            // message handler calls this method with no argument, so loadParam is null there.
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The same MessagingService instance is used in Dispose to unregister this recipient.
            this.MessagingService = MessagingManager.Instance;

            //Managent화면의 진행상태 Refresh
            this.MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                // Only messages whose TargetList includes this menu type start a reload; all other
                // messages are only logged.
                if (
                    (message != null && message.TargetList.Contains(MenuType.계량기_작업정보))
                    )
                {
                    // Clears the selected customer and the comm-test flag before reloading, so the
                    // reload does not start from the previous customer's state.
                    this._selectedSuyongga = null;
                    IsStep2CommTestDone = false;

                    await ReLoadAsync();
                }
            });
        }

        public override void Destroyed()
        {
            // Runs Dispose(true) on this instance before the base teardown, while the child view
            // models are still reachable.
            this.Dispose();
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposedValue is false and disposing is true; the
            // base Dispose call at the end runs in every case.
            if (!disposedValue)
            {
                if (disposing)
                {
//* 폐기순서 종속성 문제
                    WeakEventManager<RemoteUnitSearchViewModel, RunResultEventArgs>.RemoveHandler(source: RemoteUnitSearchVM, eventName: nameof(RemoteUnitSearchVM.RunCompleted), handler: RunCompleted);
                    // The handlers are removed here, before RemoteUnitSearchVM and MapVM are
                    // disposed and set to null further down, while both can still be passed as
                    // event sources.
                    WeakEventManager<RemoteUnitSearchViewModel, DataItemSelectedEventArgs>.RemoveHandler(source: RemoteUnitSearchVM, eventName: nameof(RemoteUnitSearchVM.DataItemSelected), handler: DataItemSelected);
                    WeakEventManager<QuarelixMapViewModel, LatLonChangedEventArgs>.RemoveHandler(source: MapVM, eventName: nameof(MapVM.MapClickPointChanged), handler: MapClickPointChanged);

                    //* 수용가 OnSite 사진정보 폐기
                    if (SubPanelBySuyonggaVM?.RemoteUnitOnSitePictureInfoItemVM != null)
                    {
                        // The same pattern repeats for four picture items: the remote and metering
                        // items of the customer sub panel and of the remote-unit sub panel. Each
                        // non-null attached file is disposed by index, and then the list reference
                        // is dropped.
                        if (SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty() == false)
                        {
                            // cnt is read once before the loop. ElementAtOrDefault returns null
                            // for an index past the current end, and the null check skips that
                            // entry.
                            for (int cnt = SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.Count(), i = 0; i < cnt; i++)
                            {
                                var item = SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
                                if (item != null)
                                {
                                    item.Dispose();
                                    item = null;
                                }
                            }
                        }
                        // The list is set to null even when it was already empty.
                        SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                    }
                    if (SubPanelBySuyonggaVM?.MeteringUnitOnSitePictureInfoItemVM != null)
                    {
                        if (SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty() == false)
                        {
                            for (int cnt = SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.Count(), i = 0; i < cnt; i++)
                            {
                                var item = SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
                                if (item != null)
                                {
                                    item.Dispose();
                                    item = null;
                                }
                            }
                        }
                        SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                    }

                    //* 원격단말 OnSite 사진정보 폐기
                    if (SubPanelByRemoteUnitVM?.RemoteUnitOnSitePictureInfoItemVM != null)
                    {
                        if (SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty() == false)
                        {
                            for (int cnt = SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.Count(), i = 0; i < cnt; i++)
                            {
                                var item = SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
                                if(item != null)
                                {
                                    item.Dispose();
                                    item = null;
                                }
                            }
                        }
                        SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                    }
                    if (SubPanelByRemoteUnitVM?.MeteringUnitOnSitePictureInfoItemVM != null)
                    {
                        if (SubPanelByRemoteUnitVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.IsNullOrEmpty() == false)
                        {
                            for (int cnt = SubPanelByRemoteUnitVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.Count(), i = 0; i < cnt; i++)
                            {
                                var item = SubPanelByRemoteUnitVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList.ElementAtOrDefault(i);
                                if (item != null)
                                {
                                    item.Dispose();
                                    item = null;
                                }
                            }
                        }
                        SubPanelByRemoteUnitVM.MeteringUnitOnSitePictureInfoItemVM.AttatchedFileList = null;
                    }

                    if (AttatchedFilesVM != null)
                    {
                        // Detaches DataChanged before disposing, so the disposed files view model
                        // no longer calls AttatchedFilesVM_DataChanged on this instance.
                        AttatchedFilesVM.DataChanged -= AttatchedFilesVM_DataChanged;
                        AttatchedFilesVM.Dispose();
                        AttatchedFilesVM = null;
                    }

                    RemoteUnitSearchVM?.Dispose();
                    RemoteUnitSearchVM = null;

                    if (MapVM != null)
                    {
                        MapVM.Dispose();
                        MapVM = null;
                    }
                    // Removes the reload registration made in InitMessaging, so later reload
                    // messages no longer reach this disposed instance.
                    this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 계량기 설치결과 조회
        /// suy_pk_main+mgmt_no
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(object loadParam)
        {
#pragma warning disable CS0168
            // Every exception in the body is caught and logged. The finally block then always
            // empties LogStr and clears IsBusy, so callers such as LoadAsync never receive an
            // exception from this method.
            try
            {
                // Only a RegisterMeterUnitWorkResultQueryParameterDtoViewModel is accepted. A null
                // value or any other type goes to the else branch, which appends a type-mismatch
                // message to LogStr.
                if (loadParam is RegisterMeterUnitWorkResultQueryParameterDtoViewModel queryParam)
                {
                    string errorLog = null;
                    if (queryParam == null)
                    {
                        LogStr = "조회 파라미터가 없습니다!";
                    }
                    else
                    {
                        var suyPkMainMgmtNo = queryParam.TargetSuyonggaInfo?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                        var suyPkMain = queryParam.TargetSuyonggaInfo?.SuyonggaInfo?.SuyPkMain;
                        // NEW mode discards the work key, so the lookup always runs as a new
                        // search even when the customer has an existing work record.
                        if (this.EditMode == EditModeType.NEW)
                        {
                            //신규추가일 경우 무조건 신규검색으로만 조회
                            suyPkMainMgmtNo = null;
                        }

                        // A missing work key is only logged as INFO, and LogStr is cleared again,
                        // so it neither blocks the query nor reaches the final alert.
                        if (string.IsNullOrWhiteSpace(suyPkMainMgmtNo))
                        {
                            LogStr = "계량기 작업 키가 없습니다!";
                            LogUtil.AddLog(LogStr, LogType.INFO);
                            LogStr = null;
                        }

                        // A blank SuyPkMain is the only key check that blocks the query; its
                        // message reaches the final alert.
                        if (string.IsNullOrWhiteSpace(suyPkMain))
                        {
                            LogStr = "수용가 메인 키가 없습니다!";
                        }
                        else
                        {
                            //* 조회하기
                            await RunActionInProgressAsync(async (progress) =>
                            {
                                // Logs the thread and background flag of whatever thread runs this
                                // progress action.
                                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);
                                progress?.Report(Res.common_Begin);

                                // The query result carries the success flag (QueryResult), the
                                // detail (ResultData) and an optional ErrorLog, which the failure
                                // branch uses.
                                var dataQueryResult = await MainVM.DataQueryMeterUnitWorkResultHistoryDetail(queryParam);
                                var runResult = dataQueryResult.QueryResult;
                                if (runResult.IsSuccess)
                                {
                                    //질의 관련 옵션 순차적으로 조정
                                    IsDetailQueryDone = false;
                                    // IsDetailQueryDone stays false while fields are refilled and
                                    // becomes true only after the map and area checks.
                                    // IsWorkReasonClose is reset to null, so the work-type choice
                                    // below reflects only the new result.
                                    IsWorkReasonClose = null;

                                    MeterUnitWorkResultHistoryDetailInfo = dataQueryResult.ResultData;
                                    if (MeterUnitWorkResultHistoryDetailInfo != null)
                                    {
                                        SpreadQueryResultData(MeterUnitWorkResultHistoryDetailInfo);
                                    }
                                    else
                                    {
                                        // A successful query with no data leaves
                                        // RegisterMeterUnitWorkResultItem as LoadAsync set it, and
                                        // reports this through the final alert.
                                        LogStr = $"조회 성공: 결과 없음";
                                    }

                                    //계량기 작업구분
                                    if (IsWorkReasonClose == true)
                                    {
                                        WorkAddMngType = MngType.계량기관리_폐전작업;
                                    }
                                    else
                                    {
                                        WorkAddMngType = MngType.계량기관리_교체설치;
                                    }

                                    //위경도값 존재
                                    if (HasErrorByLonLat == false)
                                    {
                                        // The map moves only when HasErrorByLonLat is false and
                                        // both LatByMod and LonByMod have values; latitude comes
                                        // first in the tuple passed to the command.
                                        if (LatByMod.HasValue && LonByMod.HasValue)
                                        {
                                            //지도포인트 이동
                                            MapVM?.MapMoveCommand?.Execute((LatByMod.Value, LonByMod.Value));
                                            MapVM?.LocationAddMarker(LatByMod.Value, LonByMod.Value);
                                        }
                                    }


                                    //행정구역 아님 체크
                                    if (HasErrorByLonLat == false)
                                    {
                                        if (LatByMod.HasValue && LonByMod.HasValue)
                                        {
                                            // Two site group names are replaced by fixed site
                                            // names before geocoding, so positions at those sites
                                            // are checked against the replacement site's area. Any
                                            // other group name is passed through unchanged.
                                            var testSiteName = MainVM.CustomerSiteGroupName;
                                            if (testSiteName == "시연")
                                                testSiteName = "부천";
                                            else if (testSiteName == "개발서버")
                                                testSiteName = "고양";

                                            // The tuple is read as follows. Item1 is the lookup
                                            // success, Item2 is the text shown in messages, Item5
                                            // tells whether the point lies inside the site's area,
                                            // and Item6 is the value that the log labels
                                            // isMatchOverride.
                                            var locationStr = await UtilMap.GetAddressFromLatLonAsync(LatByMod.Value, LonByMod.Value, testSiteName, ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList);
                                            if (locationStr.Item1 == false)
                                            {
                                                errorLog = $"위치 조회 실패!\r\n- {locationStr.Item2}";
                                                LogUtil.AddLog(errorLog, LogType.ERROR);
                                                // The toast is queued through BeginInvoke, so the
                                                // query goes on without waiting for it.
                                                BeginInvoke(() => Overlay.ToastAsync(errorLog, NotiLevel.URGENT));
                                            }
                                            else
                                            {
                                                // HasErrorByBorderCross is set only when the lookup
                                                // succeeds: true when the point is outside the area,
                                                // false when it is inside. A failed lookup leaves
                                                // the previous value in place.
                                                if (locationStr.Item5 == false)
                                                {
                                                    HasErrorByBorderCross = true;
                                                    errorLog = $"선택한 위치는 행정구역({testSiteName})을 벗어납니다.다시 선택해 주세요.\r\n- 조회결과:{locationStr.Item2}";
                                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                                    BeginInvoke(() => Overlay.ToastAsync(errorLog, NotiLevel.URGENT));
                                                }
                                                else
                                                {
                                                    HasErrorByBorderCross = false;

                                                    //! 지오코딩 매칭노이즈 완화 관련 체크
                                                    if (locationStr.Item6 == true)
                                                    {
                                                        // This is only an information toast listing the
                                                        // override list. It does not change
                                                        // HasErrorByBorderCross, which stays false.
                                                        var isMatchOverrideLog = $"isMatchOverride: {ViewModelMain.Instance.TargetCustomerSiteNameMatchOverrideList.AggregatedPrint()}";
                                                        LogUtil.AddLog(isMatchOverrideLog, LogType.INFO);
                                                        BeginInvoke(() => Overlay.ToastAsync(isMatchOverrideLog, NotiLevel.NORMAL));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    
                                    //질의 관련 옵션 순차적으로 조정
                                    IsDetailQueryDone = true;
                                }
                                else
                                {
                                    // The service's ErrorLog comes first. The result code, the
                                    // error-code display and the reason are then added: directly
                                    // when ErrorLog is blank, or after a dashed separator line
                                    // when it is not.
                                    LogStr = dataQueryResult.ErrorLog;
                                    if (string.IsNullOrWhiteSpace(LogStr) == true)
                                    {
                                        LogStr = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                    }
                                    else
                                    {
                                        LogStr += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                    }
                                }
                                // Reports the end on both the success and the failure branch; an
                                // exception thrown before this line skips it and lands in the
                                // catch.
                                progress?.Report(Res.common_End);
                            }, Res.common_OnQuery, true);
                        }
                    }
                }
                else
                {
                    var logStrTmp = $"loadParam type mismatch: {loadParam}";
                    // The mismatch text is appended after a dashed separator when LogStr already
                    // holds a message; otherwise it replaces the empty value.
                    if (string.IsNullOrWhiteSpace(LogStr) == true)
                    {
                        LogStr = logStrTmp;
                    }
                    else
                    {
                        LogStr += $"\r\n---------------\r\n{logStrTmp}";
                    }
                }

                // All messages gathered during the call are logged and alerted once, with IsBusy
                // cleared first so the alert is not shown over a busy state.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // Emptying LogStr here means the caller's own LogStr check after awaiting this
                // method finds no message from the query.
                LogStr = "";
                IsBusy = false;
            }
        }

        private bool SpreadQueryResultData(MeterUnitWorkResultHistoryDetailDtoViewModel detailInfo)
        {
            // One timestamp is taken so the register date uses a single value for this call.
            var nowTime = DateTime.Now;

            //초기값
            RegisterMeterUnitWorkResultItem = new RegisterMeterUnitWorkResultItemDtoViewModel();

            // A null detail produces a placeholder install record: empty keys and work fields, all
            // three skip flags true, impossible-meter-value true, frozen-break false, zero
            // original and last GIS coordinates, and the register date set to now.
            if (detailInfo == null)
            {
                RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel()
                {
                    MaintenanceKey = string.Empty,
                    MeterUnitKey = string.Empty,
                    BeforeMeterUnitKey = string.Empty,
                    WorkMeterType = string.Empty,
                    WorkOrder = string.Empty,
                    IsEnvMeterTypeSkip = true,
                    IsEnvCommTestSkip = true,
                    IsEnvCommTestSnSkip = true,
                    RcvTotalData = null,
                    MeteringDate = null,
                    ReceiveDate = null,
                    TestDate = null,
                    IsImpossibleMeterValue = true,
                    IsFrozenBreak = false,

                    OriGisX = 0,
                    OriGisY = 0,
                    LastGisX = 0,
                    LastGisY = 0,

                };
                RegisterMeterUnitWorkResultItem.RetisterDate = nowTime;
            }
            else
            {
                // The converted item replaces the placeholder created above. If its
                // MeterUnitInstallInfo is null, MeterTypeMismatch keeps its previous value on this
                // view model.
                RegisterMeterUnitWorkResultItem = detailInfo.ToRegisterMeterUnitWorkResultItemDtoViewModel();

                //조회 후 원래기준으로 UI 적용
                var meterUnitInstallInfo = RegisterMeterUnitWorkResultItem.MeterUnitInstallInfo;
                var suyonggaTotalInfo = detailInfo.SuyonggaTotalInfo;

                if (meterUnitInstallInfo != null)
                {
                    //이동
                    MeterTypeMismatch = meterUnitInstallInfo.MeterTypeMismatch;
                }
            }
            return true;
        }

        /// <summary>
        /// 작업상태에 따라 저장타입 놀리기
        /// 1) 계량기
        /// 2) 기존원격단말
        /// 3) 새로운원격단말
        /// </summary>
        /// <param name="buildStatus"></param>
        /// <param name="remoteUnitKeyOld"></param>
        /// <param name="remoteUnitKeyNew"></param>
        /// <param name="mngTypeByLoad"></param>
        /// <returns></returns>
        public RmInstallMngSaveType RefreshSaveType(BuildStatus buildStatus = BuildStatus.NONE, string remoteUnitKeyOld = null, string remoteUnitKeyNew = null, MngType mngTypeByLoad = MngType.NONE)
        {
            var resultType = RmInstallMngSaveType.설치정보수정;

            //* 계량기 최종본 확정 여부 체크 (전체)
            buildStatus = this.BuildStatusNow;

            //* 원격단말 유무 체크
            remoteUnitKeyOld = SelectedSuyongga?.RemoteUnitInfo?.RemoteUnitKey;

            return resultType;
        }
    }
}
