/*
 * Takes a pasted communication message or metering payload, checks it against a chosen
 * communication type and protocol type, and runs it through the main view model's query to get a
 * parse result that the dialog shows, copies and exports to Excel. The constructor fills both type
 * lists from the main customer tree and preselects the first entry of each. OnConDataVerification
 * checks the selections and the input length, then calls QueryAsync. On success QueryAsync
 * replaces the result view model; on failure it builds error text in LogStr and shows it. Export
 * works only once that result holds a ParseResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using ObvoTo;
using DorleZo;

using CommunityToolkit.Mvvm.Input;

using static DorleZo.DialogManager;

namespace NorveVio
{
    public class OriginalCommunicationVerificationUtilViewModel : DialogViewModel
    {
        IspCommType _selectedIspCommTypes;
        ProtocolType _selectedProotocolTypes;
        TextContentsInputViewModel _contentsVM;

        OriginalCommunicationVerificationUtilDtoViewModel _originalCommunicationVerificationUtilDtoVM;

        RelayCommand<object> _communicationGuideDocumentDownCommand;
        RelayCommand<object> _conDataVerificationCommand;
        RelayCommand<object> _originConDataCopyCommand;
        RelayCommand<object> _excelExportCommand;

        /// <summary>
        /// Both lists start empty rather than null, so bindings can enumerate them before the
        /// constructor assigns the real lists.
        /// </summary>
        IEnumerable<IspCommType> _ispCommTypes = Enumerable.Empty<IspCommType>();
        IEnumerable<ProtocolType> _protocolTypes = Enumerable.Empty<ProtocolType>();
        string _conText = string.Empty;

        public OriginalCommunicationVerificationUtilViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신원본 검증유틸  VM";

            // The dialog title comes from the display attribute of this menu's enum value, not
            // from a literal.
            TitleText = UtilExtensions.GetDisplayAttributeInfo(MenuType.통신원본검증유틸);

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            if (ContentsVM == null)
            {
                // The input box view model gets this dialog as its parent.
                ContentsVM = new TextContentsInputViewModel(parentViewModel: this);
            }
            ContentsVM.ContentsLabel = "통신전문 or 검침 Payload";
            // Equal minimum and maximum heights give the input box a fixed 120 height, so it
            // neither grows nor shrinks with its text.
            ContentsVM.ContentsMinHeight = 120;
            ContentsVM.ContentsMaxHeight = 120;

            // This starts as an empty result holder parented to this dialog; each successful
            // QueryAsync replaces it with the returned one.
            OriginalCommunicationVerificationUtilDtoVM = new OriginalCommunicationVerificationUtilDtoViewModel(this);

            // Takes the grandchildren of the by-comm-type node, because its direct children are
            // only grouping nodes. Cast throws InvalidCastException if any grandchild is not a
            // TreeViewItemByIspCommTypeInfoViewModel.
            var treeViewItemByIspCommTypeInfoViewModels = MainVM.HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems)
                .Cast<TreeViewItemByIspCommTypeInfoViewModel>().Distinct();

            // Distinct on the enum values lists each type once. For example, three customers on
            // the same comm type give one entry. With no tree items, FirstOrDefault selects the
            // enum's default value.
            IspCommTypes = treeViewItemByIspCommTypeInfoViewModels.Select(c => c.Payload.IspCommType).ToList().Distinct().ToList();
            SelectedIspCommTypes = IspCommTypes.FirstOrDefault();

            var treeViewItemByProtocolTypeInfoViewModels = MainVM.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems)
                .Cast<TreeViewItemByProtocolTypeInfoViewModel>().Distinct();

            // Unlike the comm-type list, no final ToList is applied, so this stays a deferred
            // Distinct over the materialized list and is re-evaluated each time it is enumerated.
            ProotocolTypes = treeViewItemByProtocolTypeInfoViewModels.Select(c => c.Payload.ProtocolType).ToList().Distinct();
            SelectedProotocolTypes = ProotocolTypes.FirstOrDefault();
        }

        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Only the 고객사 authority target hides the button. Every other AuthorityTarget value shows
        /// it.
        /// </summary>
        public bool IsUseAuthorityTargetButton
        {
            get
            {
                if (MainVM.AppConfig.AuthorityTarget == AuthorityTarget.고객사)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public IEnumerable<IspCommType> IspCommTypes { get => _ispCommTypes; set => SetProperty(ref _ispCommTypes, value); }
        public IspCommType SelectedIspCommTypes { get => _selectedIspCommTypes; set => SetProperty(ref _selectedIspCommTypes, value); }

        public IEnumerable<ProtocolType> ProotocolTypes { get => _protocolTypes; set => SetProperty(ref _protocolTypes, value); }
        public ProtocolType SelectedProotocolTypes { get => _selectedProotocolTypes; set => SetProperty(ref _selectedProotocolTypes, value); }

        public string ConText { get => _conText; set => SetProperty(ref _conText, value); }
        public TextContentsInputViewModel ContentsVM { get => _contentsVM; set => SetProperty(ref _contentsVM, value); }

        public OriginalCommunicationVerificationUtilDtoViewModel OriginalCommunicationVerificationUtilDtoVM { get => _originalCommunicationVerificationUtilDtoVM; set => SetProperty(ref _originalCommunicationVerificationUtilDtoVM, value); }

        /// <summary>
        /// Each command is built on first access and cached in its field, so bindings keep getting
        /// the same instance.
        /// </summary>
        public ICommand CommunicationGuideDocumentDownCommand => _communicationGuideDocumentDownCommand ?? (_communicationGuideDocumentDownCommand = new RelayCommand<object>(OnCommunicationGuideDocumentDown));
        public ICommand ConDataVerificationCommand => _conDataVerificationCommand ?? (_conDataVerificationCommand = new RelayCommand<object>(OnConDataVerification));
        public ICommand OriginConDataCopyCommand => _originConDataCopyCommand ?? (_originConDataCopyCommand = new RelayCommand<object>(OnOriginConDataCopy));
        /// <summary>
        /// CanExcelExport always returns true, so the button stays enabled. The real gate is the
        /// ParseResult null check inside OnExcelExport.
        /// </summary>
        public ICommand ExcelExportCommand => _excelExportCommand ?? (_excelExportCommand = new RelayCommand<object>(OnExcelExport, CanExcelExport));

        /// <summary>
        /// Only shows a toast for now; the method contains no await.
        /// </summary>
        public async void OnCommunicationGuideDocumentDown(object obj)
        {
            try
            {
                Overlay.ToastAsync("준비중입니다.");
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                IsBusy = false;
                return;
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: comm type, protocol type, then
        /// presence and length of the content. The query runs only when all of them pass.
        /// </summary>
        public async void OnConDataVerification(object obj)
        {
            try
            {
                if (SelectedIspCommTypes == IspCommType.NONE)
                {
                    DialogManager.Alert(Overlay, "통신타입 미선택");
                    return;
                }

                if (SelectedProotocolTypes == ProtocolType.NONE)
                {
                    DialogManager.Alert(Overlay, "프로토콜 타입 미선택");
                    return;
                }

                // Both bounds are inclusive. With a maximum of 100, a length of 101 is rejected
                // and a length of exactly 100 passes.
                if (ContentsVM.IsContentsExists)
                {
                    if (ContentsVM.ContentsMaxLength < ContentsVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsVM.ContentsMaxLength}");
                        return;
                    }
                    if (ContentsVM.ContentsMinLength > ContentsVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsVM.ContentsMinLength}");
                        return;
                    }

                    // QueryAsync catches its own exceptions, so a failed query does not reach this
                    // catch block.
                    await QueryAsync(null);
                }
                else
                {
                    Overlay.ToastAsync("통신전문 미입력");
                }

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                IsBusy = false;
                return;
            }
        }

        /// <summary>
        /// Acts only when the command parameter is a result view model. The copied text is its
        /// ParseResult's ErrMsg, or null when there is no ParseResult.
        /// </summary>
        public async void OnOriginConDataCopy(object obj)
        {
            try
            {
                if (obj is OriginalCommunicationVerificationUtilDtoViewModel item)
                {
                    UtilUI.SetClipboardText(item.ParseResult?.ErrMsg);

                    (ParentViewModel as IOverlay).ToastAsync("복사되었습니다.");
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        private bool CanExcelExport(object obj) => true;
        private async void OnExcelExport(object obj)
        {
            try
            {
                // The guard is always true because CanExcelExport returns true unconditionally.
                if (!CanExcelExport(obj)) { return; }

                LogUtil.AddLog($"{Res.common_Excel} 내보내기: obj={obj}");

                // Nothing is exported until a query has produced a parse result.
                if (OriginalCommunicationVerificationUtilDtoVM.ParseResult == null)
                {
                    return;
                }

                // IsBusy is set before the save dialog opens, so the cancel path below has to
                // clear it itself.
                IsBusy = true;
                var filepath = ObvoTo.UtilExcel.OpenExcelSaveDialog("통신시험");
                // A cancelled save dialog gives an empty path; the export then stops and IsBusy is
                // reset.
                if (string.IsNullOrEmpty(filepath))
                {
                    IsBusy = false;
                    return;
                }

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.DEBUG);

                    progress?.Report($"{Res.common_Excel}: {Res.common_Begin}");

                    // The row loop runs in Task.Run off the calling thread. Each parse item
                    // becomes one dictionary whose columns FixColumnAdd fills for this menu type.
                    var data = new List<Dictionary<string, string>>();
                    await Task.Run(() =>
                    {
                        foreach (var item in OriginalCommunicationVerificationUtilDtoVM.ParseResult.ParseItemList)
                        {
                            var pair = new Dictionary<string, string>();

                            ExcelConvertManager.FixColumnAdd(MenuType.통신원본검증유틸, pair, item);

                            data.Add(pair);
                        }
                    });
                    // The DataTable is built only after the awaited loop has finished, so every
                    // row is already in the data list. It is then written to the chosen file on a
                    // sheet with the same name as the save dialog's default.
                    DataTable dataTable = ObvoTo.UtilExcel.ConvertToDataTable(data);
                    ObvoTo.UtilExcel.PagingExcelExport(filepath, "통신시험", null, dataTable);

                    progress?.Report($"{Res.common_Excel}: {Res.common_End}");
                });
                IsBusy = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// These lifecycle overrides only forward to the base class, except InitMessaging.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Messaging is set to the shared MessagingManager singleton after base setup has run.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }

        /// <summary>
        /// Runs inside RunActionInProgressAsync with a querying label and reports its progress
        /// through that helper. The outcome ends up either in
        /// OriginalCommunicationVerificationUtilDtoVM or in LogStr.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LanvoRix.LogType.DEBUG);

                    progress?.Report($"원본검증 유틸");

                    // Sends the two selected types and the raw input text exactly as entered.
                    var qryResult = await MainVM.DataQueryOriginalCommunicationVerificationUtil(SelectedIspCommTypes, SelectedProotocolTypes, ContentsVM.Contents) ;

                    if (qryResult.QueryResult.IsSuccess == true)
                    {
                        // The parent-less instance is replaced at once by ResultData, so after
                        // success the property holds the returned view model.
                        OriginalCommunicationVerificationUtilDtoVM = new OriginalCommunicationVerificationUtilDtoViewModel(null);
                        OriginalCommunicationVerificationUtilDtoVM = qryResult.ResultData;
                    }
                    else
                    {
                        // The error text starts from the query's ErrorLog, then adds the result
                        // code, error-code display and reason. A dashed separator line goes before
                        // them only when ErrorLog had text, so a blank ErrorLog gives just a
                        // leading line break.
                        LogStr = qryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = $"{LogStr}\r\n- {qryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {qryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {qryResult.QueryResult.Reason}";
                        }
                        else
                        {
                            LogStr = $"{LogStr}\r\n---------------\r\n- {qryResult.QueryResult.ResultCode}({Res.common_ErrorCode}: {qryResult.QueryResult.ResultErrorCodeDisplay})\r\n- {qryResult.QueryResult.Reason}";
                        }
                    }
                }, $"{Res.common_OnQuery}");

                // LogStr is non-empty here after a failed query, so the error is both logged and
                // shown in an alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LanvoRix.LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // The finally block clears LogStr and IsBusy on every path. The next query
                // therefore starts without earlier error text, and the busy state never stays on
                // after an exception.
                LogStr = "";
                IsBusy = false;
            }
        }
    }
}
