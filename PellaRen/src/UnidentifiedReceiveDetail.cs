using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 미확인 수신 세부 정보 모델
    /// </summary>
    public class UnidentifiedReceiveDetail
    {
        /// <summary>
        /// 순서 시퀀스
        /// </summary>
        [Column("Sequence")]
        public int Sequence {  get; set; }

        /// <summary>
        /// 수신 일시
        /// </summary>
        [Column("RCV_DT")]
        public string ReceiveDateTime {get; set;}

        /// <summary>
        /// RM 유닛 키
        /// </summary>
        [Column("RM_UNIT_KEY")]
        public string RmUnitKey { get; set; }
    }
}
