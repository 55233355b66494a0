using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// District code record: code, name and division, with audit fields.
    /// </summary>
    public class SiGunGuCodeItemInfo
    {
        /// <summary>
        /// [시군구 코드]
        /// </summary>
        public string? Code { get; set; }
        /// <summary>
        /// [시군구 명칭]
        /// </summary>

        public string? Name { get; set; }

        /// <summary>
        /// [사업부] 사업부 ID
        /// </summary>
        public int DivisionId { get; set; }

        // NODE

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
        /// Only code, name and division are printed.
        /// </summary>
        public override string ToString()
        {
            return $"Code: {Code} / Name: {Name} / DivisionId: {DivisionId}";
        }
    }
}
