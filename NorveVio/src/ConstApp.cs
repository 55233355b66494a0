/*
 * Holds the application's compile-time constants: WPF pack URIs and root-relative folder paths for
 * bundled images, alarm-statistics category labels, frozen column counts per site, and parameter
 * keys for device aging years. Nothing here runs or holds state. Every member is a const, so C#
 * copies each value into the code that reads it at compile time, and a changed value reaches
 * another assembly only after that assembly is rebuilt. Most image paths come in pairs: a folder
 * string and a pack URI to one file inside that folder.
 */
using FensaTia;

using CommunityToolkit.Mvvm.Messaging;

using System.Windows.Threading;


namespace NorveVio;

/// <summary>
/// Being static and holding only consts, the class cannot be instantiated; callers read values
/// directly as ConstApp.kName.
/// </summary>
public static class ConstApp
{
    #region 1. 공통

    public const string kReleaseInfoAppAddress = "wiki/external/ZWFhNDcwY2M3MzliNDc2NGJmZTFlNjJkYjRlMjg3YTk";

    public const string kBrandLogoDefaultFileName = "pack://application:,,,/Assets/Images/LogoBrand.png";
    public const string kProductLogoDefaultFileName = "pack://application:,,,/Assets/Images/LogoProduct.png";
    /// <summary>
    /// The customer logo has an empty placeholder as its default and a separate demo image, which
    /// the test photo constant further down also points to.
    /// </summary>
    public const string kCustomerLogoDefaultFileName = "pack://application:,,,/Assets/Images/LogoCustomerEmpty.png";
    public const string kCustomerLogoDemoFileName = "pack://application:,,,/Assets/Images/DemoLogo.png";
    #endregion


    #region 2. 상수 - bas_code 테이블의 pcode 값과 동일

    /// <summary>
    /// 알림현황 집계 분류, bas_code.pcode=AmAlarmStat 값과 동일해야함
    /// </summary>
    public const string kNotiAlarmStatKeyForSystemNoti = "시스템알림";
    /// <summary>
    /// Each key is the literal category label text. The constant names can change freely, but the
    /// strings must stay character-for-character identical to the stored codes.
    /// </summary>
    public const string kNotiAlarmStatKeyForJobRequest = "업무요청";
    public const string kNotiAlarmStatKeyForAfterServiceRequest = "AS요청";
    public const string kNotiAlarmStatKeyForCommDown = "통신급락";
    public const string kNotiAlarmStatKeyForOperationAbnormal = "운영이상";
    public const string kNotiAlarmStatKeyForLeakageAssumption = "누수추정";

    #endregion


    #region 3. Frozen 컬럼 개수 - 사업장별(이 전부가 아님, 계속 추가됨)

    /// <summary>
    /// 인천 keeps 6 frozen columns while every other site listed here keeps 8. A site that is not in
    /// this list has no constant, and one must be added for it.
    /// </summary>
    public const int kFrozenColumnCountBy인천 = 6;

    public const int kFrozenColumnCountBy부천 = 8;

    public const int kFrozenColumnCountBy시흥 = 8;

    public const int kFrozenColumnCountBy고양 = 8;

    public const int kFrozenColumnCountBy구리 = 8;

    public const int kFrozenColumnCountBy충주 = 8;

    public const int kFrozenColumnCountBy담양 = 8;
    #endregion


    #region 4. 기기별 작업사진예시 폴더 정보

    public const string kPhotoExampleFolderByRemoteUnitInstallNewAsDone = "/Assets/Images/작업사진예시/원격단말기/신규설치/설치완료";
    public const string kPhotoExampleFolderByRemoteUnitInstallNewAsHold = "/Assets/Images/작업사진예시/원격단말기/신규설치/설치보류";
    public const string kPhotoExampleFolderByRemoteUnitInstallReplaceAsDone = "/Assets/Images/작업사진예시/원격단말기/교체설치/설치완료";
    public const string kPhotoExampleFolderByRemoteUnitInstallReplaceAsHold = "/Assets/Images/작업사진예시/원격단말기/교체설치/설치보류";
    /// <summary>
    /// The info-change folder has no done or hold split.
    /// </summary>
    public const string kPhotoExampleFolderByRemoteUnitEditInfo = "/Assets/Images/작업사진예시/원격단말기/정보변경";

    public const string kPhotoExampleByRemoteUnitInstallNewAsDoneTest = "pack://application:,,,/Assets/Images/DemoLogo.png";
    public const string kPhotoExampleByRemoteUnitInstallNewAsDone = "pack://application:,,,/Assets/Images/작업사진예시/원격단말기/신규설치/설치완료/원격단말기설치완료.png";
    public const string kPhotoExampleByRemoteUnitInstallNewAsHold = "pack://application:,,,/Assets/Images/작업사진예시/원격단말기/신규설치/설치보류/설치보류.png";
    public const string kPhotoExampleByRemoteUnitInstallReplaceAsDone = "pack://application:,,,/Assets/Images/작업사진예시/원격단말기/교체설치/설치완료/원격단말기설치완료.png";
    public const string kPhotoExampleByRemoteUnitInstallReplaceAsHold = "pack://application:,,,/Assets/Images/작업사진예시/원격단말기/교체설치/설치보류/설치보류.png";

