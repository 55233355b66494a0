namespace PellaRen
{
    /// <summary>
    /// RM 유닛작업 작업자별 현황
    /// </summary>
    public class RmJobWorkerStatusInfo : BaseModel
    {
        #region 프로퍼티
        /// <summary>
        /// 작업자 정보
        /// </summary>
        public UserInfo WorkerInfo { get; set; }

        /// <summary>
        /// 미완료
        /// </summary>
        public int InCompleteCnt { get; set; }

        /// <summary>
        /// 미처리
        /// </summary>
        public int UnProcessedCnt { get; set; }
        #endregion
    }
}
