using LanvoRix;
using FensaTia;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace NorveVio;

/// <summary>
/// AS 항목 관련 DTO View Model 클래스
/// </summary>
/// <param name="parentViewModel">부모 ViewModel</param>
public class AfterServiceItemDtoViewModel : ServiceBaseViewModel
{
    #region || Field 필드 ||

    // v0.8.7.152 변경된 컬럼까지 반영
    // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
    // v0.9.9.1 reqKey 가 기본값으로 uuid 로 셋팅되도록 처리함.
    private string _suyPkMain = "";
    /// <summary>
    /// Declared without an initializer, so this is 0 until a caller assigns it; code that treats 0
    /// as "not yet saved" depends on that.
    /// </summary>
    private int _asBoardId;
    /// <summary>
    /// Each new instance starts with its own generated key, so two fresh items never share a board
    /// key. From overwrites it with the source's key, so a copy keeps the same identity.
    /// </summary>
    private string _asBoardKey = Util.CreateUniqueKeyOnUUID();
    private string _asTypeCode;
    private CommonCodeInfoDtoViewModel _asTypeCodeInfo;
    private bool? _isAsReqTypeRemoteUnit;
    private bool? _isAsReqTypeBySiteAsRemoteUnit;
    private bool _isAsReqTypeMeterUnitEquip;
    /// <summary>
    /// A new item starts as Request, which leaves IsDone false without going through the AsStatus
    /// setter.
    /// </summary>
    private AsStatus _asStatus = AsStatus.대기;
    private WorkType _workType;
    private int _companyId;
    private CompanyInfoDtoViewModel _companyInfo;
    private string _recentMaintenanceKey;
    private bool _isDone;
    /// <summary>
    /// Generated per instance, like the board key, so an unsaved request already has a key before
    /// anything is stored.
    /// </summary>
    private string _reqKey = Util.CreateUniqueKeyOnUUID();
    private string _reqContent;
    private string _reqContentAsAggregated;
    private int _reqUserSeqId;
    private UserItemInfo _requestUserInfo;
    private DateTime _requestDateTime;
    private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoByRequestList;
    private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoPreviewByRequestList;
    private int _approvalUserSeqId;
    private UserItemInfo _approvalUserInfo;
    private DateTime _approvalDateTime;
    private string _replyKey;
    private string _replyContent;
    private string _replyContentAsAggregated;
    private string _replyReasonCode;
    private string _replyReasonInfo;
    private string _replyProcessCode;
    private string _replyProcessInfo;
    private int _replyUserSeqId;
    private UserItemInfo _replyUserInfo;
    private DateTime _replyDateTime;
    private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoByReplyList;
    private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoPreviewByReplyList;
    private AsWorkDivision _asWorkDivision;
    /// <summary>
    /// Nullable so that "no period set" can be told apart from a period of zero days.
    /// </summary>
    private int? _completePeriodDays;
    private DateTime _lastJobDt;
    /// <summary>
    /// Starts as NONE_UNKNOWN rather than the enum's default member, so an item with no recorded
    /// job reads as unknown.
    /// </summary>
    private MngType _lastJobMngType = MngType.NONE;
    private string _lastJobInfo;
    #endregion

    #region || Constructor && Finalizer 생성자 && 소멸자 ||

    /// <summary>
    /// AS 항목 관련 DTO View Model 클래스의 생성자
    /// </summary>
    /// <param name="parentViewModel">부모 ViewModel</param>
    public AfterServiceItemDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
    {
        // v0.8.7.152 변경된 컬럼까지 반영
        // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
        WhoAmI = "AS 항목 DTO VM";
        // All four photo lists start as empty ObservableCollections, so bindings see an empty
        // list, not null. Dispose only clears them when they also implement IList.
        AttatchedPhotoFileInfoByRequestList = new ObservableCollection<FileInfoViewModel>();
        AttatchedPhotoFileInfoPreviewByRequestList = new ObservableCollection<FileInfoViewModel>();
        AttatchedPhotoFileInfoByReplyList = new ObservableCollection<FileInfoViewModel>();
        AttatchedPhotoFileInfoPreviewByReplyList = new ObservableCollection<FileInfoViewModel>();
    }
    #endregion

