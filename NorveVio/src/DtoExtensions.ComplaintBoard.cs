/*
 * Converts complaint board transfer objects to view models and back. The base conversion returns
 * null for a blank board key and parses the request and reply timestamps from "yyyyMMddHHmmss"
 * text, falling back to DateTime.UnixEpoch. It builds attached-file and preview collections
 * through two local helpers that stamp each entry's CustomKey with a board key. ToDtoType reverses
 * the mapping, turning dates at or before the epoch into empty strings, so an empty or unparsable
 * date survives a round trip as "". The extension overloads reuse the base conversion, add
 * aggregated content, and can wrap the result into a customer total-info model.
 */
using System.Collections.Generic;
using FensaTia;
using System.Collections.ObjectModel;
using PellaRen;
using LanvoRix;

namespace NorveVio;

/// <summary>
/// 불편신고 오퍼레이션 DTO 확장 클래스
/// </summary>
public static partial class DtoExtensions
{
    /// <summary>
    /// COMM(DTO)의 불편신고 객체를 불편신고 뷰모델로 변환하는 확장 메서드.
    /// </summary>
    /// <param name="self"><see cref="ComplaintBoard"/> 유형의 불편신고</param>
    /// <returns>ComplaintItemDtoViewModel 클래스 타입의 항목, 불편신고 키가 비어 있으면 null</returns>
    /// <exception cref="ArgumentNullException"> self 인자가 null일 경우 예외</exception>
    public static ComplaintItemDtoViewModel? ToQuarelixBasicType(this ComplaintBoard self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // A blank or whitespace key short-circuits to null before any date, user or file
        // conversion runs.
        if (string.IsNullOrWhiteSpace(self.ComplaintBoardKey))
        {
            return null;
        }

        // 기본 정보
        var baseInfo = self.FromBaseDml();

        // 요청일시
        var requestDateTime = self.ReqDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
        // 답변일시
        var replyDateTime = self.ReplyDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

        var requestUserInfo = self.ReqUserInfo.ToQuarelixBasicType();
        var replyUserInfo = self.ReplyUserInfo.ToQuarelixBasicType();

        // 첨부 사진 목록
        var reqPhotoFileList = ToComplaintFileInfoCollection(self.ReqComplaintBoardFileList);
        // The preview set is keyed by the file info's own ComplaintReqReplyBoardKey; when the file
        // info is null, the null-conditional passes a null key and the helper returns an empty
        // collection.
        var reqPhotoPreviewList = ToComplaintPreviewFileInfoCollection(self.ReqComplaintBoardFileInfo,
            self.ReqComplaintBoardFileInfo?.ComplaintReqReplyBoardKey);
        var replyPhotoFileList = ToComplaintFileInfoCollection(self.ReplyComplaintBoardFileList);
        var replyPhotoPreviewList = ToComplaintPreviewFileInfoCollection(self.ReplyComplaintBoardFileInfo,
            self.ReplyComplaintBoardFileInfo?.ComplaintReqReplyBoardKey);

        // Company info is converted only when present; otherwise the view model gets null.
        var companyInfo = self.CompanyInfo?.ToQuarelixBasicType();

        return new ComplaintItemDtoViewModel
        {
            // 기본 정보, 등록
            SaveTime = baseInfo.SaveTime,
            SaveUserID = baseInfo.SaveUserID,
            SaveUserSequenceID = baseInfo.SaveUserSequenceID,
            SaveUserInfo = baseInfo.SaveUserInfo,
            // 기본 정보, 변경
            ModifyTime = baseInfo.ModifyTime,
            ModifyUserID = baseInfo.ModifyUserID,
            ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
            ModifyUserInfo = baseInfo.ModifyUserInfo,

            SuyPkMain = self.SuyPkMain,
            ComplaintBoardId = self.ComplaintBoardId,
            ComplaintBoardKey = self.ComplaintBoardKey,
            ComplaintItemType = self.ComplaintItemType,
            ComplaintStatus = self.ComplaintStatus,
            UserSeqId = self.UserSeqId,
            CompanyId = self.CompanyId,
            CompanyInfo = companyInfo,
            ReqKey = self.ReqKey,
            ReqContent = self.ReqContent,
            ReqUserSeqId = self.ReqUserSeqId,
            RequestDateTime = requestDateTime,
            ReplyKey = self.ReplyKey,
            ReplyContent = self.ReplyContent,
            ReplyUserSeqId = self.ReplyUserSeqId,
            ReplyDateTime = replyDateTime,
            RequestUserInfo = requestUserInfo,
            ReplyUserInfo = replyUserInfo,
            AttatchedPhotoFileInfoByRequestList = reqPhotoFileList,
            AttatchedPhotoFileInfoByReplyList = replyPhotoFileList,
            AttatchedPhotoFileInfoPreviewByRequestList = reqPhotoPreviewList,
            AttatchedPhotoFileInfoPreviewByReplyList = replyPhotoPreviewList
        };

        // 불편신고 첨부 파일 목록을 파일 정보 뷰모델 컬렉션으로 변환
        static ObservableCollection<FileInfoViewModel> ToComplaintFileInfoCollection(IEnumerable<ComplaintBoardFile>? files)
        {
            // The result is created first, so every exit returns a non-null collection, empty when
            // there is nothing to add.
            var result = new ObservableCollection<FileInfoViewModel>();
            if (files.IsNullOrEmpty())
            {
                return result;
            }

            // The check above returns early for null or empty input, which is what the
            // null-forgiving operator relies on.
            foreach (var file in files!)
            {
                // Null entries and entries with a blank key are dropped. For example, three files
                // where one key is whitespace yield two view models.
                if (file is null || string.IsNullOrWhiteSpace(file.ComplaintReqReplyBoardKey))
                {
                    continue;
                }

                var fileInfo = file.ToQuarelixBasicType();
                // Each converted file carries the request or reply key it came from, copied from
                // the source file.
                fileInfo.CustomKey = file.ComplaintReqReplyBoardKey;
                result.Add(fileInfo);
            }

            return result;
        }

        // 불편신고 첨부 파일 정보를 미리보기 파일 정보 뷰모델 컬렉션으로 변환
        static ObservableCollection<FileInfoViewModel> ToComplaintPreviewFileInfoCollection(AbsFileInfo? fileInfo, string? boardKey)
        {
            var result = new ObservableCollection<FileInfoViewModel>();
            // Both a file info and a non-blank key are required; either one missing yields an
            // empty collection.
            if (fileInfo is null || string.IsNullOrWhiteSpace(boardKey))
            {
                return result;
            }

            // One file info expands into a sequence of preview view models, and every one of them
            // gets the same board key below.
            var previewFiles = fileInfo.ToQuarelixBasicType();
            if (previewFiles.IsNullOrEmpty())
            {
                return result;
            }

            foreach (var previewFile in previewFiles!)
            {
                previewFile.CustomKey = boardKey;
                result.Add(previewFile);
            }

            return result;
        }
    }

