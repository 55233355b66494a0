#pragma warning disable IDE0130 // 네임스페이스가 폴더 구조와 일치하지 않습니다.
using PellaRen;

namespace NorveVio;


public static partial class DtoExtensions
{
  #region 검침기 회수 이력 (MC <-> HTTP)

  /// <summary>
  /// Type DTO의 ViewModel을 Smart Metering DTO로 변경하는 extension
  /// </summary>
  /// <param name="self"></param>
  /// <returns></returns>
  /// <exception cref="NullReferenceException"></exception>
  public static HisRmUnitRecall ToDtoType(this HistoryByRmUnitRecallDtoViewModel self)
  {
    // Throws NullReferenceException on null input, as the other outbound conversions do.
    if (self == null)
      throw new NullReferenceException(nameof(self));

    var baseData = self.ToBaseDml();

    var returnValue = new HisRmUnitRecall()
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

      // 이력 객체에 해당하는 부분 데이터 처리
      RecallId = self.RecallId,
      RecallKey = self.RecallKey,
      RmUnitKey = self.RmUnitKey,
      RmMaintenanceKey = self.RmMaintenanceKey,
      RecallStatus = self.RecallStatus,
      UnconfirmedDate = self.UnconfirmedDate.ToString("yyyyMMddHHmmss"),
      ConfirmedDate = self.ConfirmedDate.ToString("yyyyMMddHHmmss"),
      RecallLocation = self.RecallLocation,
      RecallLocationNote = self.RecallLocationNote,
      Note = self.Note
    };

    return returnValue;
  }

  #endregion
}
