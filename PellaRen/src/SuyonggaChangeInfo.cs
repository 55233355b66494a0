using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 수용가 변경 정보
    /// </summary>
    public class SuyonggaChangeInfo
    {
        /// <summary>
        /// 변경 타입
        /// </summary>
        public SuyonggaChangeType SuyonggaChangeType { get; set; }

        /// <summary>
        /// 변경된 항목
        /// </summary>
        public string ChangeInfo { get; set; }

        /// <summary>
        /// 수용가 변경 정보 생성자
        /// </summary>
        /// <param name="suyonggaChangeType"></param>
        /// <param name="changeInfo"></param>
        public SuyonggaChangeInfo(SuyonggaChangeType suyonggaChangeType, string changeInfo)
        {
            // The constructor is the only way this type gets values. The change info string is
            // stored as given, and null is not rejected.
            this.SuyonggaChangeType = suyonggaChangeType;
            this.ChangeInfo = changeInfo;
        }
    }
}
