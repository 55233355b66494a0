using System;
using System.Collections.Generic;
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public partial class QueryFilterBaseDtoViewModel : FensaTia.ServiceBaseViewModel
{
    #region Variable

    /// <summary>
    /// 필터 아이템 컨트롤 가로 사이즈
    /// </summary>
    private double _controlItemWidth;

    /// <summary>
    /// This counter is static, so every instance of this view model shares it rather than each
    /// filter keeping its own. It starts at zero and is never reset by anything in this class.
    /// </summary>
    public static int UpdateFilterItemStatusHitCount = 0;

    /// <summary>
    /// 코드값과 상이한 수량
    /// </summary>
    private int _dataChangedFilterItemCount;

    /// <summary>
    /// 다른 필터를 대상으로 할 수 없는 유틸리티 필터 타입
    /// </summary>
    private LanvoRix.QueryFilterGroupType _queryFilterGroup;

    /// <summary>
    /// 회사 권한에 따른 필터 노출 여부
    /// </summary>
    private bool _asCompanyRole;
    /// <summary>
    /// 개발사 권한에 따른 필터 노출 여부
    /// </summary>
    private bool _asDeveloperRole;

    #region 사용날짜 필터

    /// <summary>
    /// 사용날짜 시작일자
    /// </summary>
    private DateTime _dateTimeRangeStart;
    /// <summary>
    /// 사용날짜 종료일자
    /// </summary>
    private DateTime _dateTimeRangeEnd;

    /// <summary>
    /// 사용날짜 시작일자
    /// </summary>
    private DateTime _dateTimeRangeStart2;
    /// <summary>
    /// 사용날짜 종료일자
    /// </summary>
    private DateTime _dateTimeRangeEnd2;

    /// <summary>
    /// 사용날짜 시작일자
    /// </summary>
    private DateTime _dateTimeRangeStart3;
    /// <summary>
    /// 사용날짜 종료일자
    /// </summary>
    private DateTime _dateTimeRangeEnd3;

    /// <summary>
    /// 기존에 설정된 값 초기화 설정
    /// </summary>
    private DateTime _initDateTimeStart;
    /// <summary>
    /// 기존에 설정된 값 초기화 설정
    /// </summary>
    private DateTime _initDateTimeEnd;

    /// <summary>
    /// 기존에 설정된 값 초기화 설정
    /// </summary>
    private DateTime _initDateTime2Start;
    /// <summary>
    /// 기존에 설정된 값 초기화 설정
    /// </summary>
    private DateTime _initDateTime2End;

    /// <summary>
    /// 기존에 설정된 값 초기화 설정
    /// </summary>
    private DateTime _initDateTime3Start;
    /// <summary>
    /// 기존에 설정된 값 초기화 설정
    /// </summary>
    private DateTime _initDateTime3End;
    #endregion

    /// <summary>
    /// 필터 그룹 제목
    /// </summary>
    private string _queryFilterGroupTitle;

    /// <summary>
    /// 선택 여부
    /// </summary>
    private bool _isSelected;

    /// <summary>
    /// 번호 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByNumber;

    #region 일반/AS 민원 접수 정보 필터

    /// <summary>
    /// 우편물 접수번호(gyId) 텍스트 필터
    /// </summary>
    private string _text;
    /// <summary>
    /// 텍스트 필터가 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByText;

    /// <summary>
    /// 가상 PK 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyById;

    /// <summary>
    /// 비용 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByCost;

    /// <summary>
    /// 작성자 텍스트 필터
    /// </summary>
    private string _name;
    /// <summary>
    /// 작성자 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByName;

    /// <summary>
    /// 민원제목 텍스트 필터
    /// </summary>
    private string _title;
    /// <summary>
    /// 민원제목 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByTitle;

    /// <summary>
    /// 민원내용 텍스트 필터
    /// </summary>
    private string _content;
    /// <summary>
    /// 민원내용 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByContent;

    /// <summary>
    /// 소유자 텍스트 필터
    /// </summary>
    private string _author;
    /// <summary>
    /// 소유자 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByAuthor;

    /// <summary>
    /// 주소 텍스트 필터
    /// </summary>
    private string _address;
    /// <summary>
    /// 주소 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByAddress;

    /// <summary>
    /// 사용자 지정 텍스트 필터
    /// </summary>
    private string _memo;

    /// <summary>
    /// 사용자 지정 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByMemo;

    /// <summary>
    /// 발행사유 텍스트 필터
    /// </summary>
    private string _reason;
    /// <summary>
    /// 발행사유 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByReason;

    /// <summary>
    /// 비고 텍스트 필터
    /// </summary>
    private string _remark;
    /// <summary>
    /// 비고 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByRemark;

    /// <summary>
    /// 파일명 텍스트 필터
    /// </summary>
    private string _fileName;
    /// <summary>
    /// 파일명 텍스트 필터에 적용된 값이 변경 됐는지 여부
    /// </summary>
    private bool _isDirtyByFileName;

    /// <summary>
    /// 체크박스 값 - 민원방문자 업체 방문고객 or 본인 체크박스에 사용
    /// </summary>
    private bool _isCheckBoxSelected;

    /// <summary>
    /// 체크박스 값 - 사건 접수 or 기기 고장 체크박스에 사용
    /// </summary>
    private bool _isCheckBox2Selected;
    #endregion

    #region 사용날짜 필터
    /// <summary>
    /// This is the changed flag for the first use-date filter. It pairs with the fixed flag below
    /// in the same way the numbered 2 and 3 pairs do.
    /// </summary>
    private bool _isDirtyByUseDate;
    /// <summary>
    /// This is the fixed flag for the first use-date filter, the counterpart of _useDate2Fixed and
    /// _useDate3Fixed.
    /// </summary>
    private bool _useDateFixed;

    /// <summary>
    /// 1번째 필터 기준일자 여부
    /// </summary>
    private bool _isDirtyByUseDate2;
    /// <summary>
    /// 1번째 필터 기준일자 고정 여부
    /// </summary>
    private bool _useDate2Fixed;

    /// <summary>
    /// 사용날짜 2 사용 여부
    /// </summary>
    private bool _useDate2Visible;
    /// <summary>
    /// This is the changed flag for the third use-date filter, following the same pattern as
    /// _isDirtyByUseDate2.
    /// </summary>
    private bool _isDirtyByUseDate3;
    /// <summary>
    /// This is the fixed flag for the third use-date filter, following the same pattern as
    /// _useDate2Fixed.
    /// </summary>
    private bool _useDate3Fixed;
    /// <summary>
    /// This controls whether the third use-date filter is shown, mirroring _useDate2Visible. As a
    /// bool field it starts false until assigned.
    /// </summary>
    private bool _useDate3Visible;

    /// <summary>
    /// This is the start of the first start/end date pair. Until assigned it holds
    /// default(DateTime), which is DateTime.MinValue, so an unset start cannot be told apart from a
    /// real minimum date by value alone.
    /// </summary>
    private DateTime _startDate;
    /// <summary>
    /// This is the changed flag for _startDate, kept separately from the date value.
    /// </summary>
    private bool _isDirtyByStartDate;
    /// <summary>
    /// This is the end of the first start/end date pair. It also starts at DateTime.MinValue, so
    /// before both dates are set the end does not come after the start.
    /// </summary>
    private DateTime _endDate;
    /// <summary>
    /// This is the changed flag for _endDate, kept separately from the date value.
    /// </summary>
    private bool _isDirtyByEndDate;

    /// <summary>
    /// This is the start of the second date pair, with the same DateTime.MinValue default as
    /// _startDate.
    /// </summary>
    private DateTime _startDate2;
    /// <summary>
    /// This is the changed flag for _startDate2.
    /// </summary>
    private bool _isDirtyByStartDate2;
    /// <summary>
    /// This is the end of the second date pair, with the same DateTime.MinValue default as
    /// _endDate.
    /// </summary>
    private DateTime _endDate2;
    /// <summary>
    /// This is the changed flag for _endDate2.
    /// </summary>
    private bool _isDirtyByEndDate2;

    /// <summary>
    /// This is the start of the third date pair, with the same DateTime.MinValue default as
    /// _startDate.
    /// </summary>
    private DateTime _startDate3;
    /// <summary>
    /// This is the changed flag for _startDate3.
    /// </summary>
    private bool _isDirtyByStartDate3;
    /// <summary>
    /// This is the end of the third date pair, with the same DateTime.MinValue default as _endDate.
    /// </summary>
    private DateTime _endDate3;
    /// <summary>
    /// This is the changed flag for _endDate3.
    /// </summary>
    private bool _isDirtyByEndDate3;

    /// <summary>
    /// 데이터비교기간 기간1 시작일자
    /// </summary>
    private DateTime _startDateComparePeriod1;
    /// <summary>
    /// 데이터비교기간 기간1 시작 일자 변경 여부
    /// </summary>
    private bool _isDirtyByStartDateComparePeriod1;
    /// <summary>
    /// 데이터비교기간 기간1 종료일자
    /// </summary>
    private DateTime _endDateComparePeriod1;
    /// <summary>
    /// 데이터비교기간 기간1 종료 일자 변경 여부
    /// </summary>
    private bool _isDirtyByEndDateComparePeriod1;

    /// <summary>
    /// 데이터비교기간 기간2 시작일자
    /// </summary>
    private DateTime _startDateComparePeriod2;
    /// <summary>
    /// 데이터비교기간 기간2 시작 일자 변경 여부
    /// </summary>
    private bool _isDirtyByStartDateComparePeriod2;
    /// <summary>
    /// 데이터비교기간 기간2 종료일자
    /// </summary>
    private DateTime _endDateComparePeriod2;
    /// <summary>
    /// 데이터비교기간 기간2 종료 일자 변경 여부
    /// </summary>
    private bool _isDirtyByEndDateComparePeriod2;

    /// <summary>
    /// 데이터비교기간 기간3 시작일자
    /// </summary>
    private DateTime _startDateComparePeriod3;
    /// <summary>
    /// 데이터비교기간 기간3 시작 일자 변경 여부
    /// </summary>
    private bool _isDirtyByStartDateComparePeriod3;
    /// <summary>
    /// 데이터비교기간 기간3 종료일자
    /// </summary>
    private DateTime _endDateComparePeriod3;
    /// <summary>
    /// 데이터비교기간 기간3 종료 일자 변경 여부
    /// </summary>
    private bool _isDirtyByEndDateComparePeriod3;

    /// <summary>
    /// 검침기간 년도 설정 목록 객체
    /// </summary>
    private IEnumerable<int> _yearRange;

    /// <summary>
    /// 검침기간 시작 월 설정 목록 객체
    /// </summary>
    private IEnumerable<int> _startMonthRange;

    /// <summary>
    /// 검침기간 종료 월 설정 목록 객체
    /// </summary>
    private IEnumerable<int> _endMonthRange;

    /// <summary>
    /// 검침기간 일수 목록 수량
    /// </summary>
    private int _dayRangeCount;

    /// <summary>
    /// 검침기간 2에서 일수 목록 수량
    /// </summary>
    private int _dayRangeCount2;

    /// <summary>
    /// 검침기간 3에서 일수 목록 수량
    /// </summary>
    private int _dayRangeCount3;

    /// <summary>
    /// 검침기간 일수 구분 (1~11일/전체)
    /// </summary>
    private IEnumerable<int> _dayRange;

    /// <summary>
    /// 검침기간 2에서 일수 구분
    /// </summary>
    private IEnumerable<int> _dayRange2;

    /// <summary>
    /// 검침기간 3에서 일수 구분
    /// </summary>
    private IEnumerable<int> _dayRange3;

    /// <summary>
    /// 시작 년도 선택
    /// </summary>
    private int _startYear;
    /// <summary>
    /// 종료 년도 선택
    /// </summary>
    private int _endYear;

    /// <summary>
    /// 최근 M일 필터 수량
    /// </summary>
    private int _recentDaysCount;

    /// <summary>
    /// 이번 주 여부
    /// </summary>
    private bool _isRecentWeek1;

    /// <summary>
    /// 최근 2주 여부
    /// </summary>
    private bool _isRecentWeek2;

    /// <summary>
    /// 최근 4주 여부
    /// </summary>
    private bool _isRecentWeek3;

    /// <summary>
    /// 데이터 비교 필터 항목
    /// </summary>
    private IEnumerable<LanvoRix.QueryFilterDateTimeWithPeriod> _comparePeriodTypeList;

    /// <summary>
    /// 데이터 비교 필터 항목 선택
    /// </summary>
    private LanvoRix.QueryFilterDateTimeWithPeriod _comparePeriodType;
    #endregion

    #region 계량 데이터 사용량 유형 필터
    /// <summary>
    /// 단일일자 필터의 조회 유형이 - 월인 경우
    /// </summary>
    private bool _isDateQueryTypeByMonthChecked;
    #endregion

    #region 수용가 정보 필터
    /// <summary>
    /// 제품 코드
    /// </summary>
    private LanvoRix.ProductCode _productCode;

    /// <summary>
    /// 고객 사이트 코드
    /// </summary>
    private LanvoRix.ServerCode _customerSite;

    /// <summary>
    /// 고객 사이트 이름
    /// </summary>
    private string _customerSiteName;

    /// <summary>
    /// 이상치 정보 항목
    /// </summary>
    private LanvoRix.AbnormalUsedType _selectedAbnormalSign;

    /// <summary>
    /// 이상치 정보 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedAbnormalSign;

    /// <summary>
    /// 이상치 정보 내용
    /// </summary>
    private string _abnormalSignContent;

    /// <summary>
    /// 이상치 정보 내용 변경 여부
    /// </summary>
    private bool _isDirtyByAbnormalSignContenter;

    /// <summary>
    /// 위치 정보 (위도) 타이틀
    /// </summary>
    private string _latTitle;

    /// <summary>
    /// 위치 정보 (경도) 타이틀
    /// </summary>
    private string _lonTitle;

    /// <summary>
    /// 위치 정보 (위도, 시작 범위)
    /// </summary>
    private double _latStart;

    /// <summary>
    /// 위치 정보 (위도, 종료 범위)
    /// </summary>
    private double _latEnd;

    /// <summary>
    /// 위치 정보 (경도, 시작 범위)
    /// </summary>
    private double _lonStart;

    /// <summary>
    /// 위치 정보 (경도, 종료 범위)
    /// </summary>
    private double _lonEnd;

    /// <summary>
    /// 사업별 정보 ID(0 은 전체사업지구 이고, -1은 설정되지 않은 항목)
    /// </summary>
    private int _projectId;

    /// <summary>
    /// 사업별시공업체 정보 ID (0 은 전체사업지구 이고, -1은 설정되지 않은 항목)
    /// </summary>
    private int _projectCompanyMapId;

    /// <summary>
    /// 사업명
    /// </summary>
    private string _projectName;

    /// <summary>
    /// 진행중 or 종료
    /// </summary>
    private LanvoRix.ProgressStatus _progressStatus;

    /// <summary>
    /// 사업 담당자
    /// </summary>
    private FensaTia.PersonInChargeViewModel _projectManager;

    /// <summary>
    /// 작업자 필터 텍스트
    /// </summary>
    private string _worker;

    /// <summary>
    /// 작업자 필터 변경 여부
    /// </summary>
    private bool _isDirtyByWorker;

    /// <summary>
    /// 시공업체 검색(MapWorkOrder->NodeNumList)
    /// </summary>
    private TreeViewItemByProjectCompanyInfoViewModel _selectedCompany;

    /// <summary>
    /// 시공업체 검색(MapWorkOrder->NodeNumList) 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedCompany;

    /// 시공업체 검색(MapWorkOrder->NodeNumList) 필터 표시명
    private string _isDirtyBySelectedCompanyDisplayName;

    /// <summary>
    /// 시공업체 검색(MapWorkOrder->NodeNumList) 목록 표시명
    /// </summary>
    private string _selectedCompanyListDisplayName;

    /// <summary>
    /// 시공업체 검색(MapWorkOrder->NodeNumList) 선택 목록 캐시
    /// </summary>
    private int _selectedCompanyListCount;

    /// <summary>
    /// 시공업체 검색(MapWorkOrder->NodeNumList) 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedCompany;

    /// <summary>
    /// 업체
    /// </summary>
    private int _companyId;

    /// <summary>
    /// 업체
    /// </summary>
    private string _companyName;

    /// <summary>
    /// 시공업체 (MapWorkOrderCompanyMap -> CompanyMap) 검색
    /// </summary>
    private int _buildCompanyId;

    /// <summary>
    /// 제조사 (MeterUnitInfo -> 제조사 (CompanyMap 목록)로 검색)
    /// </summary>
    private int _manufacturerCompanyId;

    /// <summary>
    /// 통신사 설정 정보
    /// </summary>
    private TreeViewItemByIspCommTypeInfoViewModel _selectedIspCommType;

    /// <summary>
    /// 통신사 설정 정보 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedIspCommType;

    /// 통신사 설정 정보 표시명
    private string _isDirtyBySelectedIspCommTypeDisplayName;


    /// <summary>
    /// 통신사 설정 정보 선택 목록 표시명
    /// </summary>
    private string _selectedIspCommTypeListDisplayName;

    /// <summary>
    /// 통신사 설정 정보 선택 목록 캐시
    /// </summary>
    private int _selectedIspCommTypeListCount;

    /// <summary>
    /// 통신사 설정 정보 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedIspCommType;

    /// <summary>
    /// 통신 프로토콜 설정 정보
    /// </summary>
    private TreeViewItemByProtocolTypeInfoViewModel _selectedProtocolType;

    /// <summary>
    /// 통신 프로토콜 설정 정보 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedProtocolType;

    /// 통신 프로토콜 설정 정보 표시명
    private string _isDirtyBySelectedProtocolTypeDisplayName;


    /// <summary>
    /// 통신 프로토콜 설정 정보 선택 목록 표시명
    /// </summary>
    private string _selectedProtocolTypeListDisplayName;

    /// <summary>
    /// 통신 프로토콜 설정 정보 선택 목록 캐시
    /// </summary>
    private int _selectedProtocolTypeListCount;

    /// <summary>
    /// 통신 프로토콜 설정 정보 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedProtocolType;

    /// <summary>
    /// 검증 상태 설정 
    /// </summary>
    private SelectableItemViewModel<LanvoRix.BuildStatus> _selectedBuildStatus;

    /// <summary>
    /// 검증 상태 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedBuildStatus;

    /// 검증 상태 표시명
    private string _isDirtyBySelectedBuildStatusDisplayName;


    /// <summary>
    /// 검증 상태 선택 목록 표시명
    /// </summary>
    private string _selectedBuildStatusListDisplayName;

    /// <summary>
    /// 검증 상태 선택 목록 캐시
    /// </summary>
    private int _selectedBuildStatusListCount;

    /// <summary>
    /// 검증 상태 설정 정보 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedBuildStatus;

    /// <summary>
    /// 교체후 정산 검침 완료
    /// </summary>
    private bool _isBuildStatusReplaceReadySelected;

    /// <summary>
    /// 교체후 정산 검침 완료 변경 여부
    /// </summary>
    private bool _isDirtyByIsBuildStatusReplaceReadySelected;

    /// <summary>
    /// 적법 설치 완료
    /// </summary>
    private bool _isBuildStatusInstallPossibleSelected;

    /// <summary>
    /// 적법 설치 완료 변경 여부
    /// </summary>
    private bool _isDirtyByIsBuildStatusInstallPossibleSelected;

    /// <summary>
    /// 설치 보류 (원격 AS 등)
    /// </summary>
    private bool _isBuildStatusInstallHoldSelected;

    /// <summary>
    /// 설치 보류 (원격 AS 등) 변경 여부
    /// </summary>
    private bool _isDirtyByIsBuildStatusInstallHoldSelected;

    /// <summary>
    /// 설치 완료
    /// </summary>
    private bool _isBuildStatusInstallDoneSelected;

    /// <summary>
    /// 설치 완료 변경 여부
    /// </summary>
    private bool _isDirtyByIsBuildStatusInstallDoneSelected;

    /// <summary>
    /// 설치 확인 및 부가검침 완료
    /// </summary>
    private bool _isBuildStatusInstalledAndCheckSelected;

    /// <summary>
    /// 설치 확인 및 부가검침 완료 변경 여부
    /// </summary>
    private bool _isDirtyByIsBuildStatusInstalledAndCheckSelectedd;

    /// <summary>
    /// 계량기 검침원 검색
    /// </summary>
    private MeterManInfoDtoViewModel _selectedMeterMan;

    /// <summary>
    /// 계량기 검침원 검색 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedMeterMan;

    /// 계량기 검침원 검색 필터 표시명
    private string _isDirtyBySelectedMeterManDisplayName;

    /// <summary>
    /// 계량기 검침원 검색 목록 표시명
    /// </summary>
    private string _selectedMeterManListDisplayName;

    /// <summary>
    /// 계량기 검침원 검색 선택 목록 캐시
    /// </summary>
    private int _selectedMeterManListCount;

    /// <summary>
    /// 계량기 검침원 검색 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedMeterMan;

    /// <summary>
    /// 구분에 따른 계량기 검침원 검색
    /// </summary>
    private TreeViewItemByMeterManInfoViewModel? _selectedMeterManByDivision;

    /// <summary>
    /// 구분에 따른 계량기 검침원 검색 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedMeterManByDivision;

    /// 구분에 따른 계량기 검침원 검색 필터 표시명
    private string _isDirtyBySelectedMeterManByDivisionDisplayName;

    /// <summary>
    /// 구분에 따른 계량기 검침원 검색 목록 표시명
    /// </summary>
    private string _selectedMeterManByDivisionListDisplayName;

    /// <summary>
    /// 구분에 따른 계량기 검침원 검색 선택 목록 캐시
    /// </summary>
    private int _selectedMeterManByDivisionListCount;

    /// <summary>
    /// 구분에 따른 계량기 검침원 검색 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedMeterManByDivision;

    /// <summary>
    /// 계량기 검침원 심화 검색 영역 표시 여부
    /// </summary>
    private bool _isDivisionVisible;

    /// <summary>
    /// 검색 관련 (DeliveryPickupOrderItem -> Division 학습)
    /// </summary>
    private TreeViewItemByDivisionInfoViewModel? _selectedDidivison;

    /// <summary>
    /// 검색 관련 (DeliveryPickupOrderItem -> Division 학습) 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedDivision;

    /// <summary>
    /// 검색 관련 (DeliveryPickupOrderItem -> Division 학습) 필터 표시명
    /// </summary>
    private string _isDirtyBySelectedDivisionDisplayName;

    /// <summary>
    /// 검색 관련 (DeliveryPickupOrderItem -> Division 학습) 목록 표시명
    /// </summary>
    private string _selectedDivisionListDisplayName;

    /// <summary>
    /// 검색 관련 (DeliveryPickupOrderItem -> Division 학습) 선택 목록 캐시
    /// </summary>
    private int _selectedDivisionListCount;

    /// <summary>
    /// 검색 관련 (DeliveryPickupOrderItem -> Division 학습) 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedDivision;

    /// <summary>
    /// 검색시 구 이상 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습)
    /// </summary>
    private TreeViewItemByDistrictInfoViewModel _selectedDistrictUpper;

    /// <summary>
    /// 검색시 구 이상 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedDistrictUpper;

    /// <summary>
    /// 검색시 구 이상 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 필터 표시명
    /// </summary>
    private string _isDirtyBySelectedDistrictUpperDisplayName;

    /// <summary>
    /// 검색시 구 이상 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 필터 표시명
    /// </summary>
    private string _selectedDistrictUpperListDisplayName;

    /// <summary>
    /// 검색시 구 이상 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 선택 목록 캐시
    /// </summary>
    private int _selectedDistrictUpperListCount;

    /// <summary>
    /// 검색시 구 이상 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedDistrictUpper;

    /// <summary>
    /// 검색시 읍면동 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습)
    /// </summary>
    private TreeViewItemByDistrictInfoViewModel _selectedDistrictLower;

    /// <summary>
    /// 검색시 읍면동 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedDistrictLower;

    /// <summary>
    /// 검색시 읍면동 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 필터 표시명
    /// </summary>
    private string _isDirtyBySelectedDistrictLowerDisplayName;

    /// <summary>
    /// 검색시 읍면동 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 필터 표시명
    /// </summary>
    private string _selectedDistrictLowerListDisplayName;

    /// <summary>
    /// 검색시 읍면동 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 선택 목록 캐시
    /// </summary>
    private int _selectedDistrictLowerListCount;

    /// <summary>
    /// 검색시 읍면동 지역 정보 조회용 (DeliveryPickupOrderItem -> District 학습) 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedDistrictLower;

    /// <summary>
    /// 검색시 상시계량구역 정보 조회용 (MapWorkOrder -> Block)
    /// </summary>
    private TreeViewItemByBlockInfoViewModel _selectedBlock;

    /// <summary>
    /// 검색시 상시계량구역 정보 조회용 (MapWorkOrder -> Block) 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedBlock;

    /// <summary>
    /// 검색시 상시계량구역 정보 조회용 (MapWorkOrder -> Block) 필터 표시명
    /// </summary>
    private string _isDirtyBySelectedBlockDisplayName;

    /// <summary>
    /// 검색시 상시계량구역 정보 조회용 (MapWorkOrder -> Block) 필터 표시명
    /// </summary>
    private string _selectedBlockListDisplayName;

    /// <summary>
    /// 검색시 상시계량구역 정보 조회용 (MapWorkOrder -> Block) 선택 목록 캐시
    /// </summary>
    private int _selectedBlockListCount;

    /// <summary>
    /// 검색시 상시계량구역 정보 조회용 (MapWorkOrder -> Block) 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedBlock;

    /// <summary>
    /// 소지역 계량완료 정보 조회 관련 - 도구 메뉴에서만 작동
    /// </summary>
    private bool _isSmallBlockVisible;

    /// <summary>
    /// 소지역 계량완료 정보 조회 관련 (MapWorkOrder -> SmallBlock)
    /// </summary>
    private TreeViewItemByBlockInfoViewModel _selectedSmallBlock;

    /// <summary>
    /// 소지역 계량완료 정보 조회 관련 (MapWorkOrder -> SmallBlock) 선택 목록 표시명
    /// </summary>
    private string _selectedSmallBlockListDisplayName;

    /// <summary>
    /// 단가(유효 데이터 대상) 설정 여부
    /// </summary>
    private bool _useCharge;

    #region 유효사용일 자릿수 필터
    /// <summary>
    /// 전체 날짜 자릿수 포함/제외용 (도래일 구분)
    /// </summary>
    private bool _isDirtyByUseChargeBaseDay;

    /// <summary>
    /// 날짜 자릿수 고정하여 항목 비활성화
    /// </summary>
    private bool _useChargeBaseDayFixed;
    #endregion

    #region 도래일 구분 필터

    /// <summary>
    /// This holds the list of meter-reading periods offered by the arrival-day filter. It is
    /// declared as IEnumerable and is null until it is assigned, so readers must handle an unset
    /// list. Its changed flag is _isDirtyByMeterPeriod.
    /// </summary>
    private IEnumerable<LanvoRix.GumchimPeriod> _meterPeriodList;

    /// <summary>
    /// 관심 목록 정보
    /// </summary>
    private FensaTia.BookMarkGroupViewModel _selectedInterestGroup;

    /// <summary>
    /// 관심 목록 정보 변경 여부
    /// </summary>
    private bool _isDirtyByMeterPeriod;

    /// <summary>
    /// 관심 목록 정보 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedInterestGroup;

    /// <summary>
    /// 관심 목록 정보 표시명
    /// </summary>
    private string _isDirtyBySelectedInterestGroupDisplayName;

    /// <summary>
    /// 관심 목록 정보 선택 목록 표시명
    /// </summary>
    private string _selectedInterestGroupListDisplayName;

    /// <summary>
    /// 관심 목록 정보 선택 목록 캐시
    /// </summary>
    private int _selectedInterestGroupListCount;

    /// <summary>
    /// 관심 목록 정보 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedInterestGroup;

    #endregion

    /// <summary>
    /// 일부 데이터 제외
    /// </summary>
    private bool _excludeDummyCompany;

    /// <summary>
    /// 프로젝트 지구 아이템 변경 여부
    /// </summary>
    private TreeViewItemByProjectInfoViewModel _selectedTargetProject;

    /// <summary>
    /// 프로젝트 지구 아이템 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedTargetProject;

    /// <summary>
    /// 프로젝트 지구 아이템 변경 여부
    /// </summary>
    private string _isDirtyBySelectedTargetProjectDisplayName;

    /// <summary>
    /// 프로젝트 지구 목록 캐시
    /// </summary>
    private string _selectedTargetProjectListDisplayName;

    /// <summary>
    /// 프로젝트 지구 선택 목록 캐시
    /// </summary>
    private int _selectedTargetProjectListCount;

    /// <summary>
    /// 프로젝트 지구 선택 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedTargetProject;
    #endregion

    #region 원격계량기 필터
    /// <summary>
    /// 원격 표시기 연결 필터 항목
    /// </summary>
    private SelectableItemViewModel<LanvoRix.DisplayType> _selectedRemoteUnitType;

    /// <summary>
    /// 원격계량기 연결 필터 항목 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedRemoteUnitType;

    /// 원격계량기 연결 검침원 검색 필터 표시명
    private string _isDirtyBySelectedRemoteUnitTypeDisplayName;

    /// <summary>
    /// 원격계량기 연결 필터 항목 목록 표시명
    /// </summary>
    private string _selectedRemoteUnitTypeListDisplayName;

    /// <summary>
    /// 원격계량기 연결 필터 항목 선택 목록 캐시
    /// </summary>
    private int _selectedRemoteUnitTypeListCount;

    /// <summary>
    /// 원격계량기 연결 필터 항목 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedRemoteUnitType;

    /// <summary>
    /// 원격 표시기 PK 표시 형태 설정 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedRemoteUnitUniqueIdType;

    /// 원격 표시기 PK 표시 설정 필터 표시명
    private string _isDirtyBySelectedRemoteUnitUniqueIdDisplayName;

    /// <summary>
    /// 원격 표시기 일련번호 필터
    /// </summary>
    private string _remoteUnitUniqueId;

    /// <summary>
    /// 원격 표시기 일련번호 필터 변경 여부
    /// </summary>
    private bool _isDirtyByRemoteUnitUniqueId;

    /// <summary>
    /// 원격 표시기 일련번호(종료범위) 필터
    /// </summary>
    private string _remoteUnitUniqueIdEnd;

    /// <summary>
    /// 원격 표시기 일련번호(종료범위) 필터 변경 여부
    /// </summary>
    private bool _isDirtyByRemoteUnitUniqueIdEnd;

    /// <summary>
    /// 원격 표시기 작업자 조회
    /// </summary>
    private TreeViewItemByUserInfoViewModel _selectedRemoteUnitWorker;

    /// <summary>
    /// 원격 표시기 작업자 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedRemoteUnitWorker;

    /// 원격 표시기 작업자 표시명
    private string _isDirtyBySelectedRemoteUnitWorkerDisplayName;

    /// <summary>
    /// 원격 표시기 작업자 표시명
    /// </summary>
    private string _selectedRemoteUnitWorkerListDisplayName;

    /// <summary>
    /// 원격 표시기 작업자 선택 목록 캐시
    /// </summary>
    private int _selectedRemoteUnitWorkerListCount;

    /// <summary>
    /// 원격 표시기 작업자 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedRemoteUnitWorker;

    /// <summary>
    /// 충전정보
    /// </summary>
    private CommonCodeInfoDtoViewModel _selectedRemoteUnitRemarkType;

    /// <summary>
    /// 충전정보 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedRemoteUnitRemarkType;

    /// 충전정보 표시명
    private string _isDirtyBySelectedRemoteUnitRemarkTypeDisplayName;

    /// <summary>
    /// 충전정보 표시명
    /// </summary>
    private string _selectedRemoteUnitRemarkTypeListDisplayName;

    /// <summary>
    /// 원격 표시기 충전정보 선택 목록 캐시
    /// </summary>
    private int _selectedRemoteUnitRemarkTypeListCount;

    /// <summary>
    /// 충전정보 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedRemoteUnitRemarkType;

    /// <summary>
    /// 원격 표시기 기간(조회시간) 필터 목록
    /// </summary>
    private IEnumerable<LanvoRix.RmPeriodFilterType> _remoteUnitPeriodFilterTypeList;


    /// <summary>
    /// 원격 표시기 기간(조회시간) 필터 항목
    /// </summary>
    private LanvoRix.RmPeriodFilterType _remoteUnitPeriodFilterType;


    /// <summary>
    /// 원격 표시기 기간(조회시간) 필터 항목
    /// </summary>
    private bool _isDirtyByRemoteUnitPeriodFilterType;

    /// <summary>
    /// 원격 표시기 저전압 경고
    /// </summary>
    private bool _isRemoteUnitLowVoltageWarning;

    /// <summary>
    /// 원격 표시기 저전압 경고 변경 여부
    /// </summary>
    private bool _isDirtyByIsRemoteUnitLowVoltageWarning;

    /// <summary>
    /// 원격 표시기 수신 실패
    /// </summary>
    private bool _isRemoteUnitReceiveFail;

    /// <summary>
    /// 원격 표시기 수신 실패 변경 여부
    /// </summary>
    private bool _isDirtyByIsRemoteUnitReceiveFail;

    /// <summary>
    /// 알림톡 만료기간 유뮤 필터
    /// </summary>
    private bool _useRemoteUnitExpirationType;

    /// <summary>
    /// 알림톡 만료기간 유무 필터 변경 여부
    /// </summary>
    private bool _isDirtyByUseRemoteUnitExpirationType;

    /// <summary>
    /// 원격검침 충전 금액 선택
    /// </summary>
    private CommChargeInfoDtoViewModel? _selectedCommChargeInfo;

    /// <summary>
    /// 원격검침 충전 금액 선택 표시명
    /// </summary>    
    private string _selectedCommChargeInfoListDisplayName;
    #endregion

    #region 고장수집 필터 (보정량, 패턴 형태)

    /// <summary>
    /// 고장수집 조회 - 일자 여부 타입
    /// </summary>
    private LanvoRix.RmAssetDateType _selectedRmAssetDateType;

    /// <summary>
    /// 고장수집 조회 - 고장 필터 항목 타입
    /// </summary>
    private LanvoRix.RmAssetItemType _selectedRmAssetItemType;

    /// <summary>
    /// 고장수집 조회 - 고장 만료일자 타입
    /// </summary>
    private LanvoRix.RmDefectExpirationFilterType _selectedDefectExpirationDateType;

    /// <summary>
    /// 고장수집 조회 - 고장 텍스트 필터
    /// </summary>
    private string _rmAssetItemText;
    #endregion

    #region 배송지 유형 필터

    /// <summary>
    /// 배송 방식 
    /// </summary>
    private LanvoRix.DeliveryMethod _deliveryMethod;
    #endregion

    #region 송용가번호 계량기번호 필터
    /// <summary>
    /// 송용가 번호 강소구
    /// </summary>
    private string _suyPk1;

    /// <summary>
    /// 송용가 번호 법정동
    /// </summary>
    private string _suyPk2;

    /// <summary>
    /// 송용가 번호 대지구분
    /// </summary>
    private string _suyPk3;

    /// <summary>
    /// 송용가 번호 본번
    /// </summary>
    private string _suyPk4;

    /// <summary>
    /// 송용가 번호 부번
    /// </summary>
    private string _suyPk5;

    /// <summary>
    /// 송용가 번호 full PK
    /// </summary>
    private string _suyPkFull;

    /// <summary>
    /// 송용가 번호 Main
    /// </summary>
    private string _suyPkMain;

    /// <summary>
    /// 송용가 번호 영업관리 (원격 검침) 
    /// </summary>
    private string _suyPkRm;

    /// <summary>
    /// 시군구명 (SuyonggaInfo -> Address1).
    /// </summary>
    private CommonCodeInfoDtoViewModel _selectedSiGunGu;

    /// <summary>
    /// 시군구명 (SuyonggaInfo -> Address1) 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedSiGunGu;

    /// <summary>
    /// 수용가번호 (SuyonggaInfo -> CustomerNumberInternal), 기존 CustomerNo 대체
    /// </summary>
    private string _suyonggaCustomerNumber;

    /// <summary>
    /// 수용가번호 (SuyonggaInfo -> CustomerNumberInternal), 기존 CustomerNo 대체, Internal (숫자만 추출, '-' 기호 제거).
    /// </summary>
    private string _suyonggaCustomerNumberInternal;

    /// <summary>
    /// 수용가번호 (SuyonggaInfo -> CustomerNumberInternal), 기존 CustomerNo 대체 변경 여부
    /// </summary>
    private bool _isDirtyBySuyonggaCustomerNumber;

    /// <summary>
    /// 관리번호 (MeterUnitInfo -> ManagementNumber).
    /// </summary>
    private string _suyonggaManagementNumber;

    /// <summary>
    /// 관리번호 (MeterUnitInfo -> ManagementNumberInternal).
    /// </summary>
    private string _suyonggaManagementNumberInternal;

    /// <summary>
    /// 관리번호 (MeterUnitInfo -> ManagementNumberInternal) 변경 여부
    /// </summary>
    private bool _isDirtyBySuyonggaManagementNumber;

    /// <summary>
    /// 수용가명 (SuyonggaInfo -> Name -> 평문 암호화)
    /// </summary>
    private string _suyonggaName;

    /// <summary>
    /// 수용가명 (SuyonggaInfo -> Name -> 평문 암호화) 변경 여부
    /// </summary>
    private bool _isDirtyBySuyonggaName;

    /// <summary>
    /// 전기 수용가 번호 필터에서 활용하는 번지 문자열
    /// </summary>
    private IEnumerable<string>? _bunGuList;

    /// <summary>
    /// 전기 수용가 번호 필터에서 활용하는 번지 문자열
    /// </summary>
    private string _bunGu;

    /// <summary>
    /// 전기 수용가 번호 필터에서 활용하는 번지 문자열 변경 여부
    /// </summary>
    private bool _isDirtyByBunGu;

    /// <summary>
    /// 계량기번호 (MeterUnitInfo -> MeterUnitNumber)
    /// </summary>
    private string _meterUnitNumber;

    /// <summary>
    /// 계량기번호(MeterUnitInfo -> MeterUnitNumber, '-' 제외한 숫자만)
    /// </summary>
    private string _meterUnitNumberAsRawNumber;

    /// <summary>
    /// 계량기번호 (MeterUnitInfo -> MeterUnitNumber) 변경 여부
    /// </summary>
    private bool _isDirtyByMeterUnitNumber;

    /// <summary>
    /// 계량기 타입 (MeterUnitSubType)
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private CommonCodeInfoDtoViewModel _selectedMeterUnitType;

    /// <summary>
    /// 계량기 타입 (MeterUnitSubType) 변경 여부
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private bool _isDirtyBySelectedMeterUnitType;

    /// <summary>
    /// 계량기 타입 (MeterUnitSubType) 표시명
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private string _isDirtyBySelectedMeterUnitTypeDisplayName;

    /// <summary>
    /// 계량기 타입 (MeterUnitSubType) 목록 표시명
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private string _selectedMeterUnitTypeListDisplayName;

    /// <summary>
    /// 계량기 타입 (MeterUnitSubType) 선택한 목록 캐시
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private int _selectedMeterUnitTypeListCount;

    /// <summary>
    /// 계량기 타입 (MeterUnitSubType) 선택한 목록 업데이트 여부
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private bool _isDirtyUpdateBySelectedMeterUnitType;

    /// <summary>
    /// 스크립트 옵션 - 제품 변경시의 적용되는 순서 대상
    /// </summary>
    /// <remarks>
    /// 해당 옵션은 기존 로직 강제 덮어씀. 옵션 만드는 시점에서는 초기값 false 로 지정됨.
    /// Internal 영역 내에서만 프로퍼티 공유 (외부 프로그램에서는 공유 일절 안됨).
    /// </remarks>
    private bool _isNotSmartMeterUnitTypeOnly;

    /// <summary>
    /// 스크립트 옵션 - 제품 변경시의 적용되는 순서 대상
    /// </summary>
    /// <remarks>
    /// 해당 옵션은 기존 로직 강제 덮어씀. 옵션 만드는 시점에서는 초기값 false 로 지정됨.
    /// Internal 영역 내에서만 프로퍼티 공유 (외부 프로그램에서는 공유 일절 안됨).
    /// </remarks>
    private bool _isSmartMeterUnitTypeOnly;

    /// <summary>
    /// 계량기 구분(CommonCodeInfo -> TypeMapCode -> 구분)
    /// </summary>
    /// <remarks>
    /// 기존 다중 선택하던 및 목록 항목에서 단일 객체 선택으로 변경
    /// </remarks>
    private CommonCodeInfoDtoViewModel _selectedMeterCategory;

    /// <summary>
    /// 계량기 구분(CommonCodeInfo -> TypeMapCode -> 구분) 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedMeterCategory;

    /// <summary>
    /// 계량기 구분(CommonCodeInfo -> TypeMapCode -> 구분) 표시명
    /// </summary>
    private string _isDirtyBySelectedMeterCategoryDisplayName;

    /// <summary>
    /// 계량기 구분(CommonCodeInfo -> TypeMapCode -> 구분) 목록 표시명
    /// </summary>
    private string _selectedMeterCategoryListDisplayName;

    /// <summary>
    /// 계량기 구분(CommonCodeInfo -> TypeMapCode -> 구분) 선택한 목록 캐시
    /// </summary>
    private int _selectedMeterCategoryListCount;

    /// <summary>
    /// 계량기 구분(CommonCodeInfo -> TypeMapCode -> 구분) 선택한 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedMeterCategory;

    /// <summary>
    /// 계량기 구경 (MeterUnitInfo -> MeterCaliberType)
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴/제품 아님.
    /// </remarks>
    private MeterCaliberInfoDtoViewModel _selectedCaliberType;

    /// <summary>
    /// 계량기 구경 (MeterUnitInfo -> MeterCaliberType) 변경 여부
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴/제품 아님.
    /// </remarks>
    private bool _isDirtyBySelectedCaliberType;

    /// <summary>
    /// 계량기 구경 (MeterUnitInfo -> MeterCaliberType) 표시명
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴/제품 아님.
    /// </remarks>
    private string _isDirtyBySelectedCaliberTypeDisplayName;

    /// <summary>
    /// 계량기 구경 (MeterUnitInfo -> MeterCaliberType) 목록 표시명
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴/제품 아님.
    /// </remarks>
    private string _selectedCaliberTypeListDisplayName;

    /// <summary>
    /// 계량기 구경 (MeterUnitInfo -> MeterCaliberType) 선택한 목록 캐시
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴/제품 아님.
    /// </remarks>
    private int _selectedCaliberTypeListCount;

    /// <summary>
    /// 계량기 구경 (MeterUnitInfo -> MeterCaliberType) 선택한 목록 업데이트 여부
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴/제품 아님.
    /// </remarks>
    private bool _isDirtyUpdateBySelectedCaliberType;

    /// <summary>
    /// 스크립트 옵션 - 제품 변경시의 적용되는 순서 대상
    /// </summary>
    /// <remarks>
    /// 해당 옵션은 기존 로직 강제 덮어씀. 옵션 만드는 시점에서는 초기값 false 로 지정됨.
    /// Internal 영역 내에서만 프로퍼티 공유 (외부 프로그램에서는 공유 일절 안됨).
    /// </remarks>
    private bool _isMeterCaliberBigTypeOnly;

    /// <summary>
    /// 수도꼭지 상태 (WaterFaucetInfo -> WaterFaucetStatusType)
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private CommonCodeInfoDtoViewModel _selectedFaucetStatus;

    /// <summary>
    /// 수도꼭지 상태 (WaterFaucetInfo -> WaterFaucetStatusType) 변경 여부
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private bool _isDirtyBySelectedFaucetStatus;

    /// <summary>
    /// 수도꼭지 상태 (WaterFaucetInfo -> WaterFaucetStatusType) 선택한 목록 표시명
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private string _isDirtyBySelectedFaucetStatusDisplayName;

    /// <summary>
    /// 수도꼭지 상태 (WaterFaucetInfo -> WaterFaucetStatusType) 선택한 목록 표시명
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private string _selectedFaucetStatusListDisplayName;

    /// <summary>
    /// 수도꼭지 상태 (WaterFaucetInfo -> WaterFaucetStatusType) 선택한 목록 캐시
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private int _selectedFaucetStatusListCount;

    /// <summary>
    /// 수도꼭지 상태 (WaterFaucetInfo -> WaterFaucetStatusType) 선택한 목록 업데이트 여부
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private bool _isDirtyUpdateBySelectedFaucetStatus;

    /// <summary>
    /// 폐기상태 포함 옵션
    /// </summary>
    private bool _isIncludeDisposedFaucet;

    /// <summary>
    /// 폐기상태 제외
    /// </summary>
    private bool _isExcludeDisposedFaucet;

    /// <summary>
    /// 계량기 업종 (WaterFaucetInfo -> BusinessSectorType)
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private CommonCodeInfoDtoViewModel _selectedBusinessSector;

    /// <summary>
    /// 계량기 업종 (WaterFaucetInfo -> BusinessSectorType) 변경 여부
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private bool _isDirtyBySelectedBusinessSector;

    /// <summary>
    /// 계량기 업종 (WaterFaucetInfo -> BusinessSectorType) 선택한 목록 표시명
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private string _isDirtyBySelectedBusinessSectorDisplayName;

    /// <summary>
    /// 계량기 업종 (WaterFaucetInfo -> BusinessSectorType) 선택한 목록 표시명
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private string _selectedBusinessSectorListDisplayName;

    /// <summary>
    /// 계량기 업종 (WaterFaucetInfo -> BusinessSectorType) 선택한 목록 캐시
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private int _selectedBusinessSectorListCount;

    /// <summary>
    /// 계량기 업종 (WaterFaucetInfo -> BusinessSectorType) 선택한 목록 업데이트 여부
    /// </summary>
    /// <remarks>
    /// 해당 타입은 CommonCodeInfo의 TypeMapCode 가 사용됨. 패턴(제품) 아님.
    /// </remarks>
    private bool _isDirtyUpdateBySelectedBusinessSector;

    /// <summary>
    /// 계량기 제조사 (MeterUnitInfo -> ManufacturerId -> 제조사 (CompanyMap)).
    /// </summary>
    private MeterUnitModelInfoDtoViewModel? _selectedMeterUnitCompany;

    /// <summary>
    /// 계량기 제조사 (MeterUnitInfo -> ManufacturerId -> 제조사 (CompanyMap)) 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedMeterUnitCompany;

    /// <summary>
    /// 계량기 제조사 (MeterUnitInfo -> ManufacturerId -> 제조사 (CompanyMap)) 표시명
    /// </summary>
    private string _isDirtyBySelectedMeterUnitCompanyDisplayName;

    /// <summary>
    /// 계량기 제조사 (MeterUnitInfo -> ManufacturerId -> 제조사 (CompanyMap)) 목록 표시명
    /// </summary>
    private string _selectedMeterUnitCompanyListDisplayName;

    /// <summary>
    /// 계량기 제조사 (MeterUnitInfo -> ManufacturerId -> 제조사 (CompanyMap)) 선택 목록 캐시
    /// </summary>
    private int _selectedMeterUnitCompanyListCount;

    /// <summary>
    /// 계량기 제조사 (MeterUnitInfo -> ManufacturerId -> 제조사 (CompanyMap)) 선택 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedMeterUnitCompany;

    /// <summary>
    /// 검색 영역 - 위치 정보 상위 경도 범위 필터
    /// </summary>
    private double _startGisX;

    /// <summary>
    /// 검색 영역 -위치 정보 상위 위도 범위 필터
    /// </summary>
    private double _startGisY;

    /// <summary>
    /// 검색 영역 -위치 정보 하위 경도 범위 필터
    /// </summary>
    private double _endGisX;

    /// <summary>
    /// 검색 영역 -위치 정보 하위 위도 범위 필터
    /// </summary>
    private double _endGisY;
    #endregion

    #region 태그 필터 
    /// <summary>
    /// 저전압 경고
    /// </summary>
    private bool _isMeterUnitLowVoltageWarning;

    /// <summary>
    /// 저전압 경고 변경 여부
    /// </summary>
    private bool _isDirtyByIsMeterUnitLowVoltageWarning;

    /// <summary>
    /// 검침 실패
    /// </summary>
    private bool _isUseMeterUnitGumchimFail;

    /// <summary>
    /// 검침 실패 변경 여부
    /// </summary>
    private bool _isDirtyByIsUseMeterUnitGumchimFail;
    #endregion

    #region 계량/원격계량기 공통 - 계량기 작업 편의 관련 추가 필터 
    /// <summary>
    /// 계량기 작업자 조회
    /// </summary>
    private TreeViewItemByUserInfoViewModel? _selectedMeterUnitWorker;

    /// <summary>
    /// 계량기 작업자 표시명
    /// </summary>
    private string _selectedMeterUnitWorkerListDisplayName;

    /// <summary>
    /// 계량기 작업자 선택 목록 캐시
    /// </summary>
    private int _selectedMeterUnitWorkerListCount;

    // _isDirtyUpdateBySelectedMeterWorker: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isDirtyBySelectedMeterUnitWorker: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isDirtyBySelectedMeterUnitWorkerDisplayName: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion

    #region AMI AC AM 계량DataInfo 필터
    // _calculationUnavailableList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _calculationUnavailable: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _increaseDecreaseList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _increaseDecrease: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _increaseDecreaseRatioList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _increaseDecreaseRatio: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _abnormalUseList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _abnormalUse: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _abnormalUseRemark: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isSuspiciousLeak: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isSuspiciousReflux: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isSuspiciousNotUse: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion

    #region 업무 처리 정보
    // _selectedRequestResult: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _selectedRequestResultListDisplayName: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _selectedRequestType: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _selectedRequestTypeListDisplayName: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _selectedRequestDateType: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _selectedRequestDateTypeListDisplayName: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _requester: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _requesterOrganization: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _requestReason: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _rejectReason: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _requestType: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _requestProgressStatusList: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _requestProgressStatus: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion

    #region 마스터 정보

    // _authorityType: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _authorityTarget: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion

    #region 통합 원격 계량기 수신율
    // _receiveRate: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _meterRate: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _commRate: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion

    #region 스마트 원격검침 확장 기능
    // _deviceStatusAlarm: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isDirtyByDeviceStatusAlarm: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _abnormalUsaged: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isDirtyByAbnormalUsaged: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _communicationStatus: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isDirtyByCommunicationStatus: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _timeBasedType: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _faucetByCommTestResultType: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isFaucetByCommTestResultTypeDayCount: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _faucetByCommTestResultTypeDayCountDisplay: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _faucetByCommTestResultTypeDayCountTooltip: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _snsNotiReceiveNumber: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs

    // _isDirtyBySnsNotiReceiveNumber: the copy built is in QueryFilterBaseDtoViewModel.UsageRequestAndStatusFilters.cs
    #endregion

    #region 우편물 필터
    /// <summary>
    /// 확인 - 배송(지급)방식
    /// </summary>
    private CompanyInfoDtoViewModel _commonCompanySelected;
    #endregion

    #region AS 필터

    /// <summary>
    /// 진행 상태
    /// </summary>
    private SelectableItemViewModel<LanvoRix.MngType> _selectedManagementType;

    /// <summary>
    /// 진행 상태 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedManagementType;

    /// <summary>
    /// 진행 상태 표시명
    /// </summary>
    private string _isDirtyBySelectedManagementTypeDisplayName;

    /// <summary>
    /// 진행 상태 선택 목록에 대한 표시명
    /// </summary>
    private string _selectedManagementTypeListDisplayName;

    /// <summary>
    /// 진행 상태 선택 목록에 대한 수량
    /// </summary>
    private int _selectedManagementTypeListCount;

    /// <summary>
    /// 진행 상태 선택 목록 업데이트 여부
    /// </summary>
    private bool _isDirtyUpdateBySelectedManagementType;

    /// <summary>
    /// 민원 처리 결과
    /// </summary>
    private bool _isDirtyByProcessResult;

    /// <summary>
    /// 기간 필터
    /// </summary>
    private string _selectedASRequestDateTypeListDisplayName;

    /// <summary>
    /// 기간 필터 
    /// </summary>
    private SelectableItemViewModel<LanvoRix.AsReqDateType> _selectedASRequestDateType;

    /// <summary>
    /// 요청 유형
    /// </summary>
    private LanvoRix.BoardDmlType _selectedRequestResponseRegisterType;

    /// <summary>
    /// 요청 유형
    /// </summary>
    private SelectableItemViewModel<LanvoRix.AsType> _selectedASRequestType;

    /// <summary>
    /// 요청 유형 변경 여부
    /// </summary>
    private bool _isDirtyBySelectedASRequestType;

    /// <summary>
    /// 요청 유형 표시명
    /// </summary>
    private string _isDirtyBySelectedASRequestTypeDisplayName;

    /// <summary>
    /// 요청 유형 선택 목록에 대한 표시명
    /// </summary>
    private string _selectedASRequestTypeListDisplayName;

    /// <summary>
    /// 요청 유형 선택 목록에 대한 수량
    /// </summary>
    private int _selectedASRequestTypeListCount;

    /// <summary>
    /// AS 요청 유형 확장 - 원격 표시기 AS 요청 유형 3건【신규설치/고장/설치환경점검】 방식으로 고정하는 옵션
    /// </summary>
    private bool _isASRequestTypeByRemoteUnitOnly;

    /// <summary>
    /// AS 민원 처리 결과
    /// </summary>
    private bool _isDirtyByASProcessResult;

    /// <summary>
    /// 프로젝트 현장 관련
    /// </summary>
    private string _selectedWorkRequestDateTypeListDisplayName;

    /// <summary>
    /// 기간 필터
    /// </summary>
    private SelectableItemViewModel<LanvoRix.WorkReqDateType> _selectedWorkRequestDateType;

    /// <summary>
    /// 업무(호수) 유형
    /// </summary>
    private string _selectedWorkRequestTypeListDisplayName;

    /// <summary>
    /// 업무(호수) 필터
    /// </summary>
    private SelectableItemViewModel<LanvoRix.WorkItemType> _selectedWorkRequestType;

    /// <summary>
    /// 민원 관리 필터 조회
    /// </summary>
    private string _selectedComplaintManagementTypeListDisplayName;

    /// <summary>
    /// 민원 관리 필터
    /// </summary>
    private SelectableItemViewModel<LanvoRix.ComplaintItemType> _selectedComplaintManagementType;
    #endregion

    #region 수용가 현황 입출력

    /// <summary>
    /// 수용가 데이터 엑셀 내보내기 사진 유형
    /// </summary>
    private IEnumerable<LanvoRix.ImgOutStatus> _suyonggaPhotoSaveTypeList;

    /// <summary>
    /// 사진 엑셀로 내보내기 사진 유형
    /// </summary>
    private IEnumerable<LanvoRix.ImgOutStatus> _photoListExportTypeList;
    #endregion

    #region 작업 의뢰 관련.
    /// <summary>
    /// This marks whether the new-install work type is selected for a meter. As a bool field it
    /// starts false until assigned.
    /// </summary>
    private bool _isWorkTypeMeterUnitNewInstallSelected;

    /// <summary>
    /// This marks whether the replacement work type is selected for a meter. As a bool field it
    /// starts false until assigned.
    /// </summary>
    private bool _isWorkTypeMeterUnitChangeSelected;

    /// <summary>
    /// This marks whether the close work type is selected for a meter. As a bool field it starts
    /// false until assigned.
    /// </summary>
    private bool _isWorkTypeMeterUnitCloseSelected;

    /// <summary>
    /// This is the work reason chosen for a remote unit. It is null until a selection is made.
    /// </summary>
    private CommonCodeInfoDtoViewModel _selectedWorkReasonByRemoteUnit;

    /// <summary>
    /// This is the work reason chosen for a meter unit. It is null until a selection is made.
    /// </summary>
    private CommonCodeInfoDtoViewModel _selectedWorkReasonByMeterUnit;

    /// <summary>
    /// This marks whether the work request is flagged as priority. As a bool field it starts false
    /// until assigned.
    /// </summary>
    private bool _isPriorityWork;
    #endregion


    #endregion

    #region Command Handler
    /// <summary>
    /// This is the backing field for the filter reset command. It is declared nullable and stays
    /// null until it is assigned.
    /// </summary>
    private RelayCommand<object>? _selectedFilterResetCommand;
    #endregion
}
