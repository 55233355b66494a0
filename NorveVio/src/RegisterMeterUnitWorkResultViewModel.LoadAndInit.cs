/*
 * Loads and sets up the dialog that registers a meter unit's work result, then fetches its detail
 * data. LoadAsync rebuilds a read-only photo section and takes the target customer info and edit
 * mode from the query parameter. It sets the OK button text and grant state, then awaits
 * QueryAsync, which fetches the detail and spreads it into the view model. Both methods gather
 * problems in LogStr, log them and show an alert, and their finally blocks clear LogStr and
 * IsBusy. Dispose removes the weak map click handler and disposes the photo section and map view
 * model; the other helpers build an editable photo section, the map, or return to view mode.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using AlraVio;
using DorleZo;

namespace NorveVio {
    public partial class RegisterMeterUnitWorkResultViewModel : DialogViewModel
    {
        //##################################################################################################################################################
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Exceptions here are only logged and never shown, and the finally block resets LogStr
            // and IsBusy on every exit path.
            try
            {
                // IsBusy is raised only after the base load has finished.
                await base.LoadAsync(loadParam, caller);
                this.IsBusy = true;

                DateTime now = DateTime.Now;
                // A photo section left from an earlier load is disposed before it is replaced, so
                // reloading does not keep the old one alive.
                if (AttatchedInputSectionVM != null)
                {
                    AttatchedInputSectionVM.Dispose();
                    AttatchedInputSectionVM = null;
                }

                // MainVM may be null at this point, in which case the flag falls back to false.
                bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                // The photo section uses the meter-unit placeholder lists and shows at most 5
                // items. It is read-only, with the delete and download menus off, and its two
                // sub-actions toggle photo edit mode and show sample photos.
                AttatchedInputSectionVM = new FileItemsViewModel(
                     false, // MAP에 사진위치 표시여부
                     true, // 이미지 정보 표시 여부
                     false, // 사진 이미지의 높이가 정적인지 여부
                     true, // 컨트롤 정렬 방식,       true: Stretch / false: Left
                     5, // 최대 보여줄 파일 리스트 목록 (0: 모두보여줌)
                     placeHoldersByMeterUnit,
                     placeHoldersMarkedByMeterUnit,
                     true, // 첨부파일 목록 리스트의 사진위치 표시 여부(지도목록)
                     null, // 초기 목록, 표시할 대상
                     false,
                     isFileSizeShrinkDisabled,
                     this)
                {
                    Title = "계량기 작업사진",

                    IsConstraintGuideEnabled = true,
                    ConstraintGuideMessageOverride = "현장사진(*: 필수사진)",

                    // 메뉴 항목
                    IsSubActionEnabled = true,
                    SubActionItem1 = "사진수정",
                    IsSubAction2Enabled = true,
                    SubActionItem1Command = EditModeByPhotoToggleCommand,
                    SubActionItem2 = "예시",
                    SubActionItem2Command = ShowSamplePhotoCommand,

                    // 사진 클릭 이벤트
                    FileShowCommand = PhotoShowCommand,

                    // 뷰모델 속성값 설정
                    IsFileDeleteEnabled = false, // "파일삭제" 콘텍스트 메뉴
                    IsFileDownloadEnabled = false, // "다운로드" 콘텍스트 메뉴
                    IsFileShowEnabled = true, // "보기" 메뉴
                    IsReadOnly = true, // 조회모드
                };

                // Each initial file record is stamped with the current user and the single
                // timestamp taken at the start, so all records carry the same time.
                foreach (var fileInfo in AttatchedInputSectionVM.FileRawDataList)
                {
                    fileInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
                }

                // Any other parameter type skips all setup and the query, leaving a mismatch
                // message for the alert below.
                if (loadParam is RegisterMeterUnitWorkResultQueryParameterDtoViewModel registerQueryParam) {
                    TargetSuyonggaInfo = registerQueryParam.TargetSuyonggaInfo;

                    EditMode = registerQueryParam.EditMode;
                    // Only NEW and VIEW are accepted; any other mode raises an alert and is then
                    // replaced with NEW.
                    if (EditMode != EditModeType.NEW && EditMode != EditModeType.VIEW)
                    {
                        DialogManager.Alert(this.Overlay, $"진입모드 오류({EditMode}): 신규/상세보기 모드만 가능합니다 -> 상세보기모드로 변경합니다", null, false, false);
                        EditMode = EditModeType.NEW;
                    }

                    // 신규등록
                    if (EditMode == EditModeType.NEW)
                    {
                        // 승인버튼
                        OkContents = "승인";

                        // 수정버튼 활성화
                        IsEditOnSuyonggaInfoVisible = true;
                        IsEditOnMeterUnitInfoVisible = true;
                        IsEditOnMeterUnitPhotoVisible = true;
                    }
                    else
                    {
                        // In VIEW mode the edit-button visibility flags are left at whatever
                        // values they already hold.
                        OkContents = "저장";
                    }

                    // 상태 단계에 따라 버튼 이름/활성화 여부 바뀜
                    GrantStatus = TargetSuyonggaInfo?.HistoryByMeterUnitMaintenance?.ApprovalStatus ?? (ApprovalStatus)999;
                    // GrantStatus, set just above, falls back to the cast value 999 when the
                    // customer info, its maintenance history or its status is missing; it and
                    // EditMode together decide button names and enablement.
                    UpdateGrantStatusAndEditMode(GrantStatus, EditMode);

                    RegisterMeterUnitWorkResultItem = registerQueryParam.RegisterMeterUnitWorkResultItem;
                    RegisterMeterUnitWorkResultItemForSave = registerQueryParam.RegisterMeterUnitWorkResultItem;

                    // This spreads the detail already held, which may come from an earlier load,
                    // before QueryAsync fetches a fresh one.
                    SpreadQueryResultData(MeterUnitWorkResultHistoryDetailInfo);

                    // QueryAsync clears LogStr in its own finally block, so after it returns the
                    // check below only sees a message set by the type-mismatch branch.
                    await this.QueryAsync(registerQueryParam);
                } else {
                    this.LogStr = $"loadParam type mismatch: {loadParam}";
                }

                // 에러발생
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(this.LogStr);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
                return;
            }
            catch (Exception ex)
            {
                // The exception type, message and stack trace are written to the log as one entry.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                this.IsBusy = false;
                return;
            }
            finally {
                // Clearing LogStr and IsBusy here keeps a message or busy state from carrying over
                // to the next load.
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The incoming loadParam is ignored; the reload reuses the parameter the base class
            // stored from the first load.
            await base.ReLoadAsync(base.LoadParam, caller); // UI에서 넘어온 loadParam 으로 처리
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The messaging service is replaced only after the base initialisation, so this
            // assignment overrides whatever the base set.
            base.MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            // The view model's own resources are disposed before the base teardown runs.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    // The event name string matches the nameof used when InitMapVM attached this
                    // handler, so the same weak subscription is removed.
                    WeakEventManager<AlraVio.QuarelixMapViewModel, AlraVio.LatLonChangedEventArgs>.RemoveHandler(this.MapVM, "MapClickPointChanged", this.MapClickPointChanged);

                    TargetSuyonggaInfoList = null;

                    if (AttatchedInputSectionVM != null) {
                        AttatchedInputSectionVM.Dispose();
                        AttatchedInputSectionVM = null;
                    }

                    if (MapVM != null) {
                        MapVM.Dispose();
                        MapVM = null;
                    }
                }
            }

            // The base dispose runs even when this instance was already disposed.
            base.Dispose(disposing);
        }


        // 상세조회
        public async Task QueryAsync(object loadParam) {
            try
            {
                if (loadParam is RegisterMeterUnitWorkResultQueryParameterDtoViewModel queryParam)
                {
                    string errorLog = null;

                    // A null parameter could not pass the type pattern above, so this check only
                    // returns early without querying.
                    if (queryParam == null) {
                        this.LogStr = $"조회 파라미터가 없습니다!";
                        return;
                    }


                    var MeterSuyonggaMapKey = queryParam.TargetSuyonggaInfo?.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey;
                    var SuyPkMain = queryParam.TargetSuyonggaInfo?.SuyonggaInfo?.SuyPkMain;

                    // Both the meter work key and the customer main key must be non-blank;
                    // otherwise a message is set and the method returns before any query.
                    if (string.IsNullOrWhiteSpace(MeterSuyonggaMapKey))
                    {
                        this.LogStr = $"계량기 작업 키가 없습니다!";
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(SuyPkMain))
                    {
                        this.LogStr = $"수용가 메인 키가 없습니다!";
                        return;
                    }

                    // The query runs inside the base progress wrapper, with progress messages
                    // reported at its start and end.
                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report($"{Res.common_Begin}");

                        // The detail query goes through MainVM, so MainVM must be set before this
                        // runs.
                        DataQueryResult<MeterUnitWorkResultHistoryDetailDtoViewModel> result = await this.MainVM.DataQueryMeterUnitWorkResultHistoryDetail(queryParam);

                        var queryResult = result.QueryResult;
                        // On success, non-null data is stored and spread into the view model,
                        // while a null result is reported as a message instead.
                        if (queryResult.IsSuccess)
                        {
                            MeterUnitWorkResultHistoryDetailInfo = result.ResultData;
                            if (MeterUnitWorkResultHistoryDetailInfo != null)
                            {
                                SpreadQueryResultData(MeterUnitWorkResultHistoryDetailInfo);
                            }
                            else
                            {
                                this.LogStr = $"조회 성공: 결과 없음";
                            }
                        }
                        else {
                            // On failure, the message joins the result's error log with the result
                            // code, the displayed error code and the reason, separated by line
                            // breaks.
                            errorLog = result.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog)) {
                                errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            else {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            this.LogStr = errorLog;
                        }
                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery, true);
                } else {
                    string s = $"loadParam type mismatch: {loadParam}";
                    // An existing message is kept, and the mismatch text is appended after a
                    // dashed separator line.
                    if (string.IsNullOrWhiteSpace(this.LogStr)) {
                        this.LogStr = s;
                    } else {
                        this.LogStr = $"{this.LogStr}\r\n---------------\r\n{s}";
                    }
                }

                // Any collected message is logged and shown in an alert, and the finally block
                // then clears it.
                if (!string.IsNullOrWhiteSpace(LogStr)) {
                    this.IsBusy = false;
                    LogUtil.AddLog(this.LogStr);
                    DialogManager.Alert(this.Overlay, this.LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                this.IsBusy = false;
                return;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
            }
        }

        /// <summary>
        /// isRmUnit picks the placeholder and required-mark lists; false switches to the meter-unit
        /// lists, and the visible count is 5 in both cases.
        /// </summary>
        private FileItemsViewModel InitAttatchedFileSectionVM(bool isRmUnit, MngType mngType = MngType.NONE)
        {
            DateTime now = DateTime.Now;
            string title = "현장설치 사진";
            int maxVisibleFileItemCnt = 5;
            IEnumerable<string> placeHoldersByFileIdx = placeHoldersByRmUnit;
            IEnumerable<bool> placeHoldersMarkedByFileIdx = placeHoldersMarkedByRmUnit;
            if (!isRmUnit) {
                maxVisibleFileItemCnt = 5;
                placeHoldersByFileIdx = placeHoldersByMeterUnit;
                placeHoldersMarkedByFileIdx = placeHoldersMarkedByMeterUnit;
            }

            bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            // Unlike the section built in LoadAsync, this one allows file deletion, hides the
            // constraint guide and offers only the sample-photo sub-action.
            var fileItemsViewModel = new FileItemsViewModel(
                 false, // MAP에 사진위치 표시여부
                 true, // 이미지 정보 표시 여부
                 false, // 사진 이미지의 높이가 정적인지 여부
                 true, // 컨트롤 정렬 방식, true: Stretch / false: Left
                 maxVisibleFileItemCnt, // 최대 보여줄 파일 리스트 목록 (0: 모두보여줌)
                 placeHoldersByFileIdx,
                 placeHoldersMarkedByFileIdx,
                 true, // 첨부파일 목록 리스트의 사진위치 표시 여부(지도목록)
                 null, // 초기 목록, 표시할 대상
                 false,
                 isFileSizeShrinkDisabled,
                 this)
            {
                Title = title,

                // 메뉴 항목
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = true,
                IsFileDownloadEnabled = false,
                IsFileShowEnabled = true,
                IsFileCheckAllEnabled = false,
                IsFileCheckEnabled = false,

                // 사진 클릭 이벤트
                FileShowCommand = PhotoShowCommand,

                IsSubActionEnabled = true,
                IsSubAction2Enabled = false,
                SubActionItem1 = "예시",
                SubActionItem1Command = ShowSamplePhotoCommand
            };

            // New file records get the same user stamp and one shared timestamp, as in LoadAsync.
            foreach (var fileInfo in fileItemsViewModel.FileRawDataList)
            {
                fileInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
            }

            return fileItemsViewModel;
        }


        private void InitMapVM() {
            // The map is created with the customer site code from MainVM, so MainVM must not be
            // null here.
            MapVM = new AlraVio.QuarelixMapViewModel(
                parent: this,
                code: MainVM.CustomerSite)
            {
                Title = string.Empty
            };

            // The map is initialised before the handler is attached and before its function and
            // legend are configured.
            MapVM.InitiaizeVM();

            // A weak event subscription lets the map raise click events without holding this
            // dialog alive; Dispose removes it.
            WeakEventManager<AlraVio.QuarelixMapViewModel, AlraVio.LatLonChangedEventArgs>.AddHandler(
                        source: this.MapVM,
                        eventName: nameof(AlraVio.QuarelixMapViewModel.MapClickPointChanged),
                        handler: MapClickPointChanged);

            MapVM.MapFunctionInit(MapBaseFunction.CustomType1, MapLayerLegendType.METERUNIT_WORK_BOARD);
            // The map starts with no display items.
            MapVM.OnChangeDisplayItems(null);
        }

        private void MoveToViewMode() {

            // Phone fields are cleared before the stored detail is spread back in, so they hold
            // only values the detail supplies.
            PhoneNumber =  string.Empty;
            CellPhoneNumber = string.Empty;

            SpreadQueryResultData(MeterUnitWorkResultHistoryDetailInfo);

            // 수정모드 해제
            IsEditModeOnSuyonggaInfo = false;
            // All three edit modes are turned off, returning the sections to display-only.
            IsEditModeOnMeterUnitInfo= false;
            IsEditModeOnMeterUnitPhoto= false;

            TitleText = "계량기작업결과이력(신설) - 상세보기";

            // 승인버튼
            OkContents = "승인";
            // The button text is reset to "승인" first, then grant status and edit mode are
            // re-applied, which may rename or disable it again.
            UpdateGrantStatusAndEditMode(GrantStatus, EditMode);
        }
        //##################################################################################################################################################
    }
}
