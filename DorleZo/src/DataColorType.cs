namespace DorleZo;


/// <summary>
/// Color keys for data categories; each member maps to a state shown in grids, charts and maps.
/// </summary>
public enum DataColorType
{
    Default, // 기본(공백)
    RegisterCount, // 등록건수
    RegisterFaucet, // 등록전수
    Contract, // 계약
    Print, // 명세서 출력 완료
    ProjectTarget, // 사업-사업 대상
    DonutProjectTarget, // 사업-도넛
    /// <summary>
    /// Kept as a member even though it is held back, so removing it would shift the numeric values
    /// of every later member.
    /// </summary>
    InActive, // 사업-미사용... 지도 등에서 비활성화 하는... 회색? ... 기존 상수값에서는 이코드가 없음... 예제코드와 같이 그냥 보류처리함
    ProjectNonTarget, // 사업-사업 비대상
    DonutProjectNonTarget, // 사업-도넛 비대상
    NoPrint, // 미출력
    Install, // 설치 완료
    InstallWaitingReplacement, // 설치 완료-교체대기
    InstallScheculed, // 설치 대상일정
    InstallAvailable, // 설치 대기
    InstallHold,  // 설치 보류
    InstallDoing, // 설치 진행
    InstallDone, // 설치 완료
    InstallDoneAndCheck, // 설치 완료 및 점검
    RmUnitSpare, // 단말기-여분
    RmUnitSpareRecall, // 단말기-여분-회수
    RmUnitHold, // 단말기-보류
    RmUnitOperation, // 단말기-운영
    RmUnitCloseOut, // 단말기-종결 처리
    RmUnitCloseLoss, // 단말기-종결(분실)
    RmUnitDispose, // 단말기-폐기
    RmUnitCancel, // 단말기-교체 신청취소
    RateReceive, // 수신율
    RateMeter, // 계량율
    RateCommunication, // 통신율
    DisposeDataExportComplete, //검침 출력 완료
    DisposeDataExportNotComplete, //검침 출력 미완료
    CannotSend,  //발송불가 등록건 or 발송불가 등록전
    /// <summary>
    /// These members mix Korean text into identifiers, so any code that refers to them must use the
    /// exact names.
    /// </summary>
    AsStatus_처리중, //기사AS현황
    AsStatus_처리불가, 
    MngRst_완료, //이력조회
    MngRst_작업불가,
    SmallMeter = 101, // 소구경
    LargeMeter = 100, // 대구경
}
