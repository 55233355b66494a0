using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// 워크보드 리스트 아이템 뷰모델 클래스를 워크보드 커뮤니케이션 DTO(COMM) 객체로 변환하는 확장 메서드
    /// </summary>
    /// <param name="self"><see cref="WorkBoardItemDtoViewModel"/> 인스턴스</param>
    /// <returns>워크보드 커뮤니케이션 객체 데이터</returns>
    /// <exception cref="NullReferenceException"><paramref name="self"/>가 null인 경우 예외</exception>
    public static WorkBoard ToDtoType(this WorkBoardItemDtoViewModel self)
    {
        // A null view model throws NullReferenceException here instead of ArgumentNullException,
        // unlike the reverse conversions, so callers catching one type must also catch the other.
        if (self == null)
        {
            throw new NullReferenceException(nameof(self));
        }

        // 기본 정보 등록 정보
        var (registerDt, registerUser, registerUserSeqId,
            lastUpdateDt, lastUpdateUser, lastUpdateUserSeqId,
            registerUserInfo, lastUpdateUserInfo) = self.ToBaseDml();

        // 요청일시
        var reqDtAttach = self.RequestDateTime <= DateTime.UnixEpoch ? "" : self.RequestDateTime.ToString("yyyyMMddHHmmss");
        // 답변일시
        var replyDtAttach = self.ReplyDateTime <= DateTime.UnixEpoch ? "" : self.ReplyDateTime.ToString("yyyyMMddHHmmss");

        // The request user info is dereferenced without a null check, while the reply user info
        // below is null-conditional; a work-board item must carry a request user before it can be
        // converted.
        var reqUserInfoDtoType = self.RequestUserInfo.ToUserBasicDataDtoType();
        var  replyUserInfoDtoType = self.ReplyUserInfo?.ToUserBasicDataDtoType();

        // Attached photos are mapped lazily through Select; a null list stays null in the DTO
        // rather than becoming an empty sequence, and each element is converted only when the
        // sequence is enumerated.
        var reqPhotoFileList = self.AttatchedPhotoFileInfoByRequestList?.Select(i => i.ToDtoWorkBoardFileType()!);
        var replyPhotoFileList =  self.AttatchedPhotoFileInfoByReplyList?.Select(i => i.ToDtoWorkBoardFileType()!);
        
        // Dates at or before the Unix epoch were turned into empty strings above, so the epoch
        // acts as the "no date" marker in both directions: a missing date parses back to the epoch
        // and is sent again as "".
        return new WorkBoard
        {
            // 기본 정보
            RegisterDt = registerDt,
            RegisterUser = registerUser,
            RegisterUserSeqId = registerUserSeqId,
            LastUpdateDt = lastUpdateDt,
            LastUpdateUser = lastUpdateUser,
            LastUpdateUserSeqId = lastUpdateUserSeqId,
            RegisterUserInfo = registerUserInfo,
            LastUpdateUserInfo = lastUpdateUserInfo,

            SuyPkMain = self.SuyPkMain,
            WorkBoardId = self.WorkBoardId,
            WorkBoardKey = self.WorkBoardKey,
            WorkItemType = self.WorkItemType,
            WorkStatus = self.WorkStatus,
            UserSeqId = self.UserSeqId,
            CompanyId = self.CompanyId,
            CompanyInfo = self.CompanyInfo?.ToDtoType(),
            ReqKey = self.ReqKey,
            ReqContent = self.ReqContent,
            ReqUserSeqId = self.ReqUserSeqId,
            ReqDt = reqDtAttach,
            ReplyKey = self.ReplyKey,
            ReplyContent = self.ReplyContent,
            ReplyUserSeqId = self.ReplyUserSeqId,
            ReplyDt = replyDtAttach,
            ReqUserInfo = reqUserInfoDtoType,
            ReplyUserInfo = replyUserInfoDtoType,
            ReqWorkBoardFileList = reqPhotoFileList,
            ReplyWorkBoardFileList = replyPhotoFileList,
        };
    }

    /// <summary>
    /// COMM(DTO)의 워크보드 확장 DTO를 워크보드 뷰모델로 변환하는 확장 메서드.
    /// </summary>
    /// <param name="self"><see cref="WorkBoardExtension"/> 유형의 워크보드</param>
    /// <returns>WorkBoardItemDtoViewModel 클래스 타입의 항목</returns>
    /// <exception cref="ArgumentNullException"> self 인자가 null일 경우 예외</exception>
    public static WorkBoardItemDtoViewModel? ToQuarelixBasicType(this WorkBoardExtension self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // 기본 정보
        _ = self.FromBaseDml();

        // The extension object is converted through its base WorkBoard conversion, and only the
        // aggregated display texts are layered on top; every other field comes from the base
        // mapping.
        var item = ((WorkBoard)self).ToQuarelixBasicType();

        // The base conversion may return null, so the aggregated content is applied only when an
        // item was produced.
        if (item != null)
        {
            _ = self.TargetInfo;
            
            // The aggregated request and reply texts come from the extension's display properties,
            // not from the raw content fields.
            item.ReqContentAsAggregated = self.ReqContentDisplay;
            item.ReplyContentAsAggregated = self.ReplyContentDisplay;
        }

        return item;
    }
    
    /// <summary>
    /// 워크보드 WorkBoardExtension 객체를 수용가 총합 정보 뷰모델 클래스로 변환하는 확장 메서드
    /// </summary>
    /// <param name="self"> 워크보드 데이터 WorkBoardExtension 객체</param>
    /// <returns>수용가 총합 정보 뷰모델</returns>
    /// <exception cref="ArgumentNullException">TargetInfo가 null인 경우 예외</exception>
    public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicSuyonggaTotalInfoType(this WorkBoardExtension self)
    {
        // The target info is required because the total-info view model is built from it first; a
        // missing target throws before any work-board conversion happens.
        if (self.TargetInfo is not { } targetInfo)
        {
            throw new ArgumentNullException(nameof(targetInfo));
        }

        var item = targetInfo.ToQuarelixBasicSuyonggaTotalInfoType();
        // The same work-board view model instance is assigned to both properties, so a change made
        // through one is seen through the other.
        var itemWithWorkBoard = self.ToQuarelixBasicType();
        item.WorkBoardItem = itemWithWorkBoard;
        item.WorkBoardItemLoadaram = itemWithWorkBoard;

        return item;
    }
}
