using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// Region code record: a code and name with its parent code, division and audit fields.
    /// </summary>
    public class LocGovCodeItemInfo
    {
        /// <summary>
        /// [읍면동 코드] 자신의 상위 코드
        /// </summary>
        public string? UpLogGovCode { get; set; }

        public string? UpLogGovName { get; set; }


        /// <summary>
        /// [읍면동 코드]
        /// </summary>

        public string? LogGovCode { get; set; }
        /// <summary>
        /// [읍면동 명칭]
        /// </summary>

        public string? LogGovName { get; set; }

        /// <summary>
        /// [사업부] 사업부 ID
        /// </summary>
        public int DivisionId { get; set; }

        /// <summary>
        /// [정보] 저장시간
        /// </summary>
        public DateTime SaveTime { get; set; }

        /// <summary>
        /// [정보] 저장사용자
        /// </summary>
        public string? SaveUserID { get; set; }

        /// <summary>
        /// [정보] 저장사용자 일련번호
        /// </summary>
        public int SaveUserSequenceID { get; set; }

        /// <summary>
        /// [정보] 변경시간
        /// </summary>
        public DateTime ModifyTime { get; set; }

        /// <summary>
        /// [정보] 변경사용자
        /// </summary>
        public string? ModifyUserID { get; set; }

        /// <summary>
        /// [정보] 변경사용자 일련번호
        /// </summary>
        public int ModifyUserSequenceID { get; set; }

        /// <summary>
        /// Leaves out the audit fields so log lines stay short.
        /// </summary>
        public override string ToString()
        {
            return $"UpLogGovCode: {UpLogGovCode} / UpLogGovName: {UpLogGovName} / LogGovCode: {LogGovCode} / LogGovName: {LogGovName} / DivisionId: {DivisionId}";
        }
    }
}
