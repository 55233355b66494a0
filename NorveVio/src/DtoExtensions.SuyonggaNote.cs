#pragma warning disable IDE0130 // 네임스페이스가 폴더 구조와 일치하지 않습니다.
using LanvoRix;
using FensaTia;
using PellaRen;
using System.Collections.ObjectModel;

namespace NorveVio;


public static partial class DtoExtensions
{
  #region 수용가 메모 (HTTP <-> MC)

  /// <summary>
  /// 수용가 메모 Extension 타입을 Quarelix 기본 타입으로 변환한다.
  /// </summary>
  /// <param name="self"></param>
  /// <returns></returns>
  /// <exception cref="ArgumentNullException"></exception>
  public static SuyonggaMemoDtoViewModel? ToQuarelixBasicType(this SuyonggaNote self)
  {
    // Null input throws; a blank memo key returns null so the memo is treated as absent.
    if (self == null)
      throw new ArgumentNullException(nameof(self));

    if (string.IsNullOrWhiteSpace(self.SuyNoteKey))
      return null;

    // 상속 베이스 객체에서 공통부분 Service Base에 해당하는 데이터를 받아온다.
    var baseClass = self.FromBaseDml();
    // Always a non-null collection, so an empty file list gives an empty list, never null.
    var attatchedPhotoFileInfoList = new ObservableCollection<FileInfoViewModel>();
    if (!self.SuyonggaNoteFileList.IsNullOrEmpty())
    {
      foreach (var item in self.SuyonggaNoteFileList)
      {
        // Null entries in the server list are skipped rather than converted.
        if (item != null)
        {
          var tgt = item.ToQuarelixBasicType();
          // Each attachment is tagged with the memo key so the file can be traced back to this
          // memo.
          tgt.CustomKey = self.SuyNoteKey;
          attatchedPhotoFileInfoList.Add(tgt);
        }
      }
    }

    var tempSummaryList = new ObservableCollection<FileInfoViewModel>();
    // The thumbnail source converts to a sequence; null or empty results leave the preview list
    // empty.
    if (self.SuyonggaNoteThumb != null)
    {
      var tgt = self.SuyonggaNoteThumb.ToQuarelixBasicType();
      if (!tgt.IsNullOrEmpty())
      {
        foreach (var item in tgt)
        {
          if (item != null)
          {
            // Thumbnails get the same memo key as the full-size attachments.
            item.CustomKey = self.SuyNoteKey;
            tempSummaryList.Add(item);
          }
        }
      }
    }

    // Only previews and attachments are carried; the memo count is set by the extension overload.
    var returnValue = new SuyonggaMemoDtoViewModel()
    {
      // 상속 베이스 객체에서 공통부분 Service Base에 해당하는 데이터를 받아온다.
      SaveTime = baseClass.SaveTime,
      SaveUserID = baseClass.SaveUserID,
      SaveUserSequenceID = baseClass.SaveUserSequenceID,
      SaveUserInfo = baseClass.SaveUserInfo,
      ModifyTime = baseClass.ModifyTime,
      ModifyUserID = baseClass.ModifyUserID,
      ModifyUserSequenceID = baseClass.ModifyUserSequenceID,
      ModifyUserInfo = baseClass.ModifyUserInfo,

      // 수용가 메모 객체에 해당하는 부분 데이터 처리
      SuyPkMain = self.SuyPkMain,
      SuyNoteId = self.SuyNoteId,
      SuyNoteKey = self.SuyNoteKey,
      Note = self.Note,

      // 수용가 메모 썸네일 이미지
      AttatchedPhotoFileInfoPreviewList = tempSummaryList,

      // 수용가 메모 첨부파일 목록
      AttatchedPhotoFileInfoList = attatchedPhotoFileInfoList,

      IsValidSuyonggaMemo = true,
    };

    return returnValue;
  }

  #endregion

  #region 수용가 메모 (MC <-> HTTP)

  /// <summary>
  /// QuarelixBasic의 Type 타입을 Service Leven DTO 타입으로 변경 
  /// </summary>
  /// <param name="self"></param>
  /// <returns></returns>
  /// <exception cref="NullReferenceException"></exception>
  public static SuyonggaNote ToDtoType(this SuyonggaMemoDtoViewModel self)
  {
    if (self == null)
      throw new NullReferenceException(nameof(self));

    var baseData = self.ToBaseDml();

    var returnValue = new SuyonggaNote()
    {
      // 베이스 DML Insert
      RegisterDt = baseData.Item1,
      RegisterUser = baseData.Item2,
      RegisterUserSeqId = baseData.Item3,

      // 베이스 DML
      LastUpdateDt = baseData.Item4,
      LastUpdateUser = baseData.Item5,
      LastUpdateUserSeqId = baseData.Item6,

      // 베이스 DML Select
      RegisterUserInfo = baseData.Item7,
      LastUpdateUserInfo = baseData.Rest.Item1,

      // 수용가 메모 객체에 해당하는 부분 데이터 처리
      SuyPkMain = self.SuyPkMain,
      SuyNoteId = self.SuyNoteId,
      SuyNoteKey = self.SuyNoteKey,
      Note = self.Note,
      SuyonggaNoteFileList = self.AttatchedPhotoFileInfoList?.Select(i => i.ToDtoSuyonggaNoteFileType())
    };

    return returnValue;
  }

  #endregion

}