    /// <summary>
    /// Meter units add a shut-off pair, for done and unavailable, that remote units do not have.
    /// </summary>
    public const string kPhotoExampleFolderByMeterUnitInstallNewAsDone = "/Assets/Images/작업사진예시/계량기/신규설치/설치완료";
    public const string kPhotoExampleFolderByMeterUnitInstallNewAsHold = "/Assets/Images/작업사진예시/계량기/신규설치/설치보류";
    public const string kPhotoExampleFolderByMeterUnitInstallReplaceAsDone = "/Assets/Images/작업사진예시/계량기/교체설치/설치완료";
    public const string kPhotoExampleFolderByMeterUnitInstallReplaceAsHold = "/Assets/Images/작업사진예시/계량기/교체설치/설치보류";
    public const string kPhotoExampleFolderByMeterUnitShutOffAsDone = "/Assets/Images/작업사진예시/계량기/폐전/완료";
    public const string kPhotoExampleFolderByMeterUnitShutOffAsUnavailable = "/Assets/Images/작업사진예시/계량기/폐전/작업불가";
    public const string kPhotoExampleFolderByMeterUnitEditInfo = "/Assets/Images/작업사진예시/계량기/정보변경";

    public const string kPhotoExampleByMeterUnitInstallNewAsDone = "pack://application:,,,/Assets/Images/작업사진예시/계량기/신규설치/설치완료/계량기설치완료.png";
    public const string kPhotoExampleByMeterUnitInstallNewAsHold = "pack://application:,,,/Assets/Images/작업사진예시/계량기/신규설치/설치보류/설치보류.png";
    public const string kPhotoExampleByMeterUnitInstallReplaceAsDone = "pack://application:,,,/Assets/Images/작업사진예시/계량기/교체설치/설치완료/계량기교체설치및폐전완료.png";
    public const string kPhotoExampleByMeterUnitInstallReplaceAsHold = "pack://application:,,,/Assets/Images/작업사진예시/계량기/교체설치/설치보류/설치보류.png";
    public const string kPhotoExampleByMeterUnitShutOffAsDone = "pack://application:,,,/Assets/Images/작업사진예시/계량기/폐전/완료/폐전완료.png";
    public const string kPhotoExampleByMeterUnitShutOffAsUnavailable = "pack://application:,,,/Assets/Images/작업사진예시/계량기/폐전/작업불가/계량기교체설치작업불가.png";
    public const string kPhotoExampleByMeterUnitEditInfo = "pack://application:,,,/Assets/Images/작업사진예시/계량기/정보변경";
    #endregion


    #region 5. 결선리셋 방법 - 대시보드
    public const string kPhotoExampleFileByWiringAndReset = "결선리셋방법예시.png";

    /// <summary>
    /// There is one folder per name suffix. A new entry needs both a folder constant and a file
    /// constant with the same suffix.
    /// </summary>
    public const string kPhotoExampleFolderByWiringAndReset_가암테크 = "/Assets/Images/결선리셋방법예시/가암테크";
    public const string kPhotoExampleFolderByWiringAndReset_두리장애인복지회 = "/Assets/Images/결선리셋방법예시/두리장애인복지회";
    public const string kPhotoExampleFolderByWiringAndReset_레오테크 = "/Assets/Images/결선리셋방법예시/레오테크";
    public const string kPhotoExampleFolderByWiringAndReset_아이에스테크놀로지 = "/Assets/Images/결선리셋방법예시/아이에스테크놀로지";
    public const string kPhotoExampleFolderByWiringAndReset_엔티모아 = "/Assets/Images/결선리셋방법예시/엔티모아";
    public const string kPhotoExampleFolderByWiringAndReset_유비콤 = "/Assets/Images/결선리셋방법예시/유비콤";
    public const string kPhotoExampleFolderByWiringAndReset_케이스마트피아 = "/Assets/Images/결선리셋방법예시/케이스마트피아";
    public const string kPhotoExampleFolderByWiringAndReset_프리스타일테크놀로지 = "/Assets/Images/결선리셋방법예시/프리스타일테크놀로지";
    public const string kPhotoExampleFolderByWiringAndReset_하이텍이피씨 = "/Assets/Images/결선리셋방법예시/하이텍이피씨";
    public const string kPhotoExampleFolderByWiringAndReset_한진테크 = "/Assets/Images/결선리셋방법예시/한진테크";

    public const string kPhotoExampleFileByWiringAndReset_가암테크 = "pack://application:,,,/Assets/Images/결선리셋방법예시/가암테크/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_두리장애인복지회 = "pack://application:,,,/Assets/Images/결선리셋방법예시/두리장애인복지회/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_레오테크 = "pack://application:,,,/Assets/Images/결선리셋방법예시/레오테크/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_아이에스테크놀로지 = "pack://application:,,,/Assets/Images/결선리셋방법예시/아이에스테크놀로지/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_엔티모아 = "pack://application:,,,/Assets/Images/결선리셋방법예시/엔티모아/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_유비콤 = "pack://application:,,,/Assets/Images/결선리셋방법예시/유비콤/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_케이스마트피아 = "pack://application:,,,/Assets/Images/결선리셋방법예시/케이스마트피아/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_프리스타일테크놀로지 = "pack://application:,,,/Assets/Images/결선리셋방법예시/프리스타일테크놀로지/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_하이텍이피씨 = "pack://application:,,,/Assets/Images/결선리셋방법예시/하이텍이피씨/결선리셋방법예시.png";
    public const string kPhotoExampleFileByWiringAndReset_한진테크 = "pack://application:,,,/Assets/Images/결선리셋방법예시/한진테크/결선리셋방법예시.png";
    #endregion


    #region 6. 대체단말기 노후도 기준년(파라미터 설정에서 사용)

    /// <summary>
    /// Each key's string equals its identifier without the leading k, with one key for remote units
    /// (RM) and one for meters.
    /// </summary>
    public const string kRM_DEFECT_EXPIRATION_YEAR = "RM_DEFECT_EXPIRATION_YEAR";
    public const string kMETER_DEFECT_EXPIRATION_YEAR = "METER_DEFECT_EXPIRATION_YEAR";
    #endregion
}
