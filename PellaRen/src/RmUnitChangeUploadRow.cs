namespace PellaRen
{
    /// <summary>
    /// RM 유닛 교체 업로드 모델
    /// </summary>
    public class RmUnitChangeUploadRow
    {
        /// <summary>
        /// 교체 전 IMEI UUID
        /// </summary>
        public string OldImeiUuid { get; set; }

        /// <summary>
        /// 교체 후 IMEI UUID
        /// </summary>
        public string NewImeiUuid { get; set; }
    }
}
