using LanvoRix;
using FensaTia;
using AlraVio;
using DorleZo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using static FensaTia.Localization.Res;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        #region "★★ 서브콤포넌트 ★★"
        /// <summary>
        /// Customer sub panel; built in the constructor with fixed panel widths.
        /// </summary>
        private SubPanelSuyonggaInfoViewModel _subPanelBySuyonggaVM;
        /// <summary>
        /// Remote-unit sub panel, a separate instance from the customer panel.
        /// </summary>
        private SubPanelSuyonggaInfoViewModel _subPanelByRemoteUnitVM;
        private RemoteUnitSearchViewModel _remoteUnitSearchVM;
        #endregion

        #region "★★ 변수 ★★"
        /// <summary>
        /// 고객사 사이트
        /// </summary>
        private ServerCode _customerSite;

        /// <summary>
        /// Starts as None; the setter below accepts only Success or Fail once a change occurs.
        /// </summary>
        private MngRst _isWorkResultGood = MngRst.NONE;

        /// <summary>
        /// 작업 등록, 수정, 삭제
        /// </summary>
        private MngType _workAddMngType = MngType.NONE;

        /// <summary>
        /// 작업구분 정보를 저장
        /// </summary>
        private MeterInstallMngSaveType _installMngSaveType;

        /// <summary>
        /// 사전설치/설치대기 수용가 상황별 목록
        /// </summary>
        private List<string> placeHoldersByRmUnit = ["계량기 지침/기물번호", "철거/회수 원격단말기 QR코드", "신규 설치 원격단말기 설치환경", "신규 설치 원격단말기 QR코드", "설치함 전경 주소/호수"];

        /// <summary>
        /// 사전설치/설치대기 수용가 상황별 목록(설치보류시)
        /// </summary>
        private List<string> placeHoldersByRmUnitAsHold = ["증적사진1", "증적사진2", "증적사진3", "증적사진4", "증적사진5"];

        /// <summary>
        /// 사전설치/설치대기 수용가 상황별 필수여부 목록
        /// </summary>
        private List<bool> placeHoldersMarkedByRmUnit = [true, true, true, true, true];

        /// <summary>
        /// 사전설치/설치대기 수용가 상황별 필수여부 목록(설치보류시)
        /// </summary>
        private List<bool> placeHoldersMarkedByRmUnitAsHold = [true, false, false, false, false];

        /// <summary>
        /// 계량기함 상황별 목록
        /// </summary>
        private List<string> placeHoldersByMeterUnitAsNew = ["신규 계량기(증적1)", "설치지침/기물번호(증적2)", "계량기함 전경(증적3)", "설치환경 전경(증적4)", "주소/호수(증적5)"];

        /// <summary>
        /// 계량기함 상황별 목록(계량기교체시)
        /// </summary>
        private List<string> placeHoldersByMeterUnitAsReplace = ["철거 계량기(증적1)", "철거지침/기물번호(증적2)", "신규 계량기(증적3)", "설치지침/기물번호(증적4)", "계량기함 전경(증적5)", "주소/호수(증적6)"];

        /// <summary>
        /// 계량기함 상황별 목록(계량기철거시)
        /// </summary>
        private List<string> placeHoldersByMeterUnitAsClose = ["철거 계량기(증적1)", "철거지침/기물번호(증적2)", "계량기함 전경(증적3)", "주소/호수(증적4)"];

        /// <summary>
        /// 계량기함 상황별 필수여부 목록
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsNew = [true, true, true, true, true];

        /// <summary>
        /// 계량기함 상황별 필수여부 목록(계량기교체시)
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsReplace = [true, true, true, true, true, true];

        /// <summary>
        /// 계량기함 상황별 필수여부 목록(계량기철거시)
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsClose = [true, true, true, true];

        /// <summary>
        /// 계량기함 상황별 필수여부 목록(설치보류, 계량기신규시)
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsHoldByNew = [true, false, false, false, false];

        /// <summary>
        /// 계량기함 상황별 필수여부 목록(설치보류, 계량기교체시)
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsHoldByReplace = [true, false, false, false, false, false];

        /// <summary>
        /// 계량기함 상황별 필수여부 목록(설치보류, 계량기철거시)
        /// </summary>
        private List<bool> placeHoldersMarkedByMeterUnitAsHoldByClose = [true, false, false, false];
        #endregion

        #region "★★ 작업정보 ★★"
        /// <summary>
        /// 팝업 편집모드 종류.
        /// </summary>
        private EditModeType _editMode = EditModeType.NEW;

        /// <summary>
        /// 팝업창 편집 모드 표시
        /// </summary>
        private string _editModeDisplay;

        /// <summary>
        /// 공사지역 목록
        /// </summary>
        private ObservableCollection<TreeViewItemByProjectInfoViewModel> _targetProjectList = [];

        /// <summary>
        /// 선택된 대상사업 ID
        /// </summary>
        private int _selectedProjectId = 0;

        /// <summary>
        /// 선택된 회사 ID
        /// </summary>
        private int _selectedCompanyId = 0;

        /// <summary>
        /// 선택된 공사지역
        /// 작업 등록, 수정 팝업에서 입력 받을 수 있음
        /// </summary>
        private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

        /// <summary>
        /// 업체 목록
        /// </summary>
        private IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> _companyList;

        /// <summary>
        /// 선택된 업체
        /// </summary>
        private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;

        /// <summary>
        /// 업체에 해당하는 사용자 정보 리스트 캐시
        /// </summary>
        private Dictionary<int, IEnumerable<UserItemInfo>> _userInfoListDictByCompany = [];

        /// <summary>
        /// 계량기담당자
        /// </summary>
        private ObservableCollection<UserItemInfo> _meterUnitWorkerList = [];

        /// <summary>
        /// 계량기담당자 선택됨
        /// </summary>
        private UserItemInfo _meterUnitWorkerSelected;

        /// <summary>
        /// 실패사유가 계량기철거인 경우
        /// </summary>
        private bool? _isWorkReasonClose = null;

        /// <summary>
        /// 실패사유가 계량기철거 => 실유효사용 변경되었나?
        /// </summary>
        private bool _isWorkReasonCloseChanged = false;

        /// <summary>
        /// 기존 사용가 사용가능한지
        /// </summary>
        private bool _isWorkTypeExists = true;

        /// <summary>
        /// 작업구분 목록
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _workTypeList = [];

        /// <summary>
        /// 실패처리 사유 목록 또는 계량기신청사유 목록
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _workReasonList = [];

        /// <summary>
        /// 작업정보가 존재하는지?
        /// </summary>
        private bool _isWorkOrderExists = false;

        /// <summary>
        /// 이번사업 공사지역에 작업정보가 존재하는지?
        /// </summary>
        private bool _isWorkOrderExistsByOtherCompany = false;

        /// <summary>
        /// 이번사업 자사사업지에 출력물이 존재하는지?
        /// </summary>
        private bool _isDataOut = false;

        /// <summary>
        /// 계량기신청사항(only 계량기신청 or 고객편의센터 인 경우)이 모두 입력되었는지?
        /// </summary>
        private bool _isWorkOrderSectionValid = false;

        /// <summary>
        /// 작업구분 리스트가 출력할 수 있는 작업 항목이 하나일때
        /// </summary>
        private bool _isWorkTypeListHasOnlyItem = false;

        /// <summary>
        /// 선택된 작업구분
        /// </summary>
        private CommonCodeInfoDtoViewModel _selectedWorkType;

        /// <summary>
        /// 선택된 실패처리 사유 또는 계량기신청 사유
        /// </summary>
        private CommonCodeInfoDtoViewModel _selectedWorkReason;

        /// <summary>
        /// 계량기 단말구분 타이틀
        /// </summary>
        private string _meterUnitTypeTitle = common_MeterUnitType;

        /// <summary>
        /// 계량기 단말구분 목록 (교체 신청시에는 신규 구분만 선택되도록)
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeList = [];

        /// <summary>
        /// 계량기 단말구분 사용여부
        /// </summary>
        private bool _isMeterUnitTypeListEnabled = true;

        /// <summary>
        /// 계량기 단말구분 선택됨
        /// </summary>
        private CommonCodeInfoDtoViewModel _meterUnitTypeSelected;

        /// <summary>
        /// 지상형 or 지하형
        /// </summary>
        private BuildStatus _buildStatusNow = BuildStatus.NONE;

        /// <summary>
        /// 계량기 식별번호 타이틀
        /// </summary>
        private string _meterUnitNumberTitle = common_MeterUnitNumber;

        /// <summary>
        /// 작업관리번호 텍스트
        /// </summary>
        private string _workOrder;

        /// <summary>
        /// Step1 에러 목록
        /// </summary>
        private IEnumerable<MeterUnitWorkInfoErrorType> _errorByStep1List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();

        /// <summary>
        /// 선택된 수용가
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

        /// <summary>
        /// 계량기 작업결과 이력 상세정보
        /// </summary>
        private MeterUnitWorkResultHistoryDetailDtoViewModel _meterUnitWorkResultHistoryDetailInfo;

        /// <summary>
        /// 상세정보 조회 완료 여부
        /// </summary>
        private bool _isDetailQueryDone;

        /// <summary>
        /// 계량기 작업결과 등록 항목
        /// </summary>
        private RegisterMeterUnitWorkResultItemDtoViewModel _registerMeterUnitWorkResultItem;

        #endregion

        #region "★★ 수용가 기본정보 ★★"
        /// <summary>
        /// Step1의 조작조건 미충족 에러
        /// </summary>
        private bool? _isStep1Success;

        /// <summary>
        /// Step1의 계량기 유효사용(구성녀월) 에러
        /// </summary>
        private bool _hasErrorByOldMeterValueInvalid = true;

        /// <summary>
        /// Step1의 계량기 유효사용(구성녀월) 지침값 에러
        /// </summary>
        private bool _hasErrorByOldMeterValueInvalidInput = false;

        /// <summary>
        /// Step1의 계량기 일련번호 입력 에러(수용가 교체시만)
        /// </summary>
        private bool _hasErrorByMeterSerialNumberInvalid = true;

        /// <summary>
        /// Step1의 계량기 동파식별번호 입력 없음(동파가 있는 경우만)
        /// </summary>
        private bool _hasErrorByFrozenBurstWithBuilding = false;

        /// <summary>
        /// Step1의 계량기 동파사용량 구함에 동파사유 입력 없음(동파사용량 지침값 구함, 지침값 검침못함의 경우)
        /// </summary>
        private bool _hasErrorByFrozenBurstWithReason = false;

        /// <summary>
        /// Step1의 계량기 동파사용량 구함에 계량기 지시방식 입력 없음(불꺼짐, 지침일부 보이지 않음 경우)
        /// </summary>
        private bool _hasErrorByFrozenBurstWithLaggingType = false;

        /// <summary>
        /// Step1의 신규 계량기 유효사용(구성녀월) 지침값 에러
        /// </summary>
        private bool _hasErrorByNewMeterValueInvalidInput = false;

        /// <summary>
        /// Step1의 신규 계량기 유효사용(구성녀월) 에러
        /// </summary>
        private bool _hasErrorByNewMeterValueInvalid = true;

        /// <summary>
        /// Step1의 신규 계량기 유효사용 만료일(구성녀월) 에러
        /// </summary>
        private bool _hasErrorByNewMeterExpireDate = true;

        /// <summary>
        /// Step1의 제조사 에러
        /// </summary>
        private bool _hasErrorByProductionCompany = true;

        /// <summary>
        /// Step1의 계량기 구분(원격/검침) 에러
        /// </summary>
        private bool _hasErrorByMeterUnitType = true;

        /// <summary>
        /// Step1의 계량기 구경 에러
        /// </summary>
        private bool _hasErrorByCaliberType = true;

        /// <summary>
        /// 계량기 일련번호
        /// </summary>
        private string _meterSerialNumber = "";

        /// <summary>
        /// 최근 1개월 사용량 및 검침일(원격검침일)
        /// </summary>
        private DateTime? _lastMonthTaxMeterDate;

        /// <summary>
        /// 최근 1개월 사용량 및 검침값(원격검침값)
        /// </summary>
        private double? _lastMonthTaxMeterValue;

        /// <summary>
        /// 최근 1개월 사용량
        /// </summary>
        private double? _lastMonthUsagedValue;

        /// <summary>
        /// 계량기 기존 사용량 지침값 문자
        /// </summary>
        private string _oldMeterValueText;

        /// <summary>
        /// 계량기 기존 사용량 지침값
        /// </summary>
        private double? _oldMeterValue;

        /// <summary>
        /// 계량기 기존 사용량 기준 체크값
        /// </summary>
        private double oldMeterValueCirteria = 100;

        /// <summary>
        /// 계량기 지시값 파악불가
        /// </summary>
        private bool _canNotReadMeterValue = false;

        /// <summary>
        /// 영상수집 출력물 동파 부과적용
        /// </summary>
        private bool _hasFrozenBurst = false;

        /// <summary>
        /// 동파사용량건물 사용여부
        /// </summary>
        private CommonCodeInfoDtoViewModel _buildingUseSelected;

        /// <summary>
        /// 동파사유 선택됨
        /// </summary>
        private CommonCodeInfoDtoViewModel _frozenBurstReasonSelected;

        /// <summary>
        /// 지시방식 선택됨
        /// </summary>
        private CommonCodeInfoDtoViewModel _laggingTypeSelected;

        /// <summary>
        /// 동파사용량건물구분 목록
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _buildingUseList = [];

        /// <summary>
        /// 동파사유 목록
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _frozenBurstReasonList = [];

        /// <summary>
        /// 지시방식 목록
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _laggingTypeList = [];
        #endregion

        #region "★★ 계량기 정보 ★★"
        /// <summary>
        /// 신규 계량기 일련번호
        /// </summary>
        private string _meterSerialNumberAsNewInternal;

        /// <summary>
        /// 신규 계량기 일련번호
        /// </summary>
        private string _meterSerialNumberAsNew = "";

        /// <summary>
        /// Baseline used when checking meter values; it has no initial value and starts at 0.
        /// </summary>
        double meterValueBaseLine;

        /// <summary>
        /// 신규 계량기 지침값 문자
        /// </summary>
        private string _newMeterValueText;

        /// <summary>
        /// 신규 계량기 지침값
        /// </summary>
        private double? _newMeterValue;

        /// <summary>
        /// 신규 계량기 유효사용 만료일
        /// </summary>
        private DateTime _newMeterExpireDate;

        /// <summary>
        /// 제조사 목록
        /// </summary>
        private ObservableCollection<MeterUnitModelInfoDtoViewModel> _productionCompanyList = [];

        /// <summary>
        /// 선택된 제조사
        /// </summary>
        private MeterUnitModelInfoDtoViewModel _productionCompanySelected;

        /// <summary>
        /// 신규 선택된 계량기 단말구분
        /// </summary>
        private CommonCodeInfoDtoViewModel _meterUnitTypeAsNewSelected;

        /// <summary>
        /// 신규 원격/검침 계량기 단말구분 목록
        /// </summary>
        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeAsNewList = [];

        /// <summary>
        /// 구경
        /// </summary>
        private MeterCaliberInfoDtoViewModel _selectedCaliberType;

        /// <summary>
        /// 구경 목록
        /// </summary>
        private ObservableCollection<MeterCaliberInfoDtoViewModel> _caliberTypeList = [];

        /// <summary>
        /// 설치지침/기물번호
        /// </summary>
        private string _sealNumber;

        /// <summary>
        /// 계량기 유효사용 계산된 만료일
        /// </summary>
        private DateTime _defectExpirationDate;

        /// <summary>
        /// 계량기 유효사용 (구성녀월)
        /// </summary>
        private int _defectExpirationYear;
        #endregion

        #region "★★ 통신시험 ★★"
        /// <summary>
        /// 스텝2 통신시험 허용 유무
        /// </summary>
        private bool _isStep2Enabled = true;

        /// <summary>
        /// 스텝2 통신시험 입력커서 - 지침
        /// </summary>
        private bool _isFocusedOldMeterValueInput = false;

        /// <summary>
        /// 스텝2 통신시험 입력커서 - 신규 지침
        /// </summary>
        private bool _isFocusedNewMeterValueInput = false;

        /// <summary>
        /// 스텝2 통신시험 쿼리 결과
        /// </summary>
        private bool _isStep2QuerySuccess = true;

        /// <summary>
        /// Step2 에러 목록
        /// </summary>
        private IEnumerable<MeterUnitWorkInfoErrorType> _errorByStep2List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();

        /// <summary>
        /// Step2의 조작조건 미충족 에러
        /// </summary>
        private bool? _isStep2Success = null;

        /// <summary>
        /// Step2의 상황에 따른 조작조건 미충족 무시로 조작조건 충족
        /// </summary>
        private bool _isStep2SuccessOverride = false;

        /// <summary>
        /// Step2의 통신성공 조작조건 미충족 에러여부
        /// </summary>
        private bool _isStep2CommTestDone = false;

        /// <summary>
        /// Step2의 통신시험 실패가 원격단말기(수신불량) 에러
        /// </summary>
        private bool _hasErrorByCommTestReceiveFailed = false;

        /// <summary>
        /// Step2의 통신시험 실패가 계량기(송신불량) 에러
        /// </summary>
        private bool _hasErrorByCommTestMeterFailed = false;

        /// <summary>
        /// Step2의 기타 조작조건
        /// </summary>
        private bool _hasErrorByEtcAsStep2 = false;

        /// <summary>
        /// Step2의 시간 불일치 에러
        /// </summary>
        private bool _hasErrorByTime = false;

        /// <summary>
        /// Step2의 수신시간 차이 에러
        /// </summary>
        private bool _hasErrorByReceiveTime = false;

        /// <summary>
        /// Step2의 검침리셋시간 차이 에러
        /// </summary>
        private bool _hasErrorByMeteringResetTime = false;

        /// <summary>
        /// Step2의 계량기 지침값 불일치 에러
        /// </summary>
        private bool _hasErrorByMeterValue = false;

        /// <summary>
        /// Step2의 수동입력된 계량기 지침값 불일치 에러
        /// </summary>
        private bool _hasErrorByManualMeterValue = false;

        /// <summary>
        /// Step2의 검침데이터 없음 에러
        /// </summary>
        private bool _hasErrorByNoMeteringData = true;

        /// <summary>
        /// Step2의 일련번호 불일치 에러
        /// </summary>
        private bool _hasErrorByThingNumberMismatch = true;

        /// <summary>
        /// 계량기 일련번호 불일치
        /// </summary>
        private MisMatchType _meterSerialNoMisMatch = MisMatchType.체크;

        /// <summary>
        /// 계량기 타입 불일치
        /// </summary>
        private MisMatchType _meterTypeMismatch = MisMatchType.NONE;

        /// <summary>
        /// 계량기 타입 불일치 오류 무시
        /// </summary>
        private bool _isEnvMeterTypeSkip = false;

        /// <summary>
        /// 원격단말기 통신시험 오류 무시
        /// </summary>
        private bool _isEnvCommTestSkip = false;

        /// <summary>
        /// 원격단말기 통신시험 일련번호 오류 무시
        /// </summary>
        private bool _isEnvCommTestSnSkip = false;

        /// <summary>
        /// 일일 검침데이터 수신시간 기준 오류 임계    
        /// </summary>
        private const int _receiveTimeErrorCriterion = 12;

        /// <summary>
        /// 일일 검침데이터 검침리셋시간 기준 오류 임계    
        /// </summary>
        private const int _meteringResetTimeErrorCriterion = 1;

        /// <summary>
        /// 원본통신결과(PacketData)
        /// </summary>
        private string _rcvTotalData;

        /// <summary>
        /// 검침일시
        /// </summary>
        private DateTime? _meteringDate;

        /// <summary>
        /// 수신일시
        /// </summary>
        private DateTime? _receiveDate;

        /// <summary>
        /// 시험일시
        /// </summary>
        private DateTime? _testDate;

        /// <summary>
        /// 검침지침
        /// </summary>
        private double? _meteringValue;

        /// <summary>
        /// 시험기관 측정 일련번호
        /// </summary>
        private string _testMeterSerialNo;

        /// <summary>
        /// 시험기관 측정 일련번호 (내부처리용)
        /// </summary>
        private string _testMeterSerialNoInternal;

        /// <summary>
        /// 수용가 테이블 일련번호
        /// </summary>
        private string _suyMeterSerialNo;

        /// <summary>
        /// 수용가 테이블 일련번호 (내부처리용)
        /// </summary>
        private string _suyMeterSerialNoInternal;

        /// <summary>
        /// 수용가 테이블 일련번호 (툴팁)
        /// </summary>
        private string _suyMeterSerialNoToolTip;

        /// <summary>
        /// 시험기관 포맷으로 입력된 통신시험 응답결과(ParseResult)
        /// </summary>
        private RemoteUnitCommTestResultByParseResultInfoDtoViewModel _remoteUnitCommTestResultByParseResultInfo;

        /// <summary>
        /// 원격단말기 설치시 포맷으로 입력된 통신시험 응답결과(InstallCommTestResult)
        /// </summary>
        private IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> _remoteUnitInstallCommTestResultInfoList;

        /// <summary>
        /// 원격단말기 설치시 포맷삽입(시험성공)된 응답결과 문자열
        /// </summary>
        private string _remoteUnitInstallCommTestResultInfoListDisplay;

        /// <summary>
        /// 원격단말기 통신시험 상세정보
        /// </summary>
        private RemoteUnitTestResultDetailInfoDtoViewModel _rmUnitTestResultDetail;

        /// <summary>
        /// 원격단말기 설치시 포맷삽입(실결과)된 통신시험 상세정보 문자열
        /// </summary>
        private string _rmUnitTestResultDetailDisplay;
        #endregion

        #region "★★ 원격단말기정보 ★★"
        /// <summary>
        /// Step3 허용 유무
        /// </summary>
        private bool _isStep3Enabled = true;

        /// <summary>
        /// Step3 에러 목록
        /// </summary>
        private IEnumerable<MeterUnitWorkInfoErrorType> _errorByStep3List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();

        /// <summary>
        /// Step3의 조작조건 미충족 에러
        /// </summary>
        private bool _isStep3Success = false;

        /// <summary>
        /// Step3의 주소 불일치 에러
        /// </summary>
        private bool _hasErrorByLonLat = true;

        /// <summary>
        /// Step3의 주소 유사 에러
        /// </summary>
        private bool _hasErrorByLonLatOri = false;

        /// <summary>
        /// Step3의 마을경계 벗어남 에러
        /// </summary>
        private bool _hasErrorByBorderCross = true;

        /// <summary>
        /// 원격단말기 주소
        /// </summary>
        private string _address;

        /// <summary>
        /// 원격단말기 주소(이전)
        /// </summary>
        private string _addressByOld;

        /// <summary>
        /// 원격단말기 위도
        /// </summary>
        private double? _lat;

        /// <summary>
        /// 원격단말기 경도
        /// </summary>
        private double? _lon;

        /// <summary>
        /// 계량기함 주소
        /// </summary>
        private string _addressByMod;

        /// <summary>
        /// 계량기함 주소(이전)
        /// </summary>
        private string _addressByModOld;

        /// <summary>
        /// 계량기함 위도
        /// </summary>
        private double? _latByMod;

        /// <summary>
        /// 계량기함 경도
        /// </summary>
        private double? _lonByMod;

        /// <summary>
        /// Quarelix Map View Model
        /// </summary>
        private QuarelixMapViewModel _mapVM;
        #endregion

        #region "★★ 작업결과사진 ★★"
        /// <summary>
        /// Step4 허용 유무
        /// </summary>
        private bool _isStep4Success = false;

        /// <summary>
        /// Step4 에러 목록
        /// </summary>
        private IEnumerable<MeterUnitWorkInfoErrorType> _errorByStep4List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();

        /// <summary>
        /// Step4 에러 목록
        /// </summary>
        private string _errorByStep4ListDisplay;

        /// <summary>
        /// Step4의 작업결과사진 에러
        /// </summary>
        private bool _hasErrorByPhotoUpload = false;

        /// <summary>
        /// Step4의 작업결과사진1 에러
        /// </summary>
        private bool _hasErrorByPhoto1 = false;

        /// <summary>
        /// Step4의 작업결과사진2 에러
        /// </summary>
        private bool _hasErrorByPhoto2 = false;

        /// <summary>
        /// Step4의 작업결과사진3 에러
        /// </summary>
        private bool _hasErrorByPhoto3 = false;

        /// <summary>
        /// Step4의 작업결과사진4 에러
        /// </summary>
        private bool _hasErrorByPhoto4 = false;

        /// <summary>
        /// Step4의 작업결과사진5 에러
        /// </summary>
        private bool _hasErrorByPhoto5 = false;

        /// <summary>
        /// Step4의 작업결과사진6 에러
        /// </summary>
        private bool _hasErrorByPhoto6 = false;

        /// <summary>
        /// 작업사진 타이틀
        /// </summary>
        private string _photoRegisterTitle = "작업사진 등록";

        /// <summary>
        /// 작업사진 등록 여부
        /// </summary>
        private bool _asWorkPhotoRegister = true;

        /// <summary>
        /// 첨부된 파일 리스트
        /// </summary>
        private FileItemsViewModel _attatchedFilesVM;
        #endregion

        #region "★★ 추가정보 ★★"
        /// <summary>
        /// Step5 허용 유무
        /// </summary>
        private bool _isStep5Success = false;

        /// <summary>
        /// Step5 에러 목록
        /// </summary>
        private IEnumerable<MeterUnitWorkInfoErrorType> _errorByStep5List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();

        /// <summary>
        /// Step5의 AS사유 에러
        /// </summary>
        private bool _hasErrorByAsFaultReason = false;

        /// <summary>
        /// Step5의 조치사항 에러
        /// </summary>
        private bool _hasErrorByAsFaultHandle = false;

        /// <summary>
        /// Step5의 특이사항 에러
        /// </summary>
        private bool _hasErrorByAbnormalItem = false;

        /// <summary>
        /// Step5의 특이사항 내용 에러
        /// </summary>
        private bool _hasErrorByAbnormalContent = false;
        #endregion

        #region "★★ AS사유 ★★"
        /// <summary>
        /// AS사유 옵션 리스트
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _asFaultReasonList = Enumerable.Empty<CommonCodeInfoDtoViewModel>();

        /// <summary>
        /// AS사유 선택됨
        /// </summary>
        private CommonCodeInfoDtoViewModel _asFaultReasonSelected;

        /// <summary>
        /// AS사유 사용여부
        /// </summary>
        private bool _isAsFaultReasonEnabled = true;

        /// <summary>
        /// AS 재등록 필요
        /// </summary>
        private bool _needAsReRegister;

        /// <summary>
        /// 조치사항 옵션 리스트
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _asFaultHandleList;

        /// <summary>
        /// 조치사항 선택됨
        /// </summary>
        private CommonCodeInfoDtoViewModel _asFaultHandleSelected;

        /// <summary>
        /// 조치사항 사용여부
        /// </summary>
        private bool _isAsFaultHandleEnabled = true;
        #endregion

        #region "★★ 특이사항 ★★"
        /// <summary>
        /// 특이사항 옵션 리스트
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _abnormalItemList = Enumerable.Empty<CommonCodeInfoDtoViewModel>();

        /// <summary>
        /// 특이사항 선택됨
        /// </summary>
        private CommonCodeInfoDtoViewModel _abnormalItemSelect;

        /// <summary>
        /// 특이사항 필수여부
        /// </summary>
        private bool _isAbnormalItemNeeded = true;

        /// <summary>
        /// 특이사항 내용
        /// </summary>
        private string _abnormalContent;

        /// <summary>
        /// 기타 옵션인지?
        /// </summary>
        private bool _isAbnormalContentNeeded;

        /// <summary>
        /// 기타사항 옵션 리스트
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _asTypeByCommonCodeList;

        /// <summary>
        /// 기타사항 선택됨
        /// </summary>
        private CommonCodeInfoDtoViewModel _asTypeByCommonCodeSelected;
        #endregion

        #region "★★ 커맨드 ★★"
        /// <summary>
        /// 첨부파일 보기
        /// </summary>
        private ICommand? _showAttatchedFilesCommand;

        /// <summary>
        /// 첨부파일 보기 By 계량기 신규/교체/철거
        /// </summary>
        private ICommand? _showAttatchedFilesByMeterUnitCommand;
        #endregion

        #region "★★ 커맨드 구현 ★★"
        /// <summary>
        /// 사전설치/설치대기 수용가 과거정보사용 클릭 커맨드
        /// </summary>
        private RelayCommand<object> _useBeforeRemoteUnitCommand;

        /// <summary>
        /// 사전설치/설치대기 수용가 선택 클릭 커맨드
        /// </summary>
        private RelayCommand<object> _useInstallOnHoldRemoteUnitCommand;

        /// <summary>
        /// 사전설치/설치대기 수용가 사용안함 클릭 커맨드
        /// </summary>
        private RelayCommand<object> _ignoreInstallOnHoldRemoteUnitCommand;

        /// <summary>
        /// 계량기 작업 확인 및 진행 커맨드
        /// </summary>
        private RelayCommand<object> _confirmAndProceedStep1Command;

        /// <summary>
        /// Step1 초기화 커맨드
        /// </summary>
        private RelayCommand<object> _initStep1Command;

        /// <summary>
        /// Step1 결과 내용 copy 커맨드
        /// </summary>
        private RelayCommand<object> _errorViewCopyStep1Command;

        /// <summary>
        /// Step1 계량기 교체시 기물배치도 보기
        /// </summary>
        private RelayCommand<object> _showPhotoExampleByWiringAndResetCommand;
        
        /// <summary>
        /// 계량기 작업 확인 및 진행 커맨드
        /// </summary>
        private RelayCommand<object> _confirmAndProceedStep2Command;

        /// <summary>
        /// Step2 초기화 커맨드
        /// </summary>
        private RelayCommand<object> _initStep2Command;

        /// <summary>
        /// Step2 결과 내용 copy 커맨드
        /// </summary>
        private RelayCommand<object> _errorViewCopyStep2Command;

        /// <summary>
        /// 수동 검침시도
        /// </summary>
        private RelayCommand<object> _commTestCommand;
        
        /// <summary>
        /// 검침/파싱결과 수신/입력 보기
        /// </summary>
        private RelayCommand<object> _viewReceiveDataCommand;
        
        /// <summary>
        /// 검침 원결과 및 에러설명 수신/입력 보기
        /// </summary>
        private RelayCommand<object> _viewReceiveDataAsRawCommand;

        /// <summary>
        /// 좌표 서버 저장
        /// </summary>
        private RelayCommand<object> _savePositionCommand;

        /// <summary>
        /// 주소 검색 커맨드
        /// </summary>
        private RelayCommand<object> _searchAddressCommand;

        /// <summary>
        /// 설치 예시 사진보기
        /// </summary>
        private RelayCommand<object> _showPhotoExampleCommand;

        /// <summary>
        /// 사진 보기
        /// </summary>
        private AsyncRelayCommand<object> _photoShowCommand;

        /// <summary>
        /// 신청 저장 및 확인 클릭 커맨드
        /// </summary>
        private RelayCommand<object> _saveCommand;
        #endregion

        #region "★★ 로딩 비동기 작업 추적 변수 ★★"        
        /// <summary>
        /// 로딩 의도에 따른 비동기 작업 추적 변수(기존방식 lock(obj) 은 읽기에서 다른 스레드가 BLOCK 되어있어서 비적합)
        /// 1 : Register, 2 : Edit
        /// 입력수정 모드에 따라 지연되는 Layout, Property 변경 비동기 작업을 추적하기 위함
        /// </summary>
        private int loadAsyncHitCount = 0;
        #endregion

        #region "★★ 생성자 ★★"
        /// <summary>
        /// Reads the customer site, user and global settings from the main view model singleton, so
        /// ViewModelMain.Instance must already be set up.
        /// </summary>
        public MeterUnitWorkInfoManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 작업정보 관리 VM";
            MainVM = ViewModelMain.Instance;
            CustomerSite = MainVM.CustomerSite;
            UserInfo = MainVM.AppConfig.UserInfo;
            TitleText = MenuType.계량기_작업정보.GetDisplayAttributeInfo(DisplayAttrType.NAME);

            // The global setting overrides the default validity period only when present and a
            // whole number; a missing or non-numeric value leaves DefectExpirationYear unchanged.
            if (!MainVM.CommonCodeByGlobalSettingList.IsNullOrEmpty())
            {
                // The validity period in years is read from the name of the global setting row
                // with this code.
                string yearText = MainVM.CommonCodeByGlobalSettingList.FirstOrDefault(i => i.MstCode == "METER_DEFECT_EXPIRATION_YEAR")?.MstName;
                if (!string.IsNullOrWhiteSpace(yearText) && int.TryParse(yearText, out int year))
                {
                    DefectExpirationYear = year;
                }
            }

            // Init runs before the sub view models are built, so anything it does cannot rely on
            // RemoteUnitSearchVM or the sub panels yet.
            Init(".ctor");

            RemoteUnitSearchVM = new RemoteUnitSearchViewModel(MainVM.CustomerInfoVM, this)
            {
                AsCompanyRole = MainVM.AppConfig.UserInfo.AsCompanyRole,
                HasUpperRoundCorner = true,
                LayoutType = ControlLayoutType.HORIZONTAL,
                ComboMaxWidth = 80,
                TextBoxMaxWidth = 240
            };
            // Weak handlers let the search view model be collected without this dialog holding it
            // alive through the event subscription; the event names must match the declared events
            // or the handler is never called.
            WeakEventManager<RemoteUnitSearchViewModel, RunResultEventArgs>.AddHandler(RemoteUnitSearchVM, "RunCompleted", RunCompleted);
            WeakEventManager<RemoteUnitSearchViewModel, DataItemSelectedEventArgs>.AddHandler(RemoteUnitSearchVM, "DataItemSelected", DataItemSelected);

            SubPanelBySuyonggaVM = new SubPanelSuyonggaInfoViewModel(MainVM.CustomerSite, this)
            {
                SubPanelTabItemScrollableAreaHeight = 900,
                IsSubPanelOn = true,
                IsSubPanelToggleVisible = false
            };
            // Every panel item gets the same width of 310 so the sub panel columns line up inside
            // the fixed scroll height of 900.
            SubPanelBySuyonggaVM.SuyonggaBasicInfoItemVM.PanelItemWidth = 310;
            SubPanelBySuyonggaVM.DistrictBasicInfoItemVM.PanelItemWidth = 310;
            SubPanelBySuyonggaVM.MeterUnitBasicInfoItemVM.PanelItemWidth = 310;
            SubPanelBySuyonggaVM.ChargeBasicInfoItemVM.PanelItemWidth = 310;
            SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.PanelItemWidth = 310;
            SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.PanelItemWidth = 310;
            // The remote-unit photo panel opens files through ShowAttatchedFilesCommand, while the
            // metering-unit panel uses the meter-unit variant, so the two photo sets open
            // different viewers.
            SubPanelBySuyonggaVM.RemoteUnitOnSitePictureInfoItemVM.ShowAttatchedFilesCommand = ShowAttatchedFilesCommand;
            SubPanelBySuyonggaVM.MeteringUnitOnSitePictureInfoItemVM.ShowAttatchedFilesCommand = ShowAttatchedFilesByMeterUnitCommand;

            // A second sub panel instance shows remote-unit company, AS company and unit details
            // separately from the customer panel; both share this dialog as parent.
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

            // Attached files start in modify mode with the flag off; InitMapVM follows so the map
            // exists before any position step uses it.
            InitAttatchedFilesVM(false, MngType.계량기관리_정보변경);
            InitMapVM();
        }
        #endregion

        #region "★★ 속성 ★★"
        /// <summary>
        /// 메인 VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// 고객사 사이트
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set => SetProperty(ref _customerSite, value);
        }

        /// <summary>
        /// 작업결과 성공/실패
        /// </summary>
        public MngRst IsWorkResultGood
        {
            get => _isWorkResultGood;
            set
            {
                // All follow-up work runs only when the value really changes; assigning the same
                // result again does not rebuild the lists.
                if (SetProperty(ref _isWorkResultGood, value))
                {
                    // Success offers every remark code and preselects the default-note entry, so a
                    // remark is not required; Fail drops the default-note entries and clears the
                    // selection so the worker must pick one.
                    if (_isWorkResultGood == MngRst.완료)
                    {
                        // The list is copied with ToList, so later changes to the main remark list
                        // do not show here until the result changes again.
                        AbnormalItemList = MainVM.CommonCodeByMeterUnitRemarkList.ToList();
                        AbnormalItemSelect = AbnormalItemList.FirstOrDefault(i => i.IsDefaultNoteIdxType);
                        IsAbnormalItemNeeded = false;
                    }
                    else if (_isWorkResultGood == MngRst.작업불가)
                    {
                        AbnormalItemList = MainVM.CommonCodeByMeterUnitRemarkList.Where(i => !i.IsDefaultNoteIdxType).ToList();
                        AbnormalItemSelect = null;
                        IsAbnormalItemNeeded = true;
                    }
                    else
                    {
                        // Only Success and Fail are valid here; setting None or any other value
                        // after a change throws, so callers must not reset the result to None
                        // through this setter.
                        throw new Exception(nameof(IsWorkResultGood));
                    }

                    // Both AS combos are re-enabled and their lists and selections rebuilt from
                    // the main lists on every change, so a lock or filter applied for the previous
                    // result never carries over.
                    IsAsFaultReasonEnabled = true;
                    IsAsFaultHandleEnabled = true;
                    AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.ToList();
                    AsFaultReasonSelected = null;
                    AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList.ToList();
                    AsFaultHandleSelected = null;

                    // Automatic picks apply only when a real work reason is chosen; with no reason
                    // or a dummy entry the AS reason and handle stay empty and editable.
                    if (_selectedWorkReason is not null && !_selectedWorkReason.IsDummy)
                    {
                        // A close-type reason preselects the meter-close handle and locks it only
                        // on success; on failure nothing is preselected.
                        if (_selectedWorkReason.IsCloseType)
                        {
                            if (_isWorkResultGood == MngRst.완료)
                            {
                                AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault(i => i.IsMeterCloseType);
                                // The handle is locked only when a matching code exists, so a code
                                // list without a close-type entry leaves the combo editable and
                                // empty.
                                if (AsFaultHandleSelected is not null)
                                {
                                    IsAsFaultHandleEnabled = false;
                                }
                            }
                        }
                        else if (_selectedWorkReason.IsEffectiveReplaceType)
                        {
                            if (_isWorkResultGood == MngRst.완료)
                            {
                                AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault(i => i.IsMeterReplaceType);
                                if (AsFaultHandleSelected is not null)
                                {
                                    IsAsFaultHandleEnabled = false;
                                }
                            }
                            else
                            {
                                // On failure the handle list shrinks to the unresolvable entries
                                // and the first one is preselected but left editable; an empty
                                // list leaves the selection null.
                                AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList.Where(i => i.IsAsFaultReasonHandleByUnresolvable).ToList();
                                AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                            }

                            // The AS reason is locked only when a meter-time entry is found;
                            // otherwise it stays editable with no selection.
                            AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault(i => i.IsAsReqTypeMeterTime);
                            if (AsFaultReasonSelected is not null)
                            {
                                IsAsFaultReasonEnabled = false;
                            }
                        }
                        else if (string.IsNullOrWhiteSpace(_selectedWorkReason.MstInnerMngCode))
                        {
                            if (_isWorkResultGood == MngRst.완료)
                            {
                                AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.Where(i => i.IsAsReqTypeRemoteUnit == false).ToList();
                                AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                                AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault(i => i.IsMeterReplaceType);
                                if (AsFaultHandleSelected is not null)
                                {
                                    IsAsFaultHandleEnabled = false;
                                }
                            }
                            else
                            {
                                // On failure the list also keeps entries with a blank inner code,
                                // and the first entry is preselected, so its order decides the
                                // default.
                                AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.Where(i => i?.IsAsReqTypeRemoteUnit == false || string.IsNullOrWhiteSpace(i.MstInnerMngCode)).ToList();
                                AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                                AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList.Where(i => i.IsAsFaultReasonHandleByUnresolvable).ToList();
                                AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                            }
                        }
                    }

                    // Re-registration is needed only for a failed result whose AS reason is real
                    // and has no inner management code; it is computed after every automatic pick
                    // above so it reflects the final selection.
                    NeedAsReRegister = _isWorkResultGood == MngRst.작업불가
                        && _asFaultReasonSelected is not null
                        && !_asFaultReasonSelected.IsDummy
                        && string.IsNullOrWhiteSpace(_asFaultReasonSelected.MstInnerMngCode);
                }
            }
        }

        /// <summary>
        /// 작업구분 정보를 저장
        /// </summary>
        public MeterInstallMngSaveType InstallMngSaveType
        {
            get => _installMngSaveType;
            set => SetProperty(ref _installMngSaveType, value);
        }

        /// <summary>
        /// 작업 등록, 수정, 삭제
        /// </summary>
        public MngType WorkAddMngType
        {
            get => _workAddMngType;
            set => SetProperty(ref _workAddMngType, value);
        }
        #endregion
    }
}
