/*
 * Maps a Quarelix maintenance history view model back to the service DTO, the reverse of
 * ToQuarelixBasicType. Audit fields come from the ToBaseDml tuple, scalar fields are copied, dates
 * are formatted to strings, and nested user infos are converted with ToUserBasicDataDtoType.
 */
#pragma warning disable IDE0130 // 네임스페이스가 폴더 구조와 일치하지 않습니다.
using LanvoRix;
using PellaRen;

namespace NorveVio;


public static partial class DtoExtensions
{
  #region 검침기 유지보수 이력 (MC <-> HTTP)

  /// <summary>
  /// QuarelixBasic의 Type 타입을 Service Level DTO 타입으로 변경
  /// </summary>
  /// <param name="self"></param>
  /// <returns></returns>
  /// <exception cref="NullReferenceException"></exception>
  public static HisRmMaintenanceExtension ToDtoHisRmMaintenanceExtensionType(this HistoryByRmUnitMaintenanceDtoViewModel self)
  {
    // Null input raises NullReferenceException here, not the ArgumentNullException used in the
    // opposite direction.
    if (self == null)
      throw new NullReferenceException(nameof(self));

    var baseData = self.ToBaseDml();
    var reqDateTemp = self.ReqDate;
    // A date at or before UnixEpoch, the placeholder produced when parsing fails, becomes an empty
    // string. Later dates are written to the minute, so seconds are not carried.
    var reqDate = reqDateTemp <= DateTime.UnixEpoch ? "" : reqDateTemp.ToString("yyyyMMddHHmm");
    var approDateTemp = self.ApprovalDate;
    var approDate = approDateTemp <= DateTime.UnixEpoch ? "" : approDateTemp.ToString("yyyyMMddHHmm");

    // ToBaseDml returns a tuple of eight or more values, and the eighth sits in Rest, which is why
    // LastUpdateUserInfo reads Rest.Item1.
    var returnValue = new HisRmMaintenanceExtension() 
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
      RmMaintenanceId = self.RmMaintenanceId,
      RmMaintenanceKey = self.RmMaintenanceKey,
      TransferFlag = self.TransferFlag,
      TaskType = self.TaskType,
      TaskStatus = self.TaskStatus,
      TaskFailLog = self.TaskFailLog,
      OriSuyPkMain = self.OriSuyPkMain,
      TgtSuyPkMain = self.TgtSuyPkMain,
      OriRmUnitKey = self.OriRmUnitKey,
      TgtRmUnitKey = self.TgtRmUnitKey,
      ReqDt = reqDate,
      ReqUserSeqId = self.ReqUserSeqId,
      ReqNote = self.ReqNote,
      ApprovalDt = approDate,
      ApprovalUserSeqId = self.ApprovalUserSeqId,
      ApprovalNote = self.ApprovalNote,
      OriApprovalKey = self.OriApprovalKey,
      TgtApprovalKey = self.TgtApprovalKey,
      OriMaintenanceKey = self.OriMaintenanceKey,
      TgtMaintenanceKey = self.TgtMaintenanceKey,
      IsTransImg = self.IsTransImg,
      IsTransRm = self.IsTransRm,
      IsRestoreRm = self.IsRestoreRm,
      IsTransGumchim = self.IsTransGumchim,
      IsTransProject = self.IsTransProject,
      IsAutoApproval = self.IsAutoApproval,
      IsRmUnitRecall = self.IsRmUnitRecall,
      RecallLocation = self.RecallLocation,
      RecallLocationNote = self.RecallLocationNote,
      ReqUserInfo = self.ReqUserInfo?.ToUserBasicDataDtoType(),
      ApprovalUserInfo = self.ApprovalUserInfo?.ToUserBasicDataDtoType()
    };

    // The original target info objects held on each total-info view model are reused as they are,
    // not rebuilt, and stay null when the total info is null.
    returnValue.OriTargetInfo = self.OriginalSuyonggaTotalInfo?.OriginalTargetInfo;
    returnValue.TgtTargetInfo = self.TargetSuyonggaTotalInfo?.OriginalTargetInfo;

    return returnValue;
  }

  #endregion
}
