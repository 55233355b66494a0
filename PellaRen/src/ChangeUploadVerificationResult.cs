namespace PellaRen;

/// <summary>
/// Counts from checking an uploaded change list, one count per error kind plus the number that
/// passed.
/// </summary>
public class ChangeUploadVerificationResult
{
    /// <summary>
    /// 리스트 검증오류 갯수.
    /// <para>중복 등록된 리스트 갯수. </para>
    /// <para>- 변경일시 기준으로 H01 ->(H02) -> H03 순서 발생된 고유번호.</para>
    /// <para>- 작업년월일시분초 로 고유번호 검증이며,</para>
    /// <para>- H01, H03 모두 등록된 데이터 고유번호는 검증불가.</para>
    /// <para>- Http.Head 'USER_ID' 기준 1:N 구조 검증.</para>
    /// </summary>
    public int DuplicateListCount { get; set; }
    /// <summary>
    /// 자산이 없는 고유번호 등록 갯수.
    /// <para>프로젝트 현장 104 확정자산 에 없는 고유번호</para>
    /// <para>-  Http.Head 'USER_ID' 기준 1:N 구조 검증.</para>
    /// </summary>
    public int NotAssetCount { get; set; }
    /// <summary>
    /// 미사용 원격검침유닛 이 등록된 갯수
    /// <para>- 자산과 원격ID TAG ID       H01 에만 등록 가능</para>
    /// <para>- 자산과 단말기 IMEI       H03 에만 등록 가능</para>
    /// <para>- Http.Head 'USER_ID' 기준 1:N 구조 검증.</para>
    /// </summary>
    public int UnusedDeviceCount { get; set; }
    /// <summary>
    /// 불용 또는 철거에 등록된 원격검침유닛 또는 단말기 갯수
    /// <para>- 자산과 원격ID TAG ID       H01 에만 등록 가능</para>
    /// <para>- 자산과 단말기 IMEI       H03 에만 등록 가능</para>
    /// <para>- Http.Head 'USER_ID' 기준 1:N 구조 검증.</para>
    /// </summary>
    public int DisposedOrTerminatedDeviceCount { get; set; }
    /// <summary>
    /// 기타 오류
    /// <para>작업자ID가 등록되지 않은 경우</para>
    /// <para>의뢰자ID가 등록되지 않은 경우</para>
    /// <para>검침일자나 프로젝트ID 값이 유효하지 않은 경우 등</para>
    /// </summary>
    public int OtherErrorsCount { get; set; }
    /// <summary>
    /// 검증 성공 갯수
    /// </summary>
    public int VerificationSuccessCount { get; set; }
}
