/*
 * Converts a meter recall history record into its Quarelix view model. It copies the audit fields
 * from FromBaseDml, copies the recall fields one to one, and parses the two date strings into
 * DateTime.
 */
#pragma warning disable IDE0130 // 네임스페이스가 폴더 구조와 일치하지 않습니다.
using LanvoRix;
using PellaRen;

namespace NorveVio;


public static partial class DtoExtensions
{
  #region 검침기 회수 이력 (HTTP <-> MC)

  /// <summary>
  /// 검침기 회수 이력 Extension 타입을 Quarelix 기본 타입으로 변환한다.
  /// </summary>
  /// <param name="self"></param>
  /// <returns></returns>
  /// <exception cref="ArgumentNullException"></exception>
  public static HistoryByRmUnitRecallDtoViewModel ToQuarelixBasicType(this HisRmUnitRecall self)
  {
    // Unlike the maintenance conversion, there is no blank-key check, so the result is never null.
    if (self == null)
      throw new ArgumentNullException(nameof(self));

    var baseClass = self.FromBaseDml(); 
    #region 미확인, 확인 일시

    // A null or unparsable date string falls back to UnixEpoch. The reverse ToDtoType formats it
    // with the same 14-digit pattern and no epoch check, so a missing date comes back as formatted
    // epoch text rather than an empty string.
    var unconfirmedDateTemp = self.UnconfirmedDate?.TryParseExtractWithFormat("yyyyMMddHHmmss");
    var unconfirmedDate = unconfirmedDateTemp != null ? unconfirmedDateTemp.Value : DateTime.UnixEpoch;
    var confirmedDateTemp = self.ConfirmedDate?.TryParseExtractWithFormat("yyyyMMddHHmmss");
    var confirmedDate = confirmedDateTemp != null ? confirmedDateTemp.Value : DateTime.UnixEpoch;

    #endregion

    var returnValue = new HistoryByRmUnitRecallDtoViewModel()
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

      // 이력 객체에 해당하는 부분 데이터 처리
      RecallId = self.RecallId,
      RecallKey = self.RecallKey,
      RmUnitKey = self.RmUnitKey,
      RmMaintenanceKey = self.RmMaintenanceKey,
      RecallStatus = self.RecallStatus,
      UnconfirmedDate = unconfirmedDate,
      ConfirmedDate = confirmedDate,
      RecallLocation = self.RecallLocation,
      RecallLocationNote = self.RecallLocationNote,
      Note = self.Note
    };

    return returnValue;
  }

  #endregion
}
