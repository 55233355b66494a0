/*
 * Registers alarm-detection exceptions for a batch of (Suyongga item, device alarm status) pairs,
 * with one shared reason text. LoadAsync receives the pairs as its load parameter and assigns them
 * to the target list, whose setter rebuilds a readable summary. Ok checks that there are targets
 * and that the reason length is within the input section's limits. It then builds one setting DTO
 * per pair stamped with the current user and a single timestamp, asks for save confirmation, and
 * sends the batch through MainVM inside a progress action. On success it sends a reload message
 * and closes the dialog; on failure it shows the collected error text and leaves the dialog open.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using JalbeNex;
using DorleZo;
using System;
using System.Collections.Generic;

using System.Linq;

using System.Threading;
using System.Threading.Tasks;

namespace NorveVio
{
    public class AlarmDetectionExceptionViewModel : DialogViewModel
    {
        public AlarmDetectionExceptionViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "경보감지 제외등록 VM";

            // MainVM must be assigned before UserInfo, because UserInfo is read from MainVM's
            // AppConfig.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // Starts as an empty list rather than null, so Ok can Clear and Add to it without a
            // null check.
            DeviceAlarmExceptSettingItemList = [];
            // Ok validates the reason against ContentsMinLength and ContentsMaxLength set here, so
            // changing these values changes what Ok accepts (5 to 200 characters).
            ContentsInputSectionVM = new TextContentsInputViewModel(this)
            {
                ContentsMinHeight = 120.0,
                ContentsLabel = "제외 사유",
                ContentsMaxLength = 200,
                ContentsMinLength = 5,
                ContentsMaxHeight = 120.0,
            };
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        private TextContentsInputViewModel _contentsInputSectionVM;

        public TextContentsInputViewModel ContentsInputSectionVM
        {
            get { return _contentsInputSectionVM; }
            set { SetProperty(ref _contentsInputSectionVM, value); }
        }

        /// <summary>
        /// Item1 is the Suyongga view model and Item2 the alarm status; both the display-name
        /// builder and Ok read the tuple by these positions.
        /// </summary>
        private IEnumerable<(SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus)> _deviceAlarmExceptTargetItemList;

        public IEnumerable<(SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus)> DeviceAlarmExceptTargetItemList
        {
            get { return _deviceAlarmExceptTargetItemList; }
            set
            {
                // The summary is rebuilt only when SetProperty reports an actual change, so
                // assigning the same sequence again does nothing.
                if (SetProperty(ref _deviceAlarmExceptTargetItemList, value))
                {
                    // A null or empty list clears the summary instead of formatting an empty
                    // string.
                    if (_deviceAlarmExceptTargetItemList.IsNullOrEmpty())
                    {
                        DeviceAlarmExceptTargetItemListDisplayName = null;
                        return;
                    }

                    // Each pair becomes "SuyonggaNumber(status NAME display attribute)".
                    // AggregatedPrint then combines these strings using a comma separator and the
                    // other arguments as given.
                    DeviceAlarmExceptTargetItemListDisplayName = _deviceAlarmExceptTargetItemList.Select(i => $"{i.Item1.SuyonggaInfo.SuyonggaNumber}({i.Item2.GetDisplayAttributeInfo(DisplayAttrType.NAME)})").AggregatedPrint(false, ",", 3, "항목");
                }
            }
        }

        private string _deviceAlarmExceptTargetItemListDisplayName;

        public string DeviceAlarmExceptTargetItemListDisplayName
        {
            get { return _deviceAlarmExceptTargetItemListDisplayName; }
            set { SetProperty(ref _deviceAlarmExceptTargetItemListDisplayName, value); }
        }

        /// <summary>
        /// Rebuilt from scratch on every Ok call and passed as one batch to the register query.
        /// </summary>
        private List<DeviceAlarmExceptSettingItemDtoViewModel> _deviceAlarmExceptSettingItemList;

        public List<DeviceAlarmExceptSettingItemDtoViewModel> DeviceAlarmExceptSettingItemList
        {
            get { return _deviceAlarmExceptSettingItemList; }
            set { SetProperty(ref _deviceAlarmExceptSettingItemList, value); }
        }


        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
#pragma warning disable CS0612 // 만료된 형식 또는 멤버입니다.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl, caller: nameof(OnManualView));
#pragma warning restore CS0612 // 만료된 형식 또는 멤버입니다.
        }

        /// <summary>
        /// As an async void handler, any exception is caught below rather than reaching the caller.
        /// The finally block resets LogStr and IsBusy on every exit, including the early validation
        /// returns.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");

                if (DeviceAlarmExceptTargetItemList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, $"제외 대상 항목이 없습니다!");
                    return;
                }

                if (!ContentsInputSectionVM.IsContentsExists)
                {
                    DialogManager.Alert(Overlay, $"내용을 입력하세요!");
                    return;
                }

                if (ContentsInputSectionVM.IsContentsExists)
                {
                    // Contents is dereferenced only after IsContentsExists passed. For example, a
                    // 201-character reason exceeds the maximum of 200 and triggers this alert.
                    if (ContentsInputSectionVM.ContentsMaxLength < ContentsInputSectionVM.Contents!.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionVM.ContentsMaxLength}");
                        return;
                    }


                    // For example, a 4-character reason is below the minimum of 5, so an alert is
                    // shown and nothing is saved.
                    if (ContentsInputSectionVM.ContentsMinLength > ContentsInputSectionVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionVM.ContentsMinLength}");
                        return;
                    }


                }



                // One timestamp is shared by every DTO, so the whole batch carries the same DML
                // time.
                var nowTime = DateTime.Now;
                // The list is filled before the save prompt. Clearing it first stops a repeated
                // Ok, after a declined prompt or a failed save, from sending duplicate entries.
                DeviceAlarmExceptSettingItemList.Clear();
                foreach (var alarmItem in DeviceAlarmExceptTargetItemList)
                {
                    DeviceAlarmExceptSettingItemDtoViewModel dviceAlarmExceptSettingItemVM = new(null)
                    {
                        SuyPkMain = alarmItem.Item1.SuyonggaInfo.SuyPkMain,
                        DeviceAlarmStatus = alarmItem.Item2,
                        Reason = ContentsInputSectionVM.Contents,
                    };

                    // Stamps each DTO with the current user's ID, sequence ID and the shared time.
                    dviceAlarmExceptSettingItemVM.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, nowTime, UserInfo);

                    DeviceAlarmExceptSettingItemList.Add(dviceAlarmExceptSettingItemVM);
                }


                // Only YES or OK proceeds; any other answer leaves the dialog open with nothing
                // sent.
                var msgBoxResult = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);

                if (msgBoxResult is DialogReturnType.YES || msgBoxResult is DialogReturnType.OK)
                {
                    // errorLog is written inside the progress lambda and read after the await to
                    // decide whether to close the dialog.
                    string? errorLog = null;
                    IsBusy = true;
                    await RunActionInProgressAsync(async progress =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        progress?.Report("경보감지 제외등록");

                        var receiveResult = await MainVM.DataQueryMaintenanceManagementRegisterAlarmDetectionException(DeviceAlarmExceptSettingItemList);
                        var receiveRunResult = receiveResult.QueryResult;
                        if (receiveRunResult.IsSuccess)
                        {
                            // The toast is fired without being awaited.
                            Overlay.ToastAsync("작업을 완료하였습니다", NotiLevel.NORMAL);

                            var successList = receiveResult.ResultData;
                            LogUtil.AddLog($"successList={successList.Count()}");

                            // Asks the 경보감지_대상관리 menu to reload its data, naming 경보감지_제외등록 as the
                            // source.
                            DataReloadRequestMessageWithTarget<MenuType> reCreateTreeMessage = new(new List<MenuType> { MenuType.경보감지_대상관리 }.Distinct().ToList(), MenuType.경보감지_제외등록);
                            // MessagingService is assigned in InitMessaging, so this relies on
                            // InitMessaging having run before Ok.
                            MessagingService!.SendMessage(reCreateTreeMessage);
                        }
                        else
                        {
                            errorLog = receiveResult.ErrorLog;

                            // When the server gave no error log, the text is built from the result
                            // code, the error code display and the reason. Otherwise those details
                            // are appended after a dashed separator line.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {receiveRunResult.ResultCode}({Res.common_ErrorCode}: {receiveRunResult.ResultErrorCodeDisplay})\r\n- {receiveRunResult.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n- {receiveRunResult.ResultCode}({Res.common_ErrorCode}: {receiveRunResult.ResultErrorCodeDisplay})\r\n- {receiveRunResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");

                        return;
                    }, "경보감지 제외등록");
                    // A non-blank errorLog means the save failed. It is logged and shown, and the
                    // method returns before base.Ok, so the dialog stays open for a retry.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    // Reached only when the save succeeded and produced no error text.
                    base.Ok(obj);

                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; no alert is shown to the user.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        public override void Cancel(object obj)
        {
            // Only a YES answer closes the dialog; any other answer keeps the entered data.
            var confirmMsgResult = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2, iconType: MessageBoxIconType.INFO);
            Console.WriteLine($"확인메시지 결과={confirmMsgResult}");

            if (confirmMsgResult is DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // The load parameter must be a sequence of exactly this tuple type. Any other type,
            // including null, falls to the mismatch branch.
            if (loadParam is IEnumerable<(SuyonggaTotalInfoDtoViewModel, DeviceAlarmStatus)> infoList)
            {
                DeviceAlarmExceptTargetItemList = infoList;
                if (DeviceAlarmExceptTargetItemList.IsNullOrEmpty())
                {
                    // An empty list is not fatal: it only records a message, which is alerted at
                    // the end of this method.
                    LogStr = "대상 목록이 없습니다!";
                }
            }
            else
            {
                var warnLog = $"loadParam type mismatch: {loadParam}";
                if (string.IsNullOrWhiteSpace(LogStr))
                {
                    LogStr = warnLog ?? "";
                }
                else
                {
                    // Keeps any earlier LogStr text and appends the warning after a dashed
                    // separator.
                    LogStr = $"{LogStr}\r\n---------------\r\n" + warnLog;
                }
            }



            // Whatever LogStr holds by this point, from either branch or from an earlier value, is
            // logged as an error and shown to the user.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Assigned after the base initialization; Ok depends on this instance to send its
            // reload message.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }




    }
}
