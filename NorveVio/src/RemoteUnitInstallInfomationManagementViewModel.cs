using LanvoRix;
using BelraRia;
using FensaTia;
using ObvoTo;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Collections;
using System.Windows;
using System.Windows.Input;

namespace NorveVio;

public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
{
    private EventHandler<RunResultEventArgs> _runCompletedHandler;
    private EventHandler<DataItemSelectedEventArgs> _dataItemSelectedHandler;

    private bool _disposed;

    private ServerCode _customerSite;
    private bool _isForceSaveVisible;
    private bool _isForceSaveEnabled;
    private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
    private bool _hasInstalledRemoteUnit;
    private bool _hasInstalledRemoteUnitByHold;

    // [원격단말기 정보 조회] 패널 항목
    private SubPanelSuyonggaInfoViewModel _subPanelBySuyonggaVM;
    private SubPanelSuyonggaInfoViewModel _subPanelByRemoteUnitVM;

    // [원격단말기 정보 조회] 패널 항목
    private RemoteUnitSearchViewModel _remoteUnitSearchVM;
    private SuyonggaTotalInfoDtoViewModel _selectedSuyonggaByRemoteUnitSearch;
    /// <summary>
    /// Three states: true means a match was found, false means not found, and null means no search
    /// has run. Each state drives a different step-1 error flag.
    /// </summary>
    private bool? _isSearchSuccess;

    private RemoteUnitInstallInfomationManagementDtoViewModel _installCompleteInfomationManagementInfo;

    /// <summary>
    /// [통합 검색] 원격단말기 정보 조회 이력 확인 및 현장설치정보관리 단계 유형 설정
    /// </summary>
    private bool? _isStep1Success;
    private RunResult _runResultAsStep1;

    ////  [통합 검색] 라인 오류 유형 설정
    private IEnumerable<InstallCompletionInfoErrorType> _errorByStep1List = Enumerable.Empty<InstallCompletionInfoErrorType>();

    ////  [상위 정보] 검색 결과 없음
    private bool _hasErrorByRemoteUnitSearchNotDone;

    ////  [상위 정보] 키워드 오류
    private bool _hasErrorByKeyword;

    ////  [상위 정보] 원격단말기 미등록
    private bool _hasErrorByUnregisteredRemoteUnit;

    ////  [상위 정보] 원격단말기 사용중
    private bool _hasErrorByRemoteUnitAlreadyUsed;

    ////  [상위 정보] 기타 오류
    private bool _hasErrorByEtcAsStep1;

    ////  [하위 정보] 원격단말기 데이터 유형 불일치
    private bool _hasErrorByRemoteUnitTypeMismatch;

    /// <summary>
    /// <br/>[통합 검색] 설치유지관리 원격단말기 정보를 활용한 수용가 정보 조회처리를 선택하였을 경우 활성화 됨.
    /// <br/>설치유지관리 버튼 선택 여부
    /// </summary>
    private bool _useInstalledRemoteUnit;


    // [하위 정보] 원격단말기 데이터 유효성 검사
    private MisMatchType _displayTypeMisMatch; //  원격단말기 데이터 유형 불일치


    /// <summary>  
    /// <br/>원격단말기 데이터 유형이 일치하지 않으면 저장시 사유 요구 필요함.  
    /// <br/>원격단말기 불일치 시 사유 값 ("" or null 가능)
    /// </summary>
    private string _remoteUnitKeyFromBasic;

    /// <summary>
    /// <br/>[통합 검색] 보류 정보 사용시. 기존 상태의 원격단말기 설치 정보. 
    /// </summary> 
    private string _beforeRemoteUnitKeyFromBasic;

    /// <summary>
    /// [통신테스트 관리] 원격단말기 통신테스트 단계 유형 설정
    /// </summary>
    private bool? _isStep2Success;
    private bool _isStep2CommTestDone;
    private RunResult _runResultAsStep2;

    // [상위 정보] 통신테스트 데이터 수신 실패
    private bool _hasErrorByCommTestReceiveFailed;

    // [상위 정보] 기타 오류
    private bool _hasErrorByEtcAsStep2;

    /// <summary>
    /// <br/>[하위 정보]
    /// <br/>기준일 대비 2개월 이상 차이나는 사용량이 감지됨
    /// <br/>통신테스트 시간 유효성 오류
    /// <br/>점검 항목 오류
    /// </summary>
    private bool _hasErrorByTime;

    /// <summary>
    /// <br/>[하위 정보]
    /// <br/>12시간(30분) 이상 차이나는 사용량이 감지됨
    /// <br/>통신테스트 데이터 수신 시간 유효성 오류
    /// </summary>
    private bool _hasErrorByReceiveTime;
    /// <summary>
    /// <br/>[하위 정보]
    /// <br/>계량기 검침일자와 미터링 리셋 일자가 동일함
    /// </summary>
    private bool _hasErrorByMeteringResetTime;

    /// <summary>
    /// <br/>[하위 정보]
    /// <br/>계량기 지침 오류
    /// </summary>
    private bool _hasErrorByMeterValue;

    /// <summary>
    /// <br/>[하위 정보]
    /// <br/>미터링이 생성되지 않음
    /// </summary>
    private bool _hasErrorByNoMeteringData;

    private bool _hasErrorByManualMeterValue;

    // [하위 정보] 기기번호 불일치
    private bool _hasErrorByThingNumberMismatch;

    // [하위 정보] 기기번호 MisMatch : 검침기는 있는데 중계기가 없는 경우 '검침기 없음', 중계기는 있는데 검침기가 없는 경우 '중계기 없음' 화면 표시 필요함.
    private MisMatchType _meterSerialNoMisMatch;

    /// <summary>
    /// <br/>12시간 : 리셋이 가능한 최소 시간
    /// <br/>13시간 : 배터리 1일 전 송신되어 리셋 불가. 단, 13시간으로 설정할 때 검침일이 1일 차이날 경우 검침일 정상으로 적용이 안됨.
    /// <br/>15시간 : 배터리 1일 전 송신되어 리셋 불가.
    /// <br/>16시간 : 배터리 1일 전 송신되어 리셋 불가.
    /// <br/>17시간 : 배터리 1일 전 송신되어 리셋 불가.
    /// <br/>18시간 : 배터리 1일 전 송신되어 리셋 불가.
    /// </summary>
    private const int _receiveTimeErrorCriterion = 12; // 원격단말기 데이터 수신 시간 검사 기준 값 : 시간(hour)

    /// <summary>
    /// 1 : 보정검침 시 지침 차이가 얼마 나지 않을 경우 미터링 리셋 가능함. 
    /// </summary>
    private const int _meteringResetTimeErrorCriterion = 1; // 원격단말기 데이터 수신 시간 검사 기준 값 : 시간(hour)

    /// <summary>
    /// <br/>데이터수신시간
    /// <br/>UI화면용 HHmmss 값은 HH 컨트롤에서만 편집되며, 리모트 데이터 값거은 DateTime으로 기록된 데이터와 동기화됨.
    /// </summary>
    private DateTime? _meteringDate;

    /// <summary>
    /// <br/>데이터수신시간
    /// <br/>UI화면용 HHmmss 값은 HH 컨트롤에서만 편집되며, 리모트 데이터 값거은 DateTime으로 기록된 데이터와 동기화됨.
    /// </summary>
    private DateTime? _receiveDate;

    /// <summary>
    /// <br/>통신 테스트 시간
    /// <br/>UI화면용 HHmmss 값은 HH 컨트롤에서만 편집되며, 리모트 데이터 값거은 DateTime으로 기록된 데이터와 동기화됨.
    /// </summary>
    private DateTime? _testDate;

    /// <summary>
    /// <br/>통신 테스트 미터링 지침
    /// <br/>UI화면용 값은 소숫자리 표시 기반이며, 리모트 데이터 값거은 double로 기록된 데이터와 동기화됨.
    /// </summary>
    private double? _meteringValue;
    private double? _meteringValueByManual;

    /// <summary>
    /// <br/>[통신테스트] 통신 테스트 계량기 기물번호 (표시용)
    /// </summary>
    private string _testMeterSerialNo;

    /// <summary>
    /// <br/>[통신테스트] 통신 테스트 계량기 기물번호 (키 체크용)
    /// </summary>
    private string _testMeterSerialNoInternal;

    /// <summary>
    /// <br/>수용가 계량기 기물번호 (표시용)
    /// </summary>
    private string _suyMeterSerialNo;

    /// <summary>
    /// <br/>수용가 계량기 기물번호 (키 체크용)
    /// </summary>
    private string _suyMeterSerialNoInternal;
    private string _suyMeterSerialNoToolTip;


    /// <summary>
    /// <br/>원격단말기 통신 테스트 결과 정보 파싱 결과
    /// </summary>
    private RemoteUnitCommTestResultByParseResultInfoDtoViewModel _remoteUnitCommTestResultByParseResultInfo;
    /// <summary>
    /// <br/>통신 테스트 결과 입력값 리스트
    /// </summary>
    private IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> _remoteUnitInstallCommTestResultInfoList;
    /// <summary>
    /// <br/>통신 테스트 결과 입력값 리스트 문자열
    /// </summary>
    private string _remoteUnitInstallCommTestResultInfoListDisplay;

    /// <summary>
    /// <br/>최초 한번 조회시 : 점검항목 정보 및 검사결과 정보 - 마스터 데이터 (단말기링크 확인까지 완료한 정보)
    /// <br/>이후에 필요한 경우 실시간으로 조회하여 UI 데이터에 반영한다.
    /// </summary>
    private RemoteUnitTestResultDetailInfoDtoViewModel _rmUnitTestResultDetail;
    /// <summary>
    /// <br/>화면표시용 문자열
    /// </summary>
    private string _rmUnitTestResultDetailDisplay;

    private bool _isReceiveDataViewEnabled;

    /// <summary>
    /// [현장증적관리] 원격단말기 위경도 및 증적사진 관리
    /// </summary>
    private bool _isStep3Success;


    /// <summary>
    /// <br/>원격단말기 위경도 검사 결과 : QR 코드 불러오기 실패 (경도, 위도 값이).
    /// <br/>원격단말기 위경도 검사 결과 : 단말기에서 읽어온 경도, 위도 값이 유효하지 않음.
    /// </summary>
    private bool _hasErrorByLonLatOri;

    /// <summary>
    /// <br/>원격단말기 위경도 검사 결과 : 위치 변화 (이전 좌표 대비)
    /// </summary>
    private bool _hasErrorByLonLat;

    /// <summary>
    /// <br/>원격단말기 위경도 검사 결과 : 경계 이탈 여부 (경계 설정 범위 체크)
    /// </summary>
    private bool _hasErrorByBorderCross;

    ////  [현재 맵뷰 좌표 정보]
    private string _address;
    private string _addressByOld;
    private double? _lat;
    private double? _lon;

    ////  [검색 주소 정보]
    private string _addressByMod;
    private string _addressByModOld;
    private double? _latByMod;
    private double? _lonByMod;
    private QuarelixMapViewModel _mapVM;


    /// <summary>
    /// [현장설치확인서 서류화] 원격단말기 증적사진 관리
    /// </summary>
    private bool _isStep4Success;

    ////  점검항목 증적사진 유효성 검사                
    private bool _hasErrorByPhotoUpload;
    private bool _hasErrorByPhoto1;
    private bool _hasErrorByPhoto2;
    private bool _hasErrorByPhoto3;
    private bool _hasErrorByPhoto4;
    private bool _hasErrorByPhoto5;

    private FileItemsViewModel _attatchedFilesVM;


    /// <summary>
    /// [정상 설치 / 정상 철거 / 보류 사유 관리] 원격단말기 미설치 유형 필터링 설정 ...  
    /// </summary>
    private bool _isStep5Success;

    ////  [원격단말기 점검] 원격단말기 보류 사유 유효성 오류 
    private bool _hasErrorByAsFaultReason;

    ////  [계량기 및 판넬류 점검] 계량기 및 판넬류 작업 정보 유효성 오류 
    private bool _hasErrorByAbnormalItem;

    ////  [계량기 및 판넬류 점검] 계량기 및 판넬류 작업 내용 유효성 오류 
    private bool _hasErrorByAbnormalContent;

    ////  [원격단말기 점검] 원격단말기 철거 유형 유효성 오류
    private bool _hasErrorByRmUnitRecallType;

    ////  [원격단말기 점검] 원격단말기 철거 위치 유효성 오류
    private bool _hasErrorByRmUnitRecallLocation;

    ////  [원격단말기 점검] 원격단말기 철거 위치 유효성 오류
    private bool _hasErrorByRmUnitRecallLocationByManual;




    // [원격단말기 점검] 원격단말기 보류 사유
    private CommonCodeInfoDtoViewModel _asFaultReasonSelected;
    private bool _isAsFaultReasonNeeded;
    private IEnumerable<CommonCodeInfoDtoViewModel> _asFaultHandleList;
    private CommonCodeInfoDtoViewModel _asFaultHandleSelected;


    // [계량기 및 판넬류 점검] 계량기 및 판넬류 작업 정보
    // _abnormalItemSelect: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _isAbnormalItemNeeded: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _abnormalContent: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _isAbnormalContentNeeded: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs


    // [원격단말기 점검] 원격단말기 철거 유형
    // _isRmUnitRecall: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _isRmUnitRecallType: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _selectedIsRmUnitRecall: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    ////  [원격단말기 점검] 원격단말기 철거 위치 선택
    // _commonCodeByRmUnitRecallLocationList: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _selectedCommonCodeByRmUnitRecallLocation: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    ////  [원격단말기 점검] 원격단말기 철거 위치 입력 
    // _isRmUnitRecallLocationEnabled: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _rmUnitRecallLocation: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs



    
    // [공통 - 증적사진 조회 처리]
    // _showAttatchedFilesCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _showAttatchedFilesByMeterUnitCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _showPhotoExampleByWiringAndResetCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _useBeforeRemoteUnitCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _useInstallOnHoldRemoteUnitCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _ignoreInstallOnHoldRemoteUnitCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    // [통합 검색] 단계별 실행 명령
    // _confirmAndProceedStep1Command: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    // _initStep1Command: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    // _errorViewCopyStep1Command: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    // [통신테스트 관리] 단계별 실행 명령
    // _confirmAndProceedStep2Command: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _initStep2Command: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _errorViewCopyStep2Command: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    // _commTestCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _viewReceiveDataCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _viewReceiveDataAsRawCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    // _savePositionCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _searchAddressCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    // _showPhotoExampleCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs
    // _photoShowCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs

    // _saveCommand: the copy built is in RemoteUnitInstallInfomationManagementViewModel.RecallPropertiesAndCommands.cs


    /// <summary>
    /// There are five placeholders per list, one for each photo slot. In the normal list every slot
    /// is marked. In the hold list only the first slot is marked, so an install on hold marks just
    /// one photo.
    /// </summary>
    private readonly List<string> placeHoldersByRmUnit = ["원격단말기QR코드 (증적1)", "계량기 지침/기물번호 (증적2)", "계량기함 전경 (증적3)", "설치환경 전경 (증적4)", "주소/호수 (증적5)"];
    private readonly List<string> placeHoldersByRmUnitAsHold = ["증적사진1", "증적사진2", "증적사진3", "증적사진4", "증적사진5"];
    private readonly List<bool> placeHoldersMarkedByRmUnit = [true, true, true, true, true];
    private readonly List<bool> placeHoldersMarkedByRmUnitAsHold = [true, false, false, false, false];
    private IEnumerable<CommonCodeInfoDtoViewModel> _asFaultReasonList = Enumerable.Empty<CommonCodeInfoDtoViewModel>();
    private IEnumerable<CommonCodeInfoDtoViewModel> _abnormalItemList = Enumerable.Empty<CommonCodeInfoDtoViewModel>();

    private MngType _mngTypeByLoad = MngType.NONE;

    private RmInstallMngSaveType _mngTypeBySave = RmInstallMngSaveType.설치완료저장;

    private EditModeType _editMode = EditModeType.VIEW;
    /// <summary>
    /// Unknown = -3
    /// </summary>
    private BuildStatus _buildStatusNow = BuildStatus.NONE;
    private MngType _mngTypeNow = MngType.NONE;

    private bool _isStep1QuerySuccess = true;
    private bool _isStep2QuerySuccess = true;
    private IEnumerable<InstallCompletionInfoErrorType> _errorByStep2List = Enumerable.Empty<InstallCompletionInfoErrorType>();
    private IEnumerable<InstallCompletionInfoErrorType> _errorByStep3List = Enumerable.Empty<InstallCompletionInfoErrorType>();
    private IEnumerable<InstallCompletionInfoErrorType> _errorByStep4List = Enumerable.Empty<InstallCompletionInfoErrorType>();

    private string _photoRegisterTitle = "작업사진 등록";
    private bool _asWorkPhotoRegister = true;

    private IEnumerable<InstallCompletionInfoErrorType> _errorByStep5List = Enumerable.Empty<InstallCompletionInfoErrorType>();







    public RemoteUnitInstallInfomationManagementViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        WhoAmI = "단말기 설치정보 관리 VM";

        MainVM = ViewModelMain.Instance;
        CustomerSite = MainVM.CustomerSite;
        UserInfo = MainVM.AppConfig.UserInfo;


        TitleText = "단말기 설치정보 관리";

        // Init runs before the DTO, search and sub-panel view models are created. It must not
        // depend on any of them.
        Init();

        InstallCompleteInfomationManagementInfo = new RemoteUnitInstallInfomationManagementDtoViewModel(this);

        RemoteUnitSearchVM = new RemoteUnitSearchViewModel(MainVM.CustomerInfoVM, this)
        {
            AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
            HasUpperRoundCorner = true,
            LayoutType = ControlLayoutType.VERTICAL,
            ComboMaxWidth = 80,
            TextBoxMaxWidth = 240
        };

        // Weak handlers let the search view model report results without keeping this dialog
        // alive.
        WeakEventManager<RemoteUnitSearchViewModel, RunResultEventArgs>.AddHandler(RemoteUnitSearchVM, nameof(RemoteUnitSearchVM.RunCompleted), RunCompleted);
        WeakEventManager<RemoteUnitSearchViewModel, DataItemSelectedEventArgs>.AddHandler(RemoteUnitSearchVM, nameof(RemoteUnitSearchVM.DataItemSelected), DataItemSelected);

        SubPanelBySuyonggaVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
        {
            SubPanelTabItemScrollableAreaHeight = 900,
            IsSubPanelOn = true,
            IsSubPanelToggleVisible = false
        };
        SubPanelBySuyonggaVM.SuyonggaBasicInfoItemVM.PanelItemWidth = 310;
        SubPanelBySuyonggaVM.DistrictBasicInfoItemVM.PanelItemWidth = 310;
        SubPanelBySuyonggaVM.MeterUnitBasicInfoItemVM.PanelItemWidth = 310;
        SubPanelBySuyonggaVM.ChargeBasicInfoItemVM.PanelItemWidth = 310;
        SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.PanelItemWidth = 310;
        SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.PanelItemWidth = 310;

        // The command properties are read here and handed to the sub panels. Those panels then use
        // the same command instances as this dialog.
        SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.ShowAttatchedFilesCommand = ShowAttatchedFilesCommand;
        SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.ShowAttatchedFilesCommand = ShowAttatchedFilesByMeterUnitCommand;

        SubPanelByRemoteUnitVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
        {
            SubPanelTabItemScrollableAreaHeight = 900,
            IsSubPanelOn = true,
            IsSubPanelToggleVisible = false
        };
        SubPanelByRemoteUnitVM.RemoteUnitCompanyBasicInfoItemVM.PanelItemWidth = 310;
        SubPanelByRemoteUnitVM.RemoteUnitASCompanyBasicInfoItemVM.PanelItemWidth = 310;
        SubPanelByRemoteUnitVM.RemoteUnitBasicInfoItemVM.PanelItemWidth = 310;
        SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.PanelItemWidth = 310;
        SubPanelByRemoteUnitVM.RemoteUnitOnSitePictureInfoItemVM.ShowAttatchedFilesCommand = ShowAttatchedFilesCommand;

        // The attached files view model is created here, at the end of construction. The EditMode
        // setter dereferences it, so EditMode must only be set after construction.
        InitAttatchedFilesVM(false);
        InitMapVM();
    }


    public ViewModelMain MainVM { get; init; }

    public UserItemInfo? UserInfo { get; set; }

    public ServerCode CustomerSite
    {
        get => _customerSite;
        set => SetProperty(ref _customerSite, value);
    }

    public MngType MngTypeByLoad
    {
        get => _mngTypeByLoad;
        set => SetProperty(ref _mngTypeByLoad, value);
    }

    public RmInstallMngSaveType MngTypeBySave
    {
        get => _mngTypeBySave;
        set
        {
            var changed = SetProperty(ref _mngTypeBySave, value);
            if (changed)
            {
                // Only the save types shown here change the dependent flags. The abnormal item
                // section is shown for the two meter-install types and hidden for the rest. The
                // hold reason is forced on only for a normal install when the load type is
                // Remodeling. It is never cleared here, so it stays on after the save type
                // changes.
                switch (_mngTypeBySave)
                {
                    //  현장설치정보 관리 : 정상 설치
                    case RmInstallMngSaveType.설치정보수정:
                        {
                            //  [계량기 및 판넬류 점검] 계량기 및 판넬류 작업 사항 및 작업 내용표시하지 않음.
                            IsAbnormalItemNeeded = false;
                            break;
                        }
                    //  단말기관리 : 정상 설치
                    case RmInstallMngSaveType.설치완료저장:
                        {
                            //  [원격단말기 점검] 원격단말기 보류 사유
                            if (MngTypeByLoad == MngType.AS처리)
                            {
                                IsAsFaultReasonNeeded = true;
                            }

                            //  [계량기 및 판넬류 점검] 계량기 및 판넬류 작업 사항 및 작업 내용표시하지 않음.
                            IsAbnormalItemNeeded = false;
                            break;
                        }
                    //  단말기관리 : 정상 철거
                    case RmInstallMngSaveType.단말기재등록:
                        {
                            //  [계량기 및 판넬류 점검] 계량기 및 판넬류 작업 사항 및 작업 내용표시하지 않음.
                            IsAbnormalItemNeeded = false;
                            break;
                        }
                    // 장비점검
                    case RmInstallMngSaveType.설치보류저장:
                        {
                            //  [계량기 및 판넬류 점검] 계량기 및 판넬류 작업 사항 및 작업 내용표시함.
                            IsAbnormalItemNeeded = true;
                            break;
                        }
                    case RmInstallMngSaveType.AS점검저장:
                        {
                            //  [계량기 및 판넬류 점검] 계량기 및 판넬류 작업 사항 및 작업 내용표시함.
                            IsAbnormalItemNeeded = true;
                            break;
                        }
                    default:
                        break;
                }

            }
        }
    }

    /// <summary>
    /// <br/> 화면 이용자의 권한을 확인하여 읽기, 또는 쓰기 작업이 가능한 용도의 모드
    /// </summary>
    public EditModeType EditMode
    {
        get => _editMode;
        set
        {
            // The file panel settings are reapplied even when the value is unchanged.
            // AttatchedFilesVM must already exist, so this must not be set before
            // InitAttatchedFilesVM runs.
            SetProperty(ref _editMode, value);

            if (_editMode == EditModeType.VIEW)
            {
                AttatchedFilesVM.IsReadOnly = true;
                AttatchedFilesVM.IsPositional = true;
                AttatchedFilesVM.IsFileDeleteEnabled = false;
                AttatchedFilesVM.IsFileAddEnabled = false;
                AttatchedFilesVM.IsScreenCaptureEnabled = false;
                AttatchedFilesVM.IsConstraintGuideEnabled = false;
                AttatchedFilesVM.AddButtonTitle = null;
                AttatchedFilesVM.IsFileShowEnabled = true;
            }
            else
            {
                // Leaving read-only mode does not turn file add, capture, guide or show back on.
                // Those keep whatever they were set to elsewhere.
                AttatchedFilesVM.IsReadOnly = false;
                AttatchedFilesVM.IsPositional = true;
                AttatchedFilesVM.IsFileDeleteEnabled = true;
            }
        }
    }

    /// <summary>
    /// 수용가 정보가 없을 경우: true
    /// 수용가 정보가 존재할 경우: false
    /// 
    /// 새로 저장시에만 강제 저장 항목 옵션이 나오며, 이후 수정 작업에서는 이 기능 나오지 않음
    /// </summary>
    public bool IsForceSaveVisible
    {
        get => _isForceSaveVisible;
        set => SetProperty(ref _isForceSaveVisible, value);
    }

    /// <summary>
    /// 수용가가 없을때 강제 저장 여부 설정 가능
    /// </summary>
    public bool IsForceSaveEnabled
    {
        get => _isForceSaveEnabled;
        set => SetProperty(ref _isForceSaveEnabled, value);
    }

    public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
    {
        get => _selectedSuyongga;
        set
        {
            var changed = SetProperty(ref _selectedSuyongga, value);
            if (changed)
            {
                // Both a selection and a clearing of the customer are passed on to
                // RefreshSelectedSuyongga. The flag tells it which case applies, and a toast is
                // shown only when the customer is cleared.
                if (_selectedSuyongga != null)
                {
                    TitleText = "단말기 설치정보 관리         " + _selectedSuyongga?.SuyonggaInfo?.SuyonggaTitle;
                    // These two display flags depend on the selected customer's meter data, so
                    // they must be re-read whenever the customer changes.
                    OnPropertiesChanged(nameof(IsUseJojungCodeDisplay));
                    OnPropertiesChanged(nameof(IsUseMeterTypeDisplay));

                    RefreshSelectedSuyongga(_selectedSuyongga, true);
                }
                else
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("대상 수용가가 없습니다!");
                    RefreshSelectedSuyongga(_selectedSuyongga, false);
                }
            }
        }
    }

    public bool IsUseJojungCodeDisplay
    {
        get
        {
            if (SelectedSuyongga == null)
            {
                return false;
            }

            // The flag is true when the meter's calibration code appears among the codes marked as
            // gauge closures. A null value in IsGaugeSuyClosure counts as false.
            List<string?> tmpCommonCodeList = MainVM.CommonCodeByCalibrationCodeList.Where(i => i.IsGaugeSuyClosure.GetValueOrDefault()).Select(c => c.MstCode).ToList();

            if (tmpCommonCodeList.Contains(SelectedSuyongga.MeterUnitInfo?.CalibrationCode))
            {
                return true;
            }

            return false;
        }
    }

    public bool IsUseMeterTypeDisplay
    {
        get
        {
            if (SelectedSuyongga == null)
            {
                return false;
            }

            // Note the inversion: the flag is true when the meter type is one whose
            // IsSmartMeterUnitType is not true. A null value is treated as not smart.
            List<string?> tmpCommonCodeList = MainVM.CommonCodeByMeterUnitTypeCodeList.Where(i => !i.IsSmartMeterUnitType.GetValueOrDefault()).Select(c => c.MstCode).ToList();

            if (tmpCommonCodeList.Contains(SelectedSuyongga.MeterUnitInfo?.MeterType))
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// 통합 검색 - 원격단말기 단말기링크 설치 정보 사용시 true / false
    /// </summary>
    public bool HasInstalledRemoteUnit
    {
        get => _hasInstalledRemoteUnit;
        set => SetProperty(ref _hasInstalledRemoteUnit, value);
    }

    /// <summary>
    /// 통합 검색 - 원격단말기 단말기링크 보류 정보 사용시 true / false
    /// </summary>
    public bool HasInstalledRemoteUnitByHold
    {
        get => _hasInstalledRemoteUnitByHold;
        set => SetProperty(ref _hasInstalledRemoteUnitByHold, value);
    }


    public SubPanelSuyonggaInfoViewModel SubPanelBySuyonggaVM
    {
        get => _subPanelBySuyonggaVM;
        set => SetProperty(ref _subPanelBySuyonggaVM, value);
    }

    public SubPanelSuyonggaInfoViewModel SubPanelByRemoteUnitVM
    {
        get => _subPanelByRemoteUnitVM;
        set => SetProperty(ref _subPanelByRemoteUnitVM, value);
    }


    public RemoteUnitSearchViewModel RemoteUnitSearchVM
    {
        get => _remoteUnitSearchVM;
        set => SetProperty(ref _remoteUnitSearchVM, value);
    }

    public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaByRemoteUnitSearch
    {
        get => _selectedSuyonggaByRemoteUnitSearch;
        set
        {
            // The step-1 error flags below are recomputed on every assignment, even when the value
            // is unchanged. Re-assigning the same record therefore re-runs the validation against
            // the current SelectedSuyongga.
            SetProperty(ref _selectedSuyonggaByRemoteUnitSearch, value); // 단계 1 조회 결과시 검색 바를 통해 수용가를 변경한 경우, 단말기 정보 변경되는 경로가 1개 더 생김.

            //  원격단말기 단계1 검사 처리시 이전 오류 유형 초기화
            HasErrorByRemoteUnitSearchNotDone = false;
            HasErrorByKeyword = false;
            HasErrorByUnregisteredRemoteUnit = false;
            HasErrorByRemoteUnitAlreadyUsed = false;
            HasErrorByEtcAsStep1 = false;

            if (_selectedSuyonggaByRemoteUnitSearch != null)
            {
                IsReceiveDataViewEnabled = true;
                //  단말기링크 사용중 미확인 오류 처리
                if (!UseInstalledRemoteUnit)
                {
                    // This is set only when the searched record and the selected customer share
                    // the same non-blank SuyPkMain. In that case the terminal is already this
                    // customer's own, and neither the in-use flag nor the status check applies.
                    bool isUsingInstalledRemoteUnit = false;
                    if (_selectedSuyonggaByRemoteUnitSearch.SuyonggaInfo != null && !string.IsNullOrWhiteSpace(_selectedSuyonggaByRemoteUnitSearch.SuyonggaInfo.SuyPkMain))
                    {
                        if (SelectedSuyongga?.SuyonggaInfo != null)
                        {
                            if (!string.IsNullOrWhiteSpace(SelectedSuyongga?.SuyonggaInfo?.SuyPkMain))
                            {
                                if (SelectedSuyongga.SuyonggaInfo.SuyPkMain == _selectedSuyonggaByRemoteUnitSearch.SuyonggaInfo.SuyPkMain)
                                {
                                    isUsingInstalledRemoteUnit = true;
                                    HasErrorByRemoteUnitAlreadyUsed = false;
                                }
                                else
                                {
                                    HasErrorByRemoteUnitAlreadyUsed = true;
                                }
                            }
                            else
                            {
                                HasErrorByRemoteUnitAlreadyUsed = true;
                            }
                        }
                        else
                        {
                            // A searched record that belongs to a customer, checked while no
                            // customer (or no customer key) is selected, is treated as used
                            // elsewhere.
                            HasErrorByRemoteUnitAlreadyUsed = true;
                        }
                    }
                    else
                    {
                        // A searched record with no customer key is not tied to anyone, so it is
                        // not flagged as already in use.
                        HasErrorByRemoteUnitAlreadyUsed = false;
                    }

                    var rmUnitAssetStatus = _selectedSuyonggaByRemoteUnitSearch.RemoteUnitInfo?.AssetStatus;
                    if (isUsingInstalledRemoteUnit)
                    {
                        HasErrorByEtcAsStep1 = false;
                    }
                    else
                    {
                        // Outside the installed-terminal branch, a terminal counts as an error
                        // only when its asset status is something other than Undefined,
                        // InstalledNormalUsed or InstalledOnHold. A null status (no
                        // RemoteUnitInfo) also lands here as an error.
                        if (!(rmUnitAssetStatus == AssetStatus.예비기기 || rmUnitAssetStatus == AssetStatus.운영기기 || rmUnitAssetStatus == AssetStatus.보류기기))
                        {
                            HasErrorByEtcAsStep1 = true;
                        }
                        else
                        {
                            HasErrorByEtcAsStep1 = false;
                        }
                    }
                }

                //  원격단말기 데이터 유형 불일치 처리
                var remoteUnitTypeByUsedSuyongga = SelectedSuyongga?.ProjectSuyonggaInfo?.DisplayType;
                var remoteUnitTypeByNewSuyongga = _selectedSuyonggaByRemoteUnitSearch.RemoteUnitInfo?.DisplayType;

                // The type mismatch flag is raised only when the selected customer's type is a
                // real value that differs from the searched terminal's type. Both null, or a
                // customer type of Undefined or NotDefined, clears the flag. A real customer type
                // against a null terminal type raises it.
                if ((remoteUnitTypeByUsedSuyongga == null) && (remoteUnitTypeByNewSuyongga == null))
                {
                    HasErrorByRemoteUnitTypeMismatch = false;
                }
                else
                {
                    if (remoteUnitTypeByUsedSuyongga == DisplayType.NONE || remoteUnitTypeByUsedSuyongga == DisplayType.NONE)
                    {
                        HasErrorByRemoteUnitTypeMismatch = false;
                    }
                    else
                    {
                        if (remoteUnitTypeByUsedSuyongga != remoteUnitTypeByNewSuyongga)
                        {
                            HasErrorByRemoteUnitTypeMismatch = true;
                        }
                        else
                        {
                            HasErrorByRemoteUnitTypeMismatch = false;
                        }
                    }
                }
            }
            else
            {
                // With no searched record, the meaning depends on IsSearchSuccess. True means the
                // search ran and the terminal is not registered. False means another error. Null
                // adds no flag here, because the IsSearchSuccess setter already raised the
                // search-not-done flag.
                IsReceiveDataViewEnabled = false;
                if (IsSearchSuccess == true)
                {
                    HasErrorByUnregisteredRemoteUnit = true;
                }
                else if (IsSearchSuccess == false)
                {
                    HasErrorByEtcAsStep1 = true;
                }
            }

            // The step-1 result depends on the flags set above, so the view is told to re-read it
            // after every assignment.
            OnPropertyChanged(nameof(IsStep1QuerySuccess));
        }
    }

    /// <summary>
    /// true: more than one selected !
    /// ....false: not found
    /// ......null: no operation!!
    /// </summary>
    public bool? IsSearchSuccess
    {
        get { return _isSearchSuccess; }
        set
        {
            var changed = SetProperty(ref _isSearchSuccess, value);

            if (changed)
            {
                //  단계 1 조회 결과시 검색 바를 통한 오류 유형 초기화
                HasErrorByKeyword = false;


                // Null means no search has run. The value only reaches this point when it actually
                // changed, so repeating the same result raises no new flags.
                if (_isSearchSuccess == null)
                {
                    HasErrorByRemoteUnitSearchNotDone = true;
                }
                else
                {
                    HasErrorByRemoteUnitSearchNotDone = false;

                    if (_isSearchSuccess == false)
                    {
                        // A failed search drops any earlier match. That assignment re-enters the
                        // record setter, which then sets the etc error flag because the value is
                        // false.
                        SelectedSuyonggaByRemoteUnitSearch = null;
                    }
                }
            }
        }
    }
}
