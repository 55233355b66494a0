namespace LanvoRix
{
    /// <summary>
    /// [API Server -> 외부 단말 앱]
    /// 시스템 알람 요청
    /// 사용 가능성은 낮으나 알람 시간 조정이나 알람 동작 복구를 위해 만들 예정
    /// </summary>
    public class SystemAlaramRequestDtoMessage
    {
        /// <summary>
        /// No setup; the flag starts false and both codes start null.
        /// </summary>
        public SystemAlaramRequestDtoMessage()
        {
            
        }

        /// <summary>
        /// [계약종별] N/A
        /// </summary>
        public bool IsCommonAlarmQuery { get; set; }

        /// <summary>
        /// [계약종별] N/A
        /// </summary>
        public string? AuthenticationCode { get; set; }

        /// <summary>
        /// [계약종별] N/A
        /// </summary>
        public string? AuthenticationHardwareUniqueCode { get; set; }


        /// <summary>
        /// [계약종별] Single/Prepaid
        /// </summary>
        public ServerCode ServerCode { get; set; }
        /// <summary>
        /// [계약종별] Single/Prepaid
        /// </summary>
        public ProductCode ProductCode { get; set; }
    }
}