    /// <summary>
    /// 불편신고 리스트 아이템 뷰모델 클래스를 불편신고 커뮤니케이션 DTO(COMM) 객체로 변환하는 확장 메서드
    /// </summary>
    /// <param name="self"><see cref="ComplaintItemDtoViewModel"/> 인스턴스</param>
    /// <returns>불편신고 커뮤니케이션 객체 데이터</returns>
    public static ComplaintBoard ToDtoType(this ComplaintItemDtoViewModel self)
    {
        // A null argument throws NullReferenceException carrying the parameter name, not
        // ArgumentNullException as the reverse conversion does.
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

        var reqUserInfoDtoType = self.RequestUserInfo.ToUserBasicDataDtoType();
        var  replyUserInfoDtoType = self.ReplyUserInfo?.ToUserBasicDataDtoType();

        // Select is deferred. The file lists stay lazy projections, so each enumeration of the
        // resulting board's file list reruns the conversion. A null view-model list stays null.
        var reqPhotoFileList = self.AttatchedPhotoFileInfoByRequestList?.Select(i => i.ToDtoComplaintBoardFileType()!);
        var replyPhotoFileList =  self.AttatchedPhotoFileInfoByReplyList?.Select(i => i.ToDtoComplaintBoardFileType()!);
        
        // The date strings built above use "" for any time at or before UnixEpoch, mirroring the
        // epoch fallback used when parsing.
        return new ComplaintBoard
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
            ComplaintBoardId = self.ComplaintBoardId, 
            ComplaintBoardKey = self.ComplaintBoardKey,
            ComplaintItemType = self.ComplaintItemType,
            ComplaintStatus = self.ComplaintStatus, 
            UserSeqId = self.UserSeqId, 
            CompanyId = self.CompanyId,
            CompanyInfo = self.CompanyInfo?.ToDtoType(),
            ReqKey = self.ReqKey, 
            ReqContent = self.ReqContent, 
            ReqUserSeqId = self.ReqUserSeqId, 
            ReqDt = reqDtAttach, 
            ReplyKey =  self.ReplyKey,
            ReplyContent = self.ReplyContent, 
            ReplyUserSeqId = self.ReplyUserSeqId, 
            ReplyDt = replyDtAttach,
            ReqUserInfo = reqUserInfoDtoType, 
            ReplyUserInfo = replyUserInfoDtoType, 
            ReqComplaintBoardFileList = reqPhotoFileList,
            ReplyComplaintBoardFileList = replyPhotoFileList
        };
    }
    
    /// <summary>
    /// COMM(DTO)의 불편신고 확장 DTO를 불편신고 뷰모델로 변환하는 확장 메서드.
    /// </summary>
    /// <param name="self"><see cref="ComplaintBoardExtension"/> 유형의 불편신고</param>
    /// <returns>ComplaintItemDtoViewModel 클래스 타입의 항목</returns>
    /// <exception cref="ArgumentNullException"> self 인자가 null일 경우 예외</exception>
    public static ComplaintItemDtoViewModel? ToQuarelixBasicType(this ComplaintBoardExtension self)
    {
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        // 기본 정보
        _ = self.FromBaseDml();
        
        // The same blank-key rule as the base conversion applies, so an extension with no key
        // yields null.
        if (string.IsNullOrWhiteSpace(self.ComplaintBoardKey))
        {
            return null;
        }
        
        // Casting to ComplaintBoard makes overload resolution pick the base-type conversion
        // instead of calling this method again.
        var item = ((ComplaintBoard)self).ToQuarelixBasicType();

        _ = self.TargetInfo;
        
        // The aggregated fields are set only when the base conversion produced an item.
        if (item is not null)
        {
            // The display content exists only on the extension type, so it is layered onto the
            // already-mapped base view model.
            item.ReqContentAsAggregated = self.ReqContentDisplay;
            item.ReplyContentAsAggregated = self.ReplyContentDisplay;
        }
        

        return item;
    }
    
    /// <summary>
    /// 청원 ComplaintBoardExtension 객체를 수용가 총합 정보 뷰모델 클래스로 변환하는 확장 메서드
    /// </summary>
    /// <param name="self"> 청원 데이터 ComplaintBoardExtension 객체</param>
    /// <returns>수용가 총합 정보 뷰모델</returns>
    /// <exception cref="ArgumentNullException">TargetInfo가 null인 경우 예외</exception>
    public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicSuyonggaTotalInfoType(this ComplaintBoardExtension self)
    {
        // A missing TargetInfo throws ArgumentNullException named "targetInfo" before any
        // conversion. Because self is dereferenced here, a null self throws NullReferenceException
        // instead.
        if (self.TargetInfo is not { } targetInfo)
        {
            throw new ArgumentNullException(nameof(targetInfo));
        }

        // The total-info model comes from the target info first; the complaint view model is then
        // attached to it.
        var item = targetInfo.ToQuarelixBasicSuyonggaTotalInfoType();
        var itemWithComplaintBoard = self?.ToQuarelixBasicType();
        // Both complaint properties receive the same conversion result, which is null when the
        // board key is blank.
        item.ComplaintItem = itemWithComplaintBoard;
        item.ComplaintItemLoadaram = itemWithComplaintBoard;

        return item;
    }
}
