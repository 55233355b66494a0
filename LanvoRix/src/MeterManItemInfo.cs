using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
    /// <summary>
    /// 검침원 정보
    /// </summary>
    public class MeterManItemInfo
    {
        /// <summary>
        /// Meter reader record with contact details and audit fields.
        /// </summary>
        public MeterManItemInfo()
        {
            
        }

        /// <summary>
        /// [검침원] 검침원 일련번호, 메인키
        /// </summary>
        public int MeterManId { get; set; }

        /// <summary>
        /// [검침원] 검침원 이름
        /// </summary>
        public string? MeterManDisplayName { get; set; }

        /// <summary>
        /// [검침원] 검침원 연락처
        /// </summary>
        [Phone]
        public string? MeterManContact { get; set; }


        /// <summary>
        /// [검침원] 검침원 설명
        /// </summary>
        public string? MeterManDesc { get; set; }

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
        public int SaveUserSequenceID
        {
            get; set;
        }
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
        /// Includes the contact number, so that number will appear in any log that prints this
        /// object.
        /// </summary>
        public override string ToString()
        {
            return $"MeterManId: {MeterManId} / MeterManDisplayName: {MeterManDisplayName} / MeterManContact: {MeterManContact} / MeterManDesc: {MeterManDesc}";
        }
    }
}
