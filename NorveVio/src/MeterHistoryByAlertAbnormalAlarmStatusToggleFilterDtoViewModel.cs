/*
 * Holds the settings for a toggle filter panel over alert, abnormal and alarm status. It keeps
 * seven pairs of a display title and a list of selectable filter items, covering meter alerts,
 * meter info errors, remote unit alerts, remote unit info errors, estimated leakage, metering
 * abnormalities and operation alarms. It also exposes three commands that only write a log entry
 * with their parameter. Titles start with fixed defaults and lists start empty, so the view can
 * bind before any data arrives. Each command object is created on its first read and then reused.
 * Initialization and loading pass straight through to the base view model.
 */
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Input;
using static LanvoRix.LogUtil;
using FensaTia;
using JalbeNex;
using PellaRen;

namespace NorveVio
{
    /// <summary>
    /// 검침관리  종합정보 경보/이상/알람 분석현황 토글 필터   DTO VM 클래스 정의
    /// </summary>
    public class MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        ///  VM 객체 초기화
        /// </summary>
        /// <param name="parentViewModel">부모 뷰모델 객체(기본: null)</param>  
        public MeterHistoryByAlertAbnormalAlarmStatusToggleFilterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // This assignment runs after the base constructor has received parentViewModel, so it
            // replaces any WhoAmI value the base set.
            WhoAmI = "검침관리  종합정보 경보/이상/알람 분석현황 토글 필터   DTO VM";
        }

        /// <summary>
        /// 계량기 경보 제목
        /// </summary>
        public string MeterUnitAlertTitle
        {
            get => _meterUnitAlertTitle;
            // The setter passes the backing field by ref to the base SetProperty instead of
            // assigning it directly; every property below follows the same pattern.
            set => SetProperty(ref _meterUnitAlertTitle, value);
        }
        /// <summary>
        /// This default is shown until something assigns a different title.
        /// </summary>
        private string _meterUnitAlertTitle = "계량기 경보";
        /// <summary>
        /// 계량기 경보 필터 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterUnitAlertList
        {
            get => _meterUnitAlertList;
            set => SetProperty(ref _meterUnitAlertList, value);
        }
        /// <summary>
        /// The list starts as an empty sequence rather than null, so bindings and LINQ over it see
        /// zero items before data is assigned. A setter call replaces the whole sequence and does
        /// not merge it.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterUnitAlertList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();


        /// <summary>
        /// 계량기 정보오류 경보 제목
        /// </summary>
        public string MeterUnitInfoErrorTitle
        {
            get => _meterUnitInfoErrorTitle;
            set => SetProperty(ref _meterUnitInfoErrorTitle, value);
        }
        private string _meterUnitInfoErrorTitle = "계량기 정보오류 경보";
        /// <summary>
        /// 계량기 정보오류 경보 필터 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterUnitInfoErrorList
        {
            get => _meterUnitInfoErrorList;
            set => SetProperty(ref _meterUnitInfoErrorList, value);
        }
        /// <summary>
        /// This starts empty in the same way, so the list is never null unless null is assigned
        /// explicitly.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterUnitInfoErrorList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 원격단말기 경보 제목
        /// </summary>
        public string RemoteUnitAlertTitle
        {
            get => _remoteUnitAlertTitle;
            set => SetProperty(ref _remoteUnitAlertTitle, value);
        }
        private string _remoteUnitAlertTitle = "단말기 경보";
        /// <summary>
        /// 원격단말기 경보 필터 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RemoteUnitAlertList
        {
            get => _remoteUnitAlertList;
            set => SetProperty(ref _remoteUnitAlertList, value);
        }
        /// <summary>
        /// Remote unit alert items start empty until they are assigned.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _remoteUnitAlertList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 원격단말기 정보오류 경보 제목
        /// </summary>
        public string RemoteUnitInfoErrorTitle
        {
            get => _remoteUnitInfoErrorTitle;
            set => SetProperty(ref _remoteUnitInfoErrorTitle, value);
        }
        private string _remoteUnitInfoErrorTitle = " 단말기 정보오류 경보";
        /// <summary>
        /// 원격단말기 정보오류 경보 필터 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RemoteUnitInfoErrorList
        {
            get => _remoteUnitInfoErrorList;
            set => SetProperty(ref _remoteUnitInfoErrorList, value);
        }
        /// <summary>
        /// Remote unit info error items start empty until they are assigned.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _remoteUnitInfoErrorList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 누수추정이상 경보 제목
        /// </summary>
        public string AbnormalByLeakageTitle
        {
            get => _abnormalByLeakageTitle;
            set => SetProperty(ref _abnormalByLeakageTitle, value);
        }
        private string _abnormalByLeakageTitle = "누수추정 이상";
        /// <summary>
        /// 누수추정 경보 필터 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> AbnormalByLeakageList
        {
            get => _abnormalByLeakageList;
            set => SetProperty(ref _abnormalByLeakageList, value);
        }
        /// <summary>
        /// Estimated leakage items start empty until they are assigned.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _abnormalByLeakageList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 검침이상 경보 제목
        /// </summary>
        public string AbnormalByUsageTitle
        {
            get => _abnormalByUsageTitle;
            set => SetProperty(ref _abnormalByUsageTitle, value);
        }
        private string _abnormalByUsageTitle = "검침 이상";
        /// <summary>
        /// 검침이상 경보 필터 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> AbnormalByUsageList
        {
            get => _abnormalByUsageList;
            set => SetProperty(ref _abnormalByUsageList, value);
        }
        /// <summary>
        /// Metering abnormality items start empty until they are assigned.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _abnormalByUsageList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 운영알람 경보 제목
        /// </summary>
        public string CommStatusTitle
        {
            get => _commStatusTitle;
            set => SetProperty(ref _commStatusTitle, value);
        }
        private string _commStatusTitle = "운영알람";
        /// <summary>
        /// 운영알람 경보 필터 목록
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CommStatusList
        {
            get => _commStatusList;
            set => SetProperty(ref _commStatusList, value);
        }
        /// <summary>
        /// Operation alarm items start empty until they are assigned.
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _commStatusList = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();




        #region 명령

        /// <summary>
        /// This field stays null until the property getter is first read.
        /// </summary>
        RelayCommand<object> _installCancelRetrieveToggleConditionSetCommand;
        public ICommand InstallCancelRetrieveToggleConditionSetCommand
        {
            get
            {
                // The command is built on first access, and later reads return the same instance.
                // All bindings therefore share one command object and its can-execute predicate.
                if (_installCancelRetrieveToggleConditionSetCommand == null)
                    _installCancelRetrieveToggleConditionSetCommand = new RelayCommand<object>(OnInstallCancelRetrieveToggleConditionSet, CanInstallCancelRetrieveToggleConditionSet);
                return _installCancelRetrieveToggleConditionSetCommand;
            }
        }
        private bool CanInstallCancelRetrieveToggleConditionSet(object obj)
        {
            // This always returns true, so the command is always enabled whatever parameter it
            // receives.
            return true;
        }
        /// <summary> 용도없음 설치취소(회수) 조건 설정 </summary>
        /// <param name="obj">객체</param>  
        private async void OnInstallCancelRetrieveToggleConditionSet(object obj)
        {
            try
            {
                // The handler checks the predicate again before acting, but with the current
                // predicate it never returns early.
                if (CanInstallCancelRetrieveToggleConditionSet(obj) == false)
                    return;

                // The bound CommandParameter is formatted into the message. For example, a
                // parameter of "A" logs "...: obj=A", and a null parameter logs "obj=" with
                // nothing after it.
                LogUtil.AddLog($"용도없음 설치취소(회수) 조건 설정: obj={obj}");
            }
            catch (Exception exc)
            {
                // Any exception is caught here and logged as ERROR, with the type, message and
                // stack trace joined by CRLF. Nothing is rethrown, so a failure never reaches the
                // caller.
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
            }
        }

        RelayCommand<object> _calibrationCodeByClosureToggleConditionSetCommand;
        public ICommand CalibrationCodeByClosureToggleConditionSetCommand
        {
            get
            {
                // This is created lazily in the same way, with its own enabled predicate and
                // handler.
                if (_calibrationCodeByClosureToggleConditionSetCommand == null)
                    _calibrationCodeByClosureToggleConditionSetCommand = new RelayCommand<object>(OnCalibrationCodeByClosureToggleConditionSet, CanCalibrationCodeByClosureToggleConditionSet);
                return _calibrationCodeByClosureToggleConditionSetCommand;
            }
        }
        private bool CanCalibrationCodeByClosureToggleConditionSet(object obj)
        {
            // This always returns true, so the command stays enabled.
            return true;
        }
        /// <summary> 조정코드 폐전류 조건 설정 </summary>
        /// <param name="obj">객체</param>  
        private async void OnCalibrationCodeByClosureToggleConditionSet(object obj)
        {
            try
            {
                if (CanCalibrationCodeByClosureToggleConditionSet(obj) == false)
                    return;

                // Only the message text differs from the other commands; the parameter is
                // formatted the same way.
                LogUtil.AddLog($"조정코드 폐전류 조건 설정: obj={obj}");
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
            }
        }

        RelayCommand<object> _remoteUnitTypeBySmartToggleConditionSetCommand;
        public ICommand RemoteUnitTypeBySmartToggleConditionSetCommand
        {
            get
            {
                // This is created on first read and reused after that.
                if (_remoteUnitTypeBySmartToggleConditionSetCommand == null)
                    _remoteUnitTypeBySmartToggleConditionSetCommand = new RelayCommand<object>(OnRemoteUnitTypeBySmartToggleConditionSet, CanRemoteUnitTypeBySmartToggleConditionSet);
                return _remoteUnitTypeBySmartToggleConditionSetCommand;
            }
        }
        private bool CanRemoteUnitTypeBySmartToggleConditionSet(object obj)
        {
            // This always returns true, so the command stays enabled.
            return true;
        }
        /// <summary> 원격단말기 형식 스마트류 조건 설정 </summary>
        /// <param name="obj">객체</param>  
        private async void OnRemoteUnitTypeBySmartToggleConditionSet(object obj)
        {
            try
            {
                if (CanRemoteUnitTypeBySmartToggleConditionSet(obj) == false)
                    return;

                // The remote unit type condition is only logged; no filter state in this class is
                // changed.
                LogUtil.AddLog($"원격단말기 형식 스마트류 조건 설정: obj={obj}");
            }
            catch (Exception exc)
            {
                LogUtil.AddLog($"{exc.GetType()}\r\n{exc.Message}\r\n{exc.StackTrace}", logType: LogType.ERROR);
            }
        }

        #endregion

        /// <summary> VM을 초기화 </summary>
        /// <param name="caller"> 호출자</param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // When no argument is given, CallerMemberName fills caller with the name of the member
            // that called this method, and that name is passed on to the base.
            base.InitiaizeVM(caller);
        }

        /// <summary>비동기 초기화 객체를 로드(등록) </summary>
        /// <param name="loadParam">초기화 인자</param>
        /// <param name="caller">호출자</param>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string? caller = "")
        {
            // The base task is returned without awaiting it, so any fault in the base load reaches
            // whoever awaits this call.
            return base.LoadAsync(loadParam, caller);
        }
    }
}
