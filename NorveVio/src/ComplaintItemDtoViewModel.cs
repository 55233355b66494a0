using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LanvoRix;
using FensaTia;
using System.Linq;

#nullable enable
namespace NorveVio
{
	/// <summary>
	/// View model for one complaint board entry: request and reply texts, the users involved,
	/// timestamps and photo lists, plus a completed flag and attachment counts derived in property
	/// setters.
	/// </summary>
	public class ComplaintItemDtoViewModel : ServiceBaseViewModel
	{
		public ComplaintItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI = "민원관리 게시판  항목  DTO VM";

			// All four photo lists start empty rather than null, so a fresh item reports no
			// attachments and From always finds collections to copy.
			AttatchedPhotoFileInfoByRequestList = new ObservableCollection<FileInfoViewModel>();
			AttatchedPhotoFileInfoPreviewByRequestList = new ObservableCollection<FileInfoViewModel>();
			AttatchedPhotoFileInfoByReplyList = new ObservableCollection<FileInfoViewModel>();
			AttatchedPhotoFileInfoPreviewByReplyList = new ObservableCollection<FileInfoViewModel>();


		}



		/// <summary>
		/// Makes a copy for editing. Scalar and reference properties are assigned as they are, so
		/// user info objects are shared with the source, while each photo list gets a new
		/// collection holding the same FileInfoViewModel items. CompanyInfo, IsDone and the
		/// aggregated texts are not copied directly; IsDone follows from ComplaintStatus through
		/// its setter.
		/// </summary>
		public static ComplaintItemDtoViewModel From(ComplaintItemDtoViewModel self)
		{
			if (self is null)
				throw new ArgumentNullException(nameof(self));

			// ComplaintBoardKey and ReqKey are overwritten from the source here, replacing the
			// fresh keys the new instance generated in its field initializers.
			ComplaintItemDtoViewModel newInstance = new ComplaintItemDtoViewModel(self.ParentViewModel)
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

				ComplaintBoardId = self.ComplaintBoardId,
				ComplaintBoardKey = self.ComplaintBoardKey,
				ComplaintItemType = self.ComplaintItemType,
				ComplaintStatus = self.ComplaintStatus,

				UserSeqId = self.UserSeqId,
				CompanyId = self.CompanyId,

				ReqKey = self.ReqKey,
				ReqContent = self.ReqContent,
				ReqUserSeqId = self.ReqUserSeqId,
				RequestDateTime = self.RequestDateTime,

				ReplyKey = self.ReplyKey,
				ReplyContent = self.ReplyContent,
				ReplyUserSeqId = self.ReplyUserSeqId,
				ReplyDateTime = self.ReplyDateTime,

				RequestUserInfo = self.RequestUserInfo,
				ReplyUserInfo = self.ReplyUserInfo

			};

			// Assigning through the property setter recomputes HasAttatchedByRequest and
			// AttatchedCountByRequest on the copy; with an empty list they become false and 0.
			if (self.AttatchedPhotoFileInfoByRequestList is not null)
			{
				ObservableCollection<FileInfoViewModel> newFileInfoCollection = new ObservableCollection<FileInfoViewModel>();
				// ToList snapshots the source items, so later changes to the source collection do
				// not show up in the copy.
				newFileInfoCollection.AddRange(self.AttatchedPhotoFileInfoByRequestList.ToList());
				newInstance.AttatchedPhotoFileInfoByRequestList = newFileInfoCollection;
			}

			if (self.AttatchedPhotoFileInfoPreviewByRequestList is not null)
			{
				ObservableCollection<FileInfoViewModel> newFileInfoCollection = new ObservableCollection<FileInfoViewModel>();
				newFileInfoCollection.AddRange(self.AttatchedPhotoFileInfoPreviewByRequestList.ToList());
				newInstance.AttatchedPhotoFileInfoPreviewByRequestList = newFileInfoCollection;
			}