    #region || Properties 속성 ||

    /// <summary>
    /// 미터기 메인 순번
    /// </summary>
    public string SuyPkMain
    {
        get => _suyPkMain;
        set => SetProperty(ref _suyPkMain, value); // v0.8.7.152 - set property
    }
    /// <summary>
    /// AS 게시물 아이디
    /// </summary>
    public int AsBoardId // v0.8.7.152 변경된 컬럼까지 반영
    {
        get => _asBoardId;
        set => SetProperty(ref _asBoardId, value); // set property
    }
    /// <summary>
    /// AS 게시물 고유 키 값
    /// </summary>
    public string AsBoardKey
    {
        get => _asBoardKey;
        set => SetProperty(ref _asBoardKey, value); // set property
    }
    /// <summary>
    /// AS 구분 코드
    /// </summary>
    public string AsTypeCode
    {
        get => _asTypeCode;
        set => SetProperty(ref _asTypeCode, value); // set property
    }
    /// <summary>
    /// AS 구분 코드 상세 정보
    /// </summary>
    public CommonCodeInfoDtoViewModel AsTypeCodeInfo
    {
        get => _asTypeCodeInfo;
        set
        {
            // set property
            // and
            if (SetProperty(ref _asTypeCodeInfo, value))
            {
                // A null value or a dummy code entry both reset the three flags below. The two
                // nullable flags go to null, meaning undetermined, while the meter-equipment flag
                // can only fall back to false.
                if (_asTypeCodeInfo != null && !_asTypeCodeInfo.IsDummy)
                {
                    // Copied only when the code info reference changes. Later edits to the same
                    // CommonCodeInfoDtoViewModel instance do not reach these flags.
                    IsAsReqTypeRemoteUnit = _asTypeCodeInfo.IsAsReqTypeRemoteUnit;
                    IsAsReqTypeBySiteAsRemoteUnit = _asTypeCodeInfo.IsAsReqTypeBySiteAsRemoteUnit;
                    IsAsReqTypeMeterUnitEquip = _asTypeCodeInfo.IsAsReqTypeMeterUnitEquip;
                }
                else
                {
                    IsAsReqTypeRemoteUnit = null;
                    IsAsReqTypeBySiteAsRemoteUnit = null;
                    IsAsReqTypeMeterUnitEquip = false;
                }
            }
        }
    }
    /// <summary>
    /// 원격검침단위에 대한 AS 요청
    /// </summary>
    public bool? IsAsReqTypeRemoteUnit
    {
        get => _isAsReqTypeRemoteUnit;
        set => SetProperty(ref _isAsReqTypeRemoteUnit, value); // set property
    }
    /// <summary>
    /// 현장검침 원격단위에 대한 AS 요청 여부
    /// </summary>
    public bool? IsAsReqTypeBySiteAsRemoteUnit
    {
        get => _isAsReqTypeBySiteAsRemoteUnit;
        set => SetProperty(ref _isAsReqTypeBySiteAsRemoteUnit, value); // set property
    }
    /// <summary>
    /// 미터 장비에 대한 AS 요청 여부
    /// </summary>
    public bool IsAsReqTypeMeterUnitEquip
    {
        get => _isAsReqTypeMeterUnitEquip;
        set => SetProperty(ref _isAsReqTypeMeterUnitEquip, value); // set property
    }
    /// <summary>
    /// AS 진행상태
    /// </summary>
    public AsStatus AsStatus
    {
        get => _asStatus;
        set
        {
            // set property
            // and
            if (SetProperty(ref _asStatus, value))
            {
                // AS 완료 혹은 취소 처리일 경우
                if (_asStatus == AsStatus.완료 || _asStatus == AsStatus.처리불가)
                {
                    // 처리됨
                    IsDone = true;
                }
                else
                {
                    // 처리되지 않음
                    IsDone = false;
                }
            }
        }
    }
    /// <summary>
    /// 작업 구분
    /// </summary>
    public WorkType WorkType
    {
        get => _workType;
        set => SetProperty(ref _workType, value); // set property
    }
    /// <summary>
    /// AS 업체 서비스 포인트 순번
    /// </summary>
    public int CompanyId
    {
        get => _companyId;
        set => SetProperty(ref _companyId, value); // set property
    }
    /// <summary>
    /// AS 업체 회사 정보
    /// </summary>
    public CompanyInfoDtoViewModel CompanyInfo
    {
        get => _companyInfo;
        set => SetProperty(ref _companyInfo, value); // set property
    }
    /// <summary>
    /// 최근 유지보수 순번
    /// </summary>
    public string RecentMaintenanceKey
    {
        get => _recentMaintenanceKey;
        set => SetProperty(ref _recentMaintenanceKey, value); // set property
    }
    /// <summary>
    /// 처리됨
    /// </summary>
    public bool IsDone
    {
        get => _isDone;
        set => SetProperty(ref _isDone, value); // set property
    }
    /// <summary>
    /// AS 요청 고유 키 값
    /// </summary>
    public string ReqKey
    {
        get => _reqKey;
        set => SetProperty(ref _reqKey, value); // set property
    }
    /// <summary>
    /// AS 요청 내용
    /// </summary>
    public string ReqContent
    {
        get => _reqContent;
        set
        {
            // set property
            // and
            if (SetProperty(ref _reqContent, value))
            {
                // Setting ReqContent always overwrites the aggregated text. Anyone who needs a
                // different aggregated value must assign it after ReqContent, as From does.
                ReqContentAsAggregated = _reqContent;
            }
        }
    }
    /// <summary>
    /// AS 요청 내용(집계 목록)
    /// </summary>
    public string ReqContentAsAggregated
    {
        get => _reqContentAsAggregated;
        set => SetProperty(ref _reqContentAsAggregated, value); // set property
    }
    /// <summary>
    /// AS 요청 사용자 순번
    /// </summary>
    public int ReqUserSeqId
    {
        get => _reqUserSeqId;
        set => SetProperty(ref _reqUserSeqId, value); // set property
    }
    /// <summary>
    /// AS 요청 사용자 정보
    /// </summary>
    public UserItemInfo RequestUserInfo
    {
        get => _requestUserInfo;
        set => SetProperty(ref _requestUserInfo, value); // set property
    }
    /// <summary>
    /// AS 요청 일시
    /// </summary>
    public DateTime RequestDateTime
    {
        get => _requestDateTime;
        set => SetProperty(ref _requestDateTime, value); // set property
    }
    /// <summary>
    /// AS 요청에 첨부된 사진 파일 정보
    /// </summary>
    public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoByRequestList
    {
        get => _attatchedPhotoFileInfoByRequestList;
        set => SetProperty(ref _attatchedPhotoFileInfoByRequestList, value); // set property
    }
    /// <summary>
    /// AS 요청에 첨부된 사진 파일 정보(썸네일)
    /// </summary>
    public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoPreviewByRequestList
    {
        get => _attatchedPhotoFileInfoPreviewByRequestList;
        set => SetProperty(ref _attatchedPhotoFileInfoPreviewByRequestList, value); // set property
    }
    /// <summary>
    /// 승인 사용자 순번
    /// </summary>
    public int ApprovalUserSeqId
    {
        get => _approvalUserSeqId;
        set => SetProperty(ref _approvalUserSeqId, value); // set property
    }
    /// <summary>
    /// 승인자 정보
    /// </summary>
    public UserItemInfo ApprovalUserInfo
    {
        get => _approvalUserInfo;
        set => SetProperty(ref _approvalUserInfo, value); // set property
    }
    /// <summary>
    /// 승인일시
    /// </summary>
    public DateTime ApprovalDateTime
    {
        get => _approvalDateTime;
        set => SetProperty(ref _approvalDateTime, value); // set property
    }
    /// <summary>
    /// AS 회신 고유 키 값
    /// </summary>
    public string ReplyKey
    {
        get => _replyKey;
        set => SetProperty(ref _replyKey, value); // set property
    }
    /// <summary>
    /// AS 회신 내용
    /// </summary>
    public string ReplyContent
    {
        get => _replyContent;
        set
        {
            // set property
            // and
            if (SetProperty(ref _replyContent, value))
            {
                // The same rule as ReqContent: assigning the reply content replaces
                // ReplyContentAsAggregated.
                ReplyContentAsAggregated = _replyContent;
            }
        }
    }
    /// <summary>
    /// AS 회신 내용(집계 목록)
    /// </summary>
    public string ReplyContentAsAggregated
    {
        get => _replyContentAsAggregated;
        set => SetProperty(ref _replyContentAsAggregated, value); // set property
    }
    /// <summary>
    /// AS 완료 사유 코드
    /// </summary>
    public string ReplyReasonCode
    {
        get => _replyReasonCode;
        set => SetProperty(ref _replyReasonCode, value); // set property
    }
    /// <summary>
    /// AS 완료 사유 정보
    /// </summary>
    public string ReplyReasonInfo
    {
        get => _replyReasonInfo;
        set => SetProperty(ref _replyReasonInfo, value); // set property
    }
    /// <summary>
    /// AS 처리 코드
    /// </summary>
    public string ReplyProcessCode
    {
        get => _replyProcessCode;
        set => SetProperty(ref _replyProcessCode, value); // set property
    }
    /// <summary>
    /// AS 처리 정보
    /// </summary>
    public string ReplyProcessInfo
    {
        get => _replyProcessInfo;
        set => SetProperty(ref _replyProcessInfo, value); // set property
    }
    /// <summary>
    /// AS 회신 사용자 순번
    /// </summary>
    public int ReplyUserSeqId
    {
        get => _replyUserSeqId;
        set => SetProperty(ref _replyUserSeqId, value); // set property
    }
    /// <summary>
    /// AS 회신 사용자 정보
    /// </summary>
    public UserItemInfo ReplyUserInfo
    {
        get => _replyUserInfo;
        set => SetProperty(ref _replyUserInfo, value); // set property
    }
    /// <summary>
    /// AS 회신 일시
    /// </summary>
    public DateTime ReplyDateTime
    {
        get => _replyDateTime;
        set => SetProperty(ref _replyDateTime, value); // set property
    }
    /// <summary>
    /// AS 회신에 첨부된 사진 파일 정보
    /// </summary>
    public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoByReplyList
    {
        get => _attatchedPhotoFileInfoByReplyList;
        set => SetProperty(ref _attatchedPhotoFileInfoByReplyList, value); // set property
    }
    /// <summary>
    /// AS 회신에 첨부된 사진 파일 정보(썸네일)
    /// </summary>
    public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoPreviewByReplyList
    {
        get => _attatchedPhotoFileInfoPreviewByReplyList;
        set => SetProperty(ref _attatchedPhotoFileInfoPreviewByReplyList, value); // set property
    }
    /// <summary>
    /// AS 업무 구분
    /// </summary>
    public AsWorkDivision AsWorkDivision
    {
        get => _asWorkDivision;
        set => SetProperty(ref _asWorkDivision, value); // set property
    }
    /// <summary>
    /// 완료기간일
    /// </summary>
    public int? CompletePeriodDays
    {
        get => _completePeriodDays;
        set => SetProperty(ref _completePeriodDays, value); // set property
    }
    /// <summary>
    /// 최근 작업일시
    /// </summary>
    public DateTime LastJobDt
    {
        get => _lastJobDt;
        set => SetProperty(ref _lastJobDt, value); // set property
    }
    /// <summary>
    /// 최근 유지보수 종류
    /// </summary>
    public MngType LastJobMngType
    {
        get => _lastJobMngType;
        set => SetProperty(ref _lastJobMngType, value); // set property
    }
    /// <summary>
    /// 최근 작업정보
    /// </summary>
    public string? LastJobInfo
    {
        get => _lastJobInfo;
        set => SetProperty(ref _lastJobInfo, value); // set property
    }
    #endregion

