#pragma warning disable IDE0130 // 네임스페이스가 폴더 구조와 일치하지 않습니다.
using LanvoRix;
using PellaRen;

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
  public static SuyonggaMemoDtoViewModel? ToQuarelixBasicType(this SuyonggaNoteExtension self)
  {
    // Null input is a caller error here, unlike the total-info conversion which returns null for
    // null.
    if (self == null)
      throw new ArgumentNullException(nameof(self));

    // A memo without a key is treated as absent, so callers get null rather than an empty memo.
    if (string.IsNullOrWhiteSpace(self.SuyNoteKey))
      return null;

    // 상속 베이스 객체에서 공통부분 Service Base에 해당하는 데이터를 받아온다.

    var baseClass = self.FromBaseDml();

    // Warning :: Extension을 받기 위해 Model Common Communication Smart Metering 네이티브 받는 부분 (필요 두차례 탐색하므로)
    var sub = self as SuyonggaNote;
    if (self == null)
      throw new ArgumentNullException("suyonggaNote");

    // Resolves to the SuyonggaNote overload, which builds the photo and thumbnail lists; only the
    // memo count is added on top.
    var tgt = sub.ToQuarelixBasicType();
    // The base conversion returns null for a blank key, so the count is set only when a memo was
    // produced.
    if (tgt != null)
      tgt.SuyonggaMemoCount = self.SuyonggaNoteCnt;

    return tgt;
  }

  #endregion


  #region 수용가 메모 (MC -> Page)

  /// <summary>
  /// 수용가 토탈 정보 (SuyonggaTotalInfo) 일부 Extension Data를 Quarelix 정보 데이터로 변환 한다.
  /// </summary>
  /// <param name="self"></param>
  /// <returns></returns>
  /// <exception cref="ArgumentNullException"></exception>
  public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicSuyonggaTotalInfoType(this SuyonggaNoteExtension? self)
  {
    // Null input yields null instead of throwing, so callers can pass an optional extension
    // straight through.
    if (self == null)
      return null;  // Exception을 throw 하지 않음

    var tgtTargetInfo = self.TargetInfo;
    // A memo extension without target info is a hard error, unlike a missing customer info which
    // returns null.
    if (tgtTargetInfo == null)
      throw new ArgumentNullException("targetInfo");

    var returnValue = tgtTargetInfo.ToQuarelixBasicSuyonggaTotalInfoType();

    // No customer info means there is nothing to attach the memo history to, so the whole result
    // is dropped.
    if (returnValue.SuyonggaInfo == null)
      return null;      // Exception을 throw 하지 않음

    // May be null when the memo key is blank; the customer info then carries no memo history.
    var tgtExtension = self.ToQuarelixBasicType();
    returnValue.SuyonggaInfo.SuyonggaMemoAsHistory = tgtExtension;

    return returnValue;
  }

  #endregion
}
