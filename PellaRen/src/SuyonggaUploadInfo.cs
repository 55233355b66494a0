namespace PellaRen
{
    /// <summary>
    /// 수용가 업로드 모델
    /// </summary>
    public class SuyonggaUploadInfo
    {
        /// <summary>
        /// 시군구 코드
        /// </summary>
        public string? SiGunGuCode { get; set; }

        /// <summary>
        /// 수용가 관리 번호
        /// </summary>
        public string? SuyMngNo { get; set; }

        /// <summary>
        /// 사물번호
        /// </summary>
        public string? ThingNo { get; set; }

        /// <summary>
        /// 설비번호
        /// </summary>
        public string? SuJungNo { get; set; }

        /// <summary>
        /// 에러 메세지 내용
        /// </summary>
        public string? ErrorMsg { get; set; }
    }
}
