/*
 * Backs a dialog that registers, views or edits one company record and its manager contact
 * details, and that can re-activate an inactive company. LoadAsync receives a tuple of query
 * parameters and edit mode; in MODIFY or VIEW mode it calls QueryAsync, which fetches the record
 * and copies its fields into the bound properties. Ok trims and checks each field in a fixed
 * order. After the user confirms, it copies the values onto SystemConfigItemByCompanyInfo, stamps
 * audit data and saves as INSERT or UPDATE. Reload messages that target the register/edit menu
 * trigger ReLoadAsync until Destroyed unregisters the handler.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static LanvoRix.UtilExtensions;

namespace NorveVio
{
    /// <summary>
    /// Dialog view model whose bound properties hold the editable form state.
    /// SystemConfigItemByCompanyInfo is the DTO that is loaded from and saved to the data layer.
    /// </summary>
    public class SystemConfigManagementCompanyRegisterViewModel : DialogViewModel
    {
        /// <summary>
        /// Taken from ViewModelMain.Instance in the constructor; it supplies AppConfig, the agency
        /// code list and the data query methods used for fetch, save and activation.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Logged-in user read from AppConfig at construction; Ok passes its UserID, UserSeqId and
        /// the object itself to UpdateBaseDmlData before saving.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        private EditModeType _editMode = EditModeType.NEW;
        /// <summary>
        /// Title and button text change only when SetProperty reports a real change. MODIFY gives
        /// an edit-suffixed title and a Save button, VIEW gives a plain title and a Modify button,
        /// and anything else gives a plain title and Save. Because the field starts as NEW, setting
        /// NEW again changes nothing, so the constructor sets TitleText itself. Ok saves with
        /// UPDATE only when this is MODIFY; every other mode saves with INSERT.
        /// </summary>
        public EditModeType EditMode { get => _editMode; set { if (SetProperty(ref _editMode, value))
                {
                    if(_editMode == EditModeType.MODIFY)
                    {
                        TitleText = $"업체 관리 ({Res.common_Edit})";
                        OkContents = Res.common_Save;
                    }
                    else if(_editMode == EditModeType.VIEW)
                    {
                        TitleText = $"업체 관리";
                        OkContents = Res.common_Modify;
                    }
                    else
                    {
                        TitleText = $"업체 관리";
                        OkContents = Res.common_Save;
                    }
                } } }

        /// <summary>
        /// Assigned by LoadAsync from the load parameter. The device type, user name and phone
        /// setters write into it only while it is non-null, and QueryAsync sends it to the fetch
        /// call.
        /// </summary>
        private SystemConfigQueryParameterDtoViewModel _queryParameterVM;
        public SystemConfigQueryParameterDtoViewModel QueryParameterVM { get => _queryParameterVM; set => SetProperty(ref _queryParameterVM, value); }

        /// <summary>
        /// Starts as an empty DTO from the constructor, which is the NEW case. QueryAsync replaces
        /// it with the fetched record, Ok writes the form values into it before saving, and
        /// CanResetInActiveStatus reads its IsUse.
        /// </summary>
        private CompanyInfoDtoViewModel _systemConfigItemByCompanyInfo;
        public CompanyInfoDtoViewModel SystemConfigItemByCompanyInfo { get => _systemConfigItemByCompanyInfo; set => SetProperty(ref _systemConfigItemByCompanyInfo, value); }

        /// <summary>
        /// Filtered enum values shown for selection; filled once in the constructor.
        /// </summary>
        private IEnumerable<DeviceType> _deviceTypeList;
        public IEnumerable<DeviceType> DeviceTypeList { get => _deviceTypeList; set => SetProperty(ref _deviceTypeList, value); }

        private DeviceType _deviceTypeSelected = DeviceType.NONE;
        /// <summary>
        /// On a real change, copies the selection into QueryParameterVM.DeviceType and its integer
        /// value into SearchInt. In the constructor QueryParameterVM is still null, so only the
        /// field is set there. LoadAsync later resets SearchInt to 0.
        /// </summary>
        public DeviceType DeviceTypeSelected { get => _deviceTypeSelected; set { if (SetProperty(ref _deviceTypeSelected, value))
                {
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.DeviceType = _deviceTypeSelected;
                        QueryParameterVM.SearchInt = (int)_deviceTypeSelected;
                    }
                }
            } }

        /// <summary>
        /// Required in Ok; it is trimmed first and must then be 2 to 16 characters long.
        /// </summary>
        private string _companyName;
        public string CompanyName
        {
            get => _companyName;
            set => SetProperty(ref _companyName, value);
        }

        private string _companyDesc;
        public string CompanyDesc { get => _companyDesc; set => SetProperty(ref _companyDesc, value); }

        private string _companyAddress;
        public string CompanyAddress { get => _companyAddress; set => SetProperty(ref _companyAddress, value); }

        /// <summary>
        /// Defaults to true, so a new company is saved as in use; QueryAsync overwrites it with the
        /// stored value. The reset command reads the DTO's IsUse, not this property.
        /// </summary>
        private bool _isUse = true;
        public bool IsUse { get => _isUse; set => SetProperty(ref _isUse, value); }

        /// <summary>
        /// Optional, at most 32 characters after trimming. Ok stores it into both CompanyRole and
        /// ManagerRole, and QueryAsync loads it back from ManagerRole.
        /// </summary>
        private string? _role;
        public string? Role { get => _role; set => SetProperty(ref _role, value); }

        private string? _department;
        public string? Department { get => _department; set => SetProperty(ref _department, value); }

        /// <summary>
        /// On a real change, mirrors the value into QueryParameterVM.UserName when the parameters
        /// exist; Ok requires it to be 2 to 16 characters.
        /// </summary>
        private string _userName;
        public string UserName
        {
            get => _userName;
            set
            {
                if (SetProperty(ref _userName, value))
                {
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.UserName = _userName;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrored into QueryParameterVM.PhoneNumber on change. Ok rewrites it with the formatted
        /// number, and that write is mirrored as well.
        /// </summary>
        private string? _phoneNumber;
        public string? PhoneNumber
        {
            get => _phoneNumber;
            set
            {
                if (SetProperty(ref _phoneNumber, value))
                {
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.PhoneNumber = _phoneNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrored into QueryParameterVM.CellPhoneNumber on change. Ok requires it, validates it
        /// and replaces it with the formatted value.
        /// </summary>
        private string? _cellPhoneNumber;
        public string? CellPhoneNumber
        {
            get => _cellPhoneNumber;
            set
            {
                if (SetProperty(ref _cellPhoneNumber, value))
                {
                    if (QueryParameterVM != null)
                    {
                        QueryParameterVM.CellPhoneNumber = _cellPhoneNumber;
                    }
                }
            }
        }

        /// <summary>
        /// Optional; Ok trims it and rejects values longer than 10 characters.
        /// </summary>
        private string _affiliationAuthenticationCode;
        public string AffiliationAuthenticationCode { get => _affiliationAuthenticationCode; set => SetProperty(ref _affiliationAuthenticationCode, value); }

        /// <summary>
        /// Normally driven by AgencyCodeSelected. Ok only trims it and has no required check before
        /// saving it to the DTO.
        /// </summary>
        private string _agencyCode;
        public string AgencyCode { get => _agencyCode; set => SetProperty(ref _agencyCode, value); }


        /// <summary>
        /// The first entry is the dummy placeholder added in the constructor, followed by the main
        /// view model's agency codes when that list is non-empty.
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _agencyCodeList = new ObservableCollection<CommonCodeInfoDtoViewModel>();
        public ObservableCollection<CommonCodeInfoDtoViewModel> AgencyCodeList { get => _agencyCodeList; set => SetProperty(ref _agencyCodeList, value); }

        private CommonCodeInfoDtoViewModel _agencyCodeSelected;
        /// <summary>
        /// Copies the selected item's MstCode into AgencyCode; a null selection makes AgencyCode
        /// null as well.
        /// </summary>
        public CommonCodeInfoDtoViewModel AgencyCodeSelected { get => _agencyCodeSelected; set { if (SetProperty(ref _agencyCodeSelected, value))
                { AgencyCode = _agencyCodeSelected?.MstCode;
                }
            } }


        private bool _isDuplicationCheckPassed = false;
        public bool IsDuplicationCheckPassed
        {
            get => _isDuplicationCheckPassed;
            set => SetProperty(ref _isDuplicationCheckPassed, value);
        }

        /// <summary>
        /// Limits are compared with string.Length after Trim. For example, "  ab  " becomes "ab"
        /// with length 2, which passes the company name minimum of 2, while a 17-character name
        /// fails the maximum of 16.
        /// </summary>
        private const int _companyNameMinLength = 2;
        private const int _companyNameMaxLength = 16;

        private const int _companyCommonMinLength = 0;
        private const int _companyCommonMaxLength = 32;
        
        private const int _userNameMinLength = 2;
        private const int _userNameMaxLength = 16;

        private const int _userDepartmentMinLength = 0;
        private const int _userDepartmentMaxLength = 16;

        private const int _affiliationAuthCodeMinLength = 0;
        private const int _affiliationAuthCodeMaxLength = 10;

        /// <summary>
        /// Order matters here: each list is filled before its first element is selected, so the
        /// selection setters see populated lists. QueryParameterVM stays null until LoadAsync.
        /// </summary>
        public SystemConfigManagementCompanyRegisterViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "환경설정-업체관리-등록 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = "업체 관리";

            // Leaves out NONE, 미지정 and ALL, so FirstOrDefault on the next line picks the first
            // remaining value in the order Enum.GetValues returns them.
            DeviceTypeList = Enum.GetValues<DeviceType>().Where(i => i != DeviceType.NONE && i != DeviceType.미지정 && i != DeviceType.ALL);
            DeviceTypeSelected = DeviceTypeList.FirstOrDefault();

            // Placeholder item flagged with IsDummy and shown as dashes. MstCode is not set here,
            // so selecting it copies that default into AgencyCode.
            var dummyAgencyCode = new CommonCodeInfoDtoViewModel(null)
            {
                MstType = default,
                MstIndex = default,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true,
            };
            AgencyCodeList.Add(dummyAgencyCode);
            if (!MainVM.CommonCodeByAgencyCodeList.IsNullOrEmpty())
            {
                AgencyCodeList.AddRange(MainVM.CommonCodeByAgencyCodeList);
            }
            // Selects the first entry, which is the dummy, and through the setter also sets
            // AgencyCode.
            AgencyCodeSelected = AgencyCodeList.FirstOrDefault();

            // Empty DTO for NEW mode; Ok fills it and inserts it unless QueryAsync has replaced
            // it.
            SystemConfigItemByCompanyInfo = new CompanyInfoDtoViewModel(null);
        }

        /// <summary>
        /// Built lazily on first access and cached in the field; canExecute uses the same rule that
        /// the handler rechecks on entry.
        /// </summary>
        private RelayCommand<object>? _resetInActiveStatusCommand;
        public ICommand ResetInActiveStatusCommand =>
        _resetInActiveStatusCommand ??= new RelayCommand<object>(
            execute: OnResetInActiveStatus,
            canExecute: CanResetInActiveStatus
        );

        /// <summary>
        /// True only when a DTO exists and its IsUse is false, meaning the loaded company is
        /// inactive.
        /// </summary>
        private bool CanResetInActiveStatus(object? obj)
        {
            if (SystemConfigItemByCompanyInfo == null || SystemConfigItemByCompanyInfo.IsUse)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The handler is async void, so every exception is caught and logged here rather than
        /// escaping to the caller. The flow is: recheck the rule, ask for confirmation, run the
        /// activation query under a progress display, then either alert the collected error or
        /// broadcast a reload.
        /// </summary>
        private async void OnResetInActiveStatus(object? obj)
        {
            try
            {
                if (!CanResetInActiveStatus(obj))
                {
                    return;
                }

                LogUtil.AddLog($"비활성 해제(복구): obj={obj}");

                if (SystemConfigItemByCompanyInfo.IsUse)
                {
                    DialogManager.Alert(Overlay, "이미 활성화된 업체입니다.");
                    return;
                }

                // The activation request is sent only if the user answers YES.
                var dret = DialogManager.Confirm(Overlay, $"비활성 상태를 해제(복구) 하시겠습니까?");
                Console.WriteLine($"확인메시지 결과={dret}");
                // After a successful activation, a reload is broadcast to both the company list
                // menu and this register/edit menu. This view model's own handler reacts to the
                // second target by calling ReLoadAsync.
                if (dret == DialogReturnType.YES)
                {
                    // Declared outside the lambda so the lambda can set it and the code after the
                    // await can read it.
                    String? errorLog = null;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: {$" (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})"}");
                        progress?.Report(Res.common_Begin ?? "");

                        // Holds a single ID, the one of the company currently loaded.
                        var queryTask = new List<int>
                        {
                            SystemConfigItemByCompanyInfo.CompanyId,
                        };

                        progress?.Report($"비활성 해제(복구)");
                        var dret = await MainVM.DataQueryConfigSetCompanyInfoActivation(queryTask,
                                                                                        true /* isDelete */,
                                                                                        EldaVio.SetType.PART_UPDATE /* seType */,
                                                                                        true /* isOutputLog */,
                                                                                        true /* isShowErrorMessage */);

                        // On success the counts of the success and fail lists are logged. A
                        // non-empty fail list sets errorLog, which is alerted.
                        var queryResult = dret.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            var successList = dret.ResultData.SuccessList;
                            var failList = dret.ResultData.FailList;

                            LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}");
                            if (failList.Any())
                            {
                                errorLog = $"비활성 해제(복구) 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                            }
                        }
                        else
                        {
                            // Failure path: the message is built from dret.ErrorLog plus the
                            // result code, the displayed error code and the reason.
                            errorLog = $"{dret.ErrorLog}";
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // On any collected error, the message is logged and alerted and the method
                    // returns before the reload broadcast.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    // 업체목록/업체정보 다시 갱신요청 메시지 전송
                    MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.환경설정_업체관리,
                                                                                                                      MenuType.환경설정_업체관리_등록수정}));
                }
            }
            catch (Exception dt)
            {
                // Logs the type, message and stack trace; nothing else is reset here.
                LogUtil.AddLog($"{dt.GetType()}\r\n{dt.Message}\r\n{dt.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Runs as async void. Each check alerts and returns before anything is saved, and each
        /// trimmed or formatted value is written back to its property so the form shows what will
        /// be stored.
        /// </summary>
        public override async void Ok(object? obj)
        {
            try
            {
                LogUtil.AddLog($" {OkContents}");

                // Captured before validation and confirmation, so the audit time passed to
                // UpdateBaseDmlData is the moment Ok was pressed, not when the save runs.
                var now = DateTime.Now;

                if (SystemConfigItemByCompanyInfo == null)
                {
                    DialogManager.Alert(Overlay, "업체정보 설정 객체가 없습니다!");
                    return;
                }

                // NONE and 미지정 are rejected even though the constructor's list already omits them.
                if (DeviceTypeSelected == DeviceType.NONE || DeviceTypeSelected == DeviceType.미지정)
                {
                    DialogManager.Alert(Overlay, "장비타입이 선택되지 않았습니다.");
                    return;
                }

                // A null name stays null after the conditional Trim and is then caught by the
                // whitespace check. For example, " 가나다 " becomes "가나다", whose length of 3 lies
                // within 2 to 16.
                CompanyName = CompanyName?.Trim();
                if (string.IsNullOrWhiteSpace(CompanyName))
                {
                    DialogManager.Alert(Overlay, $"업체명을 입력하세요!");
                    return;
                }
                else if (CompanyName.Length > _companyNameMaxLength)
                {
                    DialogManager.Alert(Overlay, $"업체명: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_companyNameMaxLength}");
                    return;
                }
                else if (CompanyName.Length < _companyNameMinLength)
                {
                    DialogManager.Alert(Overlay, $"업체명: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_companyNameMinLength}");
                    return;
                }

                // Optional fields skip their length checks when empty or whitespace; otherwise the
                // trimmed text may be at most 32 characters.
                CompanyDesc = CompanyDesc?.Trim();
                if (!string.IsNullOrWhiteSpace(CompanyDesc))
                {
                    if (CompanyDesc.Length > _companyCommonMaxLength)
                    {
                        DialogManager.Alert(Overlay, $"업체설명: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_companyCommonMaxLength}");
                        return;
                    }
                    else if (CompanyDesc.Length < _companyCommonMinLength)
                    {
                        DialogManager.Alert(Overlay, $"업체설명: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_companyCommonMinLength}");
                        return;
                    }
                }

                CompanyAddress = CompanyAddress?.Trim();
                if (!string.IsNullOrWhiteSpace(CompanyAddress))
                {
                    if (CompanyAddress.Length > _companyCommonMaxLength)
                    {
                        DialogManager.Alert(Overlay, $"주소: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_companyCommonMaxLength}");
                        return;
                    }
                    else if (CompanyAddress.Length < _companyCommonMinLength)
                    {
                        DialogManager.Alert(Overlay, $"주소: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_companyCommonMinLength}");
                        return;
                    }
                }

                Role = Role?.Trim();
                if (!string.IsNullOrWhiteSpace(Role))
                {
                    if (Role.Length > _companyCommonMaxLength)
                    {
                        DialogManager.Alert(Overlay, $"역할: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_companyCommonMaxLength}");
                        return;
                    }
                    else if (Role.Length < _companyCommonMinLength)
                    {
                        DialogManager.Alert(Overlay, $"역할: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_companyCommonMinLength}");
                        return;
                    }
                }

                // Optional; a department longer than 16 characters is rejected.
                Department = Department?.Trim();
                if (!string.IsNullOrWhiteSpace(Department))
                {
                    if (Department.Length > _userNameMaxLength)
                    {
                        DialogManager.Alert(Overlay, $"담당부서: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_userDepartmentMaxLength}");
                        return;
                    }
                    else if (Department.Length < _userDepartmentMinLength)
                    {
                        DialogManager.Alert(Overlay, $"담당부서: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_userDepartmentMinLength}");
                        return;
                    }
                }

                // Required, like the company name, and must be 2 to 16 characters after trimming.
                UserName = UserName?.Trim();
                if (string.IsNullOrWhiteSpace(UserName))
                {
                    DialogManager.Alert(Overlay, $"담당자명을 입력하세요!");
                    return;
                }
                else if (UserName.Length > _userNameMaxLength)
                {
                    DialogManager.Alert(Overlay, $"담당자명: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_userNameMaxLength}");
                    return;
                }
                else if (UserName.Length < _userNameMinLength)
                {
                    DialogManager.Alert(Overlay, $"담당자명: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_userNameMinLength}");
                    return;
                }

                // Required: it must pass IsValidPhoneNumber before FormatAsPhoneNumber rewrites
                // it, so the stored value is always the formatted form.
                PhoneNumber = PhoneNumber?.Trim();
                if (string.IsNullOrWhiteSpace(PhoneNumber))
                {
                    DialogManager.Alert(Overlay, $"전화번호를 입력하세요!");
                    return;
                }

                if (!PhoneNumber.IsValidPhoneNumber())
                {
                    DialogManager.Alert(Overlay, $"올바른 전화번호를 입력하세요!");
                    return;
                }

                PhoneNumber = PhoneNumber.FormatAsPhoneNumber();

                // Same sequence as the phone number: trim, require, validate with
                // IsValidCellPhoneNumber, then format.
                CellPhoneNumber = CellPhoneNumber?.Trim();
                if (string.IsNullOrWhiteSpace(CellPhoneNumber))
                {
                    DialogManager.Alert(Overlay, $"휴대전화번호를 입력하세요!");
                    return;
                }

                if (!CellPhoneNumber.IsValidCellPhoneNumber())
                {
                    DialogManager.Alert(Overlay, $"올바른 휴대전화번호를 입력하세요!");
                    return;
                }

                CellPhoneNumber = CellPhoneNumber.FormatAsCellPhoneNumber();

                AffiliationAuthenticationCode = AffiliationAuthenticationCode?.Trim();
                if (!string.IsNullOrWhiteSpace(AffiliationAuthenticationCode))
                {
                    if (AffiliationAuthenticationCode.Length > _affiliationAuthCodeMaxLength)
                    {
                        DialogManager.Alert(Overlay, $"소속 인증코드: {Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {_affiliationAuthCodeMaxLength}");
                        return;
                    }
                    else if (AffiliationAuthenticationCode.Length < _affiliationAuthCodeMinLength)
                    {
                        DialogManager.Alert(Overlay, $"소속 인증코드: {Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {_affiliationAuthCodeMinLength}");
                        return;
                    }
                }

                // Only trimmed; whichever code the agency selection left here, including a null,
                // is saved as is.
                AgencyCode = AgencyCode?.Trim();

                // The save dialog result gates everything below; any answer other than YES leaves
                // the form untouched.
                var dret = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
                Console.WriteLine($"확인메시지 결과={dret}");
                if (dret == DialogReturnType.YES)
                {
                    String? errorLog = null;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync: {$" (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})"}");
                        progress?.Report(Res.common_Begin ?? "");

                        progress?.Report($"업체정보설정");
                        // Starts as INSERT and is switched to UPDATE only for MODIFY after the
                        // form values are copied.
                        EldaVio.SetType setValid = EldaVio.SetType.INSERT;
                        // The validated form values overwrite the DTO; Role fills both CompanyRole
                        // and ManagerRole.
                        SystemConfigItemByCompanyInfo.DeviceType = DeviceTypeSelected;
                        SystemConfigItemByCompanyInfo.CompanyName = CompanyName;
                        SystemConfigItemByCompanyInfo.CompanyDesc = CompanyDesc;
                        SystemConfigItemByCompanyInfo.CompanyAddress = CompanyAddress;
                        SystemConfigItemByCompanyInfo.IsUse = IsUse;
                        SystemConfigItemByCompanyInfo.CompanyRole = Role;
                        SystemConfigItemByCompanyInfo.ManagerRole = Role;
                        SystemConfigItemByCompanyInfo.ManagerName = UserName;
                        SystemConfigItemByCompanyInfo.ManagerDepartment = Department;
                        SystemConfigItemByCompanyInfo.ManagerPhoneNumber = PhoneNumber;
                        SystemConfigItemByCompanyInfo.ManagerCellPhoneNumber = CellPhoneNumber;
                        SystemConfigItemByCompanyInfo.AffiliationAuthenticationCode = AffiliationAuthenticationCode;
                        SystemConfigItemByCompanyInfo.AgencyCode = AgencyCode;

                        if (EditMode == EditModeType.MODIFY)
                        {
                            setValid = EldaVio.SetType.UPDATE;
                        }

                        // Stamps the audit fields on the DTO with the current user and the time
                        // captured at the start of Ok, before it is sent.
                        SystemConfigItemByCompanyInfo.UpdateBaseDmlData(UserInfo.UserID,
                                                                        UserInfo.UserSeqId,
                                                                        now,
                                                                        UserInfo);

                        // Sends the DTO with the chosen set type; the result carries a
                        // transport-level QueryResult and a payload with its own IsSuccess flag.
                        var dret = await MainVM.DataQueryConfigSetCompanyInfo(SystemConfigItemByCompanyInfo, setValid);

                        var queryResult = dret.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            // A successful query can still report failure in the payload;
                            // isSuccess != true treats any value other than true as failure. The
                            // reload broadcast that follows is sent whenever the query succeeds
                            // and targets only the company list menu, so this dialog does not
                            // reload itself.
                            var isSuccess = dret.ResultData.IsSuccess;
                            var userItem = dret.ResultData.Data;

                            LogUtil.AddLog($"isSuccess={isSuccess} / userItem={userItem}");
                            if (isSuccess != true)
                            {
                                errorLog = string.IsNullOrWhiteSpace(dret.ErrorLog) ? "업체 정보 저장에 실패했습니다." : dret.ErrorLog;
                            }

                            // 업체목록/업체정보 다시 갱신요청 메시지 전송
                            MessagingService.SendMessage(new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType> { MenuType.환경설정_업체관리 }));
                        }
                        else
                        {
                            errorLog = $"{dret.ErrorLog}";
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // On error the dialog stays open with the alert; otherwise base.Ok is called
                    // with the same argument.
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
            catch (Exception dt)
            {
                // The finally block repeats the LogStr and IsBusy reset, so both run on this path
                // too.
                LogUtil.AddLog($"{dt.GetType()}\r\n{dt.Message}\r\n{dt.StackTrace}", LogType.ERROR);

                LogStr = "";
                IsBusy = false;
                return;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        /// <summary>
        /// Asks whether to leave without saving; base.Cancel runs only on YES, otherwise the dialog
        /// stays as it was.
        /// </summary>
        public override void Cancel(object? obj)
        {
            var dret = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
            Console.WriteLine($"확인메시지 결과={dret}");
            if (dret == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }

        /// <summary>
        /// Adds nothing beyond forwarding the caller name to the base.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Expects loadParam to be a two-element tuple of query parameters and edit mode; the
        /// positional pattern on object matches through ITuple. A mismatch only records LogStr, and
        /// the message is alerted later in this method.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                IsBusy = true;

                if (loadParam is not (SystemConfigQueryParameterDtoViewModel queryParamVM, EditModeType editModeType))
                {
                    LogStr = $"loadParam type mismatch: {loadParam}";
                }
                else
                {
                    QueryParameterVM = queryParamVM;
                    EditMode = editModeType;
                }

                // Resets the search fields before any fetch: device-type search, SearchInt 0, no
                // search text, inactive companies excluded. Only MODIFY and VIEW fetch the record,
                // so NEW keeps the constructor's empty DTO.
                QueryParameterVM.CompanySearchType = CompanySearchType.장비타입;
                QueryParameterVM.SearchInt = 0;
                QueryParameterVM.SearchText = null;
                QueryParameterVM.IsContainInActive = false;
                if (EditMode == EditModeType.MODIFY || EditMode == EditModeType.VIEW)
                {
                    await QueryAsync(QueryParameterVM);
                }

                // Reports the mismatch message that was stored earlier; QueryAsync has already
                // cleared LogStr through its own finally block.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception dt)
            {
                LogUtil.AddLog($"{dt.GetType()}\r\n{dt.Message}\r\n{dt.StackTrace}", LogType.ERROR);

                IsBusy = false;
                return;
            }
            finally
            {
                // Clears LogStr and IsBusy on every path, leaving LogStr null at the end.
                LogStr = "";
                IsBusy = false;

                LogStr = null;
            }
        }
        /// <summary>
        /// Passes the LoadParam property, not the loadParam argument, on to the base reload.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        /// <summary>
        /// Takes the messaging service from MessagingManager.Instance and registers a reload
        /// handler. The handler reloads only when TargetList contains 환경설정_업체관리_등록수정, which is the
        /// target that OnResetInActiveStatus sends and Ok does not.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            MessagingService = MessagingManager.Instance;
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");

                if (message != null)
                {
                    if (message.TargetList.Contains(MenuType.환경설정_업체관리_등록수정))
                    {
                        await ReLoadAsync(null /* loadParam */);
                    }
                }
            });
        }
        /// <summary>
        /// Unregisters this instance from the reload message type, so a destroyed dialog no longer
        /// reloads on broadcasts.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();

            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }
        /// <summary>
        /// Fetches one company record and copies it into the DTO and the bound properties. Errors,
        /// including a null parameter, end up in LogStr and are alerted once near the end.
        /// </summary>
        public async Task QueryAsync(SystemConfigQueryParameterDtoViewModel queryParam)
        {
            try
            {
                if (queryParam == null)
                {
                    LogStr = "조회 파라미터가 없습니다!";
                }
                else
                {
                    string? errorLog = null;
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Environment.CurrentManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                        progress?.Report(Res.common_Begin ?? "");


                        var dret = await MainVM.DataQueryConfigGetCompanyInfo(queryParam);

                        var queryResult = dret.QueryResult;
                        if (queryResult.IsSuccess)
                        {
                            if (dret.ResultData == null)
                            {
                                // The toast is not awaited. The form and the DTO keep their
                                // current values in this case.
                                Overlay.ToastAsync("응답 업체정보 객체가 NULL입니다.");
                            }
                            else
                            {
                                // Replacing the DTO means Ok later writes into the fetched record,
                                // keeping fields the form does not touch, such as the CompanyId
                                // used by the reset command.
                                SystemConfigItemByCompanyInfo = dret.ResultData;

                                // Setting the selection also pushes the fetched device type into
                                // QueryParameterVM through the setter.
                                DeviceTypeSelected = SystemConfigItemByCompanyInfo.DeviceType;

                                CompanyName = SystemConfigItemByCompanyInfo.CompanyName;
                                CompanyDesc = SystemConfigItemByCompanyInfo.CompanyDesc;
                                CompanyAddress = SystemConfigItemByCompanyInfo.CompanyAddress;
                                IsUse = SystemConfigItemByCompanyInfo.IsUse;

                                // UserName and the phone setters also mirror their values into
                                // QueryParameterVM, because QueryParameterVM has been set by this
                                // point.
                                UserName = SystemConfigItemByCompanyInfo.ManagerName;
                                Role = SystemConfigItemByCompanyInfo.ManagerRole;
                                Department = SystemConfigItemByCompanyInfo.ManagerDepartment;
                                PhoneNumber = SystemConfigItemByCompanyInfo.ManagerPhoneNumber;
                                CellPhoneNumber = SystemConfigItemByCompanyInfo.ManagerCellPhoneNumber;
                                AffiliationAuthenticationCode = SystemConfigItemByCompanyInfo.AffiliationAuthenticationCode;

                                // 대행사코드
                                if (SystemConfigItemByCompanyInfo.AgencyCodeInfo != null)
                                {
                                    // The selection is only touched when AgencyCodeInfo exists. A
                                    // blank MstCode clears it, and otherwise the first list item
                                    // with an equal MstCode is picked; no match also gives null,
                                    // which makes AgencyCode null.
                                    var mstCode = SystemConfigItemByCompanyInfo.AgencyCodeInfo?.MstCode;

                                    if (string.IsNullOrWhiteSpace(mstCode))
                                    {
                                        AgencyCodeSelected = null;
                                    }
                                    else
                                    {
                                        AgencyCodeSelected = AgencyCodeList.Where(i => i.MstCode == mstCode).FirstOrDefault();
                                    }
                                }
                            }
                        }
                        else
                        {
                            errorLog = $"{dret.ErrorLog}";
                            if (string.IsNullOrWhiteSpace(errorLog))
                            {
                                errorLog = $"{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                            else
                            {
                                errorLog = $"{errorLog}\r\n---------------\r\n{errorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                            }
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // The error is moved into LogStr so that one alert block covers both the
                    // null-parameter case and the query failure.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogStr = errorLog;
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception dt)
            {
                LogUtil.AddLog($"{dt.GetType()}\r\n{dt.Message}\r\n{dt.StackTrace}", LogType.ERROR);

                IsBusy = false;
                return;
            }
            finally
            {
                // Runs after the catch as well, so LogStr is empty and IsBusy false whenever
                // QueryAsync returns.
                LogStr = "";
                IsBusy = false;
            }
        }

    }
}
