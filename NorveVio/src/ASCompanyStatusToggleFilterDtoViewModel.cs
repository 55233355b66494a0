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
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// AS업체 조정현황의 on / off 토글 조회 파라미터 VM
    /// </summary>
    public class ASCompanyStatusToggleFilterDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 조정코드 조건 리스트
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _calibrationCodeStatusList
            = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 검침기단말기 형식 조건 리스트
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _meterUnitTypeStatusList
            = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 통신모뎀 형식 조건 리스트
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _ispCommTypeStatusList
            = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 원격단말기 형식 조건 리스트
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _remoteUnitTypeStatusList
            = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 단말기 구축사 조건 리스트
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _buildCompanyStatusList
            = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 단말기 제조사 조건 리스트
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _manufacturerCompanyStatusList
            = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 단말기 AS업체 조건 리스트
        /// </summary>
        private IEnumerable<SelectableItemViewModel<FilterStatusInfo>> _asCompanyStatusList
            = Enumerable.Empty<SelectableItemViewModel<FilterStatusInfo>>();

        /// <summary>
        /// 프로젝트
        /// </summary>
        private string _projectTitle = Res.common_Project;

        /// <summary>
        /// 단말기 회사
        /// </summary>
        private string _companyTitle = Res.common_RemoteUnitCompany;

        /// <summary>
        /// 조정코드 조건
        /// </summary>
        private string _calibrationCodeStatusTitle = Res.common_CalibrationCode;

        /// <summary>
        /// 검침기단말기 형식 조건
        /// </summary>
        private string _meterUnitTypeStatusTitle = Res.common_Type2;

        /// <summary>
        /// 통신모뎀 형식 조건
        /// </summary>
        private string _commTypeStatusTitle = Res.common_CommType;

        /// <summary>
        /// 원격단말기 형식 조건 리스트
        /// </summary>
        private string _remoteUnitTypeStatusTitle = Res.common_RemoteUnitType;

        /// <summary>
        /// 단말기 구축사 조건
        /// </summary>
        private string _buildCompanyTitle = "단말기 구축사";

        /// <summary>
        /// 단말기 제조사 조건
        /// </summary>
        private string _manufacturerCompanyTitle = "단말기 제조사";

        /// <summary>
        /// 단말기 AS업체 조건
        /// </summary>
        private string _aSCompanyTitle = "단말기 AS업체";

        /// <summary>
        /// 조정코드 조건 리스트
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> CalibrationCodeStatusList
        {
            get => _calibrationCodeStatusList;
            set => SetProperty(ref _calibrationCodeStatusList, value);
        }
        /// <summary>
        /// 검침기단말기 형식 조건 리스트
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> MeterUnitTypeStatusList
        {
            get => _meterUnitTypeStatusList;
            set => SetProperty(ref _meterUnitTypeStatusList, value);
        }
        /// <summary>
        /// 통신모뎀 형식 조건 리스트
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> IspCommTypeStatusList
        {
            get => _ispCommTypeStatusList;
            set => SetProperty(ref _ispCommTypeStatusList, value);
        }
        /// <summary>
        /// 원격단말기 형식 조건 리스트
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> RemoteUnitTypeStatusList
        {
            get => _remoteUnitTypeStatusList;
            set => SetProperty(ref _remoteUnitTypeStatusList, value);
        }
        /// <summary>
        /// 단말기 구축사 조건 리스트
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> BuildCompanyStatusList
        {
            get => _buildCompanyStatusList;
            set => SetProperty(ref _buildCompanyStatusList, value);
        }
        /// <summary>
        /// 단말기 제조사 조건 리스트
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ManufacturerCompanyStatusList
        {
            get => _manufacturerCompanyStatusList;
            set => SetProperty(ref _manufacturerCompanyStatusList, value);
        }
        /// <summary>
        /// 단말기 AS업체 조건 리스트
        /// </summary>
        public IEnumerable<SelectableItemViewModel<FilterStatusInfo>> ASCompanyStatusList
        {
            get => _asCompanyStatusList;
            set => SetProperty(ref _asCompanyStatusList, value);
        }

        /// <summary>
        /// 프로젝트
        /// </summary>
        public string ProjectTitle
        {
            get => _projectTitle;
            set => SetProperty(ref _projectTitle, value);
        }

        /// <summary>
        /// 단말기 회사
        /// </summary>
        public string CompanyTitle
        {
            get => _companyTitle;
            set => SetProperty(ref _companyTitle, value);
        }

        /// <summary>
        /// 조정코드 조건
        /// </summary>
        public string CalibrationCodeStatusTitle
        {
            get => _calibrationCodeStatusTitle;
            set => SetProperty(ref _calibrationCodeStatusTitle, value);
        }

        /// <summary>
        /// 검침기단말기 형식 조건
        /// </summary>
        public string MeterUnitTypeStatusTitle
        {
            get => _meterUnitTypeStatusTitle;
            set => SetProperty(ref _meterUnitTypeStatusTitle, value);
        }

        /// <summary>
        /// 통신모뎀 형식 조건
        /// </summary>
        public string CommTypeStatusTitle
        {
            get => _commTypeStatusTitle;
            set => SetProperty(ref _commTypeStatusTitle, value);
        }

        /// <summary>
        /// 원격단말기 형식 조건 리스트
        /// </summary>
        public string RemoteUnitTypeStatusTitle
        {
            get => _remoteUnitTypeStatusTitle;
            set => SetProperty(ref _remoteUnitTypeStatusTitle, value);
        }

        /// <summary>
        /// 단말기 구축사 조건
        /// </summary>
        public string BuildCompanyTitle
        {
            get => _buildCompanyTitle;
            set => SetProperty(ref _buildCompanyTitle, value);
        }

        /// <summary>
        /// 단말기 제조사 조건
        /// </summary>
        public string ManufacturerCompanyTitle
        {
            get => _manufacturerCompanyTitle;
            set => SetProperty(ref _manufacturerCompanyTitle, value);
        }

        /// <summary>
        /// 단말기 AS업체 조건
        /// </summary>
        public string ASCompanyTitle
        {
            get => _aSCompanyTitle;
            set => SetProperty(ref _aSCompanyTitle, value);
        }

        /// <summary>
        /// 폐전류 설정 조건 토글 On / Off 
        /// </summary>
        private bool _isClousureToggleOn;

        /// <summary>
        /// 폐전류 설정 조건 토글 On / Off 
        /// </summary> 
        public bool IsClousureToggleOn
        {
            // This flag selects the branch on the next calibration-code toggle and is inverted
            // after every run. When it is true, the next press unchecks the marked codes. When it
            // is false, the next press checks only the marked codes. Example: with codes A(marked)
            // and B(unmarked), flag false gives A checked and B unchecked, and then flag true.
            // Pressing again unchecks A, leaves B as it was, and sets the flag back to false.
            get => _isClousureToggleOn;
            set => SetProperty(ref _isClousureToggleOn, value);
        }

        /// <summary>
        /// 스마트류 제외 원격단말기 설정 토글 On / Off 
        /// </summary>
        private bool _isNonSmartRemoteUnitToggleOn;

        /// <summary>
        /// 스마트류 제외 원격단말기 설정 토글 On / Off 
        /// </summary>
        public bool IsNonSmartRemoteUnitToggleOn
        {
            // This flag selects the branch on the next meter-type toggle and is inverted after
            // every run. When it is true, only unmarked types are unchecked and marked types keep
            // their state. When it is false, marked types are unchecked and unmarked types are
            // checked. Example: A(marked) and B(unmarked) with flag false give A unchecked, B
            // checked, and then flag true. The next press unchecks B and leaves A unchanged.
            get => _isNonSmartRemoteUnitToggleOn;
            set => SetProperty(ref _isNonSmartRemoteUnitToggleOn, value);
        }

        /// <summary>
        /// 조정코드 폐전류 조건 전체 설정 명령
        /// </summary>
        private RelayCommand<object> _calibrationCodeByClosureToggleConditionSetCommand;

        /// <summary>
        /// 조정코드 폐전류 조건 전체 설정 명령
        /// </summary>
        public ICommand CalibrationCodeByClosureToggleConditionSetCommand
        {
            // The command is created lazily on first read and then cached, so bindings always see
            // the same instance. Its CanExecute always returns true.
            get => _calibrationCodeByClosureToggleConditionSetCommand ??
                  (_calibrationCodeByClosureToggleConditionSetCommand = new RelayCommand<object>(OnCalibrationCodeByClosureToggleConditionSet, CanCalibrationCodeByClosureToggleConditionSet));
        }

        /// <summary>
        /// 원격단말기 스마트 류 제외 전체 설정 명령
        /// </summary>
        private RelayCommand<object> _remoteUnitTypeBySmartToggleConditionSetCommand;

        /// <summary>
        /// 원격단말기 스마트 류 제외 전체 설정 명령
        /// </summary>
        public ICommand RemoteUnitTypeBySmartToggleConditionSetCommand
        {
            // This command is also created lazily on first read and cached for later bindings.
            get => _remoteUnitTypeBySmartToggleConditionSetCommand ??
                   (_remoteUnitTypeBySmartToggleConditionSetCommand = new RelayCommand<object>(OnRemoteUnitTypeBySmartToggleConditionSet, CanRemoteUnitTypeBySmartToggleConditionSet));
        }

        /// <summary>
        /// 조정코드 폐전류 조건 전체 설정
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanCalibrationCodeByClosureToggleConditionSet(object obj)
        {
            return true;
        }

        /// <summary>
        /// 조정코드 폐전류 조건 전체 설정
        /// </summary>
        private async void OnCalibrationCodeByClosureToggleConditionSet(object obj)
        {
            // This is an async void handler, so any exception must be caught here. Anything that
            // escaped would go to the dispatcher instead of the log.
            try
            {
                // 조건 체크
                if (!CanCalibrationCodeByClosureToggleConditionSet(obj))
                    return;

                // 로그 출력
                LogUtil.AddLog($"조정코드 폐전류 조건 설정 -> 토글: obj={obj}");

                // 조정코드 리스트 확인
                if (null != CalibrationCodeStatusList)
                {
                    // 폐전류 설정 조건 토글 확인
                    if (IsClousureToggleOn)
                    {
                        // 폐전류 조건 제외모드 설정
                        foreach (var item in CalibrationCodeStatusList)
                        {
                            // 폐전류 조건 제외 설정
                            if (item.Payload.IsMarking)
                                item.Payload.IsChecked = !item.Payload.IsMarking;
                        }
                    }
                    else
                    {
                        // 폐전류 조건 제외모드 설정
                        foreach (var item in CalibrationCodeStatusList)
                        {
                            // 폐전류 조건 제외 설정
                            if (item.Payload.IsMarking)
                                item.Payload.IsChecked = item.Payload.IsMarking;
                            else
                                item.Payload.IsChecked = false;
                        }
                    }

                    // 토글 리스트 UP DATE
                    CalibrationCodeStatusList = CalibrationCodeStatusList.ToList();

                    // 토글 온 오프
                    IsClousureToggleOn = !IsClousureToggleOn;
                }
            }
            catch (Exception e)
            {
                // 로그 출력
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// 원격단말기 형식 스마트류 외 조건 설정
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRemoteUnitTypeBySmartToggleConditionSet(object obj)
        {
            return true;
        }

        /// <summary>
        /// 원격단말기 형식 스마트류 외 조건 설정
        /// </summary>
        private async void OnRemoteUnitTypeBySmartToggleConditionSet(object obj)
        {
            try
            {
                // 조건 체크
                if (!CanRemoteUnitTypeBySmartToggleConditionSet(obj))
                    return;

                // 로그 출력
                LogUtil.AddLog($"원격단말기 형식 스마트류 외 조건 설정: obj={obj}");

                // 조정코드 리스트 확인
                if (null != MeterUnitTypeStatusList)
                {
                    // 스마트류 제외 원격단말기 설정 토글 확인
                    if (IsNonSmartRemoteUnitToggleOn)
                    {
                        // 원격단말기 스마트류 제외 설정
                        foreach (var item in MeterUnitTypeStatusList)
                        {
                            // 원격단말기 스마트류 제외 설정
                            if (!item.Payload.IsMarking)
                                item.Payload.IsChecked = false;
                        }
                    }
                    else
                    {
                        // 원격단말기 스마트류 제외 설정
                        foreach (var item in MeterUnitTypeStatusList)
                        {
                            // 원격단말기 스마트류 제외 설정
                            if (item.Payload.IsMarking)
                                item.Payload.IsChecked = false;
                            else
                                item.Payload.IsChecked = true;
                        }
                    }

                    // 토글 리스트 UP DATE
                    MeterUnitTypeStatusList = MeterUnitTypeStatusList.ToList();

                    // 토글 온 오프
                    IsNonSmartRemoteUnitToggleOn = !IsNonSmartRemoteUnitToggleOn;
                }
            }
            catch (Exception e)
            {
                // 로그 출력
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// The filter lists start as empty sequences, not null. Until a caller assigns real lists,
        /// the toggle handlers loop over nothing but still flip their toggle flag.
        /// </summary>
        public ASCompanyStatusToggleFilterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS업체 설정현황 토글 필터   DTO VM";
        }

        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 비동기 뷰모델 로딩
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
