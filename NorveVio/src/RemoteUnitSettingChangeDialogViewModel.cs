/*
 * Drives a dialog that changes the settings of an existing remote-unit upload batch in one go.
 * LoadAsync receives the chosen upload history and stores it in UploadHistory. It then copies the
 * history's company, comm type, protocol, charge, period and dates into the RegistParameter
 * selections that the dialog binds to. Ok checks those selections and asks for confirmation, then
 * writes them back onto a DTO built from the history through UploadDataChange and hands it to
 * QueryAsync. QueryAsync sends it through MainVM and closes the dialog on success, while
 * OnDBFileSelected stores an optional .db file's bytes, path and name on RegistParameter for the
 * same request.
 */
using CommunityToolkit.Mvvm.Input;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using PellaRen;

using ObvoTo;
using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// LoadAsync must run with a SuyonggaTotalInfoDtoViewModel before Ok, because Ok builds its DTO
    /// from UploadHistory.
    /// </summary>
    public class RemoteUnitSettingChangeDialogViewModel : DialogViewModel
    {
        /// <summary>
        /// These backing fields are marked default! and stay null until assigned: RegistParameter
        /// is set in the constructor, and the other two are set only in LoadAsync.
        /// </summary>
        private NewRemoteUnitRegistParameterDtoViewModel _registParameter = default!;
        private SuyonggaTotalInfoDtoViewModel _uploadHistory = default!;
        private string _subTitle = default!;

        /// <summary>
        /// Builds the parameter view model with this dialog as its parent and takes the shared main
        /// view model, whose company-type list and query method Ok and QueryAsync depend on.
        /// </summary>
        public RemoteUnitSettingChangeDialogViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "단말기일괄설정변경 VM";

            MainVM = ViewModelMain.Instance;

            RegistParameter = new NewRemoteUnitRegistParameterDtoViewModel(this);
        }

        public ViewModelMain MainVM { get; init; }
        /// <summary>
        /// Holds both the editable selections bound to the dialog and the attached DB file data;
        /// SetProperty raises change notification if the instance is replaced.
        /// </summary>
        public NewRemoteUnitRegistParameterDtoViewModel RegistParameter //등록 파라메터
        {
            get => _registParameter;
            set => SetProperty(ref _registParameter, value);
        }
        /// <summary>
        /// The history row passed into LoadAsync; Ok builds the outgoing DTO from its
        /// RemoteUnitUploadInfo, so the change applies to that existing upload.
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel UploadHistory
        {
            get => _uploadHistory;
            set => SetProperty(ref _uploadHistory, value);
        }
        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }
        private RelayCommand<object> _dbFileSelectedCommand = null!;
        /// <summary>
        /// Created on first read and then cached, with CanDBFileSelected as its can-execute check,
        /// which returns true.
        /// </summary>
        public ICommand DBFileSelectedCommand => _dbFileSelectedCommand ?? (_dbFileSelectedCommand = new RelayCommand<object>(OnDBFileSelected, CanDBFileSelected));
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with a toast: zero registered
        /// count, each required selection, the contract date range, then a matching company-type
        /// row. Only after all of them pass is the user asked to confirm. Exceptions are logged,
        /// not rethrown.
        /// </summary>
        public override async void Ok(object obj)
        {
            try
            {
                // A batch with zero registered units is refused before any selection is looked at.
                if (RegistParameter.RmunitUploadRegisterCount == 0)
                {
                    Overlay.ToastAsync("등록건수가 0인 항목은 설정을 변경할 수 없습니다.", NotiLevel.IMPORTANT);
                    return;
                }
                // 필수 입력값 체크
                if (RegistParameter.SelectedCompany == null)
                {
                    Overlay.ToastAsync("단말기업체 미선택", NotiLevel.IMPORTANT);
                    return;
                }
                if (RegistParameter.SelectedComtype == null)
                {
                    Overlay.ToastAsync("통신타입 미선택", NotiLevel.IMPORTANT);
                    return;
                }
                if (RegistParameter.SelectedProtocolType == null)
                {
                    Overlay.ToastAsync("프로토콜 미선택", NotiLevel.IMPORTANT);
                    return;
                }
                if (RegistParameter.SelectedCommCharge == null)
                {
                    Overlay.ToastAsync("단가품목 미선택", NotiLevel.IMPORTANT);
                    return;
                }
                // 약정기간 체크
                if (RegistParameter.DateTimeRangeCheck == false)
                {
                    Overlay.ToastAsync("약정기간 선택이 잘못되었습니다.", NotiLevel.IMPORTANT);
                    return;
                }


                // 선택된 업체정보 확인
                var companyInfo = MainVM.AllCompanyTypeInfoList.Where(c => c.CompanyId == RegistParameter.SelectedCompany.Payload.CompanyId
                                                                        && c.IspCommType == RegistParameter.SelectedComtype.Payload.IspCommType
                                                                        && c.ProtocolType == RegistParameter.SelectedProtocolType.ProtocolType);
                // A row must match company id, comm type and protocol all at once; for example,
                // the right company and comm type with a different protocol yields no row, and the
                // change stops here.
                if (companyInfo.IsNullOrEmpty())
                {
                    Overlay.ToastAsync("업체타입 정보가 없습니다." + $"\n통신/프로토콜 타입을 확인해주세요", NotiLevel.IMPORTANT);
                    return;
                }
                // 일괄 설정 변경 데이터 확인
                var resultMsg = "단말기업로드 정보를 일괄 변경하시겠습니까?";
                // Nothing is sent unless the user answers YES; any other answer ends Ok with the
                // dialog still open.
                var res = DialogManager.Confirm(Overlay, resultMsg);
                if (res == DialogReturnType.YES)
                {
                    // The old CompanyTypeId is read before UploadDataChange overwrites it on the
                    // same DTO, so the old and new company types can be compared.
                    var rmUploadinfo = UploadHistory.RemoteUnitUploadInfo.ToDtoType();
                    var prevCompanyTypeId = rmUploadinfo.CompanyTypeId;
                    rmUploadinfo = UploadDataChange(rmUploadinfo, RegistParameter);

                    // 암호화 통신 시 DB파일 선택하지 않았을 경우 경고문 출력
                    if (prevCompanyTypeId != companyInfo.FirstOrDefault().CompanyTypeId)
                    {
                        // All three must hold: the encrypted protocol is chosen, DB file upload is
                        // enabled, and no file has been selected. Declining the second prompt
                        // returns without sending.
                        if (RegistParameter.SelectedProtocolType.ProtocolType == ProtocolType.레오테크_암호화_v1_5
                            && RegistParameter.IsUseDBfileUpload == true
                            && RegistParameter.IsDBfileSelect == false)
                        {
                            string msg = "암호화 프로토콜을 선택 하셨습니다.\n추가적인 복호화 DB파일 없이 변경 하시겠습니까?";
                            var reVal = DialogManager.Confirm(Overlay, msg);
                            if (reVal != DialogReturnType.YES)
                            {
                                return;
                            }
                        }
                    }

                    // The delivery method is set here rather than in UploadDataChange. The DTO is
                    // then awaited through QueryAsync.
                    rmUploadinfo.DeliveryMethod = RegistParameter.SelectedDeliveryType;//배달방식
                    await QueryAsync(rmUploadinfo);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }

        }
        /// <summary>
        /// Overwrites display, interval, company type, contract, charge and defect expiration
        /// fields on the given DTO in place, then stamps the update time and user and returns the
        /// same instance. Dates become yyyyMMdd text: eight digits, with the year first and the
        /// month and day zero-padded. The update stamp adds hours, minutes and seconds, for
        /// fourteen digits. CompanyTypeId comes from the selected protocol entry.
        /// </summary>
        private RmUnitUploadInfo UploadDataChange(RmUnitUploadInfo info, NewRemoteUnitRegistParameterDtoViewModel param)
        {
            info.DisplayType = RegistParameter.SelectedDisplayType;
            info.CommInterval = RegistParameter.SelectedPeriod;
            info.CompanyTypeId = RegistParameter.SelectedProtocolType.CompanyTypeId;
            info.ContractStartDt = RegistParameter.StartDate.ToString("yyyyMMdd");
            info.ContractEndDt = RegistParameter.EndDate.ToString("yyyyMMdd");
            info.CommChargeId = RegistParameter.SelectedCommCharge.CommChargeId;
            info.DefectExpirationDt = RegistParameter.ExpiredDate.ToString("yyyyMMdd");
            info.LastUpdateDt = DateTime.Now.ToString("yyyyMMddHHmmss");
            info.LastUpdateUser = App.Current.CommunicationService.UserID;
            info.LastUpdateUserSeqId = MainVM.AppConfig.UserInfo.UserSeqId;
            return info;
        }
        /// <summary>
        /// Adds nothing to the base cancel behaviour.
        /// </summary>
        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }
        private bool CanDBFileSelected(object obj)
        {
            return true;
        }
        /// <summary>
        /// Accepts a file only when the encrypted protocol is selected. It reads the whole file
        /// into DBFileData and records its full path and name. A blank or missing path clears
        /// IsDBfileSelect, so Ok's warning check treats the file as absent.
        /// </summary>
        private async void OnDBFileSelected(object obj)// 복호화 DB 파일 선택
        {
            try
            {
                if (!CanDBFileSelected(obj))
                    return;

                LogUtil.AddLog($"DB파일 선택 : obj={obj}", LogType.INFO, LogSrcType.PC);

                if (RegistParameter.SelectedProtocolType.ProtocolType != ProtocolType.레오테크_암호화_v1_5)
                {
                    DialogManager.Alert("프로토콜이 올바르지 않습니다.");
                    return;
                }

                var desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // The picker opens on the user's desktop, filtered to .db files; an empty result
                // means nothing was chosen, and the method returns with the state unchanged.
                var paths = UtilUI.OpenFileDialog(Res.common_SelectFile, desktopPath, "db|*.db");//파일 선택
                if (paths.IsNullOrEmpty()) return;//파일 선택 안 했으면 리턴

                // Only the first returned path is used.
                string path = paths.FirstOrDefault();
                if (string.IsNullOrWhiteSpace(path))
                {   // 선택된 파일 경로가 비어있는 경우
                    LogStr = Res.common_NullOrEmptyValue ?? "";
                    DialogManager.Alert(LogStr);
                    RegistParameter.IsDBfileSelect = false;
                    return;
                }
                if (!File.Exists(path))
                {
                    LogStr = Res.common_FileNotExists ?? "";
                    DialogManager.Alert(LogStr);
                    RegistParameter.IsDBfileSelect = false;
                    return;
                }
                var data = UtilExcel.FileToByteArray(path);
                RegistParameter.DBFileData = data;
                RegistParameter.UpLoadDBFilePath = paths.First();
                RegistParameter.UpLoadDBFileName = paths.First().Split('\\').Last();
                RegistParameter.IsDBfileSelect = true;

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// Does nothing beyond the base load unless loadParam is a SuyonggaTotalInfoDtoViewModel.
        /// Each list selection is the first item whose id or type matches the history, or null when
        /// none matches, which Ok's required-field checks then catch.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
            if (loadParam is SuyonggaTotalInfoDtoViewModel uploadHistory)
            {
                UploadHistory = uploadHistory;

                RegistParameter.SelectedCompany = RegistParameter.CompanyList.Where(c => c.Payload.CompanyId == UploadHistory.CompanyInfoDtoInfo.CompanyId).FirstOrDefault();
                RegistParameter.SelectedDeliveryType = UploadHistory.RemoteUnitUploadInfo.DeliveryMethod;
                RegistParameter.SelectedDisplayType = UploadHistory.RemoteUnitUploadInfo.DisplayType;
                RegistParameter.SelectedComtype = RegistParameter.CommtypeList.Where(c => c.Payload.IspCommType == UploadHistory.CompanyTypeDtoInfo.IspCommType).FirstOrDefault();
                RegistParameter.SelectedProtocolType = RegistParameter.ProtocolList.Where(c => c.ProtocolType == UploadHistory.CompanyTypeDtoInfo.ProtocolType).FirstOrDefault();
                RegistParameter.SelectedPeriod = UploadHistory.RemoteUnitUploadInfo.CommInterval;
                RegistParameter.SelectedCommCharge = RegistParameter.CommChargeModelInfoList.Where(c => c.CommChargeId == UploadHistory.RemoteUnitUploadInfo.CommChargeId).FirstOrDefault();
                // ParseExact throws unless the stored contract dates are exactly in yyyyMMdd form,
                // and nothing here catches it, so the exception leaves LoadAsync.
                RegistParameter.StartDate = DateTime.ParseExact(UploadHistory.RemoteUnitUploadInfo.ContractStartDate, "yyyyMMdd",null);
                RegistParameter.EndDate = DateTime.ParseExact(UploadHistory.RemoteUnitUploadInfo.ContractEndDate, "yyyyMMdd", null);
                RegistParameter.RmunitUploadRegisterCount = uploadHistory.RmunitUploadRegisterCount;

                // Unlike the contract dates, a missing or malformed defect expiration date is
                // tolerated. It falls back to today plus DefectExpirationYear years, for example
                // today plus 3 years when that value is 3, and ExpiredDate starts equal to it.
                RegistParameter.FixExpiredDate = DateTime.TryParseExact(
                    UploadHistory.RemoteUnitUploadInfo.DefectExpirationDate,
                    "yyyyMMdd",
                    null,
                    System.Globalization.DateTimeStyles.None,
                    out var expirationDate) ? expirationDate : DateTime.Today.AddYears(RegistParameter.DefectExpirationYear);
                RegistParameter.ExpiredDate = RegistParameter.FixExpiredDate;

                // Joins the save time as yyyy-MM-dd HH:mm, the company name and the saving user's
                // name in parentheses.
                SubTitle = $"{UploadHistory?.RemoteUnitUploadInfo.SaveTime.ToString("yyyy-MM-dd HH:mm")} {UploadHistory?.CompanyInfoDtoInfo.CompanyName} ({UploadHistory?.SaveUserInfo.UserName})";

                // A stored DB file name marks a file as already selected, so Ok does not warn
                // about a missing file, even though DBFileData is not loaded here.
                if (!UploadHistory.RemoteUnitUploadInfo.UploadDbFileName.IsNullOrEmpty())
                {
                    RegistParameter.IsDBfileSelect = true;
                    RegistParameter.UpLoadDBFileName = UploadHistory.RemoteUnitUploadInfo.UploadDbFileName;
                }
            }
        }
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // After the base setup, the messaging service is switched to the shared
            // MessagingManager instance, which QueryAsync uses to request a reload.
            base.MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// Sets IsBusy and runs the request inside RunActionInProgressAsync with a progress
        /// caption. On success it broadcasts a reload request for the remote-unit asset menu and
        /// closes the dialog through base.Ok. On failure it builds an error text from the query's
        /// log and result, then shows it in an alert. LogStr and IsBusy are reset in finally in
        /// every case.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            string? errorLog = null;
            string? errorLog2 = null;

            try
            {
                IsBusy = true;
                await RunActionInProgressAsync(async (progress) =>
                {
                    // Any other parameter type is ignored, with no request and no alert.
                    if (loadParam is RmUnitUploadInfo rmUploadinfo)
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: " +
                            $" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC);

                        progress?.Report($"단말기 일괄 설정변경");
                        // The DTO and the current RegistParameter are passed on together, with
                        // false given as the third argument.
                        var queryResult = await MainVM.DataQueryRemoteUnitSettingChange(rmUploadinfo,RegistParameter,false);
                        var result = queryResult.QueryResult;
                        if (result.IsSuccess)
                        {
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>((List<MenuType>)[MenuType.원격단말기자산관리]));
                            base.Ok(null!);
                        }
                        else
                        {
                            errorLog = queryResult.ErrorLog;
                            // With no log text from the query, the message is just the result
                            // code, error code display and reason. Otherwise those lines are
                            // appended after a dashed separator.
                            if (String.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                errorLog += $"\r\n---------------\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogStr = errorLog ?? ""; ;
                        }
                        if (!string.IsNullOrWhiteSpace(LogStr))
                            LogStr += "\r\n" + errorLog2;
                        else
                            LogStr = errorLog2 ?? "";

                        if (!string.IsNullOrWhiteSpace(LogStr))
                        {
                            DialogManager.Alert(Overlay, LogStr);
                        }
                        // The end caption is reported after any alert has been shown.
                        progress?.Report($"{Res.common_End}" ?? ""); // 100%
                    }
                }, Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

    }
}
