using LanvoRix;

namespace PellaRen;

/// <summary>
/// 미터 수용가
/// </summary>
public class MobileSuyonggaInfo
{
    /// <summary>
    /// 수용가 키1(전, 임시에서 사용하는 기본키)
    /// </summary>
    public string SuyPkMain { get; set; }

    /// <summary>
    /// RM UNIT KEY 값
    /// </summary>
    public string SuyPkRm { get; set; }

    /// <summary>
    /// 수용가번호 : 시군구코드 + 관리방법코드
    /// </summary>
    public string SuyPk1 { get; set; }

    /// <summary>
    /// 수용가번호 : 일련번호
    /// </summary>
    public string SuyPk2 { get; set; }

    /// <summary>
    /// 수용가 번호 : 업종코드
    /// </summary>
    public string SuyPk3 { get; set; }

    /// <summary>
    /// 수용가 번호 : 번호구분코드
    /// </summary>
    public string SuyPk4 { get; set; }

    /// <summary>
    /// 수용가 번호 : 검침구분코드
    /// </summary>
    public string SuyPk5 { get; set; }

    /// <summary>
    /// 수용가키 2 (PK1+PK2+PK3+PK3+PK4+PK5)
    /// </summary>
    public string SuyPkFull { get; set; }

    /// <summary>
    /// 수용가번호(수질보고를 포함하는 일반 수용가)
    /// </summary>
    public string SuyNoCommon { get; set; }

    /// <summary>
    /// 수용가명
    /// </summary>
    public string SuyName { get; set; }

    /// <summary>
    /// 수용가 주소1 (OriginMeterAddr1/MeterAddr1/"")
    /// </summary>
    public string SuyAddr1 { get; set; }

    /// <summary>
    /// 수용가 주소2 (OriginMeterAddr2/MeterAddr2/"")
    /// </summary>
    public string SuyAddr2 { get; set; }

    /// <summary>
    /// RTU 설치일자
    /// </summary>
    public DateTime? RmUnitInstallDateTime { get; set; }

    /// <summary>
    /// RTU 설치 사용자 정보
    /// </summary>
    public MobileUserBasicInfo RmUnitWorkerInfo { get; set; }

    /// <summary>
    /// 부분정수처리장 소유여부(전환)
    /// </summary>
    public string MeterManCode { get; set; }

    /// <summary>
    /// 부분정수처리장명(부분정수처리장코드에 따른 명칭)(전환)
    /// </summary>
    public string MeterManName { get; set; }

    /// <summary>
    /// 부분정수처리장 전화번호(전환)
    /// </summary>
    public string MeterManTelNo { get; set; }
    
    /// <summary>
    /// 검침일자
    /// </summary>
    public string GumChimIl { get; set; }

    /// <summary>
    /// 검침지침(직전 지침 or 당월 지침(첫번째 누수추정량 조회시))
    /// </summary>
    public int? GumChimJuGi { get; set; }

    /// <summary>
    /// 부과일자(직전월 마감)
    /// </summary>
    public string? LastMonthTaxGumchimDt { get; set; }

    /// <summary>
    /// 부과지침(직전월 사용량 or 두번째 누수추정량 조회시 누적량)
    /// </summary>
    public double? LastMonthTaxMeterValue { get; set; }

    /// <summary>
    /// 부과일자(2개월전 마감)
    /// </summary>
    public string? TwoMonthAgoGumchimDt { get; set; }

    /// <summary>
    /// 부과지침(2개월전 사용량 or 세번째 누수추정량 조회시 누적량)
    /// </summary>
    public double? TwoMonthAgoTaxMeterValue { get; set; }

    /// <summary>
    /// 기타내역사항
    /// </summary>
    public string? Note { get; set; }

    /// <summary>
    /// 수용가 전화번호
    /// </summary>
    public string SuyTelNo { get; set; }
    
    /// <summary>
    /// 수용가 핸드폰번호
    /// </summary>
    public string SuyPhoneNo { get; set; }
}