			// As with the request list, the setter recomputes HasAttatchedByReply and
			// AttatchedCountByReply.
			if (self.AttatchedPhotoFileInfoByReplyList is not null)
			{
				ObservableCollection<FileInfoViewModel> newFileInfoCollection = new ObservableCollection<FileInfoViewModel>();
				newFileInfoCollection.AddRange(self.AttatchedPhotoFileInfoByReplyList.ToList());
				newInstance.AttatchedPhotoFileInfoByReplyList = newFileInfoCollection;
			}

			if (self.AttatchedPhotoFileInfoPreviewByReplyList is not null)
			{
				ObservableCollection<FileInfoViewModel> newFileInfoCollection = new ObservableCollection<FileInfoViewModel>();
				newFileInfoCollection.AddRange(self.AttatchedPhotoFileInfoPreviewByReplyList.ToList());
				newInstance.AttatchedPhotoFileInfoPreviewByReplyList = newFileInfoCollection;
			}

			return newInstance;
		}



		/// <summary> 수용가일련번호(DB) </summary>
		private string _suyPkMain = "";

		/// <summary> 수용가일련번호(DB) </summary>
		public string SuyPkMain
		{
			get => _suyPkMain;
			set => SetProperty(ref _suyPkMain, value);
		}



		/// <summary> 민원관리 게시판 아이디(DB) </summary>
		private int _complaintBoardId;

		/// <summary> 민원관리 게시판 아이디(DB) </summary>
		public int ComplaintBoardId
		{
			get => _complaintBoardId;
			set => SetProperty(ref _complaintBoardId, value);
		}


		/// <summary>
		/// Each new instance gets a fresh unique key until a loaded or copied value replaces it.
		/// </summary>
		private string _complaintBoardKey = Util.CreateUniqueKeyOnUUID();

		public string ComplaintBoardKey
		{
			get => _complaintBoardKey;
			set => SetProperty(ref _complaintBoardKey, value);
		}


		/// <summary> 민원분류타입 </summary>
		private ComplaintItemType _complaintItemType;

		/// <summary> 민원분류타입 </summary>
		public ComplaintItemType ComplaintItemType
		{
			get => _complaintItemType;
			set => SetProperty(ref _complaintItemType, value);
		}

		private ComplaintStatus _complaintStatus;

		/// <summary> 상태 </summary>
		public ComplaintStatus ComplaintStatus
		{
			get => _complaintStatus;
			set
			{
				// IsDone is updated only when the status actually changes. The waiting states (대기, 처리중)
				// clear it and the end states (완료, 처리불가) set it; any other status leaves IsDone as it
				// was.
				if (SetProperty(ref _complaintStatus, value))
				{
					if (_complaintStatus == ComplaintStatus.대기 || _complaintStatus == ComplaintStatus.처리중)
						IsDone = false;
					else if (_complaintStatus == ComplaintStatus.완료 || _complaintStatus == ComplaintStatus.처리불가)
						IsDone = true;
				}
			}
		}



		/// <summary>
		/// 부서아이디
		/// </summary>
		private int _companyId;

		/// <summary>
		/// 부서아이디
		/// </summary>
		public int CompanyId
		{
			get => _companyId;
			set => SetProperty(ref _companyId, value);
		}


		/// <summary>
		/// 회사정보
		/// </summary>
		private CompanyInfoDtoViewModel _companyInfo;

		/// <summary>
		/// 회사정보
		/// </summary>
		public CompanyInfoDtoViewModel CompanyInfo
		{
			get => _companyInfo;
			set => SetProperty(ref _companyInfo, value);
		}



		/// <summary>
		/// 완료여부
		/// </summary>
		private bool _isDone;

		/// <summary>
		/// 완료여부
		/// </summary>
		public bool IsDone
		{
			get => _isDone;
			set => SetProperty(ref _isDone, value);
		}


		/// <summary>
		/// 유저 내부 일련번호(요청자)
		/// </summary>
		private int _userSeqId;

		/// <summary>
		/// 유저 내부 일련번호(요청자)
		/// </summary>
		public int UserSeqId
		{
			get => _userSeqId;
			set => SetProperty(ref _userSeqId, value);
		}



		#region 요청



		/// <summary>
		/// The request key is generated per instance, unlike ReplyKey, which stays null until
		/// assigned.
		/// </summary>
		private string _reqKey = Util.CreateUniqueKeyOnUUID();

		public string ReqKey
		{
			get => _reqKey;
			set => SetProperty(ref _reqKey, value);
		}


		/// <summary>
		/// 문의 요청 내용
		/// </summary>
		private string? _reqContent;

		/// <summary>
		/// 문의 요청 내용
		/// </summary>
		public string? ReqContent
		{
			get => _reqContent;
			set => SetProperty(ref _reqContent, value);
		}


		/// <summary>
		/// 문의 요청내용(집계용)
		/// </summary>
		private string? _reqContentAsAggregated;

		/// <summary>
		/// 문의 요청내용(집계용)
		/// </summary>
		public string? ReqContentAsAggregated
		{
			get => _reqContentAsAggregated;
			set => SetProperty(ref _reqContentAsAggregated, value);
		}


		/// <summary>
		/// 요청 유저 내부 일련번호
		/// </summary>
		private int _reqUserSeqId;

		/// <summary>
		/// 요청 유저 내부 일련번호
		/// </summary>
		public int ReqUserSeqId
		{
			get => _reqUserSeqId;
			set => SetProperty(ref _reqUserSeqId, value);
		}


		/// <summary>
		/// 답변(요청) 유저 세부정보
		/// </summary>
		private UserItemInfo? _requestUserInfo;

		/// <summary>
		/// 답변(요청) 유저 세부정보
		/// </summary>
		public UserItemInfo? RequestUserInfo
		{
			get => _requestUserInfo;
			set => SetProperty(ref _requestUserInfo, value);
		}



		/// <summary>
		/// 문의 요청 날짜 및 시간
		/// </summary>
		private DateTime _requestDateTime;

		/// <summary>
		/// 문의 요청 날짜 및 시간
		/// </summary>
		public DateTime RequestDateTime
		{
			get => _requestDateTime;
			set => SetProperty(ref _requestDateTime, value);
		}



		/// <summary>
		/// 요청 부착파일 리스트
		/// </summary>
		private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoByRequestList;

		/// <summary> 
		/// 요청 부착파일 리스트
		/// </summary>
		public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoByRequestList
		{
			get => _attatchedPhotoFileInfoByRequestList;
			set
			{
				// The flag and count are recomputed only inside this setter. Adding items to the
				// collection in place does not update them, so callers must assign a new list. For
				// example, assigning three items gives true and 3.
				if (SetProperty(ref _attatchedPhotoFileInfoByRequestList, value))
				{
					// A null value is treated like an empty list, giving false and 0.
					if (_attatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
					{
						HasAttatchedByRequest = false;
						AttatchedCountByRequest = 0;
					}
					else
					{
						HasAttatchedByRequest = true;
						// Count() enumerates the sequence once here; the count is not kept in step
						// with later changes.
						AttatchedCountByRequest = _attatchedPhotoFileInfoByRequestList.Count();
					}
				}
			}
		}



		/// <summary>
		/// 요청 부착파일 리스트
		/// </summary>
		private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoPreviewByRequestList;

		/// <summary> 
		/// 요청 부착파일 리스트
		/// </summary>
		public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoPreviewByRequestList
		{
			get => _attatchedPhotoFileInfoPreviewByRequestList;
			set
			{
				// The preview list feeds no derived properties, so its contents never affect the
				// attachment flag or count.
				SetProperty(ref _attatchedPhotoFileInfoPreviewByRequestList, value);
			}
		}



		/// <summary>
		/// 요청 부착파일 여부
		/// </summary>
		private bool _hasAttatchedByRequest;

		/// <summary>
		/// 요청 부착파일 여부
		/// </summary>
		public bool HasAttatchedByRequest
		{
			get => _hasAttatchedByRequest;
			set => SetProperty(ref _hasAttatchedByRequest, value);
		}


		/// <summary>
		/// 요청 부착파일 갯수
		/// </summary>
		private int _attatchedCountByRequest;

		/// <summary>
		/// 요청 부착파일 갯수
		/// </summary>
		public int AttatchedCountByRequest
		{
			get => _attatchedCountByRequest;
			set => SetProperty(ref _attatchedCountByRequest, value);
		}



		#endregion



		#region 답변



		/// <summary>
		/// Stays null until a reply is assigned, while the request key is always filled.
		/// </summary>
		private string? _replyKey;

		public string? ReplyKey
		{
			get => _replyKey;
			set => SetProperty(ref _replyKey, value);
		}



		/// <summary>
		/// 응답 내용
		/// </summary>
		private string? _replyContent;

		/// <summary>
		/// 응답 내용
		/// </summary>
		public string? ReplyContent
		{
			get => _replyContent;
			set => SetProperty(ref _replyContent, value);
		}



		/// <summary>
		/// 응답 내용(집계용)
		/// </summary>
		private string? _replyContentAsAggregated;

		/// <summary>
		/// 응답 내용(집계용)
		/// </summary>
		public string? ReplyContentAsAggregated
		{
			get => _replyContentAsAggregated;
			set => SetProperty(ref _replyContentAsAggregated, value);
		}



		/// <summary>
		/// 답변 유저 내부 일련번호
		/// </summary>
		private int _replyUserSeqId;

		/// <summary>
		/// 답변 유저 내부 일련번호
		/// </summary>
		public int ReplyUserSeqId
		{
			get => _replyUserSeqId;
			set => SetProperty(ref _replyUserSeqId, value);
		}



		/// <summary>
		/// 답변 유저 세부정보
		/// </summary>
		private UserItemInfo? _replyUserInfo;

		/// <summary>
		/// 답변 유저 세부정보
		/// </summary>
		public UserItemInfo? ReplyUserInfo
		{
			get => _replyUserInfo;
			set => SetProperty(ref _replyUserInfo, value);
		}



		/// <summary>
		/// 응답 날짜 및 시간
		/// </summary>
		private DateTime _replyDateTime;

		/// <summary>
		/// 응답 날짜 및 시간
		/// </summary>
		public DateTime ReplyDateTime
		{
			get => _replyDateTime;
			set => SetProperty(ref _replyDateTime, value);
		}

		/// <summary>
		/// 응답 부착파일 리스트
		/// </summary>
		private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoByReplyList;

		/// <summary> 
		/// 응답 부착파일 리스트
		/// </summary>
		public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoByReplyList
		{
			get => _attatchedPhotoFileInfoByReplyList;
			set
			{
				// Follows the same rules as the request list: the values are derived only when a
				// new list is assigned, and null counts as empty.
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
						AttatchedCountByReply = _attatchedPhotoFileInfoByReplyList.Count();
					}
				}
			}
		}


		/// <summary>
		/// 응답 부착파일 리스트
		/// </summary>
		private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoPreviewByReplyList;

		/// <summary> 
		/// 응답 부착파일 리스트
		/// </summary>
		public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoPreviewByReplyList
		{
			get => _attatchedPhotoFileInfoPreviewByReplyList;
			set
			{
				// As with the request preview list, this list never changes the reply attachment
				// flag or count.
				SetProperty(ref _attatchedPhotoFileInfoPreviewByReplyList, value);
			}
		}



		/// <summary>
		/// 응답 부착파일 여부
		/// </summary>
		private bool _hasAttatchedByReply;

		/// <summary>
		/// 응답 부착파일 여부
		/// </summary>
		public bool HasAttatchedByReply
		{
			get => _hasAttatchedByReply;
			set => SetProperty(ref _hasAttatchedByReply, value);
		}


		/// <summary>
		/// 응답 부착파일 갯수
		/// </summary>
		private int _attatchedCountByReply;

		/// <summary>
		/// 응답 부착파일 갯수
		/// </summary>
		public int AttatchedCountByReply
		{
			get => _attatchedCountByReply;
			set => SetProperty(ref _attatchedCountByReply, value);
		}



		#endregion
		



		/// <summary>
		/// Adds nothing to the base behaviour. It exists so this type takes part in the base
		/// initialisation and load cycle.
		/// </summary>
		public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null,
			[System.Runtime.CompilerServices.CallerMemberName] string caller = "")
		{
			return base.LoadAsync(loadParam, caller);
		}


	}
}