    #region || Method 메소드 ||

    /// <summary>
    /// "문자열"과 "Hash코드"를 반환
    /// </summary>
    /// <returns>"문자열"과 "Hash코드" 반환</returns>
    public override string ToString()
    {
        // Missing type code info is shown as "NONE". The status, company id and meter key are
        // printed as they are, including 0 or an empty string.
        return $"AsType:{AsTypeCodeInfo?.MstDisplayName ?? "NONE"} / AsStatus:{AsStatus} / CompanyId:{CompanyId} / TargetSuyPkMain:{SuyPkMain}";
    }

    /// <summary>
    /// 부모화면으로부터 받은 파라미터로 VM 초기화
    /// </summary>
    /// <param name="caller">호출자</param>
    /// <returns>VM 초기화 태스크</returns>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// 비동기로 데이터 로드
    /// </summary>
    /// <param name="loadParam">로드할 파라미터</param>
    /// <param name="caller">호출자</param>
    /// <returns>부동 작업</returns>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
        return base.LoadAsync(loadParam, caller);
    }

    /// <summary>
    /// ViewModel 파기
    /// </summary>
    public override void Destroyed()
    {
        // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
        Dispose(); // IDisposable means ViewModelBase.Dispose(), not base.Dispose(false)
        base.Destroyed();
    }

    /// <summary>
    /// VM 을 Dispose 하는 역할을 담당함
    /// </summary>
    /// <param name="disposing">Dispose 실행 유무</param>
    protected override void Dispose(bool disposing)
    {
        // 무선DCU전용 프로젝트 개발 - FensaTia.ViewModelBase 추가
        if (!disposedValue)
        {
            if (disposing) // When it is disposing
            {
                // The type code info and company info are owned and disposed here. The three user
                // infos are only dropped, because From shares those references between copies.
                AsTypeCodeInfo?.Dispose();
                AsTypeCodeInfo = null;
                // From deep copies CompanyInfo, so each copy disposes only its own instance.
                CompanyInfo?.Dispose();
                CompanyInfo = null;
                RequestUserInfo = null;
                ReplyUserInfo = null;
                ApprovalUserInfo = null;
                // v0.9.9.1 이미지 누수 수정반영
                if (!AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                {
                    // Count and ElementAtOrDefault re-enumerate the source. From materializes its
                    // copies, so the items disposed here are the ones that were bound.
                    int count = AttatchedPhotoFileInfoByRequestList.Count();
                    for (int i = 0; i < count; i++)
                    {
                        FileInfoViewModel? vm = AttatchedPhotoFileInfoByRequestList.ElementAtOrDefault(i);
                        if (vm != null)
                        {
                            vm.Dispose();
                            vm = null;
                        }
                    }
                    // Only list-backed sources can be cleared. A LINQ projection is just dropped
                    // by setting the property to null.
                    if (AttatchedPhotoFileInfoByRequestList is IList<FileInfoViewModel> list)
                    {
                        list.Clear();
                    }
                    AttatchedPhotoFileInfoByRequestList = null;
                }
                // v0.9.9.1 이미지 누수 수정반영
                if (!AttatchedPhotoFileInfoPreviewByRequestList.IsNullOrEmpty())
                {
                    int count = AttatchedPhotoFileInfoPreviewByRequestList.Count();
                    for (int i = 0; i < count; i++)
                    {
                        FileInfoViewModel? vm = AttatchedPhotoFileInfoPreviewByRequestList.ElementAtOrDefault(i);
                        if (vm != null)
                        {
                            vm.Dispose();
                            vm = null;
                        }
                    }
                    if (AttatchedPhotoFileInfoPreviewByRequestList is IList<FileInfoViewModel> list)
                    {
                        list.Clear();
                    }
                    AttatchedPhotoFileInfoPreviewByRequestList = null;
                }
                // v0.9.9.1 이미지 누수 수정반영
                if (!AttatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                {
                    int count = AttatchedPhotoFileInfoByReplyList.Count();
                    for (int i = 0; i < count; i++)
                    {
                        FileInfoViewModel? vm = AttatchedPhotoFileInfoByReplyList.ElementAtOrDefault(i);
                        if (vm != null)
                        {
                            vm.Dispose();
                            vm = null;
                        }
                    }
                    if (AttatchedPhotoFileInfoByReplyList is IList<FileInfoViewModel> list)
                    {
                        list.Clear();
                    }
                    AttatchedPhotoFileInfoByReplyList = null;
                }
                // v0.9.9.1 이미지 누수 수정반영
                if (!AttatchedPhotoFileInfoPreviewByReplyList.IsNullOrEmpty())
                {
                    int count = AttatchedPhotoFileInfoPreviewByReplyList.Count();
                    for (int i = 0; i < count; i++)
                    {
                        FileInfoViewModel? vm = AttatchedPhotoFileInfoPreviewByReplyList.ElementAtOrDefault(i);
                        if (vm != null)
                        {
                            vm.Dispose();
                            vm = null;
                        }
                    }
                    if (AttatchedPhotoFileInfoPreviewByReplyList is IList<FileInfoViewModel> list)
                    {
                        list.Clear();
                    }
                    AttatchedPhotoFileInfoPreviewByReplyList = null;
                }
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// AS 회신뷰모델을 깊은 복제 방식으로 복제
    /// ┌ 복제 될 때 정보 ┐
    /// - 사용자 순번 정보
    /// - 저장/수정 일시 정보
    /// - 편집 모드 설정 정보
    /// └───────────┘
    /// <param name="self">깊은 복제할 자신을 참조</param>
    /// <returns>복제된 AS 항목 관련 DTO View Model 클래스의 인스턴스</returns>
    /// <exception cref="ArgumentNullException">self가 null일 경우 예외 발생</exception>
    /// </summary>
    public static AfterServiceItemDtoViewModel From(AfterServiceItemDtoViewModel self)
    {
        if (self == null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // The copy keeps the same parent view model, so both instances report to one parent.
        AfterServiceItemDtoViewModel vm = new AfterServiceItemDtoViewModel(self.ParentViewModel);

        // 사용자 순번 정보
        vm.SaveUserID = self.SaveUserID;
        vm.SaveUserSequenceID = self.SaveUserSequenceID;

        // 저장/수정 일시
        vm.SaveTime = self.SaveTime;
        vm.SaveUserInfo = self.SaveUserInfo;
        vm.ModifyTime = self.ModifyTime;
        vm.ModifyUserID = self.ModifyUserID;
        vm.ModifyUserSequenceID = self.ModifyUserSequenceID;
        vm.ModifyUserInfo = self.ModifyUserInfo;

        // 편집 모드 설정
        vm.EditMode = self.EditMode;
        // The keys are copied, not regenerated, so the copy refers to the same board and request
        // as the source.
        vm.SuyPkMain = self.SuyPkMain;
        vm.AsBoardId = self.AsBoardId;
        vm.AsBoardKey = self.AsBoardKey;
        vm.AsTypeCode = self.AsTypeCode;
        // Only the type code info and company info are deep copied. The user infos below share
        // references with the source.
        vm.AsTypeCodeInfo = self.AsTypeCodeInfo?.DeepCopy();
        // Assigning the status recomputes IsDone on the copy, so IsDone is never copied directly.
        vm.AsStatus = self.AsStatus;
        vm.CompanyId = self.CompanyId;
        vm.CompanyInfo = self.CompanyInfo?.DeepCopy();
        vm.RecentMaintenanceKey = self.RecentMaintenanceKey;
        vm.ReqKey = self.ReqKey;
        // The aggregated content is assigned after ReqContent, so it keeps the source's aggregated
        // value instead of the raw content.
        vm.ReqContent = self.ReqContent;
        vm.ReqContentAsAggregated = self.ReqContentAsAggregated;
        vm.ReqUserSeqId = self.ReqUserSeqId;
        vm.RequestUserInfo = self.RequestUserInfo;
        vm.RequestDateTime = self.RequestDateTime;
        vm.ApprovalUserSeqId = self.ApprovalUserSeqId;
        vm.ApprovalDateTime = self.ApprovalDateTime;
        vm.ApprovalUserInfo = self.ApprovalUserInfo;
        vm.ReplyKey = self.ReplyKey;
        // As with the request, the aggregated reply content is set on the next line after the
        // reply content, so that value wins.
        vm.ReplyContent = self.ReplyContent;
        vm.ReplyContentAsAggregated = self.ReplyContentAsAggregated;
        vm.ReplyUserSeqId = self.ReplyUserSeqId;
        vm.ReplyDateTime = self.ReplyDateTime;
        vm.ReplyUserInfo = self.ReplyUserInfo;
        vm.ReplyReasonCode = self.ReplyReasonCode;
        vm.ReplyReasonInfo = self.ReplyReasonInfo;
        vm.ReplyProcessCode = self.ReplyProcessCode;
        vm.ReplyProcessInfo = self.ReplyProcessInfo;
        vm.AsWorkDivision = self.AsWorkDivision;
        vm.CompletePeriodDays = self.CompletePeriodDays;
        vm.LastJobDt = self.LastJobDt;
        vm.LastJobMngType = self.LastJobMngType;
        vm.LastJobInfo = self.LastJobInfo;

        // AS 요청에 첨부된 사진 파일 복사
        IEnumerable<FileInfoViewModel> list = null;
        if (self.AttatchedPhotoFileInfoByRequestList != null)
        {
            // The copies are materialized once, so every enumeration yields the same instances.
            // A null source list leaves the constructor's empty collection in place.
            list = self.AttatchedPhotoFileInfoByRequestList.Select(i => i.DeepCopy()).ToList();
            vm.AttatchedPhotoFileInfoByRequestList = list;
        }
        // AS 요청에 첨부된 사진 미리보기 파일 복사
        if (self.AttatchedPhotoFileInfoPreviewByRequestList != null)
        {
            list = self.AttatchedPhotoFileInfoPreviewByRequestList.Select(i => i.DeepCopy()).ToList();
            vm.AttatchedPhotoFileInfoPreviewByRequestList = list;
        }
        // AS 회신에 첨부된 사진 파일 복사
        if (self.AttatchedPhotoFileInfoByReplyList != null)
        {
            list = self.AttatchedPhotoFileInfoByReplyList.Select(i => i.DeepCopy()).ToList();
            vm.AttatchedPhotoFileInfoByReplyList = list;
        }
        // AS 회신에 첨부된 사진 미리보기 파일 복사
        if (self.AttatchedPhotoFileInfoPreviewByReplyList != null)
        {
            list = self.AttatchedPhotoFileInfoPreviewByReplyList.Select(i => i.DeepCopy()).ToList();
            vm.AttatchedPhotoFileInfoPreviewByReplyList = list;
        }

        return vm;
    }
    #endregion
}
