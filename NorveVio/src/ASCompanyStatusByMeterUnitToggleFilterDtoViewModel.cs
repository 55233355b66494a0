/*
 * Holds twelve lists of selectable filter entries, a caption for each filter group and three
 * on/off flags, and supplies three commands that bulk-set the checked state of the entries in one
 * list each. Each command reads its flag to pick a branch, rewrites IsChecked on the list's
 * payloads according to IsMarking, assigns the list back as a new List, and then inverts the flag.
 * Repeated runs of a command therefore alternate between its two branches. The lists are assigned
 * through their public setters, and construction, initialization and loading pass straight to the
 * base view model.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using PellaRen;
using ObvoTo;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Grpc.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    public class ASCompanyStatusByMeterUnitToggleFilterDtoViewModel : ServiceBaseViewModel
    {
        #region 클래스 내 사용 변수 정의
        /// <summary>
        /// Every list field starts as an empty sequence rather than null, so the commands' null
        /// checks pass before any data is assigned. Running a command on an empty list changes no
        /// item but still inverts its flag.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _calibrationCodeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterUnitTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterUnitCaliberStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _ispCommTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _remoteUnitTypeStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _districtAsLegalStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _districtAsAdminStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _divisionStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _buildCompanyStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _manufacturerCompanyStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _asCompanyStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _asCompanyByMeterUnitStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();
        /// <summary>
        /// Most captions come from Res entries. The four company captions below are fixed literal
        /// strings that do not go through Res.
        /// </summary>
        private string _projectTitle = Res.common_Project;
        private string _companyTitle = Res.common_RemoteUnitCompany;
        private string _calibrationCodeStatusTitle = Res.common_CalibrationCode;
        private string _meterUnitTypeStatusTitle = Res.common_Type2;
        private string _meterUnitCaliberStatusTitle = Res.common_Caliber;
        private string _commTypeStatusTitle = Res.common_CommType;
        private string _districtAsLegalStatusTitle = Res.common_DistrictAsLegal;
        private string _districtAsAdminStatusTitle = Res.common_DistrictAsAdmin;
        private string _divisionStatusTitle = Res.common_Division;
        private string _remoteUnitTypeStatusTitle = Res.common_RemoteUnitType;
        private string _buildCompanyTitle = "단말기 구축사";
        private string _manufacturerCompanyTitle = "단말기 제조사";
        private string _aSCompanyTitle = "단말기 AS업체";
        private string _aSCompanyByMeterUnitTitle = "계량기 AS업체";
        /// <summary>
        /// The three flags default to false, and each command inverts its flag after every
        /// completed run, so a flag records which branch the next run of its command takes. Setting
        /// a flag through its property changes that next branch without touching any item.
        /// </summary>
        private bool _isClousureToggleOn;
        private bool _isNonSmartRemoteUnitToggleOn;
        private bool _isBigCaliberToggleOn;
        #endregion

        #region 클래스 내 사용 속성 정의
        /// <summary>
        /// Every list setter goes through SetProperty. The commands depend on this: they edit
        /// payloads in place and then assign a new list object here.
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CalibrationCodeStatusList
        {
            set
            {
                SetProperty(ref _calibrationCodeStatusList, value);
            }
            get
            {
                return _calibrationCodeStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterUnitTypeStatusList
        {
            set
            {
                SetProperty(ref _meterUnitTypeStatusList, value);
            }
            get
            {
                return _meterUnitTypeStatusList;
            }
        }

        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterUnitCaliberStatusList
        {
            set
            {
                SetProperty(ref _meterUnitCaliberStatusList, value);
            }
            get
            {
                return _meterUnitCaliberStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> IspCommTypeStatusList
        {
            set
            {
                SetProperty(ref _ispCommTypeStatusList, value);
            }
            get
            {
                return _ispCommTypeStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RemoteUnitTypeStatusList
        {
            set
            {
                SetProperty(ref _remoteUnitTypeStatusList, value);
            }
            get
            {
                return _remoteUnitTypeStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> DistrictAsLegalStatusList
        {
            set { SetProperty(ref _districtAsLegalStatusList, value); }
            get
            {
                return _districtAsLegalStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> DistrictAsAdminStatusList
        {
            set { SetProperty(ref _districtAsAdminStatusList, value); }
            get
            {
                return _districtAsAdminStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> DivisionStatusList
        {
            set { SetProperty(ref _divisionStatusList, value); }
            get
            {
                return _divisionStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> BuildCompanyStatusList
        {
            set { SetProperty(ref _buildCompanyStatusList, value); }
            get
            {
                return _buildCompanyStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ManufacturerCompanyStatusList
        {
            set { SetProperty(ref _manufacturerCompanyStatusList, value); }
            get
            {
                return _manufacturerCompanyStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ASCompanyStatusList
        {
            set { SetProperty(ref _asCompanyStatusList, value); }
            get
            {
                return _asCompanyStatusList;
            }
        }
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ASCompanyByMeterUnitStatusList
        {
            set { SetProperty(ref _asCompanyByMeterUnitStatusList, value); }
            get
            {
                return _asCompanyByMeterUnitStatusList;
            }
        }
        public string ProjectTitle
        {
            get { return _projectTitle; }
            set { SetProperty(ref _projectTitle, value); }
        }
        public string CompanyTitle
        {
            get { return _companyTitle; }
            set { SetProperty(ref _companyTitle, value); }
        }
        public string CalibrationCodeStatusTitle
        {
            get { return _calibrationCodeStatusTitle; }
            set { SetProperty(ref _calibrationCodeStatusTitle, value); }
        }
        public string MeterUnitTypeStatusTitle
        {
            get { return _meterUnitTypeStatusTitle; }
            set { SetProperty(ref _meterUnitTypeStatusTitle, value); }
        }
        public string MeterUnitCaliberStatusTitle
        {
            get { return _meterUnitCaliberStatusTitle; }
            set { SetProperty(ref _meterUnitCaliberStatusTitle, value); }
        }
        public string CommTypeStatusTitle
        {
            get { return _commTypeStatusTitle; }
            set { SetProperty(ref _commTypeStatusTitle, value); }
        }
        public string DistrictAsLegalStatusTitle
        {
            get { return _districtAsLegalStatusTitle; }
            set { SetProperty(ref _districtAsLegalStatusTitle, value); }
        }
        public string DistrictAsAdminStatusTitle
        {
            get { return _districtAsAdminStatusTitle; }
            set { SetProperty(ref _districtAsAdminStatusTitle, value); }
        }
        public string DivisionStatusTitle
        {
            get { return _divisionStatusTitle; }
            set { SetProperty(ref _divisionStatusTitle, value); }
        }
        public string RemoteUnitTypeStatusTitle
        {
            get { return _remoteUnitTypeStatusTitle; }
            set { SetProperty(ref _remoteUnitTypeStatusTitle, value); }
        }
        public string BuildCompanyTitle
        {
            get { return _buildCompanyTitle; }
            set { SetProperty(ref _buildCompanyTitle, value); }
        }
        public string ManufacturerCompanyTitle
        {
            get { return _manufacturerCompanyTitle; }
            set { SetProperty(ref _manufacturerCompanyTitle, value); }
        }
        public string ASCompanyTitle
        {
            get { return _aSCompanyTitle; }
            set { SetProperty(ref _aSCompanyTitle, value); }
        }
        public string ASCompanyByMeterUnitTitle
        {
            get { return _aSCompanyByMeterUnitTitle; }
            set { SetProperty(ref _aSCompanyByMeterUnitTitle, value); }
        }
        #endregion
        #region 토글 프로퍼티
        /// <summary>
        /// Selects the branch of CalibrationCodeByClosureToggleConditionSetCommand, which inverts
        /// it after each run.
        /// </summary>
        public bool IsClousureToggleOn
        {
            get => _isClousureToggleOn;
            set => SetProperty(ref _isClousureToggleOn, value);
        }

        /// <summary>
        /// Selects the branch of RemoteUnitTypeBySmartToggleConditionSetCommand. That command edits
        /// MeterUnitTypeStatusList, not RemoteUnitTypeStatusList.
        /// </summary>
        public bool IsNonSmartRemoteUnitToggleOn
        {
            get => _isNonSmartRemoteUnitToggleOn;
            set => SetProperty(ref _isNonSmartRemoteUnitToggleOn, value);
        }

        /// <summary>
        /// Selects the branch of MeterUnitTypeByBigCaliberToggleConditionSetCommand, which edits
        /// MeterUnitCaliberStatusList.
        /// </summary>
        public bool IsBigCaliberToggleOn
        {
            get => _isBigCaliberToggleOn;
            set => SetProperty(ref _isBigCaliberToggleOn, value);
        }
        #endregion




        #region Command
        /// <summary>
        /// The ??= operator creates the command on first read and caches it in the backing field,
        /// so every later read returns the same instance.
        /// </summary>
        public ICommand CalibrationCodeByClosureToggleConditionSetCommand => _calibrationCodeByClosureToggleConditionSetCommand ??= new RelayCommand<object>(OnCalibrationCodeByClosureToggleConditionSet, CanCalibrationCodeByClosureToggleConditionSet);
        private RelayCommand<object>? _calibrationCodeByClosureToggleConditionSetCommand;
        /// <summary>
        /// Always returns true, so the command is always enabled and the guard at the top of the
        /// handler never returns early.
        /// </summary>
        private bool CanCalibrationCodeByClosureToggleConditionSet(object obj)
        {
            return true;
        }
        /// <summary>
        /// Cycles between selecting the marked entries and clearing them. Example: the flag is off,
        /// A is marked and unchecked, and B is unmarked and checked. The first run takes the else
        /// branch, so A becomes checked, B becomes unchecked and the flag turns on. The second run
        /// unchecks A, leaves B as it is and turns the flag off.
        /// </summary>
        private async void OnCalibrationCodeByClosureToggleConditionSet(object obj)
        {
            try
            {
                if (!CanCalibrationCodeByClosureToggleConditionSet(obj)) return;
                LogUtil.AddLog($"조정코드 폐전류 조건 설정 -> 토글: obj={obj}");
                // When the list is null, no item changes and the flag is not inverted.
                if (CalibrationCodeStatusList != null)
                {
                    if (IsClousureToggleOn)
                    {
                        foreach (var item in CalibrationCodeStatusList)
                        {
                            // Inside this test IsMarking is true, so the assignment below writes
                            // false. Unmarked items are skipped in this branch, so checks the user
                            // placed on them stay.
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = !item.Payload.IsMarking;
                            }
                        }
                    }
                    else
                    {
                        // The off branch writes every item: marked items become checked and all
                        // others unchecked. This leaves exactly the marked set selected.
                        foreach (var item in CalibrationCodeStatusList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = item.Payload.IsMarking;
                            }
                            else
                            {
                                item.Payload.IsChecked = false;
                            }
                        }
                    }
                    // The loops changed payloads inside the existing items, so the stored
                    // reference did not change. ToList builds a new List holding the same item
                    // objects, and assigning it hands SetProperty a different instance from the
                    // one it holds.
                    CalibrationCodeStatusList = CalibrationCodeStatusList.ToList();

                    // The flag flips only after the items are rewritten. If an exception is thrown
                    // inside a loop, this line is skipped: the flag keeps its old value while the
                    // items already visited stay changed.
                    IsClousureToggleOn = !IsClousureToggleOn;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with type, message and stack trace and are not rethrown, so
                // the command's invoker sees no error.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        public ICommand RemoteUnitTypeBySmartToggleConditionSetCommand => _remoteUnitTypeBySmartToggleConditionSetCommand ??= new RelayCommand<object>(OnRemoteUnitTypeBySmartToggleConditionSet, CanRemoteUnitTypeBySmartToggleConditionSet);
        private RelayCommand<object>? _remoteUnitTypeBySmartToggleConditionSetCommand;
        private bool CanRemoteUnitTypeBySmartToggleConditionSet(object obj)
        {
            return true;
        }
        /// <summary>
        /// Mirrors the closure command, but selects the unmarked entries instead of the marked
        /// ones. Example: the flag is off, M is marked and U is unmarked. The first run unchecks M,
        /// checks U and turns the flag on. The second run unchecks U, leaves M alone and turns the
        /// flag off.
        /// </summary>
        private async void OnRemoteUnitTypeBySmartToggleConditionSet(object obj)
        {
            try
            {
                if (!CanRemoteUnitTypeBySmartToggleConditionSet(obj)) return;
                LogUtil.AddLog($"원격단말기 형식 스마트류 외 조건 설정: obj={obj}");
                if (MeterUnitTypeStatusList != null)
                {
                    if (IsNonSmartRemoteUnitToggleOn)
                    {
                        foreach (var item in MeterUnitTypeStatusList)
                        {
                            // Only items whose IsMarking equals false are cleared here. Marked
                            // items keep whatever state they had.
                            if (item.Payload.IsMarking == false)
                            {
                                item.Payload.IsChecked = false;
                            }
                        }
                    }
                    else
                    {
                        // The off branch writes every item: marked items become unchecked and all
                        // others checked.
                        foreach (var item in MeterUnitTypeStatusList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = false;
                            }
                            else
                            {
                                item.Payload.IsChecked = true;
                            }
                        }
                    }
                    // Assigns a new List of the same items so SetProperty receives a different
                    // reference after the in-place edits.
                    MeterUnitTypeStatusList = MeterUnitTypeStatusList.ToList();

                    // Inverted only after the loops complete; a thrown exception leaves the flag
                    // unchanged.
                    IsNonSmartRemoteUnitToggleOn = !IsNonSmartRemoteUnitToggleOn;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        public ICommand MeterUnitTypeByBigCaliberToggleConditionSetCommand => _meterUnitTypeByBigCaliberToggleConditionSetCommand ??= new RelayCommand<object>(OnMeterUnitTypeByBigCaliberToggleConditionSet, CanMeterUnitTypeByBigCaliberToggleConditionSet);
        private RelayCommand<object>? _meterUnitTypeByBigCaliberToggleConditionSetCommand;
        private bool CanMeterUnitTypeByBigCaliberToggleConditionSet(object obj)
        {
            return true;
        }
        /// <summary>
        /// Same two-state cycle as the closure command, applied to MeterUnitCaliberStatusList with
        /// IsBigCaliberToggleOn. A run with the flag off checks exactly the marked entries. A run
        /// with the flag on unchecks the marked entries and leaves the others as they are.
        /// </summary>
        private async void OnMeterUnitTypeByBigCaliberToggleConditionSet(object obj)
        {
            try
            {
                if (!CanMeterUnitTypeByBigCaliberToggleConditionSet(obj)) return;
                LogUtil.AddLog($"계량기 대구경 조건 설정: obj={obj}");
                if (MeterUnitCaliberStatusList != null)
                {
                    if (IsBigCaliberToggleOn)
                    {
                        foreach (var item in MeterUnitCaliberStatusList)
                        {
                            // IsMarking is true inside this test, so the assignment below always
                            // writes false.
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = !item.Payload.IsMarking;
                            }
                        }
                    }
                    else
                    {
                        // The off branch overwrites every item, so any earlier manual checks on
                        // unmarked entries are cleared.
                        foreach (var item in MeterUnitCaliberStatusList)
                        {
                            if (item.Payload.IsMarking == true)
                            {
                                item.Payload.IsChecked = item.Payload.IsMarking;
                            }
                            else
                            {
                                item.Payload.IsChecked = false;
                            }
                        }
                    }
                    // A new List instance is assigned so SetProperty sees a reference that differs
                    // from the stored one.
                    MeterUnitCaliberStatusList = MeterUnitCaliberStatusList.ToList();

                    // Flipped last, so an exception in the loops leaves the flag as it was.
                    IsBigCaliberToggleOn = !IsBigCaliberToggleOn;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region 생성자
        /// <summary>
        /// The parent defaults to null and goes to the base constructor unchanged. WhoAmI receives
        /// a fixed descriptive label for this instance.
        /// </summary>
        public ASCompanyStatusByMeterUnitToggleFilterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS업체(계량기) 설정현황 토글 필터   DTO VM";
        }
        #endregion


        #region 함수형 메서드 - 화면이 사라질 떄 혹은 종료될 때 호출
        /// <summary>
        /// 함수 역활 : 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing beyond the base initialization. The caller name is forwarded explicitly
            // so the base receives the original calling member's name rather than this method's
            // own name.
            base.InitiaizeVM(caller);
        }
        #endregion

        #region Async 함수형 메서드 - DB 작업 등을 통해 시간이 오래 걸리는 작업 수행시 사용
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Adds nothing beyond the base load and fills none of the lists. The load parameter
            // and the caller name are passed through unchanged.
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }

}
