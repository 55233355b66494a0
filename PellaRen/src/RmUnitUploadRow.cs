namespace PellaRen
{
    /// <summary>
    /// RM 유닛 업로드 모델
    /// </summary>
    public class RmUnitUploadRow
    {
        /// <summary>
        /// 제조번호
        /// </summary>
        public string? SerialNo { get; set; }

        /// <summary>
        /// 전화번호
        /// </summary>
        public string? Ctn {  get; set; }

        /// <summary>
        /// IMEI
        /// </summary>
        public string? ImeiUuid {  get; set; }

        /// <summary>
        /// 제조사(VENDOR) 코드
        /// </summary>
        public string? DeviceCompanyCode { get; set; }

        /// <summary>
        /// 통신자원 아이디 1
        /// </summary>
        public string? CommResId1 { get; set; }

        /// <summary>
        /// 통신자원 비밀번호 1
        /// </summary>
        public string? CommResPw1 { get; set; }

        /// <summary>
        /// 통신자원 키 1
        /// </summary>
        public string? CommResKey1 { get; set; }

        /// <summary>
        /// 통신자원 아이디 2
        /// </summary>
        public string? CommResId2 { get; set; }

        /// <summary>
        /// 통신자원 비밀번호 2
        /// </summary>
        public string? CommResPw2 { get; set; }

        /// <summary>
        /// 통신자원 키 2
        /// </summary>
        public string? CommResKey2 { get; set; }

        /// <summary>
        /// 로거 키
        /// </summary>
        public string? DeviceLoggerKey { get; set; }
    }
}
