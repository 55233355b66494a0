using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// 유지관리 게시판 상세 화면의 ViewModel(Dialog 기반).
    /// 상세 정보 조회, 변경 항목 표시, 첨부 사진 조회/수정/저장/예시, 통신 원본 분석 진입을 담당한다.
    /// </summary>
    public class DetailViewMaintenanceBoardItemViewModel : DialogViewModel
    {
        #region DataField
        // WorkMngTypeResult: 변동이력 내역 구분
        private MngTypeResult _workMngTypeResult;

        // HistoryBySuyonggaMaintenanceInfo: 수용가 유지관리 이력 상세
        private HistoryBySuyonggaMaintenanceDtoViewModel? _historyBySuyonggaMaintenanceInfo;

        // MaintenanceBoardDetailInfo: 유지관리 게시판 상세 조회 결과
        private MaintenanceBoardDetailItemDtoViewModel? _maintenanceBoardDetailInfo;

        // AttatchedFileSectionVM: 첨부 파일 섹션
        private FileItemsViewModel _attatchedFileSectionVM;

        // IsPhotoEditMode: true면 편집(추가/삭제/체크) 활성화, false면 보기 모드
        private bool _isPhotoEditMode;

        // IsPhotoSampleVisible: 사진 예시 버튼 노출
        private bool _isPhotoSampleVisible;

        // IsPhotoSaveVisible: 사진등록 버튼 노출
        private bool _isPhotoSaveVisible;

        // FileGroupKey: 첨부 파일 그룹 키(파일 항목의 CustomKey)
        private string _fileGroupKey;

        // ListRowTypeList/Visible/Count: 변경 항목 목록 필터링 및 표시
        private IEnumerable<DataColumnType> _listRowTypeList;

        private IEnumerable<DataColumnType> _listRowTypeVisibleList;

        private int _listRowTypeVisibleListCount;

        // ShowChangedDataOnly: true면 변경분만 표시
        private bool _showChangedDataOnly;

        private RelayCommand<object> _photoEditCommand;
        private RelayCommand<object> _photoSaveCommand;
        private RelayCommand<object> _photoSampleCommand;
        private AsyncRelayCommand<object> _photoShowCommand;
        private RelayCommand<object> _commTestRawDataAnalysisCommand;
        #endregion

        #region  전역 변수

        // 원격단말기 관리타입 여부
        private bool _isRemoteUnitTarget = true;

        // 현재 작업 관리타입
        private MngType _workMngType = MngType.NONE;

        // 현재 작업결과 코드
        private MngRst _workMngRst = MngRst.NONE;

        // 현재 정보 섹션 제목
        private string _mainInfoSectionTitle = "단말기업체 / 신규 단말기";

        // 현재 정보 섹션 부제
        private string _mainInfoSectionSubTitle = "단말기정보";

        // 기존 정보 섹션 제목
        private string _mainInfoSectionTitleBefore = "단말기업체 / 기존 단말기";

        // 기존 정보 섹션 부제
        private string _mainInfoSectionSubTitleBefore = "단말기정보";

        /// <summary>
        /// 변경 이력 첨부 사진 섹션 ViewModel.
        /// </summary>
        public FileItemsViewModel? AttatchedFileSectionVM
        {
            get => _attatchedFileSectionVM;
            set => SetProperty(ref _attatchedFileSectionVM, value);
        }

        /// <summary>
        /// 현재 정보 섹션 제목.
        /// </summary>
        public string MainInfoSectionTitle
        {
            get => _mainInfoSectionTitle;
            set => SetProperty(ref _mainInfoSectionTitle, value);
        }

        /// <summary>
        /// 현재 정보 섹션 부제.
        /// </summary>
        public string MainInfoSectionSubTitle
        {
            get => _mainInfoSectionSubTitle;
            set => SetProperty(ref _mainInfoSectionSubTitle, value);
        }

        /// <summary>
        /// 기존 정보 섹션 제목.
        /// </summary>
        public string MainInfoSectionTitleBefore
        {
            get => _mainInfoSectionTitleBefore;
            set => SetProperty(ref _mainInfoSectionTitleBefore, value);
        }

        /// <summary>
        /// 기존 정보 섹션 부제.
        /// </summary>
        public string MainInfoSectionSubTitleBefore
        {
            get => _mainInfoSectionSubTitleBefore;
            set => SetProperty(ref _mainInfoSectionSubTitleBefore, value);
        }

        /// <summary>변경 이력 첨부 사진 섹션 표시 여부.</summary>
        private bool _isAttatchedFileSectionVisible = true;
        public bool IsAttatchedFileSectionVisible
        {
            get => _isAttatchedFileSectionVisible;
            set => SetProperty(ref _isAttatchedFileSectionVisible, value);
        }

        /// <summary>
        /// 변경이력 사진 수정 모드 여부.
        /// </summary>
        public bool IsPhotoEditMode
        {
            get => _isPhotoEditMode;
            set
            {
                // The enable flags change only when the mode actually flips. Both branches
                // dereference AttatchedFileSectionVM, so it must be set before this property
                // changes.
                if (SetProperty(ref _isPhotoEditMode, value))
                {
                    if (_isPhotoEditMode)
                    {
                        // Viewing is turned off in both modes. Only add, delete and check are
                        // toggled.
                        AttatchedFileSectionVM!.IsFileShowEnabled = false;      // 보기 비활성화
                        AttatchedFileSectionVM!.IsFileAddEnabled = true;        // 추가 활성화
                        AttatchedFileSectionVM!.IsFileDeleteEnabled = true;     // 삭제 활성화
                        AttatchedFileSectionVM!.IsFileCheckEnabled = true;      // 삭제대상 체크박스 활성화    
                        AttatchedFileSectionVM!.IsFileCheckAllEnabled = true;   // 모두 체크버튼 활성화
                        AttatchedFileSectionVM!.IsReadOnly = false;             // ReadOnly 해제
                    }
                    else
                    {
                        AttatchedFileSectionVM!.IsFileShowEnabled = false;      // 보기 비활성화
                        AttatchedFileSectionVM!.IsFileAddEnabled = false;       // 추가 비활성화
                        AttatchedFileSectionVM!.IsFileDeleteEnabled = false;    // 삭제 비활성화
                        AttatchedFileSectionVM!.IsFileCheckEnabled = false;     // 삭제대상 체크박스 비활성화   
                        AttatchedFileSectionVM!.IsFileCheckAllEnabled = false;  // 모두 체크버튼 비활성화
                        AttatchedFileSectionVM!.IsReadOnly = true;              // ReadOnly 유지  
                    }
                }
            }
        }

        /// <summary>
        /// 변경이력 사진 수정 버튼 표시 여부. 
        /// </summary>
        private bool _isPhotoEditVisible = true;
        public bool IsPhotoEditVisible
        {
            get => _isPhotoEditVisible;
            set => SetProperty(ref _isPhotoEditVisible, value);
        }
        /// <summary>
        /// 변경이력 사진 예시 버튼 표시 여부.
        /// </summary>
        public bool IsPhotoSampleVisible
        {
            get => _isPhotoSampleVisible;
            set => SetProperty(ref _isPhotoSampleVisible, value);
        }
        /// <summary>
        /// 변경이력 사진 등록 버튼 표시 여부.
        /// </summary>
        public bool IsPhotoSaveVisible
        {
            get => _isPhotoSaveVisible;
            set => SetProperty(ref _isPhotoSaveVisible, value);
        }

        /// <summary>
        /// 첨부 파일 그룹 키.
        /// 사진 저장 시 각 파일 항목의 CustomKey로 사용된다.
        /// </summary>
        public string FileGroupKey
        {
            get => _fileGroupKey;
            set
            {
                SetProperty(ref _fileGroupKey, value);
            }
        }

        /// <summary>파일 섹션 표시 여부.</summary>
        private bool _isFileSectionVisible = true;
        public bool IsFileSectionVisible
        {
            get => _isFileSectionVisible;
            set => SetProperty(ref _isFileSectionVisible, value);
        }

        /// <summary>
        /// 표시 대상 전체 행 타입 목록.
        /// Visible 목록 생성의 기준이다.
        /// </summary>
        public IEnumerable<DataColumnType> ListRowTypeList
        {
            get => _listRowTypeList;
            set => SetProperty(ref _listRowTypeList, value);
        }
        /// <summary>
        /// 변경된 항목 중 실제로 표시할 행 타입 목록.
        /// </summary>
        public IEnumerable<DataColumnType> ListRowTypeVisibleList
        {
            get => _listRowTypeVisibleList;
            set
            {
                // The count is updated only when the list reference changes. A null or empty list
                // gives 0.
                if (SetProperty(ref _listRowTypeVisibleList, value))
                {
                    if (ListRowTypeVisibleList.IsNullOrEmpty())
                    {
                        ListRowTypeVisibleListCount = 0;
                    }
                    else
                    {
                        ListRowTypeVisibleListCount = ListRowTypeVisibleList.Count();
                    }
                }
            }
        }

        /// <summary>표시 대상 행 타입 개수.</summary>
        public int ListRowTypeVisibleListCount
        {
            get => _listRowTypeVisibleListCount;
            set => SetProperty(ref _listRowTypeVisibleListCount, value);
        }

        /// <summary>
        /// true면 값이 바뀐 것만 표시, false면 전체 표시.
        /// </summary>
        public bool ShowChangedDataOnly
        {
            get => _showChangedDataOnly;
            set => SetProperty(ref _showChangedDataOnly, value);
        }

        // ---  섹션 제목 ---
        /// <summary>고객번호 제목</summary>
        private string _customerNumberTitle = Res.common_CustomerNumber;

        /// <summary>수용가번호 제목</summary>
        private string _suyonggaManagementNumberTitle = Res.common_SuyonggaNumber;

        /// <summary>기물번호 제목</summary>
        private string _suyonggaThingNumberTitle = Res.common_ThingNumber;

        /// <summary>시군구 제목</summary>
        private string _siGunGuTitle = Res.common_SiGunGu;

        /// <summary>검침원 제목</summary>
        private string _meterManTitle = Res.common_MeterMan;

        /// <summary>기기 번호 제목</summary>
        private string _meterUnitNumberTitle = Res.common_MeterUnitNumber;

        /// <summary>기기 분류 제목</summary>
        private string _meterCategoryTitle = Res.common_MeterUnitCategory;

        /// <summary>구경 제목</summary>
        private string _caliberTypeTitle = Res.common_Caliber;

        /// <summary>업종 제목</summary>
        private string _businessSectorTitle = Res.common_BusinessSector;

        /// <summary>제어 코드 제목</summary>
        private string _faucetStatusTitle = Res.common_ControlCode;

        /// <summary>수전번호 제목</summary>
        private string _faucetNumberTitle = Res.common_FaucetNumber;
        
        /// <summary>원격단말기 유형 제목</summary>
        private string _meterUnitTypeTitle = Res.common_MeterUnitType;

        /// <summary>메모 제목</summary>
        private string _memoTitle = Res.common_Memo;

        public string CustomerNumberTitle
        {
            get => _customerNumberTitle;
            set => SetProperty(ref _customerNumberTitle, value);
        }

        public string SuyonggaManagementNumberTitle
        {
            get => _suyonggaManagementNumberTitle;
            set => SetProperty(ref _suyonggaManagementNumberTitle, value);
        }

        public string SuyonggaThingNumberTitle
        {
            get => _suyonggaThingNumberTitle;
            set => SetProperty(ref _suyonggaThingNumberTitle, value);
        }

        public string SiGunGuTitle
        {
            get => _siGunGuTitle;
            set => SetProperty(ref _siGunGuTitle, value);
        }

        public string MeterManTitle
        {
            get => _meterManTitle;
            set => SetProperty(ref _meterManTitle, value);
        }

        public string MeterUnitNumberTitle
        {
            get => _meterUnitNumberTitle;
            set => SetProperty(ref _meterUnitNumberTitle, value);
        }

        public string MeterCategoryTitle
        {
            get => _meterCategoryTitle;
            set => SetProperty(ref _meterCategoryTitle, value);
        }

        public string CaliberTypeTitle
        {
            get => _caliberTypeTitle;
            set => SetProperty(ref _caliberTypeTitle, value);
        }

        public string BusinessSectorTitle
        {
            get => _businessSectorTitle;
            set => SetProperty(ref _businessSectorTitle, value);
        }

        public string FaucetStatusTitle
        {
            get => _faucetStatusTitle;
            set => SetProperty(ref _faucetStatusTitle, value);
        }

        public string FaucetNumberTitle
        {
            get => _faucetNumberTitle;
            set => SetProperty(ref _faucetNumberTitle, value);
        }

        public string MeterUnitTypeTitle
        {
            get => _meterUnitTypeTitle;
            set => SetProperty(ref _meterUnitTypeTitle, value);
        }

        public string MemoTitle
        {
            get => _memoTitle;
            set => SetProperty(ref _memoTitle, value);
        }

        #endregion

        /// <summary>
        /// 유지관리게시판 상세 화면 ViewModel 생성자.
        /// 제목, 파일 섹션, 표시 대상 행 타입 목록을 초기화한다.
        /// </summary>
        public DetailViewMaintenanceBoardItemViewModel(ViewModelBase? parentViewModel = null): base(parentViewModel)
        {
            base.WhoAmI = "유지관리게시판 - 상세보기  VM";

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            base.TitleText = "유지관리게시판 - 상세보기";

            CustomerNumberTitle = MainVM.CustomerNumberTitle;
            SuyonggaManagementNumberTitle = MainVM.SuyonggaManagementNumberTitle;
            SuyonggaThingNumberTitle = MainVM.SuyonggaThingNumberTitle;

            MeterUnitNumberTitle = MainVM.MeterUnitNumberTitle;
            MeterUnitTypeTitle = MainVM.MeterUnitTypeTitle;
            MeterCategoryTitle = MainVM.MeterCategoryTitle;

            FaucetStatusTitle = MainVM.FaucetStatusTitle;

            AttatchedFileSectionVM = InitAttatchedFileSectionVM(true, MngType.원격단말기_신규설치);

            // 표시 대상 행 타입 목록: 유지관리게시판 컬럼 필터 설정 사용
            ListRowTypeList = Enumerable.Empty<DataColumnType>();
            // The dictionary indexer throws if no column filter is registered for the maintenance
            // board. An empty filter leaves the row list empty, so no changed rows are shown.
            List<DataColumnItem> listDataColumnType = MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.유지관리종합정보_유지관리게시판];
            if (listDataColumnType.IsNullOrEmpty() == false)
            {
                ListRowTypeList = listDataColumnType?.Select(i => i.ColumnType).ToList()??Enumerable.Empty<DataColumnType>();
            }            
        }		

        #region 공통 정보
        /// <summary>
        /// 메인 ViewModel.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 로그인 사용자 정보.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        #endregion

        /// <summary>
        /// true면 원격단말기 관리타입.
        /// </summary>
        public bool IsRemoteUnitTarget
        {
            get => _isRemoteUnitTarget;
            set
            {
                SetProperty(ref _isRemoteUnitTarget, value);
            }
        }

        /// <summary>
        /// 현재 화면 기준 작업 관리타입.
        /// </summary>
        public MngType WorkMngType
        {
            get => _workMngType;
            set
            {
                SetProperty(ref _workMngType, value);
            }
        }

        /// <summary>
        /// 현재 화면 기준 작업 결과 코드.
        /// </summary>
        public MngRst WorkMngRst
        {
            get => _workMngRst;
            set
            {
                SetProperty(ref _workMngRst, value);
            }
        }

        /// <summary>
        /// 변동이력 세부 분류값.
        /// 사진 최소 등록 수, 사진 예시 화면에 사용된다.
        /// </summary>
        public MngTypeResult WorkMngTypeResult
        {
            get => _workMngTypeResult;
            set
            {
                SetProperty(ref _workMngTypeResult, value);
            }
        }

        /// <summary>
        /// 수용가 유지관리 이력 상세 정보.
        /// </summary>
        public HistoryBySuyonggaMaintenanceDtoViewModel? HistoryBySuyonggaMaintenanceInfo
        {
            get => _historyBySuyonggaMaintenanceInfo;
            set
            {
                SetProperty(ref _historyBySuyonggaMaintenanceInfo, value);
            }
        }

        /// <summary>
        /// 유지관리 게시판 상세 정보.
        /// 세팅 시 관리타입/작업결과, 타이틀, 첨부 파일 섹션을 갱신한다.
        /// </summary>
        public MaintenanceBoardDetailItemDtoViewModel? MaintenanceBoardDetailInfo
        {
            get => _maintenanceBoardDetailInfo;
            set
            {
                if (SetProperty(ref _maintenanceBoardDetailInfo, value))
                {
                    // One timestamp is shared by every file slot stamped in this pass.
                    var now = DateTime.Now;

                    // The type, title and photo section are only derived when the maintenance
                    // history is present. Otherwise they keep their previous values.
                    if (_maintenanceBoardDetailInfo != null && _maintenanceBoardDetailInfo.SuyonggaTotalInfo != null && _maintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance != null)
                    {
                        WorkMngType = _maintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MngType;
                        WorkMngRst = _maintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MngRst;

                        string meterStatus;
                        switch (WorkMngType)
                        {
                            case MngType.원격단말기_신규설치:
                                IsRemoteUnitTarget = true;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 원격단말기 신규설치";
                                MainInfoSectionTitleBefore = "단말기업체 / 기존 단말기";
                                MainInfoSectionTitle = "단말기업체 / 신규 단말기";
                                break;

                            case MngType.원격단말기_교체설치:
                                IsRemoteUnitTarget = true;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 원격단말기 교체설치";
                                MainInfoSectionTitleBefore = "단말기업체 / 기존 단말기";
                                MainInfoSectionTitle = "단말기업체 / 신규 단말기";
                                break;

                            case MngType.원격단말기_설치취소:
                                IsRemoteUnitTarget = true;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 원격단말기 설치취소";
                                MainInfoSectionTitleBefore = "단말기업체 / 기존 단말기";
                                MainInfoSectionTitle = "단말기업체 / 신규 단말기";
                                break;

                            case MngType.원격단말기_정보변경:
                                IsRemoteUnitTarget = true;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 원격단말기 정보변경";
                                MainInfoSectionTitle = "원격단말기 정보변경";
                                break;

                            case MngType.원격단말기_재설치:
                                IsRemoteUnitTarget = true;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 원격단말기 재설치";
                                MainInfoSectionTitle = "원격단말기 재설치";
                                break;

                            case MngType.계량기관리_신규설치:
                                IsRemoteUnitTarget = false;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 계량기 신규설치";
                                MainInfoSectionTitleBefore = "철거 계량기";
                                MainInfoSectionTitle = "신규 계량기";
                                MainInfoSectionTitle = "계량기 정보변경";
                                break;

                            case MngType.계량기관리_교체설치:
                                IsRemoteUnitTarget = false;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 계량기 교체설치";
                                MainInfoSectionTitleBefore = "철거 계량기";
                                MainInfoSectionTitle = "신규 계량기";
                                break;

                            case MngType.계량기관리_폐전작업:
                                IsRemoteUnitTarget = false;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 계량기 폐전";
                                MainInfoSectionTitleBefore = "철거 계량기";
                                MainInfoSectionTitle = "신규 계량기";
                                break;

                            case MngType.계량기관리_정보변경:
                                IsRemoteUnitTarget = false;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 계량기 정보변경";
                                MainInfoSectionTitle = "계량기 정보변경";
                                break;

                            case MngType.계량기관리_작업결과_맞교환:
                                IsRemoteUnitTarget = false;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 계량기관리 작업결과 맞교환";
                                MainInfoSectionTitle = "계량기 정보변경";
                                break;

                            case MngType.계량기관리_작업결과_이전:
                                IsRemoteUnitTarget = false;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 계량기관리 작업결과 이전";
                                MainInfoSectionTitle = "계량기 정보변경";
                                break;

                            case MngType.설비_함_교체:
                                IsRemoteUnitTarget = false;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 계량기 설비(계량기함)";
                                MainInfoSectionTitleBefore = "작업 전";
                                MainInfoSectionTitle = "작업 후";
                                MainInfoSectionTitle = "정보변경";
                                break;

                            case MngType.설비_밸브_교체:
                                IsRemoteUnitTarget = false;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 계량기 설비(앵글밸브)";
                                MainInfoSectionTitleBefore = "작업 전";
                                MainInfoSectionTitle = "작업 후";
                                MainInfoSectionTitle = "정보변경";
                                break;

                            default:
                                IsRemoteUnitTarget = true;
                                base.TitleText = "유지관리게시판 - 상세보기 / 관리타입: 정보변경";
                                MainInfoSectionTitle = "정보변경";
                                break;
                        }

                        // The result name is the title suffix fallback when the build or meter
                        // status has no display name.
                        string mngRstDisplayName = WorkMngRst.GetDisplayAttributeInfo(DisplayAttrType.NAME)!;

                        if (IsRemoteUnitTarget) // 원격 
                        {
                            // A missing SuyonggaInfo counts as BuildStatus.NONE.
                            var buildStatus = _maintenanceBoardDetailInfo.SuyonggaTotalInfo.SuyonggaInfo?.BuildStatus ?? BuildStatus.NONE;
                            meterStatus = buildStatus.GetDisplayAttributeInfo(DisplayAttrType.NAME)!;

                            if (string.IsNullOrWhiteSpace(meterStatus))
                            {
                                base.TitleText = $"{base.TitleText}({mngRstDisplayName})";
                            }
                            else
                            {
                                base.TitleText = $"{base.TitleText}({meterStatus})";
                            }

                            // WorkMngTypeResult
                            if (buildStatus == BuildStatus.설치완료 || buildStatus == BuildStatus.AS점검)
                            {
                                WorkMngTypeResult = MngTypeResult.원격단말기_신규설치_설치완료;
                            }
                            else if (buildStatus == BuildStatus.NONE)
                            {
                                WorkMngTypeResult = MngTypeResult.원격단말기_설치취소;
                            }
                            else 
                            {
                                WorkMngTypeResult = MngTypeResult.원격단말기_신규설치_설치보류;
                            }
                        }
                        else// 계량기케이스
                        {
                            var historyByMeterUnitMaintenance = _maintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryByMeterUnitMaintenance;
                            if (historyByMeterUnitMaintenance != null)
                            {
                                var meterStatus1 = historyByMeterUnitMaintenance.MeterStatus;
                                meterStatus = meterStatus1.GetDisplayAttributeInfo(DisplayAttrType.NAME)!;

                                if (string.IsNullOrWhiteSpace(meterStatus))
                                {
                                    base.TitleText = $"{base.TitleText}({mngRstDisplayName})";
                                }
                                else
                                {
                                    base.TitleText = $"{base.TitleText}({meterStatus})";
                                }

                                // WorkMngTypeResult: 계량기 이력의 상태값 기준
                                switch (WorkMngType)
                                {
                                    case MngType.계량기관리_신규설치:
                                        if (meterStatus1 == MeterStatus.완료)
                                        {
                                            WorkMngTypeResult = MngTypeResult.계량기_신규설치_설치완료;
                                        }
                                        else
                                        {
                                            WorkMngTypeResult = MngTypeResult.계량기_신규설치_설치보류;
                                        }
                                        break;

                                    case MngType.계량기관리_교체설치:
                                        if (meterStatus1 == MeterStatus.완료)
                                        {
                                            WorkMngTypeResult = MngTypeResult.계량기_교체설치_설치완료;
                                        }
                                        else
                                        {
                                            WorkMngTypeResult = MngTypeResult.계량기_교체설치_설치보류;
                                        }
                                        break;

                                    case MngType.계량기관리_폐전작업:
                                        if (meterStatus1 == MeterStatus.완료)
                                        {
                                            WorkMngTypeResult = MngTypeResult.계량기_폐전_완료;
                                        }
                                        else
                                        {
                                            WorkMngTypeResult = MngTypeResult.계량기_폐전_작업불가;
                                        }
                                        break;

                                    case MngType.설비_함_교체:
                                    case MngType.설비_밸브_교체:
                                        WorkMngTypeResult = MngTypeResult.NONE;
                                        break;

                                    default:
                                        WorkMngTypeResult = MngTypeResult.NONE;
                                        break;
                                }
                            }
                            else
                            {
                                // Without a meter history the title falls back to the result name
                                // and no sample is offered.
                                base.TitleText = $"{base.TitleText}({mngRstDisplayName})";

                                WorkMngTypeResult = MngTypeResult.NONE;
                            }
                        }

                        // 셋팅
                        AttatchedFileSectionVM = InitAttatchedFileSectionVM(IsRemoteUnitTarget, WorkMngType, WorkMngRst);
                        foreach (var i in AttatchedFileSectionVM.FileRawDataList)
                        {
                            i.UpdateBaseDmlData(UserInfo!.UserID!, UserInfo!.UserSeqId, now, UserInfo);
                        }
                    }

                    if (_maintenanceBoardDetailInfo != null && _maintenanceBoardDetailInfo.SuyonggaTotalInfo != null)
                    {
                        // 원격단말기(정보)
                        if (_maintenanceBoardDetailInfo.SuyonggaTotalInfo.RemoteUnitInfo != null)
                        {
                            var imeiUuid = _maintenanceBoardDetailInfo.SuyonggaTotalInfo.RemoteUnitInfo.ImeiUuid;
                            // A QR image is produced only for a non-blank IMEI/UUID. Otherwise
                            // UuidByQRCode keeps its previous value.
                            if (string.IsNullOrWhiteSpace(imeiUuid) == false)
                            {
                                _maintenanceBoardDetailInfo.SuyonggaTotalInfo.RemoteUnitInfo.UuidByQRCode = UtilUI.MakeQRCode(imeiUuid);

                            }
                        }
                    }
                }
            }
        }

        #region 사진 항목 안내 문구
        // 원격단말기
        private readonly List<string> placeHoldersByRmUnit = ["계량기 지침/기물번호", "철거/회수 원격단말기 QR코드", "신규 설치 원격단말기 설치환경", "신규 설치 원격단말기 QR코드", "설치함 전경 주소/호수"];
        private readonly List<string> placeHoldersByRmUnitAsHold = ["증적사진1", "증적사진2", "증적사진3", "증적사진4", "증적사진5"];
        private readonly List<bool> placeHoldersMarkedByRmUnit = [true, true, true, true, true];
        /// <summary>
        /// In evidence (hold) mode only the first photo is marked.
        /// </summary>
        private readonly List<bool> placeHoldersMarkedByRmUnitAsHold = [true, false, false, false, false];

        // 계량기 신규설치
        private readonly List<string> placeHoldersByMeterUnitAsNew = ["신규 계량기", "설치지침/기물번호", "계량기함 전경", "설치환경 전경", "주소/호수"];
        private readonly List<bool> placeHoldersMarkedByMeterUnitAsNew = [true, true, true, true, true];

        // 계량기 교체설치
        private readonly List<string> placeHoldersByMeterUnitAsReplace = ["철거 계량기", "철거지침/기물번호", "신규 계량기", "설치지침/기물번호", "계량기함 전경", "주소/호수"];
        private readonly List<bool> placeHoldersMarkedByMeterUnitAsReplace = [true, true, true, true, true, true];

        // 계량기 폐전
        private readonly List<string> placeHoldersMarkedByMeterUnitAsClose = ["철거 계량기", "철거지침/기물번호", "계량기함 전경", "주소/호수", "기타", "기타"];
        private readonly List<bool> placeHoldersMarkedByMeterUnitAsHoldByClose = [true, true, true, true, false, false];

        // 계량기 설비(계량기함/앵글밸브)
        private readonly List<string> placeHoldersByMeterUnitFacilityBoxAsReplace = ["작업 전", "작업 후"];
        private readonly List<bool> placeHoldersMarkedByMeterUnitFacilityBoxAsReplace = [true, true];
        private readonly List<string> placeHoldersByMeterUnitFacilityValveAsReplace = ["작업 전", "작업 후"];
        private readonly List<bool> placeHoldersMarkedByMeterUnitFacilityValveAsReplace = [true, true];
        #endregion

        #region Commands
        public ICommand PhotoEditCommand => _photoEditCommand ??= new RelayCommand<object>(OnPhotoEdit, CanPhotoEdit);

        public ICommand PhotoSaveCommand => _photoSaveCommand ??= new RelayCommand<object>(OnPhotoSave, CanPhotoSave);

        public ICommand PhotoSampleCommand => _photoSampleCommand ??= new RelayCommand<object>(OnPhotoSample, CanPhotoSample);

        public IAsyncRelayCommand<object> PhotoShowCommand => _photoShowCommand ??= new AsyncRelayCommand<object>(OnPhotoShow, CanPhotoShow);

        public ICommand CommTestRawDataAnalysisCommand => _commTestRawDataAnalysisCommand ??= new RelayCommand<object>(OnCommTestRawDataAnalysis, CanCommTestRawDataAnalysis);
        #endregion

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            IOverlayExtension.RequestMenu(base.Overlay, MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, base.ManualLinkUrl);
        }

        #region 사진 수정
        public bool CanPhotoEdit(object obj)
        {
            return true;
        }

        /// <summary>
        /// 변동이력(작업) 최신정보일 때만 사진 수정 모드로 전환한다.
        /// </summary>
        public async void OnPhotoEdit(object obj)
        {
            try
            {
                if (CanPhotoEdit(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"사진 수정:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, true);
                base.LogStr = null;

                // MaintenanceBoardDetailInfo must be non-null here. Any exception is logged and
                // swallowed.
                if (MaintenanceBoardDetailInfo!.SuyonggaTotalInfo != null)
                {
                    string? maintenanceKey = MaintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MaintenanceKey;
                    string? recentRemoteUnitJobKey = MaintenanceBoardDetailInfo.SuyonggaTotalInfo.SuyonggaInfo?.RecentRemoteUnitJobKey;
                    string? recentMeterJobKey = MaintenanceBoardDetailInfo.SuyonggaTotalInfo.SuyonggaInfo?.RecentMeterJobKey;

                    switch (WorkMngType)
                    {
                        case MngType.원격단말기_신규설치:
                        case MngType.원격단말기_설치취소:
                        case MngType.원격단말기_교체설치:
                        case MngType.원격단말기_정보변경:
                        case MngType.원격단말기_재설치:
                            if (maintenanceKey != null && maintenanceKey == recentRemoteUnitJobKey)
                            {
                                IsPhotoEditMode = true;
                            }
                            else
                            {
                                DialogManager.Alert(base.Overlay, "변동이력(작업) 최신정보만 수정 가능합니다.\r\n다시 확인해 주세요.", null, false, false);
                            }
                            break;

                        case MngType.계량기관리_교체설치:
                        case MngType.계량기관리_폐전작업:
                        case MngType.계량기관리_정보변경:
                        case MngType.계량기관리_신규설치:
                        case MngType.계량기관리_작업결과_맞교환:
                        case MngType.계량기관리_작업결과_이전:
                            if (maintenanceKey != null && maintenanceKey == recentMeterJobKey)
                            {
                                IsPhotoEditMode = true;
                            }
                            else
                            {
                                DialogManager.Alert(base.Overlay, "변동이력(작업) 최신정보만 수정 가능합니다.\r\n다시 확인해 주세요.", null, false, false);
                            }
                            break;

                        // Facility and other types skip the latest-job check.
                        default:
                            IsPhotoEditMode = true;
                            break;
                    }
                }
                else
                {
                    DialogManager.Alert(base.Overlay, "상세정보/수용가정보가 없습니다!", null, false, false);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                base.IsBusy = false;
            }
        }
        #endregion

        #region 사진 저장
        public bool CanPhotoSave(object obj)
        {
            return true;
        }

        /// <summary>
        /// 관리타입별 최소 사진 수를 확인한 뒤 첨부 사진을 저장한다.
        /// </summary>
        public async void OnPhotoSave(object obj)
        {
            try
            {
                if (CanPhotoSave(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"사진 저장:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, true);
                base.LogStr = null;
                base.IsBusy = true;

                int minFileCount = 1;
                // Where is lazy, so this filter is re-evaluated each time it is enumerated,
                // including inside the save call.
                var attatchedFileInfoList = AttatchedFileSectionVM!.FileRawDataList.Where(i => !i.IsDummy);
                if (attatchedFileInfoList.IsNullOrEmpty() == false)
                {
                    // The minimum is compared against FileItemCount, not against the filtered
                    // list.
                    int fileItemCount = AttatchedFileSectionVM.FileItemCount;

                    // Minimums: remote RM_REINSTALL or RM_CHANGE needs 5 and other remote results
                    // need 1; M_NEW needs 5; M_CHANGE needs 6; M_CLOSE and M_CLOSE_CANCEL need 4;
                    // facility box or valve needs 2; everything else needs 1. For example,
                    // M_CHANGE with 5 photos is rejected with "최소 6장".
                    if (IsRemoteUnitTarget)
                    {
                        if (WorkMngTypeResult == MngTypeResult.원격단말기_신규설치_설치완료)
                        {
                            minFileCount = 5;
                        }
                        else if (WorkMngTypeResult == MngTypeResult.원격단말기_교체설치_설치완료)
                        {
                            minFileCount = 5;
                        }
                        else if (WorkMngTypeResult == MngTypeResult.원격단말기_설치취소)
                        {
                            // This returns before the save with only a toast.
                            base.Overlay.ToastAsync("원격단말기_설치취소! 집입불가!", NotiLevel.NORMAL);
                            return;
                        }
                        else
                        {
                            minFileCount = 1;
                        }
                    }
                    else if (WorkMngTypeResult == MngTypeResult.계량기_신규설치_설치완료)
                    {
                        minFileCount = 5;
                    }
                    else if (WorkMngTypeResult == MngTypeResult.계량기_교체설치_설치완료)
                    {
                        minFileCount = 6;
                    }
                    else if (WorkMngTypeResult == MngTypeResult.계량기_폐전_완료 || WorkMngTypeResult == MngTypeResult.계량기_폐전_작업불가)
                    {
                        minFileCount = 4;
                    }
                    else if (WorkMngType == MngType.설비_함_교체 || WorkMngType == MngType.설비_밸브_교체)
                    {
                        minFileCount = 2;
                    }
                    else
                    {
                        minFileCount = 1;
                    }

                    if (fileItemCount < minFileCount)
                    {
                        base.Overlay.ToastAsync($"사진을 등록하세요! 최소 {minFileCount}장의 사진 등록이 필요합니다!", NotiLevel.NORMAL);
                        return;
                    }

                    var now = DateTime.Now;
                    attatchedFileInfoList.ForEach(i => i.UpdateBaseDmlData(UserInfo!.UserID!, UserInfo!.UserSeqId, now, UserInfo));

                    // With a non-blank group key every saved file carries it as CustomKey, keeping
                    // the photos in one group. A blank key leaves each file's own key unchanged.
                    if (string.IsNullOrWhiteSpace(FileGroupKey) == false)
                    {
                        attatchedFileInfoList.ForEach(i => i.CustomKey = FileGroupKey);
                    }

                    var dialogResult = DialogManager.ConfirmSave(base.Overlay, Res.common_SaveAsk, null, false, false, MessageBoxIconType.INFO);
                    Console.WriteLine($"확인메시지 결과={dialogResult}");
                    if (dialogResult == DialogReturnType.YES)
                    {
                        string? errorLog = null;
                        await base.RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, true);
                            progress?.Report(Res.common_Begin ?? "");
                            progress?.Report("사진 저장");

                            var result = await MainVM.DataQueryMaintenanceManagementBoardDetailSetAttatchedFiles(attatchedFileInfoList, SetType.UPDATE, BoardDmlDetailType.요청_수정, true, true, false);
                            var runResult = result.QueryResult;
                            if (runResult.IsSuccess)
                            {
                                var successList = result.ResultData.SuccessList;
                                var failList = result.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList.Count()} / failList={failList.Count()}", LogType.DEBUG, LogSrcType.PC, true);
                                if (failList.Any())
                                {
                                    errorLog = $"일부 항목 처리 실패\r\n- 성공: {successList.Count()} / 실패: {failList.Count()}";
                                }

                                // Edit mode is left only after a successful save, and leaving it
                                // makes the section read-only again.
                                IsPhotoEditMode = false;

                                // Reloads the current menu, the last accessed menu and the
                                // maintenance board. Distinct avoids sending the same menu twice.
                                var reloadMessage = new DataReloadRequestMessageWithTarget<MenuType>(
                                    new List<MenuType>
                                    {
                                        MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE,
                                        MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE,
                                        MenuType.유지관리종합정보_유지관리게시판
                                    }.Distinct().ToList(),
                                    MenuType.유지관리종합정보_유지관리게시판);
                                base.MessagingService.SendMessage(reloadMessage);
                            }
                            else
                            {
                                errorLog = result.ErrorLog;
                                if (string.IsNullOrWhiteSpace(errorLog))
                                {
                                    errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                                else
                                {
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                                }
                            }

                            progress?.Report(Res.common_End ?? "");
                        }, Res.common_OnQuery, true, false, false, true);

                        // Errors are shown after the progress action has finished.
                        if (string.IsNullOrWhiteSpace(errorLog) == false)
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);
                            DialogManager.Alert(base.Overlay, errorLog, null, false, false);
                        }
                    }
                }
                else
                {
                    base.Overlay.ToastAsync("사진을 등록하세요", NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                base.IsBusy = false;
            }
            finally
            {
                base.IsBusy = false;
            }
        }
        #endregion

        #region 사진 예시
        public bool CanPhotoSample(object obj)
        {
            return true;
        }

        public async void OnPhotoSample(object obj)
        {
            try
            {
                if (CanPhotoSample(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"사진 예시:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, true);

                // NONE means there is no sample for this job, so a toast is shown instead.
                if (WorkMngTypeResult != MngTypeResult.NONE)
                {
                    IOverlayExtension.RequestMenu(MainVM, MenuType.유지관리_작업사진촬영예시, null, false, null, MenuType.NONE, WorkMngTypeResult);
                }
                else
                {
                    base.Overlay.ToastAsync("사진 예시 정보가 없습니다!", NotiLevel.NORMAL);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            }
        }
        #endregion

        #region 사진 보기
        public bool CanPhotoShow(object obj)
        {
            return true;
        }

        /// <summary>
        /// 선택한 사진을 사진 보기 화면으로 연다.
        /// </summary>
        public async Task OnPhotoShow(object obj)
        {
            try
            {
                if (CanPhotoShow(obj) == false)
                {
                    return;
                }

                var selectedItem = AttatchedFileSectionVM!.SelectedFileItem;

                var showFileSectionVM = InitAttatchedFileSectionVM(IsRemoteUnitTarget, WorkMngType, WorkMngRst);
                showFileSectionVM.IsFileDownloadEnabled = true;
                showFileSectionVM.IsFileCheckEnabled = false;
                showFileSectionVM.IsFileCheckAllEnabled = false;

                // Items are copied by position. This assumes the fresh section has at least as
                // many slots as the current one, which holds when type and result are unchanged.
                for (int index = 0; index < AttatchedFileSectionVM.FileRawDataList.Count(); index++)
                {
                    var oldItem = showFileSectionVM.FileRawDataList.ElementAt(index);
                    var newItem = AttatchedFileSectionVM.FileRawDataList.ElementAt(index);
                    showFileSectionVM.ReplaceFileItem(newItem, oldItem);
                }

                // The selection is re-found in the copy by FileKey. A null selection throws here
                // and is logged by the catch block.
                selectedItem = showFileSectionVM.FileRawDataList.FirstOrDefault(i => i.FileKey == selectedItem.FileKey);

                await IOverlayExtension.RequestMenu(base.Overlay, MenuType.IMAGE_VIEW, showFileSectionVM, false, null, MenuType.NONE, selectedItem);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
            }
        }
        #endregion

        /// <summary>
        /// 수용가 유지관리 이미지 조회.
        /// 원본 이미지가 있으면 원본, 없으면 섬네일 목록을 반환한다. 실패 시 null.
        /// </summary>
        public async Task<IEnumerable<FileInfoViewModel>?> QuerySuyonggaMaintenanceImage(string searchKey, SuyonggaMaintenanceImgSearchType searchType = SuyonggaMaintenanceImgSearchType.MAINTENANCE_KEY)
        {
            string? errorLog = null;

            if (string.IsNullOrWhiteSpace(searchKey))
            {
                return null;
            }

            IEnumerable<FileInfoViewModel> imageFileList = Enumerable.Empty<FileInfoViewModel>();

            await base.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, true);
                progress?.Report(Res.common_Begin ?? "");

                var result = await MainVM.FundamentalDataQuerySuyonggaMaintenanceImage(searchType, searchKey, true, true, false);
                var runResult = result.QueryResult;
                if (runResult.IsSuccess)
                {
                    var resultData = result.ResultData;
                    if (resultData != null)
                    {
                        var thumbnailList = resultData.HistoryBySuyonggaMaintenanceThumbnailList;
                        var imageList = resultData.HistoryBySuyonggaMaintenanceImageList;

                        int thumbCount = thumbnailList != null ? thumbnailList.Count() : 0;
                        int fileCount = imageList != null ? imageList.Count() : 0;
                        LogUtil.AddLog($"thumbCount={thumbCount} / fileCount={fileCount}", LogType.INFO, LogSrcType.PC, true);

                        if (imageList.IsNullOrEmpty() == false)
                        {
                            imageFileList = imageList;
                        }
                        else if (thumbnailList.IsNullOrEmpty() == false)
                        {
                            imageFileList = thumbnailList;
                        }
                    }
                    else
                    {
                        errorLog = "결과 성공 / 응답 내용 NULL(SuyonggaMaintenanceImageResultDtoViewModel)";
                    }
                }
                else
                {
                    errorLog = result.ErrorLog;
                    if (string.IsNullOrWhiteSpace(errorLog))
                    {
                        errorLog = $"{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                    else
                    {
                        errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    }
                }

                progress?.Report(Res.common_End ?? "");
            }, Res.common_OnQuery, true, false, false, true);

            if (string.IsNullOrWhiteSpace(errorLog) == false)
            {
                LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);
                return null;
            }

            return imageFileList;
        }

        #region 통신 원본 분석
        public bool CanCommTestRawDataAnalysis(object obj)
        {
            return true;
        }

        public async void OnCommTestRawDataAnalysis(object obj)
        {
            try
            {
                if (CanCommTestRawDataAnalysis(obj) == false)
                {
                    return;
                }

                LogUtil.AddLog($"통신 원본 분석 :  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, true);

                // The chain to MaintenanceKey assumes the detail, its total info and its history
                // are present. If any is null, the exception is logged.
                await IOverlayExtension.RequestMenu(MainVM, MenuType.통신원본분석, null, false, null, MenuType.NONE, MaintenanceBoardDetailInfo!.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance.MaintenanceKey);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                base.IsBusy = false;
            }
        }
        #endregion

        #region Dialog / Life cycle
        public override async void Ok(object obj)
        {
            base.Ok(obj);
        }

        public override void Cancel(object obj)
        {
            base.Cancel(obj);
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                base.IsBusy = true;

                // An empty detail is assigned first so the dialog has an object to bind to. Its
                // SuyonggaTotalInfo is null, so the setter skips the type and title block.
                MaintenanceBoardDetailInfo = new MaintenanceBoardDetailItemDtoViewModel(this);

                if (loadParam is DetailViewMaintenanceBoardItemQueryParameterDtoViewModel queryParam)
                {
                    base.TitleText = queryParam.SelectedMenuType.GetDisplayAttributeInfo(DisplayAttrType.NAME)!;

                    if (queryParam.SuyonggaTotalInfo != null)
                    {
                        // This writes onto the existing detail object without reassigning the
                        // property, so the MaintenanceBoardDetailInfo setter does not run again
                        // here.
                        MaintenanceBoardDetailInfo.SuyonggaTotalInfo = queryParam.SuyonggaTotalInfo;
                    }

                    await QueryAsync(queryParam);
                }
                else
                {
                    base.LogStr = $"loadParam type mismatch: {loadParam}";
                }

                if (string.IsNullOrWhiteSpace(base.LogStr) == false)
                {
                    LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.PC, true);
                    DialogManager.Alert(base.Overlay, base.LogStr, null, false, false);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                base.IsBusy = false;
            }
            finally
            {
                // LogStr is reset in finally so the next load starts with no leftover message.
                base.LogStr = "";
                base.IsBusy = false;
                base.LogStr = null;
            }
        }

        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(base.LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            base.MessagingService = MessagingManager.Instance;
        }

        /// <summary>
        /// Releases image bitmaps and file bytes before dropping the references, then forces
        /// collection so large images are freed when the dialog closes.
        /// </summary>
        protected override void OnCloseRequested()
        {
            if (AttatchedFileSectionVM != null)
            {
                if (AttatchedFileSectionVM.FileRawDataList.IsNullOrEmpty() == false)
                {
                    int count = AttatchedFileSectionVM.FileRawDataList.Count();
                    for (int index = 0; index < count; index++)
                    {
                        var fileItem = AttatchedFileSectionVM.FileRawDataList.ElementAtOrDefault(index);
                        if (fileItem != null)
                        {
                            fileItem.FileImageSource = null;
                            fileItem.FileData = null;
                        }
                    }
                }

                // The slot list is cleared even when it was already empty, and the section
                // reference is then dropped.
                AttatchedFileSectionVM.FileRawDataList.Clear();
                AttatchedFileSectionVM = null;
            }

            if (MaintenanceBoardDetailInfo != null)
            {
                if (MaintenanceBoardDetailInfo.AttatchedFileInfoList.IsNullOrEmpty() == false)
                {
                    int count = MaintenanceBoardDetailInfo.AttatchedFileInfoList.Count();
                    for (int index = 0; index < count; index++)
                    {
                        var fileItem = MaintenanceBoardDetailInfo.AttatchedFileInfoList.ElementAtOrDefault(index);
                        if (fileItem != null)
                        {
                            fileItem.FileImageSource = null;
                            fileItem.FileData = null;
                        }
                    }
                    MaintenanceBoardDetailInfo.AttatchedFileInfoList = null;
                }

                if (MaintenanceBoardDetailInfo.SuyonggaTotalInfoBefore != null)
                {
                    MaintenanceBoardDetailInfo.SuyonggaTotalInfoBefore.Destroyed();
                    MaintenanceBoardDetailInfo.SuyonggaTotalInfoBefore = null;
                }

                if (MaintenanceBoardDetailInfo.SuyonggaTotalInfo != null)
                {
                    MaintenanceBoardDetailInfo.SuyonggaTotalInfo.Destroyed();
                    MaintenanceBoardDetailInfo.SuyonggaTotalInfo = null;
                }

                if (MaintenanceBoardDetailInfo.MeterUnitInstallResultInfo != null)
                {
                    MaintenanceBoardDetailInfo.MeterUnitInstallResultInfo = null;
                }

                if (MaintenanceBoardDetailInfo.RemoteUnitInstallResultInfo != null)
                {
                    MaintenanceBoardDetailInfo.RemoteUnitInstallResultInfo = null;
                }

                if (MaintenanceBoardDetailInfo.RemoteUnitInstallCommTestResultInfoList.IsNullOrEmpty() == false)
                {
                    MaintenanceBoardDetailInfo.RemoteUnitInstallCommTestResultInfoList = null;
                }

                MaintenanceBoardDetailInfo = null;
            }

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            base.OnCloseRequested();
        }

        /// <summary>
        /// Dispose runs before the base teardown.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                // The section is disposed only on explicit disposal, not from a finalizer.
                if (disposing && AttatchedFileSectionVM != null)
                {
                    AttatchedFileSectionVM.Dispose();
                    AttatchedFileSectionVM = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 조회
        /// <summary>
        /// 유지관리 게시판 상세 조회.
        /// 변경 항목 목록과 첨부 사진 섹션을 갱신한다.
        /// </summary>
        public async Task QueryAsync(object loadParam)
        {
            try
            {
                var queryParam = loadParam as DetailViewMaintenanceBoardItemQueryParameterDtoViewModel;
                if (queryParam != null)
                {
                    string? errorLog = null;

                    await base.RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC, true);
                        progress?.Report(Res.common_Begin ?? "");

                        var result = await MainVM.DataQueryMaintenanceManagementBoardDetail(queryParam, true, true, false);
                        var runResult = result.QueryResult;
                        if (runResult.IsSuccess)
                        {
                            // Assigning the result runs the property setter, which recomputes
                            // WorkMngType, WorkMngRst and WorkMngTypeResult and rebuilds
                            // AttatchedFileSectionVM. Every step below depends on those fresh
                            // values.
                            MaintenanceBoardDetailInfo = result.ResultData;
                            // WorkMngType here is the value the setter just derived from the new
                            // detail.
                            MaintenanceBoardDetailInfo.WorkMngType = WorkMngType;

                            // 변경 항목 표시 목록(설치/교체/취소/폐전 제외)
                            if (MaintenanceBoardDetailInfo != null
                                && WorkMngType != MngType.원격단말기_신규설치
                                && WorkMngType != MngType.원격단말기_교체설치
                                && WorkMngType != MngType.원격단말기_설치취소
                                && WorkMngType != MngType.계량기관리_교체설치
                                && WorkMngType != MngType.계량기관리_폐전작업)
                            {
                                var beforeItem = MaintenanceBoardDetailInfo.SuyonggaTotalInfoBefore;
                                var curItem = MaintenanceBoardDetailInfo.SuyonggaTotalInfo;
                                if (curItem != null)
                                {
                                    // This sets the IsChangedBy* flags that AddChangedRowTypes
                                    // reads, so it must run before that call.
                                    curItem.IsDataChangedFrom(beforeItem);

                                    var listRowTypeVisibleList = new List<DataColumnType>();
                                    // Collects the changed columns off the UI thread. Only the
                                    // local list is written there, and the bound property is
                                    // assigned afterwards on return.
                                    await Task.Run(() => AddChangedRowTypes(curItem, listRowTypeVisibleList));

                                    // Distinct is needed because some columns can be added twice.
                                    // CONTROL_CODE comes from both the calibration and the IMEI
                                    // paths.
                                    ListRowTypeVisibleList = listRowTypeVisibleList.Distinct().ToList();
                                }
                            }

                            // 첨부 사진
                            var attatchedFileInfoList = MaintenanceBoardDetailInfo!.AttatchedFileInfoList;
                            // The photo count reported by the server, capped per management type:
                            // 6 for remote new install, meter replace, swap and move; 5 for meter
                            // new install; 4 for meter close; 2 for the facility types; 1 for
                            // anything else. For example, 8 server files on METER_INSTALL_CLOSE
                            // give fileCount=8 and countLimit=4.
                            int fileCount = attatchedFileInfoList?.Count() ?? 0;
                            int countLimit = fileCount;
                            int sectionFileCount = AttatchedFileSectionVM?.FileRawDataList?.Count() ?? 0;

                            switch (WorkMngType)
                            {
                                case MngType.원격단말기_신규설치:
                                // Meter install change and remote install new share the 6 cap used
                                // only for the log line.
                                case MngType.계량기관리_교체설치:
                                case MngType.계량기관리_작업결과_맞교환:
                                case MngType.계량기관리_작업결과_이전:
                                    countLimit = Math.Min(countLimit, 6);
                                    break;
                                case MngType.계량기관리_신규설치:
                                    countLimit = Math.Min(countLimit, 5);
                                    break;
                                case MngType.계량기관리_폐전작업:
                                    countLimit = Math.Min(countLimit, 4);
                                    break;
                                case MngType.설비_함_교체:
                                case MngType.설비_밸브_교체:
                                    countLimit = Math.Min(countLimit, 2);
                                    break;
                                default:
                                    countLimit = Math.Min(countLimit, 1);
                                    break;
                            }

                            LogUtil.AddLog($"fileCount={fileCount} / countLimit={countLimit}", LogType.INFO, LogSrcType.PC, true);

                            void ReplaceByFileIndex(IEnumerable<FileInfoViewModel> sourceList, int count)
                            {
                                for (int index = 0; index < count; index++)
                                {
                                    var newItem = sourceList.ElementAt(index);
                                    if (newItem == null)
                                    {
                                        LogUtil.AddLog($"newItem({index}) is NULL!", LogType.ERROR, LogSrcType.PC, true);
                                        continue;
                                    }

                                    // Slots are matched by FileIndex, not by position. A source
                                    // item whose FileIndex has no slot is silently skipped.
                                    var oldItem = AttatchedFileSectionVM!.FileRawDataList.FirstOrDefault(i => i != null && i.FileIndex == newItem.FileIndex);
                                    if (oldItem != null)
                                    {
                                        AttatchedFileSectionVM.ReplaceFileItem(newItem, oldItem);
                                    }
                                }
                            }

                            if (attatchedFileInfoList.IsNullOrEmpty())
                            {
                                LogUtil.AddLog("처리: 원본파일 없음 -> 섬네일 사용", LogType.DEBUG, LogSrcType.PC, true);

                                var thumbnailList = MaintenanceBoardDetailInfo.SuyonggaTotalInfo.HistoryBySuyonggaMaintenanceThumbnailList;
                                if (thumbnailList.IsNullOrEmpty())
                                {
                                    LogUtil.AddLog("처리: 섬네일 없음", LogType.DEBUG, LogSrcType.PC, true);
                                }
                                else
                                {
                                    // The count is capped at the smaller of the section slot count
                                    // and the source count, so ElementAt never indexes past either
                                    // list. For example, 5 slots and 7 thumbnails walk only the
                                    // first 5 thumbnails.
                                    ReplaceByFileIndex(thumbnailList, Math.Min(sectionFileCount, thumbnailList.Count()));
                                }
                            }
                            else
                            {
                                // Original files take priority over thumbnails. Each source item
                                // fills the slot with the same FileIndex, and slots with no match
                                // keep their placeholder.
                                ReplaceByFileIndex(attatchedFileInfoList!, Math.Min(sectionFileCount, fileCount));
                            }

                            // The group key is taken from the first slot after replacement, so
                            // this needs at least one slot. An empty key later hides the file
                            // section for types not excluded on the next line.
                            FileGroupKey = AttatchedFileSectionVM!.FileRawDataList.First().CustomKey;
                            AttatchedFileSectionVM.IsReadOnly = true;

                            // For the types not listed here, labels are reassigned from the slot
                            // count rather than the management type. The index must stay below the
                            // chosen label list's length: 5 for the remote list, 6 for replace, 6
                            // for close, and 2 for facility.
                            if (WorkMngType != MngType.원격단말기_신규설치
                                && WorkMngType != MngType.원격단말기_교체설치
                                && WorkMngType != MngType.원격단말기_설치취소
                                && WorkMngType != MngType.계량기관리_교체설치
                                && WorkMngType != MngType.계량기관리_폐전작업
                                && WorkMngType != MngType.계량기관리_신규설치
                                && WorkMngType != MngType.설비_함_교체
                                && WorkMngType != MngType.설비_밸브_교체)
                            {
                                if (string.IsNullOrWhiteSpace(FileGroupKey))
                                {
                                    IsFileSectionVisible = false;
                                }

                                int fileItemCount = AttatchedFileSectionVM.FileItemCount;
                                for (int index = 0; index < AttatchedFileSectionVM.FileRawDataList.Count(); index++)
                                {
                                    var fileItem = AttatchedFileSectionVM.FileRawDataList.ElementAt(index);
                                    string? displayName = null;
                                    bool isMarked = false;

                                    if (fileItem.IsDummy == false)
                                    {
                                        // A count of 4 selects the close labels and a count of 2
                                        // the facility-box labels. Any other count leaves the
                                        // label empty and unmarked.
                                        if (fileItemCount == 5)
                                        {
                                            displayName = placeHoldersByRmUnit.ElementAt(index);
                                            isMarked = placeHoldersMarkedByRmUnit.ElementAt(index);
                                        }
                                        else if (fileItemCount == 6)
                                        {
                                            displayName = placeHoldersByMeterUnitAsReplace.ElementAt(index);
                                            isMarked = placeHoldersMarkedByMeterUnitAsReplace.ElementAt(index);
                                        }
                                        else if (fileItemCount == 4)
                                        {
                                            displayName = placeHoldersMarkedByMeterUnitAsClose.ElementAt(index);
                                            isMarked = placeHoldersMarkedByMeterUnitAsHoldByClose.ElementAt(index);
                                        }
                                        else if (fileItemCount == 2)
                                        {
                                            displayName = placeHoldersByMeterUnitFacilityBoxAsReplace.ElementAt(index);
                                            isMarked = placeHoldersMarkedByMeterUnitFacilityBoxAsReplace.ElementAt(index);
                                        }

                                        fileItem.DisplayName = displayName ?? "";
                                        fileItem.IsDisplayNameMarked = isMarked;
                                    }
                                }
                            }
                        }
                        else
                        {
                            errorLog = $"{result.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                            LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);
                            // The alert is queued through BeginInvoke because this code runs
                            // inside the progress action.
                            BeginInvoke(() => DialogManager.Alert(base.Overlay, errorLog, null, false, false));
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery, true, false, false, true);
                }
                else
                {
                    // A parameter of the wrong type is appended to LogStr and shown once below.
                    // LogStr is cleared in finally either way.
                    string message = $"loadParam type mismatch: {loadParam}";
                    if (string.IsNullOrWhiteSpace(base.LogStr))
                    {
                        base.LogStr = message ?? "";
                    }
                    else
                    {
                        base.LogStr = base.LogStr + "\r\n---------------\r\n" + message;
                    }
                }

                if (string.IsNullOrWhiteSpace(base.LogStr) == false)
                {
                    base.IsBusy = false;
                    LogUtil.AddLog(base.LogStr, LogType.ERROR, LogSrcType.PC, true);
                    DialogManager.Alert(base.Overlay, base.LogStr, null, false, false);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);
                base.IsBusy = false;
            }
            finally
            {
                base.LogStr = "";
                base.IsBusy = false;
            }
        }

        /// <summary>
        /// 이전 정보 대비 변경된 항목의 행 타입을 표시 대상 목록(ListRowTypeList)에 있는 것만 추가한다.
        /// </summary>
        private void AddChangedRowTypes(SuyonggaTotalInfoDtoViewModel curItem, List<DataColumnType> listRowTypeVisibleList)
        {
            void AddIfListed(params DataColumnType[] targetDataColumnTypes)
            {
                foreach (var targetDataColumnType in targetDataColumnTypes)
                {
                    if (ListRowTypeList.Contains(targetDataColumnType))
                    {
                        listRowTypeVisibleList.Add(targetDataColumnType);
                    }
                }
            }

            // A change to the whole record shows every listed column and skips the per-field
            // checks.
            if (curItem.IsChangedBySuyonggaTotalInfo)
            {
                listRowTypeVisibleList.AddRange(ListRowTypeList);
                return;
            }

            if (curItem.IsChangedByCityCdInfo)
            {
                AddIfListed(DataColumnType.시군구);
            }

            if (curItem.IsChangedBySuyonggaInfo)
            {
                // A null sub-object with a change flag counts as all of its columns having
                // changed.
                if (curItem.SuyonggaInfo == null)
                {
                    AddIfListed(DataColumnType.고객번호, DataColumnType.수용가번호, DataColumnType.관리번호,
                        DataColumnType.수용가명, DataColumnType.주소_지번, DataColumnType.주소_도로명, DataColumnType.전화_집,
                        DataColumnType.전화_휴대폰, DataColumnType.메모, DataColumnType.가구수,
                        DataColumnType.정례일, DataColumnType.검침주기, DataColumnType.설치현황,
                        DataColumnType.단말기설치일시);
                }
                else
                {
                    if (curItem.SuyonggaInfo.IsChangedByCustomerNumber) AddIfListed(DataColumnType.고객번호);
                    if (curItem.SuyonggaInfo.IsChangedBySuyonggaNumber) AddIfListed(DataColumnType.수용가번호, DataColumnType.관리번호);
                    if (curItem.SuyonggaInfo.IsChangedBySuyName) AddIfListed(DataColumnType.수용가명);
                    if (curItem.SuyonggaInfo.IsChangedBySuyAddr2) AddIfListed(DataColumnType.주소_지번);
                    if (curItem.SuyonggaInfo.IsChangedBySuyAddr1) AddIfListed(DataColumnType.주소_도로명);
                    if (curItem.SuyonggaInfo.IsChangedBySuyTelNo) AddIfListed(DataColumnType.전화_집);
                    if (curItem.SuyonggaInfo.IsChangedBySuyPhoneNo) AddIfListed(DataColumnType.전화_휴대폰);
                    if (curItem.SuyonggaInfo.IsChangedBySuyonggaMemo) AddIfListed(DataColumnType.메모);
                    if (curItem.SuyonggaInfo.IsChangedByHouseholdCount) AddIfListed(DataColumnType.가구수);
                    if (curItem.SuyonggaInfo.IsChangedByMeteringDay) AddIfListed(DataColumnType.정례일);
                    if (curItem.SuyonggaInfo.IsChangedByMeterPeriod) AddIfListed(DataColumnType.검침주기);
                    if (curItem.SuyonggaInfo.IsChangedByBuildStatus) AddIfListed(DataColumnType.설치현황);
                    if (curItem.SuyonggaInfo.IsChangedByRemoteUnitInstallDate) AddIfListed(DataColumnType.단말기설치일시);
                }
            }

            if (curItem.IsChangedByMeterManInfo)
            {
                AddIfListed(DataColumnType.검침원);
            }

            if (curItem.IsChangedByLocGovCodeInfo)
            {
                AddIfListed(DataColumnType.구역);
            }

            if (curItem.IsChangedByBlockInfo)
            {
                AddIfListed(DataColumnType.블록);
            }

            if (curItem.IsChangedBySmallBlockInfo)
            {
                AddIfListed(DataColumnType.소규모구역);
            }

            if (curItem.IsChangedByProjectCompanyInfoByMeterUnit)
            {
                if (curItem.ProjectCompanyInfoByMeterUnit == null || curItem.ProjectCompanyInfoByMeterUnit.IsChangedByProjectName)
                {
                    AddIfListed(DataColumnType.사업_계량기);
                }
            }

            if (curItem.IsChangedByMeterUnitInfo)
            {
                if (curItem.MeterUnitInfo == null)
                {
                    AddIfListed(DataColumnType.계량기번호, DataColumnType.고유번호, DataColumnType.수전번호,
                        DataColumnType.형식, DataColumnType.종류, DataColumnType.계량기구분, DataColumnType.계량기타입,
                        DataColumnType.구경, DataColumnType.급수전상태, DataColumnType.조정코드, DataColumnType.업종,
                        DataColumnType.유효년월, DataColumnType.계량기교체일_죄종_최초, DataColumnType.하자만료일시_계량기,
                        DataColumnType.계량기위치, DataColumnType.물건번호);
                }
                else
                {
                    if (curItem.MeterUnitInfo.IsChangedByMeterSerialNumber) AddIfListed(DataColumnType.계량기번호, DataColumnType.고유번호);
                    if (curItem.MeterUnitInfo.IsChangedByFaucetNumber) AddIfListed(DataColumnType.수전번호);
                    if (curItem.MeterUnitInfo.IsChangedByMeterType) AddIfListed(DataColumnType.형식, DataColumnType.종류);
                    if (curItem.MeterUnitInfo.IsChangedByMeterKind) AddIfListed(DataColumnType.계량기구분, DataColumnType.계량기타입);
                    if (curItem.MeterUnitInfo.IsChangedByCaliber) AddIfListed(DataColumnType.구경);
                    if (curItem.MeterUnitInfo.IsChangedByCalibrationCode) AddIfListed(DataColumnType.급수전상태, DataColumnType.조정코드);
                    if (curItem.MeterUnitInfo.IsChangedByBusinessSectorCode) AddIfListed(DataColumnType.업종);
                    if (curItem.MeterUnitInfo.IsChangedByMeterExpireDate) AddIfListed(DataColumnType.유효년월);
                    // Both a transfer-date change and an install-date change show the install-date
                    // column.
                    if (curItem.MeterUnitInfo.IsChangedByMeterTransferDate || curItem.MeterUnitInfo.IsChangedByMeterInstallDate) AddIfListed(DataColumnType.계량기교체일_죄종_최초);
                    if (curItem.MeterUnitInfo.IsChangedByDefectExpirationDate) AddIfListed(DataColumnType.하자만료일시_계량기);
                    if (curItem.MeterUnitInfo.IsChangedByNote) AddIfListed(DataColumnType.계량기위치);
                    if (curItem.MeterUnitInfo.IsChangedByItemNumber) AddIfListed(DataColumnType.물건번호);
                }
            }

            if (curItem.IsChangedByMeterModelInfo)
            {
                AddIfListed(DataColumnType.제조사);
            }

            if (curItem.IsChangedByMeterUnitAsCompanyInfo)
            {
                AddIfListed(DataColumnType.계량기업체_AS);
            }

            if (curItem.IsChangedByProjectCompanyInfo)
            {
                if (curItem.ProjectCompanyInfo == null)
                {
                    AddIfListed(DataColumnType.사업, DataColumnType.단말기업체_구축사);
                }
                else
                {
                    if (curItem.ProjectCompanyInfo.IsChangedByProjectName) AddIfListed(DataColumnType.사업);
                    if (curItem.ProjectCompanyInfo.IsChangedByBuildCompanyName) AddIfListed(DataColumnType.단말기업체_구축사);
                }
            }

            if (curItem.IsChangedByCompanyTypeDtoInfo)
            {
                if (curItem.CompanyTypeDtoInfo == null || curItem.CompanyTypeDtoInfo.IsChangedByCompanyName)
                {
                    AddIfListed(DataColumnType.단말기업체_제조사);
                }
            }

            if (curItem.IsChangedByRemoteUnitInfo)
            {
                if (curItem.RemoteUnitInfo == null)
                {
                    AddIfListed(DataColumnType.단말기타입, DataColumnType.일련번호, DataColumnType.IMEI_UUID,
                        DataColumnType.조정코드, DataColumnType.DEVICE_LOGGER_KEY, DataColumnType.CTN,
                        DataColumnType.하자만료일시_단말기, DataColumnType.하자만료일시_단말기_적용);
                }
                else
                {
                    if (curItem.RemoteUnitInfo.IsChangedByDisplayType) AddIfListed(DataColumnType.단말기타입);
                    if (curItem.RemoteUnitInfo.IsChangedBySerialNumber) AddIfListed(DataColumnType.일련번호);
                    if (curItem.RemoteUnitInfo.IsChangedByImeiUuid) AddIfListed(DataColumnType.IMEI_UUID, DataColumnType.조정코드);
                    if (curItem.RemoteUnitInfo.IsChangedByDeviceLoggerKey) AddIfListed(DataColumnType.DEVICE_LOGGER_KEY);
                    if (curItem.RemoteUnitInfo.IsChangedByCtn) AddIfListed(DataColumnType.CTN);
                    if (curItem.RemoteUnitInfo.IsChangedByDefectExpirationDate) AddIfListed(DataColumnType.하자만료일시_단말기);
                    if (curItem.RemoteUnitInfo.IsChangedByDefectExpirationDateByApply) AddIfListed(DataColumnType.하자만료일시_단말기_적용);
                }
            }

            if (curItem.IsChangedByCompanyInfoDtoInfo)
            {
                if (curItem.CompanyInfoDtoInfo == null)
                {
                    AddIfListed(DataColumnType.통신타입, DataColumnType.프로토콜);
                }
                else
                {
                    if (curItem.CompanyInfoDtoInfo.IsChangedByIspCommType) AddIfListed(DataColumnType.통신타입);
                    if (curItem.CompanyInfoDtoInfo.IsChangedByProtocolType) AddIfListed(DataColumnType.프로토콜);
                }
            }

            if (curItem.IsChangedByHistoryBySuyonggaMaintenance)
            {
                if (curItem.HistoryBySuyonggaMaintenance == null)
                {
                    AddIfListed(DataColumnType.특이사항, DataColumnType.특이내용);
                }
                else
                {
                    if (curItem.HistoryBySuyonggaMaintenance.IsChangedByMngNoteIndexDisplayName) AddIfListed(DataColumnType.특이사항);
                    if (curItem.HistoryBySuyonggaMaintenance.IsChangedByMngNote) AddIfListed(DataColumnType.특이내용);
                }
            }

            if (curItem.IsChangedByProjectSuyonggaInfo)
            {
                if (curItem.ProjectSuyonggaInfo == null)
                {
                    AddIfListed(DataColumnType.단말기업체_AS, DataColumnType.단말기작업자);
                }
                else
                {
                    if (curItem.ProjectSuyonggaInfo.IsChangedByAsCompanyName) AddIfListed(DataColumnType.단말기업체_AS);
                    if (curItem.ProjectSuyonggaInfo.IsChangedByRmUnitUserInfo) AddIfListed(DataColumnType.단말기작업자);
                }
            }
        }
        #endregion

        /// <summary>
        /// 관리타입/작업결과에 맞는 사진 항목 수와 안내 문구로 첨부 파일 섹션을 생성한다.
        /// </summary>
        private FileItemsViewModel InitAttatchedFileSectionVM(bool isRmUnit, MngType mngType, MngRst mngRst = MngRst.완료)
        {
            var now = DateTime.Now;
            string title = "현장설치 사진";
            int fileCount = 5;
            IEnumerable<string> placeHolders = placeHoldersByRmUnit;
            IEnumerable<bool> placeHoldersMarked = placeHoldersMarkedByRmUnit;

            if (isRmUnit)
            {
                if (mngRst == MngRst.완료)
                {
                    placeHolders = placeHoldersByRmUnit;
                    placeHoldersMarked = placeHoldersMarkedByRmUnit;
                }
                else
                {
                    title = "증적사진";
                    placeHolders = placeHoldersByRmUnitAsHold;
                    placeHoldersMarked = placeHoldersMarkedByRmUnitAsHold;
                }
            }
            else
            {
                fileCount = 6;
                if (mngType == MngType.계량기관리_교체설치)
                {
                    placeHolders = placeHoldersByMeterUnitAsReplace;
                    placeHoldersMarked = placeHoldersMarkedByMeterUnitAsReplace;
                }
                else if (mngType == MngType.계량기관리_폐전작업)
                {
                    placeHolders = placeHoldersMarkedByMeterUnitAsClose;
                    placeHoldersMarked = placeHoldersMarkedByMeterUnitAsHoldByClose;
                }
                else if (mngType == MngType.계량기관리_신규설치)
                {
                    fileCount = 5;
                    placeHolders = placeHoldersByMeterUnitAsNew;
                    placeHoldersMarked = placeHoldersMarkedByMeterUnitAsNew;
                }
                else if (mngType == MngType.계량기관리_작업결과_맞교환 || mngType == MngType.계량기관리_작업결과_이전)
                {
                    fileCount = 6;
                    placeHolders = placeHoldersByMeterUnitAsReplace;
                    placeHoldersMarked = placeHoldersMarkedByMeterUnitAsReplace;
                }
                else if (mngType == MngType.설비_함_교체)
                {
                    fileCount = 2;
                    placeHolders = placeHoldersByMeterUnitFacilityBoxAsReplace;
                    placeHoldersMarked = placeHoldersMarkedByMeterUnitFacilityBoxAsReplace;
                }
                else if (mngType == MngType.설비_밸브_교체)
                {
                    fileCount = 2;
                    placeHolders = placeHoldersByMeterUnitFacilityValveAsReplace;
                    placeHoldersMarked = placeHoldersMarkedByMeterUnitFacilityValveAsReplace;
                }
                else
                {
                    placeHolders = placeHoldersMarkedByMeterUnitAsClose;
                    placeHoldersMarked = placeHoldersMarkedByMeterUnitAsHoldByClose;
                }
            }

            // The image-shrink option is read from the main view model and defaults to false when
            // it is absent.
            bool isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;

            var fileSectionVM = new FileItemsViewModel(false, true, false, true, fileCount, placeHolders, placeHoldersMarked, true, null, false, isFileSizeShrinkDisabled, this)
            {
                Title = title,
                IsConstraintGuideEnabled = false,
                IsFileDeleteEnabled = false,
                IsFileDownloadEnabled = false,
                IsFileShowEnabled = true,
                IsFileCheckAllEnabled = true,
                IsFileCheckEnabled = true,
                FileShowCommand = PhotoShowCommand,
            };

            // Stamps every slot with the user and time so a save carries the editor's data.
            foreach (var i in fileSectionVM.FileRawDataList)
            {
                i.UpdateBaseDmlData(UserInfo!.UserID!, UserInfo!.UserSeqId, now, UserInfo);
            }

            return fileSectionVM;
        }
    }
}
