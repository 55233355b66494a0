/*
 * Lets the user move defect expiration dates for a batch of items in one dialog. LoadAsync
 * receives the items, keeps a sorted copy to save and builds one summary row per distinct source
 * day, each starting at DefectExpirationDate. Ok copies each summary row's target date onto every
 * saved item of the same day, asks for confirmation and sends the whole list as one bulk update,
 * then requests a reload of two other menus. The constructor must run first, since it fixes the
 * default target date that LoadAsync stamps on each row.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class DefectExpirationDateChangeViewModel : DialogViewModel
    {
        /// <summary>
        /// Full item list sent to the server; after Ok it is replaced by updated copies, one per
        /// loaded item.
        /// </summary>
        private IEnumerable<DefectExpirationDateChangeItem> _defectExpirationDateChangeItemListToSave;
        /// <summary>
        /// Per-day summary rows shown for editing; each row's ToDefectExpirationDate is the value
        /// Ok spreads over the matching saved items.
        /// </summary>
        private IEnumerable<DefectExpirationDateChangeItem> _defectExpirationDateChangeItemList;
        private DefectExpirationDateChangeItem _defectExpirationDateChangeItemSelected;
        private DateTime _defectExpirationDate;
        /// <summary>
        /// Number of years added to the default target date; 0 until the constructor reads the
        /// global setting.
        /// </summary>
        private int _defectExpirationYear;

        public DefectExpirationDateChangeViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "하자만료일변경 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "하자만료일변경";

            // Set before the year, so the year setter adds its years to the current time rather
            // than to DateTime's default value.
            this.DefectExpirationDate = DateTime.Now;

            if (!MainVM.CommonCodeByGlobalSettingList.IsNullOrEmpty())
            {
                // A missing code, blank value or non-integer text leaves the year at 0 and the
                // target date at the current time.
                var tempResult = MainVM.CommonCodeByGlobalSettingList.FirstOrDefault(i => i.MstCode == "RM_DEFECT_EXPIRATION_YEAR")?.MstName;
                if (!string.IsNullOrWhiteSpace(tempResult) && int.TryParse(tempResult, out int valueOfYears))
                {
                    this.DefectExpirationYear = valueOfYears;
                }

            }
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public IEnumerable<DefectExpirationDateChangeItem> DefectExpirationDateChangeItemListToSave { get => _defectExpirationDateChangeItemListToSave; set => SetProperty(ref _defectExpirationDateChangeItemListToSave, value); }
        public IEnumerable<DefectExpirationDateChangeItem> DefectExpirationDateChangeItemList { get => _defectExpirationDateChangeItemList; set => SetProperty(ref _defectExpirationDateChangeItemList, value); }
        public DefectExpirationDateChangeItem DefectExpirationDateChangeItemSelected { get => _defectExpirationDateChangeItemSelected; set => SetProperty(ref _defectExpirationDateChangeItemSelected, value); }
        public DateTime DefectExpirationDate { get => _defectExpirationDate; set => SetProperty(ref _defectExpirationDate, value); }
        public int DefectExpirationYear
        {
            get => _defectExpirationYear;
            set
            {
                // SetProperty returns false when the value is unchanged, so a year of 0 leaves the
                // date alone. Each real change adds the new count to the date currently held, not
                // to the current time: starting from now, setting 2 then 3 gives now plus 5 years.
                if (SetProperty(ref _defectExpirationYear, value))
                {
                    this.DefectExpirationDate = DefectExpirationDate.AddYears(_defectExpirationYear);
                }
            }
        }

        public override bool CanManualView(object obj) => base.CanManualView(obj);
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        /// <summary>
        /// Runs as async void, so the catch keeps exceptions from escaping the method; in every
        /// case finally clears LogStr and IsBusy, including after the early returns below.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");
                var userInfo = this.UserInfo;
                var processingAfterTime = DateTime.Now;

                // An empty item list passed to LoadAsync, or a type mismatch there, leaves these
                // lists empty or null and stops the save here.
                if (DefectExpirationDateChangeItemListToSave.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, $"{nameof(DefectExpirationDateChangeItemListToSave)} is EMPTY!");
                    return;
                }
                else if (DefectExpirationDateChangeItemList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, $"{nameof(DefectExpirationDateChangeItemList)} is EMPTY!");
                    return;
                }

                var toSaveCollection = new List<DefectExpirationDateChangeItem>();

                foreach (var item in DefectExpirationDateChangeItemList)
                {
                    // The source day is compared by date only, matching the grouping key in
                    // LoadAsync; the target keeps its time part, but only its day decides
                    // IsChanged.
                    var fromDate = item.FromDefectExpirationDate.Date;
                    var toDate = item.ToDefectExpirationDate;

                    // All saved items from this row's source day, in their sorted order. Example:
                    // items on day A three times and day B once give two rows; editing A's target
                    // copies it onto the three A items.
                    var tempCollection = DefectExpirationDateChangeItemListToSave.Where(i => i.FromDefectExpirationDate.Date == fromDate).ToList();

                    for (int i = 0; i < tempCollection.Count(); i++)
                    {
                        var newItem = tempCollection.ElementAt(i);

                        // A differing day marks the copy changed; an equal day still takes the
                        // row's exact value but keeps the item's previous IsChanged.
                        if (newItem.ToDefectExpirationDate.Date != toDate.Date)
                        {
                            // with produces a copy, so the items in the old list are not modified
                            // until the list is replaced below.
                            newItem = newItem with
                            {
                                ToDefectExpirationDate = toDate,
                                IsChanged = true
                            };
                        }
                        else
                        {
                            newItem = newItem with
                            {
                                ToDefectExpirationDate = toDate
                            };
                        }

                        toSaveCollection.Add(newItem);
                    }
                }

                // Stored before the confirmation, so answering no keeps the updated targets; a
                // later Ok recomputes from this list, which still matches because source dates are
                // never altered.
                this.DefectExpirationDateChangeItemListToSave = toSaveCollection;


                if (IsDebugMode)
                {
                    LogUtil.AddLog($"Change-After" + DefectExpirationDateChangeItemListToSave.Select(i => new { i.FromDefectExpirationDate, i.ToDefectExpirationDate }).AggregatedPrint());

                }

                // Nothing is sent unless the user confirms the save.
                var resDialog = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
                Console.WriteLine($"확인메시지 결과={resDialog}");

                if (resDialog == DialogReturnType.YES)
                {
                    string errorLog = null;

                    var noChangedCount = DefectExpirationDateChangeItemListToSave.Count();
                    var changedCount = DefectExpirationDateChangeItemListToSave.Count(i => i.IsChanged);

                    // The callback writes errorLog, which is checked only after the whole progress
                    // action has been awaited.
                    await this.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                        progress?.Report($"{Res.common_Begin}");

                        if (IsDebugMode == true)
                        {
                            await Task.Delay(1000);
                        }

                        // Every item goes to the server in one bulk update, including those whose
                        // IsChanged stays false.
                        var response = await MainVM.DataQueryDefectExpirationDateChange(DefectExpirationDateChangeItemListToSave, null, null, SetType.BULK_UPDATE);

                        var resultQuery = response.QueryResult;
                        if (resultQuery.IsSuccess)
                        {
                            var successList = response.ResultData.SuccessList;
                            var failList = response.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            // A partial failure only warns; the reload message is still sent and
                            // the dialog can still finish.
                            if (failList.Any())
                            {
                                DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}");
                            }

                            // Asks the two listed menus to reload their data, naming this dialog's
                            // menu as the source.
                            var message = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>() { MenuType.설치현황상세내역, MenuType.원격단말기자산관리 }.Distinct().ToList(), MenuType.하자만료일변경_단말기);
                            MessagingService.SendMessage(message);
                        }
                        else
                        {
                            errorLog = response.ErrorLog;

                            // With no server log, the message is built from the result code,
                            // display error code and reason; otherwise those details are appended
                            // after a separator line.
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {resultQuery.ResultCode}({Res.common_ErrorCode}: {resultQuery.ResultErrorCodeDisplay})\r\n- {resultQuery.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {resultQuery.ResultCode}({Res.common_ErrorCode}: {resultQuery.ResultErrorCodeDisplay})\r\n- {resultQuery.Reason}";
                            }
                        }

                        progress?.Report($"{Res.common_End}");
                    }, Res.common_OnQuery);

                    // A failed query keeps the dialog open after showing the error; only a
                    // successful query hands off to base.Ok.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }
                    else
                    {
                        base.Ok(obj);

                    }
                }
            }
            catch (Exception ee)
            {
                LogUtil.AddLog($"{ee.GetType()}\r\n{ee.Message}\r\n{ee.StackTrace}", LogType.ERROR);
                this.LogStr = "";
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
            }
        }
        public override void Cancel(object obj)
        {
            // Closes only when the user confirms leaving without saving; any other answer leaves
            // the dialog and its edits in place.
            var resDialog = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
            Console.WriteLine($"확인메시지 결과={resDialog}");

            if (resDialog == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base load runs outside the try, so exceptions from it are not caught here.
            await base.LoadAsync(loadParam, caller);

            try
            {
                this.IsBusy = true;
                var cancellationTokenSource = new CancellationTokenSource();
                var processingAfterTime = DateTime.Now;

                // Only an item sequence is accepted; anything else, including null, sets LogStr
                // and is reported just below.
                if (loadParam is IEnumerable<DefectExpirationDateChangeItem> itemList)
                {
                    // 저장 원본 리스트 보관 (중복허용으로 리스트 구조 유지 / 인덱스 유지 X - 인덱스는 저장전에 재정렬)
                    this.DefectExpirationDateChangeItemListToSave = itemList.OrderBy(i => i.FromDefectExpirationDate).ToList();

                    if (IsDebugMode)
                    {
                        LogUtil.AddLog($"Change-Before" + DefectExpirationDateChangeItemListToSave.Select(i => new { i.FromDefectExpirationDate, i.ToDefectExpirationDate }).AggregatedPrint());
                    }

                    // One summary row per source day: the key as yyyy-MM-dd text, the day itself,
                    // the current default target date and the number of items on that day.
                    // itemList is enumerated here a second time.
                    this.DefectExpirationDateChangeItemList = itemList
                        .GroupBy(i => i.FromDefectExpirationDate.Date)
                        .Select(g => { return new DefectExpirationDateChangeItem(g.Key.ToString("yyyy-MM-dd"), g.Key, this.DefectExpirationDate, g.Count(), null, false, false, null, null, true, false); })
                        .OrderBy(i => i.FromDefectExpirationDate)
                        .ToList();

                    // Selects the earliest day, or null when the list is empty.
                    this.DefectExpirationDateChangeItemSelected = this.DefectExpirationDateChangeItemList.FirstOrDefault();
                }
                else
                {
                    this.LogStr = $"{nameof(loadParam)} type mismatch: {loadParam}";
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ee)
            {
                LogUtil.AddLog($"{ee.GetType()}\r\n{ee.Message}\r\n{ee.StackTrace}", LogType.ERROR);
                this.IsBusy = false;
            }
            finally
            {
                this.LogStr = "";
                this.IsBusy = false;
                this.LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloads with the stored LoadParam, ignoring the argument passed in.
            await base.ReLoadAsync(this.LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // 복수번 호출 시 Safe DI
            MessagingService = MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            // Dispose runs before the base teardown.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // Clears only the display list and selection, and only once; the save list is left as
            // is, and base.Dispose is always called.
            if (!disposedValue)
            {
                if (disposing)
                {
                    DefectExpirationDateChangeItemList = null;
                    DefectExpirationDateChangeItemSelected = null;
                }
            }

            // base codes
            base.Dispose(disposing);
        }
    }
}
