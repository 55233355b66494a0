/*
 * Converts a meter maintenance history record into its Quarelix view model. Audit fields come from
 * FromBaseDml, scalar fields are copied one to one, and the two timestamp strings are parsed into
 * DateTime. Nested user and total-info objects are converted by their own extension methods.
 * ToDtoHisRmMaintenanceExtensionType does the opposite mapping, and it turns the UnixEpoch value
 * used here for a missing date back into an empty string.
 */
#pragma warning disable IDE0130 // 네임스페이스가 폴더 구조와 일치하지 않습니다.
using LanvoRix;
using PellaRen;

namespace NorveVio;


public static partial class DtoExtensions
{
  #region 검침기 유지보수 이력 (HTTP <-> MC)

  /// <summary>
  /// 검침기 유지보수 이력 Extension 타입을 Quarelix 기본 타입으로 변환한다.
  /// </summary>
  /// <param name="self"></param>
  /// <returns></returns>
  /// <exception cref="ArgumentNullException"></exception>
  public static HistoryByRmUnitMaintenanceDtoViewModel? ToQuarelixBasicType(this HisRmMaintenanceExtension self)
  {
    // A null receiver throws, but a record with a blank key counts as absent and yields null, so
    // callers must handle both outcomes.
    if (self == null)
      throw new ArgumentNullException(nameof(self));

    if (string.IsNullOrWhiteSpace(self.RmMaintenanceKey))
      return null;

    var baseClass = self.FromBaseDml();
    // TryParseExtractWithFormat expects the 14-digit pattern, and when it yields null the date
    // falls back to UnixEpoch. For example, an empty ReqDt becomes UnixEpoch here and is written
    // back as an empty string by the reverse mapping.
    var reqDtTemp = self.ReqDt.TryParseExtractWithFormat("yyyyMMddHHmmss");
    var reqDt = reqDtTemp != null ? reqDtTemp.Value : DateTime.UnixEpoch;
    var approDtTemp = self.ApprovalDt.TryParseExtractWithFormat("yyyyMMddHHmmss");
    var approDt = approDtTemp != null ? approDtTemp.Value : DateTime.UnixEpoch;

    // Each nested user info stays null when the source user info is null.
    var returnValue = new HistoryByRmUnitMaintenanceDtoViewModel()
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
      ReqDate = reqDt,
      ReqUserSeqId = self.ReqUserSeqId,
      ReqNote = self.ReqNote,
      ApprovalDate = approDt,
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
      ReqUserInfo = self.ReqUserInfo?.ToQuarelixBasicType(),
      ApprovalUserInfo = self.ApprovalUserInfo?.ToQuarelixBasicType()
    };

    var oriTargetInfoTemp = self.OriTargetInfo;
    var tgtTargetInfo = self.TgtTargetInfo;
    // The null-conditional calls leave each total-info property null when the record has no origin
    // or target info.
    returnValue.OriginalSuyonggaTotalInfo = oriTargetInfoTemp?.ToQuarelixBasicSuyonggaTotalInfoType();
    returnValue.TargetSuyonggaTotalInfo = tgtTargetInfo?.ToQuarelixBasicSuyonggaTotalInfoType();

    return returnValue;
  }

  #endregion
}
