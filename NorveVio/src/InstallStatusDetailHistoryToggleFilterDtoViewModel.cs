/*
 * Holds the option lists, headings and three on/off flags behind an install-status detail filter
 * panel, and exposes three commands that rewrite which options are checked. Each list is a
 * sequence of selectable wrappers whose Payload carries IsChecked, IsMarking and ItemId. Each
 * command reads a flag, sets IsChecked on payloads by IsMarking or ItemId, reassigns the list as a
 * fresh copy, then inverts the flag. The three flags are shared state: the useless-item command
 * sets all three to one value, while the other two commands each invert only their own flag.
 * Initialization and loading are handed straight to the base view model.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    ///  설치현황상세내역 토글 필터   DTO VM
    /// </summary>
    public class InstallStatusDetailHistoryToggleFilterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        ///  설치현황상세내역 토글 필터   DTO VM
        /// </summary>
        public InstallStatusDetailHistoryToggleFilterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Label identifying this view model instance; the optional parent is handed to the
            // base constructor unchanged, so constructing with no parent passes null through.
            WhoAmI = "설치현황상세내역 토글 필터   DTO VM";
        }

        /// <summary>
        /// PropertyChanged 처리용 백킹 필드
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _projectStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        /// <summary>
        /// Every list starts as an empty sequence rather than null, so the command handlers' null
        /// checks pass and their loops do nothing until a caller assigns real items.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _companyStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _calibrationCodeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterUnitTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _activeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _ispCommTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _remoteUnitWorkerStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _remoteUnitTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _installStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _installHoldRemarkStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _projectExcludeReasonStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        /// <summary>
        /// Headings start from localized resource strings and can be replaced through their
        /// setters; nothing in this class reads them.
        /// </summary>
        private string _projectTitle = Res.common_Project;
        private string _companyTitle = Res.common_RemoteUnitCompany;
        private string _calibrationCodeStatusTitle = Res.common_CalibrationCode;
        private string _meterUnitTypeStatusTitle = Res.common_Type2;
        private string _activeStatusTitle = Res.common_ActiveStatus;
        private string _commTypeStatusTitle = Res.common_CommType;
        private string _remoteUnitWorkerStatusTitle = Res.common_CalibrationCodeStatus;
        private string _remoteUnitTypeStatusTitle = Res.common_RemoteUnitType;
        private string _installStatusTitle = Res.common_BuildStatus;
        private string _installHoldRemarkStatusTitle = Res.common_InstallHoldRemark;
        private string _projectNotTargetReasonTitle = Res.common_ProjectNotTargetReason;
        /// <summary>
        /// The three flags start false. Each command treats the flag's value before the press as
        /// the state to leave: true clears its selection, false applies it, and the flag is
        /// inverted afterwards.
        /// </summary>
        private bool _isClousureToggleOn;
        private bool _isNonSmartRemoteUnitToggleOn;
        private bool _isUselessToggleOn;

        /// <summary>
        /// 프로젝트목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ProjectStatusList
        {
            // Every property here assigns through SetProperty on its backing field; the commands
            // depend on this by assigning a new list instance after changing item flags in place.
            set => SetProperty(ref _projectStatusList, value);
            get => _projectStatusList;
        }

        /// <summary>
        /// 시공사목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CompanyStatusList
        {
            set => SetProperty(ref _companyStatusList, value);
            get => _companyStatusList;
        }

        /// <summary>
        /// 조정코드구분목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CalibrationCodeStatusList
        {
            set => SetProperty(ref _calibrationCodeStatusList, value);
            get => _calibrationCodeStatusList;
        }

        /// <summary>
        /// 계량기형식목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterUnitTypeStatusList
        {
            set => SetProperty(ref _meterUnitTypeStatusList, value);
            get => _meterUnitTypeStatusList;
        }

        /// <summary>
        /// 통신활성상태목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ActiveStatusList
        {
            set => SetProperty(ref _activeStatusList, value);
            get => _activeStatusList;
        }

        /// <summary>
        /// 통신사목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> IspCommTypeStatusList
        {
            set => SetProperty(ref _ispCommTypeStatusList, value);
            get => _ispCommTypeStatusList;
        }

        /// <summary>
        /// 원격단말기설치상태목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RemoteUnitWorkerStatusList
        {
            set => SetProperty(ref _remoteUnitWorkerStatusList, value);
            get => _remoteUnitWorkerStatusList;
        }

        /// <summary>
        /// 원격단말기형식목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RemoteUnitTypeStatusList
        {
            set => SetProperty(ref _remoteUnitTypeStatusList, value);
            get => _remoteUnitTypeStatusList;
        }

        /// <summary>
        /// 건설상태목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> InstallStatusList
        {
            set => SetProperty(ref _installStatusList, value);
            get => _installStatusList;
        }

        /// <summary>
        /// 설치보류사유목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> InstallHoldRemarkStatusList
        {
            set => SetProperty(ref _installHoldRemarkStatusList, value);
            get => _installHoldRemarkStatusList;
        }

        /// <summary>
        /// 프로젝트 대상제외사유 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ProjectExcludeReasonStatusList
        {
            set => SetProperty(ref _projectExcludeReasonStatusList, value);
            get => _projectExcludeReasonStatusList;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 프로젝트 타이틀
        /// </summary>
        public string ProjectTitle
        {
            set => SetProperty(ref _projectTitle, value);
            get => _projectTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 시공사 타이틀
        /// </summary>
        public string CompanyTitle
        {
            set => SetProperty(ref _companyTitle, value);
            get => _companyTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 조정코드 타이틀
        /// </summary>
        public string CalibrationCodeStatusTitle
        {
            set => SetProperty(ref _calibrationCodeStatusTitle, value);
            get => _calibrationCodeStatusTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 계량기 형식 타이틀
        /// </summary>
        public string MeterUnitTypeStatusTitle
        {
            set => SetProperty(ref _meterUnitTypeStatusTitle, value);
            get => _meterUnitTypeStatusTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 통신활성상태 타이틀
        /// </summary>
        public string ActiveStatusTitle
        {
            set => SetProperty(ref _activeStatusTitle, value);
            get => _activeStatusTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 통신사 타이틀
        /// </summary>
        public string CommTypeStatusTitle
        {
            set => SetProperty(ref _commTypeStatusTitle, value);
            get => _commTypeStatusTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 원격단말기 설치상태 타이틀
        /// </summary>
        public string RemoteUnitWorkerStatusTitle
        {
            set => SetProperty(ref _remoteUnitWorkerStatusTitle, value);
            get => _remoteUnitWorkerStatusTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 원격단말기 형식 타이틀
        /// </summary>
        public string RemoteUnitTypeStatusTitle
        {
            set => SetProperty(ref _remoteUnitTypeStatusTitle, value);
            get => _remoteUnitTypeStatusTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 건설상태 타이틀
        /// </summary>
        public string InstallStatusTitle
        {
            set => SetProperty(ref _installStatusTitle, value);
            get => _installStatusTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 설치보류 사유 타이틀
        /// </summary>
        public string InstallHoldRemarkStatusTitle
        {
            set => SetProperty(ref _installHoldRemarkStatusTitle, value);
            get => _installHoldRemarkStatusTitle;
        }

        /// <summary>
        /// 설치현황내역 상세 토글 프로젝트 대상제외사유 타이틀
        /// </summary>
        public string ProjectNotTargetReasonTitle
        {
            set => SetProperty(ref _projectNotTargetReasonTitle, value);
            get => _projectNotTargetReasonTitle;
        }

        /// <summary>
        /// 설치현황상세내역 패널 조정코드 폐전류 표시토글
        /// </summary>
        public bool IsClousureToggleOn
        {
            // Inverted by CalibrationCodeByClosureToggleConditionSetCommand and overwritten by
            // InstallCancelRetrieveToggleConditionSetCommand, so depending on press order it can
            // match or differ from IsUselessToggleOn.
            set => SetProperty(ref _isClousureToggleOn, value);
            get => _isClousureToggleOn;
        }

        /// <summary>
        /// 설치현황상세내역 패널 원격단말기형식 스마트류 제외 표시토글
        /// </summary>
        public bool IsNonSmartRemoteUnitToggleOn
        {
            // Inverted by the smart-type command, which edits MeterUnitTypeStatusList rather than
            // RemoteUnitTypeStatusList, and set to the same value as IsUselessToggleOn by the
            // useless-item command.
            set => SetProperty(ref _isNonSmartRemoteUnitToggleOn, value);
            get => _isNonSmartRemoteUnitToggleOn;
        }

        /// <summary>
        /// 설치현황상세내역 패널 용도없음 설치취소(회수) 표시토글
        /// </summary>
        public bool IsUselessToggleOn
        {
            // Its value before a press decides whether the useless-item command clears or applies
            // the install status, calibration code and meter type selections together.
            set => SetProperty(ref _isUselessToggleOn, value);
            get => _isUselessToggleOn;
        }

        /// <summary>
        /// Cached command instances, created on the first read of their property and reused
        /// afterwards, so bindings keep one command object.
        /// </summary>
        private RelayCommand<object> _installCancelRetrieveToggleConditionSetCommand;
        private RelayCommand<object> _calibrationCodeByClosureToggleConditionSetCommand;
        private RelayCommand<object> _remoteUnitTypeBySmartToggleConditionSetCommand;

        /// <summary>
        /// 설치현황상세내역 패널 용도없음 설치취소(회수) 표시토글 조건식 설정 커맨드
        /// </summary>
        public System.Windows.Input.ICommand InstallCancelRetrieveToggleConditionSetCommand
        {
            get
            {
                // Lazy creation: the first getter call builds the command with its execute and
                // can-execute delegates; later calls return the same instance.
                if (_installCancelRetrieveToggleConditionSetCommand == null)
                {
                    _installCancelRetrieveToggleConditionSetCommand = new(OnInstallCancelRetrieveToggleConditionSet, CanInstallCancelRetrieveToggleConditionSet);
                }

                return _installCancelRetrieveToggleConditionSetCommand;
            }
        }

        /// <summary>
        /// 용도없음 설치취소(회수) 조건식 설정 사용 여부
        /// </summary>
        private bool CanInstallCancelRetrieveToggleConditionSet(object obj)
        {
            // Always allows execution. The handler calls this again before doing any work, so a
            // condition added here would gate both the bound control and the handler.
            return true;
        }

        /// <summary>
        /// 용도없음 설치취소(회수) 조건식 설정
        /// </summary>
        private async void OnInstallCancelRetrieveToggleConditionSet(object obj)
        {
            // Declared async void but contains no await, so the whole body runs synchronously on
            // the caller's thread. The catch block below is what keeps an exception from escaping,
            // and it only logs.
            try
            {
                if (this.CanInstallCancelRetrieveToggleConditionSet(obj))
                {
                    // The parameter is used only in this log line; the outcome depends solely on
                    // the current flag and the list contents.
                    LogUtil.AddLog($"용도없음 설치취소(회수) 조건 설정: obj={obj}");
                    // Branches on the flag before it is flipped. The chained assignment after both
                    // branches inverts IsUselessToggleOn first and copies that new value into
                    // IsNonSmartRemoteUnitToggleOn and then IsClousureToggleOn. All three
                    // therefore end equal regardless of their earlier values, and this happens
                    // even when every list is null.
                    if (IsUselessToggleOn)
                    {
                        // 건설상태 전체 해제
                        if (InstallStatusList != null)
                        {
                            foreach (var item in InstallStatusList)
                            {
                                // Clears every install status item unconditionally, unlike the
                                // else branch, which keys on ItemId.
                                item.Payload.IsChecked = false;
                            }

                            // ToList copies the same item objects into a new list, so the setter
                            // receives a different reference from the one it holds. Reassigning
                            // the original reference would leave a value-comparing setter with no
                            // change to report.
                            InstallStatusList = InstallStatusList.ToList();
                        }

                        // 조정코드 폐전류 해제
                        if (CalibrationCodeStatusList != null)
                        {
                            foreach (var item in CalibrationCodeStatusList)
                            {
                                if (item.Payload.IsMarking)
                                {
                                    // Only marked calibration items are touched; for them
                                    // !IsMarking is false, so they become unchecked while unmarked
                                    // items keep whatever state they had.
                                    item.Payload.IsChecked = !item.Payload.IsMarking;
                                }
                            }

                            CalibrationCodeStatusList = CalibrationCodeStatusList.ToList();
                        }

                        // 계량기형식(단말형식반환) 해제
                        if (MeterUnitTypeStatusList != null)
                        {
                            foreach (var item in MeterUnitTypeStatusList)
                            {
                                // Unchecks the unmarked meter types and leaves the marked ones
                                // alone, the opposite subset from the one the else branch
                                // unchecks.
                                if (!item.Payload.IsMarking)
                                {
                                    item.Payload.IsChecked = false;
                                }
                            }

                            MeterUnitTypeStatusList = MeterUnitTypeStatusList.ToList();
                        }
                    }
                    else
                    {
                        // 건설상태 설치보류, 시공취소 제외
                        if (InstallStatusList != null)
                        {
                            foreach (var item in InstallStatusList)
                            {
                                // Items whose ItemId is 3 or 4 are unchecked and every other item
                                // is checked. For example, IDs 1, 2, 3, 4 and 5 leave 1, 2 and 5
                                // selected.
                                if (item.Payload.ItemId == 3 || item.Payload.ItemId == 4)
                                {
                                    item.Payload.IsChecked = false;
                                }
                                else
                                {
                                    item.Payload.IsChecked = true;
                                }
                            }

                            InstallStatusList = InstallStatusList.ToList();
                        }

                        // 조정코드 폐전류 선택
                        if (CalibrationCodeStatusList != null)
                        {
                            foreach (var item in CalibrationCodeStatusList)
                            {
                                if (item.Payload.IsMarking)
                                {
                                    // Marked items become checked and unmarked items are left as
                                    // they were. This differs from the closure command's off
                                    // branch, which also unchecks unmarked items.
                                    item.Payload.IsChecked = item.Payload.IsMarking;
                                }
                            }

                            CalibrationCodeStatusList = CalibrationCodeStatusList.ToList();
                        }

                        // 계량기형식(단말형식반환) 선택
                        if (MeterUnitTypeStatusList != null)
                        {
                            foreach (var item in MeterUnitTypeStatusList)
                            {
                                // Inverts the marking: marked meter types are unchecked and
                                // unmarked ones checked. A list with marked X and unmarked Y and Z
                                // ends with only Y and Z selected.
                                if (item.Payload.IsMarking)
                                {
                                    item.Payload.IsChecked = false;
                                }
                                else
                                {
                                    item.Payload.IsChecked = true;
                                }
                            }

                            MeterUnitTypeStatusList = MeterUnitTypeStatusList.ToList();
                        }
                    }

                    // 용도없음, 폐전류, 스마트류 외 표시상태 동시 전환
                    IsClousureToggleOn = IsNonSmartRemoteUnitToggleOn = IsUselessToggleOn = !IsUselessToggleOn;
                }
            }
            catch (Exception ex)
            {
                // Logs the exception type, message and stack trace at error level and swallows the
                // exception. Lists already reassigned stay changed, and the flags are not
                // inverted, because the inversion comes after the list work.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치현황상세내역 패널 조정코드 폐전류 표시토글 조건식 설정 커맨드
        /// </summary>
        public System.Windows.Input.ICommand CalibrationCodeByClosureToggleConditionSetCommand
        {
            get
            {
                if (_calibrationCodeByClosureToggleConditionSetCommand == null)
                {
                    _calibrationCodeByClosureToggleConditionSetCommand = new(OnCalibrationCodeByClosureToggleConditionSet, CanCalibrationCodeByClosureToggleConditionSet);
                }

                return _calibrationCodeByClosureToggleConditionSetCommand;
            }
        }

        /// <summary>
        /// 조정코드 폐전류 조건식 설정 사용 여부
        /// </summary>
        private bool CanCalibrationCodeByClosureToggleConditionSet(object obj)
        {
            // Always true, and rechecked inside the handler just as for the useless-item command.
            return true;
        }

        /// <summary>
        /// 조정코드 폐전류 조건식 설정
        /// </summary>
        private async void OnCalibrationCodeByClosureToggleConditionSet(object obj)
        {
            try
            {
                // Runs synchronously despite async void; the parameter is only logged.
                if (this.CanCalibrationCodeByClosureToggleConditionSet(obj))
                {
                    LogUtil.AddLog($"조정코드 폐전류 조건 설정 -> 토글: obj={obj}");
                    // The flag is inverted only inside this null check. If the list has been set
                    // to null, the command does nothing and IsClousureToggleOn stays unchanged.
                    if (CalibrationCodeStatusList != null)
                    {
                        if (IsClousureToggleOn)
                        {
                            foreach (var item in CalibrationCodeStatusList)
                            {
                                if (item.Payload.IsMarking)
                                {
                                    // Flag on: marked items are unchecked, since !true is false,
                                    // and unmarked items keep their state.
                                    item.Payload.IsChecked = !item.Payload.IsMarking;
                                }
                            }
                        }
                        else
                        {
                            // Flag off: the list is reset to exactly the marked items. Example: A
                            // marked and unchecked, B unmarked and checked gives A checked, B
                            // unchecked, and the flag then on. Pressing again unchecks A, leaves B
                            // unchecked and turns the flag off.
                            foreach (var item in CalibrationCodeStatusList)
                            {
                                if (item.Payload.IsMarking)
                                {
                                    item.Payload.IsChecked = item.Payload.IsMarking;
                                }
                                else
                                {
                                    item.Payload.IsChecked = false;
                                }
                            }
                        }

                        // A new list copy for the setter, followed by the flip, so the next press
                        // takes the other branch.
                        CalibrationCodeStatusList = CalibrationCodeStatusList.ToList();
                        IsClousureToggleOn = !IsClousureToggleOn;
                    }
                }
            }
            catch (Exception ex)
            {
                // Same logging-only handling; a failure inside the loops leaves the flag as it
                // was.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 설치현황상세내역 패널 원격단말기형식 스마트류 외 표시토글 조건식 설정 커맨드
        /// </summary>
        public System.Windows.Input.ICommand RemoteUnitTypeBySmartToggleConditionSetCommand
        {
            get
            {
                if (_remoteUnitTypeBySmartToggleConditionSetCommand == null)
                {
                    _remoteUnitTypeBySmartToggleConditionSetCommand = new(OnRemoteUnitTypeBySmartToggleConditionSet, CanRemoteUnitTypeBySmartToggleConditionSet);
                }

                return _remoteUnitTypeBySmartToggleConditionSetCommand;
            }
        }

        /// <summary>
        /// 원격단말기형식 스마트류 외 조건식 설정 사용 여부
        /// </summary>
        private bool CanRemoteUnitTypeBySmartToggleConditionSet(object obj)
        {
            // Always true; checked again by the handler below.
            return true;
        }

        /// <summary>
        /// 원격단말기형식 스마트류 외 조건식 설정
        /// </summary>
        private async void OnRemoteUnitTypeBySmartToggleConditionSet(object obj)
        {
            try
            {
                if (this.CanRemoteUnitTypeBySmartToggleConditionSet(obj))
                {
                    LogUtil.AddLog($"원격단말기 형식 스마트류 외 조건 설정: obj={obj}");
                    // Works on MeterUnitTypeStatusList; RemoteUnitTypeStatusList is not read or
                    // changed by this command. As in the closure command, a null list skips both
                    // the edits and the flag inversion.
                    if (MeterUnitTypeStatusList != null)
                    {
                        if (IsNonSmartRemoteUnitToggleOn) // 스마트류 외 해제
                        {
                            foreach (var item in MeterUnitTypeStatusList)
                            {
                                // Flag on: unchecks unmarked meter types and keeps the marked ones
                                // as they are.
                                if (!item.Payload.IsMarking)
                                {
                                    item.Payload.IsChecked = false;
                                }
                            }
                        }
                        else
                        {
                            // Flag off: same rule as the useless-item command's off branch, with
                            // marked items unchecked and unmarked items checked.
                            foreach (var item in MeterUnitTypeStatusList)
                            {
                                if (item.Payload.IsMarking)
                                {
                                    item.Payload.IsChecked = false;
                                }
                                else
                                {
                                    item.Payload.IsChecked = true;
                                }
                            }
                        }

                        // A fresh copy is assigned so the setter sees a new reference after the
                        // in-place IsChecked changes.
                        MeterUnitTypeStatusList = MeterUnitTypeStatusList.ToList();
                        // Flipped only here, independently of IsUselessToggleOn. Pressing this
                        // command and the useless-item command in sequence can leave the two flags
                        // different until the useless-item command sets all three again.
                        IsNonSmartRemoteUnitToggleOn = !IsNonSmartRemoteUnitToggleOn;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs and swallows the exception; the flag is not flipped if the loop failed.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Passes the received caller name on explicitly. Calling the base without it would make
        /// the compiler fill in this override's own member name instead of the original caller's.
        /// </summary>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwards the load parameter and caller name unchanged and returns the base task
        /// directly, adding no work of its own.
        /// </summary>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
