using LanvoRix;
using FensaTia;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// 업무관리 게시글의 순수 정보
    ///  - 요청사항 + 댓글
    /// </summary>
    public class WorkBoardItemDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 연계된 지침 키 (편집모드에서 들어오지 않음) 
        /// </summary>
        private string _suyPkMain = "" ;
        /// <summary>
        /// 연계된 지침 키 (편집모드에서 들어오지 않음)
        /// </summary>
        public string SuyPkMain
        {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value);
        }

        /// <summary>
        /// 업무관리 게시판 키
        /// </summary>
        private int _workBoardId;
        /// <summary>
        /// 업무관리 게시판 키
        /// </summary>
        public int WorkBoardId
        {
            get => _workBoardId;
            set => SetProperty(ref _workBoardId, value);
        }

        /// <summary>
        /// 업무관리 게시판 키
        /// </summary>
        private string _workBoardKey = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// 업무관리 게시판 키
        /// </summary>
        public string WorkBoardKey
        {
            get => _workBoardKey;
            set => SetProperty(ref _workBoardKey, value);
        }

        /// <summary>
        /// 업무관리 게시판 구분 유형 - 다른 타입에서는 AL 값이 가능하며 타입 확정시 AL 이면 안된다
        /// </summary>
        private WorkItemType _workItemType;
        /// <summary>
        /// 업무관리 게시판 구분 유형
        /// </summary>
        public WorkItemType WorkItemType
        {
            get => _workItemType;
            set => SetProperty(ref _workItemType, value); 
        }

        /// <summary>
        /// 업무관리 게시판 상태
        /// </summary>
        private WorkStatus _workStatus;
        /// <summary>
        /// 업무관리 게시판 상태
        /// </summary>
        public WorkStatus WorkStatus
        {
            get => _workStatus;
            set
            {
                // IsDone is recomputed only when the status actually changes, because SetProperty
                // returns false for an equal value. Statuses outside the two listed groups leave
                // IsDone as it was.
                if (SetProperty(ref _workStatus, value))
                {
                    // WAITING, PROCESSING and AL count as not done, so AL, which the field comment
                    // allows before the type is fixed, never marks a post finished.
                    if (_workStatus == WorkStatus.대기
                        || _workStatus == WorkStatus.처리중
                        || _workStatus == WorkStatus.NONE
                        )
                    {
                        IsDone = false;
                    }
                    else if (_workStatus == WorkStatus.완료
                        || _workStatus == WorkStatus.처리불가
                        )
                    {
                        IsDone = true;
                    }
                }
            }
        }

        /// <summary>
        /// 고객사 SEQID
        /// </summary>
        private int _companyId;
        /// <summary>
        /// 고객사 SEQID
        /// </summary>
        public int CompanyId
        {
            get => _companyId;
            set => SetProperty(ref _companyId, value);
        }

        /// <summary>
        /// 고객사 정보
        /// </summary>
        private CompanyInfoDtoViewModel _companyInfo;
        /// <summary>
        /// 고객사 정보
        /// </summary>
        public CompanyInfoDtoViewModel CompanyInfo
        {
            get => _companyInfo;
            set => SetProperty(ref _companyInfo, value);
        }

        /// <summary>
        /// 고객사 지사 SEQID
        /// </summary>
        private int _divisionId;
        /// <summary>
        /// 고객사 지사 SEQID
        /// </summary>
        public int DivisionId
        {
            get => _divisionId;
            set => SetProperty(ref _divisionId, value);
        }

        /// <summary>
        /// 고객사 지사 정보
        /// </summary>
        private DivisionInfoDtoViewModel _divisionInfo;
        /// <summary>
        /// 고객사 지사 정보
        /// </summary>
        public DivisionInfoDtoViewModel DivisionInfo
        {
            get => _divisionInfo;
            set => SetProperty(ref _divisionInfo, value);
        }

        /// <summary>
        /// 이벤트 대상 회사
        /// </summary>
        private bool? _isTargetCompany;
        /// <summary>
        /// 이벤트 대상 회사
        /// </summary>
        public bool? IsTargetCompany
        {
            get => _isTargetCompany;
            set => SetProperty(ref _isTargetCompany, value);
        }

        /// <summary>
        /// 고객사 지사 정보
        /// </summary>
        private string _org1;
        /// <summary>
        /// 고객사 지사 정보
        /// </summary>
        public string Org1
        {
            get => _org1;
            set => SetProperty(ref _org1, value);
        }

        /// <summary>
        /// 고객사 지사 정보
        /// </summary>
        private string _org2;
        /// <summary>
        /// 고객사 지사 정보
        /// </summary>
        public string Org2
        {
            get => _org2;
            set => SetProperty(ref _org2, value);
        }

        /// <summary>
        /// 완료여부 ( : _workStatus 가 DONE, JEPI 인경우 true 그 외는 false )
        /// </summary>
        private bool _isDone;
        /// <summary>
        ///  완료여부
        /// </summary>
        public bool IsDone
        {
            // IsDone has its own public setter, so a direct assignment can disagree with
            // WorkStatus until the status next changes.
            get => _isDone;
            set => SetProperty(ref _isDone, value);
        }

        /// <summary>
        ///  [대상] 담당자 유저 시퀀스
        /// </summary>
        private int _userSeqId;
        /// <summary>
        ///  [대상] 담당자 유저 시퀀스
        /// </summary>
        public int UserSeqId
        {
            get => _userSeqId;
            set => SetProperty(ref _userSeqId, value);
        }

        /// <summary>
        /// [대상] 담당자 정보
        /// </summary>
        private UserItemInfo _targetUserInfo;
        /// <summary>
        /// [대상] 담당자 정보
        /// </summary>
        public UserItemInfo TargetUserInfo
        {
            get => _targetUserInfo;
            set => SetProperty(ref _targetUserInfo, value);
        }

        /// <summary>
        /// [요청]의 키
        /// </summary>
        private string _reqKey  = Util.CreateUniqueKeyOnUUID();
        /// <summary>
        /// [요청]의 키
        ///  - 게시글의 신규 저장인 경우에는 자체적으로 생성하며 편집화면에서 들어오는 경우에는 받아선 반영한다
        /// </summary>
        public string ReqKey
        {
            get => _reqKey;
            set => SetProperty(ref _reqKey, value);
        }

        /// <summary>
        /// [요청] 본문 내용 ( 요청사항을 저장하는 경우는 ReqContentAsAggregated 값이 그대로 들어간다 )
        /// </summary>
        private string _reqContent;
        /// <summary>
        /// [요청] 본문 내용
        /// </summary>
        public string ReqContent
        {
            get => _reqContent;
            set => SetProperty(ref _reqContent, value);
        }

        /// <summary>
        /// [요청] 본문 내용
        /// </summary>
        private string _reqContentAsAggregated;
        /// <summary>
        /// [요청] 본문 내용
        /// </summary>
        public string ReqContentAsAggregated
        {
            get => _reqContentAsAggregated;
            set => SetProperty(ref _reqContentAsAggregated, value);
        }

        /// <summary>
        /// [요청] 담당자 유저 시퀀스
        /// </summary>
        private int _reqUserSeqId;
        /// <summary>
        /// [요청] 담당자 유저 시퀀스
        /// </summary>
        public int ReqUserSeqId
        {
            get => _reqUserSeqId;
            set => SetProperty(ref _reqUserSeqId, value);
        }

        /// <summary>
        /// [요청] 담당자 정보
        /// </summary>
        private UserItemInfo _requestUserInfo;
        /// <summary>
        /// [요청] 담당자 정보
        /// </summary>
        public UserItemInfo RequestUserInfo
        {
            get => _requestUserInfo;
            set => SetProperty(ref _requestUserInfo, value);
        }

        /// <summary>
        /// [요청] 저장시간
        /// </summary>
        private DateTime _requestDateTime;
        /// <summary>
        /// [요청] 저장시간
        /// </summary>
        public DateTime RequestDateTime
        {
            get => _requestDateTime;
            set => SetProperty(ref _requestDateTime, value);
        }

        /// <summary>
        /// [원본] 첨부파일 정보 (원본)
        /// </summary>
        private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoByRequestList;
        /// <summary>
        /// [원본] 첨부파일 정보 (원본)
        /// </summary>
        public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoByRequestList
        {
            get => _attatchedPhotoFileInfoByRequestList;
            set
            {
                // The flag and count are refreshed only on a real change of the list reference.
                // Adding items to the same ObservableCollection afterwards does not update them.
                if (SetProperty(ref _attatchedPhotoFileInfoByRequestList, value))
                {
                    // A null or empty list gives false and 0; otherwise the count is the number of
                    // items at the moment of assignment, for example three photos give true and 3.
                    if (_attatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                    {
                        HasAttatchedByRequest = false;
                        AttatchedCountByRequest = 0;
                    }
                    else
                    {
                        HasAttatchedByRequest = true;
                        // Count() walks the sequence once, so a lazily built enumerable is
                        // evaluated here and again wherever it is read later.
                        AttatchedCountByRequest = _attatchedPhotoFileInfoByRequestList.Count();
                    }
                }
            }
        }

        /// <summary>
        /// [요청][미리보기] 첨부파일 정보 (미리보기)
        /// </summary>
        private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoPreviewByRequestList;
        /// <summary>
        /// [요청][미리보기] 첨부파일 정보 (미리보기)
        /// </summary>
        public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoPreviewByRequestList
        {
            get => _attatchedPhotoFileInfoPreviewByRequestList;
            set => SetProperty(ref _attatchedPhotoFileInfoPreviewByRequestList, value);
        }

        /// <summary>
        /// [요청]에 첨부파일 존재여부
        /// </summary>
        private bool _hasAttatchedByRequest;
        /// <summary>
        /// [요청]에 첨부파일 존재여부
        /// </summary>
        public bool HasAttatchedByRequest
        {
            get => _hasAttatchedByRequest;
            set => SetProperty(ref _hasAttatchedByRequest, value);
        }

        /// <summary>
        /// [요청]에 첨부파일 갯수
        /// </summary>
        private int _attatchedCountByRequest;
        /// <summary>
        /// [요청]에 첨부파일 갯수
        /// </summary>
        public int AttatchedCountByRequest
        {
            get => _attatchedCountByRequest;
            set => SetProperty(ref _attatchedCountByRequest, value);
        }


        /// <summary>
        /// [댓글]의 키 (편집모드에서 들어오는 경우에만 값이 있기 때문에 비어있어도 된다) 
        /// </summary>
        private string _replyKey;
        /// <summary>
        /// [댓글]의 키
        /// </summary>
        public string ReplyKey
        {
            get => _replyKey;
            set => SetProperty(ref _replyKey, value);
        }

        /// <summary>
        ///  [댓글] 본문 내용 ( 추가하는 경우 ReplyContentAsAggregated 이 그대로 들어간다 )
        /// </summary>
        private string _replyContent;
        /// <summary>
        ///  [댓글] 본문 내용
        /// </summary>
        public string ReplyContent
        {
            get => _replyContent;
            set => SetProperty(ref _replyContent, value);
        }

        /// <summary>
        ///  [댓글] 본문 내용
        /// </summary>
        private string _replyContentAsAggregated;
        /// <summary>
        ///  [댓글] 본문 내용
        /// </summary>
        public string ReplyContentAsAggregated
        {
            get => _replyContentAsAggregated;
            set => SetProperty(ref _replyContentAsAggregated, value);
        }

        /// <summary>
        /// [댓글] 답장자 유저 시퀀스
        /// </summary>
        private int _replyUserSeqId;
        /// <summary>
        /// [댓글] 답장자 유저 시퀀스
        /// </summary>
        public int ReplyUserSeqId
        {
            get => _replyUserSeqId;
            set => SetProperty(ref _replyUserSeqId, value);
        }

        /// <summary>
        /// [댓글] 담당자 정보
        /// </summary>
        private UserItemInfo _replyUserInfo;
        /// <summary>
        /// [댓글] 담당자 정보
        /// </summary>
        public UserItemInfo ReplyUserInfo
        {
            get => _replyUserInfo;
            set => SetProperty(ref _replyUserInfo, value);
        }

        /// <summary>
        /// [댓글] 저장시간
        /// </summary>
        private DateTime _replyDateTime;
        /// <summary>
        ///  [댓글] 저장시간
        /// </summary>
        public DateTime ReplyDateTime
        {
            get => _replyDateTime;
            set => SetProperty(ref _replyDateTime, value);
        }


        /// <summary>
        /// [댓글] 첨부파일 정보
        /// </summary>
        private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoByReplyList;

        /// <summary>
        /// [댓글] 첨부파일 정보 (원본)
        /// </summary>
        public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoByReplyList
        {
            get => _attatchedPhotoFileInfoByReplyList;
            set
            {
                // Same rule as the request list: the reply flag and count follow only reference
                // changes, not later edits to the collection's items.
                if (SetProperty(ref _attatchedPhotoFileInfoByReplyList, value))
                {
                    if (_attatchedPhotoFileInfoByReplyList.IsNullOrEmpty())
                    {
                        HasAttatchedByReply = false;
                        AttatchedCountByReply = 0;
                    }
                    else
                    {
                        HasAttatchedByReply = true;
                        // The reply count is a snapshot, so two photos assigned here stay 2 until
                        // a new list is assigned.
                        AttatchedCountByReply = _attatchedPhotoFileInfoByReplyList.Count();
                    }
                }
            }
        }

        /// <summary>
        /// [댓글][미리보기] 첨부파일 정보 (미리보기)
        /// </summary>
        private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoPreviewByReplyList;
        /// <summary>
        /// [댓글][미리보기] 첨부파일 정보 (미리보기)
        /// </summary>
        public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoPreviewByReplyList
        {
            get => _attatchedPhotoFileInfoPreviewByReplyList;
            set => SetProperty(ref _attatchedPhotoFileInfoPreviewByReplyList, value);
        }

        /// <summary>
        /// [댓글]에 첨부파일 존재여부
        /// </summary>
        private bool _hasAttatchedByReply;
        /// <summary>
        /// [댓글]에 첨부파일 존재여부
        /// </summary>
        public bool HasAttatchedByReply
        {
            get => _hasAttatchedByReply;
            set => SetProperty(ref _hasAttatchedByReply, value);
        }

        /// <summary>
        /// [댓글]에 첨부파일 갯수
        /// </summary>
        private int _attatchedCountByReply;
        /// <summary>
        /// [댓글]에 첨부파일 갯수
        /// </summary>
        public int AttatchedCountByReply
        {
            get => _attatchedCountByReply;
            set => SetProperty(ref _attatchedCountByReply, value);
        }


        /// <summary>
        /// All four attachment lists start as empty collections, so readers of a new instance never
        /// see null lists. The two setters with side effects also initialise the flags to false and
        /// the counts to 0.
        /// </summary>
        public WorkBoardItemDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "업무관리 게시판  항목  DTO VM";

            // Assigning through the properties rather than the fields runs the setters, so the
            // count and flag properties raise their change notifications from the start.
            AttatchedPhotoFileInfoByRequestList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            AttatchedPhotoFileInfoPreviewByRequestList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            AttatchedPhotoFileInfoByReplyList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            AttatchedPhotoFileInfoPreviewByReplyList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();

        }


        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);


        }

        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }



        /// <summary>
        /// Dispose runs before base.Destroyed, so any teardown in the base Destroyed sees this
        /// instance already disposed.
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();

            base.Destroyed();
        }

        /// <summary>
        /// There is nothing of this class's own to release, so all disposal is left to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing) 
        {
            if (!disposedValue)
            {
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// From (신규만)
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static WorkBoardItemDtoViewModel From(WorkBoardItemDtoViewModel self)
        {
            if (self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            // The keys WorkBoardKey and ReqKey are copied over the fresh UUIDs the new instance
            // generated, so the copy keeps the source's identity.
            var model = new WorkBoardItemDtoViewModel(self.ParentViewModel)
            {
                SaveUserID = self.SaveUserID,
                SaveUserSequenceID = self.SaveUserSequenceID,
                SaveTime = self.SaveTime,
                SaveUserInfo = self.SaveUserInfo,
                ModifyTime = self.ModifyTime,
                ModifyUserID = self.ModifyUserID,
                ModifyUserSequenceID = self.ModifyUserSequenceID,
                ModifyUserInfo = self.ModifyUserInfo,
                EditMode = self.EditMode,

                SuyPkMain = self.SuyPkMain,
                WorkBoardId = self.WorkBoardId,
                WorkBoardKey = self.WorkBoardKey,
                WorkItemType = self.WorkItemType,
                WorkStatus = self.WorkStatus,
                UserSeqId = self.UserSeqId,
                CompanyId = self.CompanyId,
                CompanyInfo = self.CompanyInfo,
                DivisionId = self.DivisionId,
                DivisionInfo = self.DivisionInfo,
                Org1 = self.Org1,
                Org2 = self.Org2,
                TargetUserInfo = self.TargetUserInfo,
                ReqKey = self.ReqKey,
                ReqContent = self.ReqContent,
                ReqContentAsAggregated = self.ReqContentAsAggregated,
                ReqUserSeqId = self.ReqUserSeqId,
                RequestDateTime = self.RequestDateTime,
                ReplyKey = self.ReplyKey,
                ReplyContent = self.ReplyContent,
                ReplyContentAsAggregated = self.ReplyContentAsAggregated,
                ReplyUserSeqId = self.ReplyUserSeqId,
                ReplyDateTime = self.ReplyDateTime,
                RequestUserInfo = self.RequestUserInfo,
                ReplyUserInfo = self.ReplyUserInfo
            };

            // Each list is copied into a new collection, so adding to or removing from the copy's
            // list leaves the source's list unchanged. The FileInfoViewModel items themselves are
            // still shared.
            if (self.AttatchedPhotoFileInfoByRequestList is not null)
            {
                ObservableCollection<FileInfoViewModel> attatchedPhotoFileInfoByRequestList = new ObservableCollection<FileInfoViewModel>();

                attatchedPhotoFileInfoByRequestList.AddRange(self.AttatchedPhotoFileInfoByRequestList.ToList());

                // The assignment goes through the setter, so HasAttatchedByRequest and
                // AttatchedCountByRequest are recalculated for the copied items.
                model.AttatchedPhotoFileInfoByRequestList = attatchedPhotoFileInfoByRequestList;
            }


            if (self.AttatchedPhotoFileInfoPreviewByRequestList is not null)
            {
                ObservableCollection<FileInfoViewModel> attatchedPhotoFileInfoPreviewByRequestList = new ObservableCollection<FileInfoViewModel>();

                attatchedPhotoFileInfoPreviewByRequestList.AddRange(self.AttatchedPhotoFileInfoPreviewByRequestList.ToList());

                model.AttatchedPhotoFileInfoPreviewByRequestList = attatchedPhotoFileInfoPreviewByRequestList;
            }


            if (self.AttatchedPhotoFileInfoByReplyList is not null)
            {
                ObservableCollection<FileInfoViewModel> attatchedPhotoFileInfoByReplyList = new ObservableCollection<FileInfoViewModel>();

                attatchedPhotoFileInfoByReplyList.AddRange(self.AttatchedPhotoFileInfoByReplyList.ToList());

                // The assignment goes through the setter, so the reply flag and count match the
                // copied list.
                model.AttatchedPhotoFileInfoByReplyList = attatchedPhotoFileInfoByReplyList;
            }


            if (self.AttatchedPhotoFileInfoPreviewByReplyList is not null)
            {
                ObservableCollection<FileInfoViewModel> attatchedPhotoFileInfoPreviewByReplyList = new ObservableCollection<FileInfoViewModel>();

                attatchedPhotoFileInfoPreviewByReplyList.AddRange(self.AttatchedPhotoFileInfoPreviewByReplyList.ToList());

                model.AttatchedPhotoFileInfoPreviewByReplyList = attatchedPhotoFileInfoPreviewByReplyList;
            }


            return model;
        }
    }

}
