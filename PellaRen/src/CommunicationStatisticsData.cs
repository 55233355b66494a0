using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// Communication statistics for one month, day or hour bucket.
    /// </summary>
    public class CommunicationStatisticsData
    {

        [Column("BASE_MONTH")]
        public string? BaseMonth { get; set; }

        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }

        [Column("BASE_HOUR")]
        public string? BaseHour { get; set; }

        /// <summary>
        /// H.E 성공 ,  비정상 사용 
        /// </summary>
        [Column("TotalOperationCount")]
        public int TotalOperationCount { get; set; }

        /// <summary>
        /// (H.E 성공 ) 정상수신 성공횟수
        /// </summary>
        [Column("ReceiveSuccessCount")]
        public int ReceiveSuccessCount { get; set; }

        /// <summary>
        /// Backing value used only when TotalOperationCount is 0. A positive total always makes the
        /// getter compute the rate.
        /// </summary>
        private double _receiveSuccessRate = 0;

        /// <summary>
        /// (H.E 성공 ) 정상수신율 %
        /// </summary>
        public double ReceiveSuccessRate
        {
            get
            {
                if (TotalOperationCount > 0)
                {
                    // Rounded to one decimal place. For example, 37 successes out of 40 operations
                    // gives 92.5.
                    return Math.Round((ReceiveSuccessCount / (double)TotalOperationCount) * 100, 1);
                }
                // With no operations, whatever value was last set is returned, and 0 if none was
                // set.
                return _receiveSuccessRate;
            }
            set { _receiveSuccessRate = value; }
        }

        /// <summary>
        /// (H.E 성공 ,  비정상 사용) 검침 성공 횟수
        /// </summary>
        [Column("GumChimSuccessCount")]
        public int GumchimSuccessCount { get; set; }

        /// <summary>
        /// Same fallback rule as _receiveSuccessRate.
        /// </summary>
        private double _gumchimSuccessRate = 0;

        /// <summary>
        /// (H.E 성공 ,  비정상 사용) 검침 성공율 %
        /// </summary>
        public double GumchimSuccessRate
        {
            get
            {
                // For example, 7 successes out of 9 operations gives 77.777…, which is rounded to
                // 77.8.
                if (TotalOperationCount > 0)
                    return Math.Round((GumchimSuccessCount / (double)TotalOperationCount) * 100, 1);

                return _gumchimSuccessRate;
            }
            set { _gumchimSuccessRate = value; }
        }

        /// <summary>
        /// (H.E 성공 ) T&D 성공 횟수
        /// </summary>
        [Column("CommunicationSuccessCount")]
        public int CommunicationSuccessCount { get; set; }

        /// <summary>
        /// (H.E 성공 ) T&D 성공율 %
        /// </summary>
        [Column("CommunicationSuccessRate")]
        public double CommunicationSuccessRate { get; set; }
    }

    /// <summary>
    /// Success rates for each main customer key. The rates arrive already computed from the query.
    /// </summary>
    public class CommunicationStatisticsSuyonggaData
    {

        [Column("BASE_MONTH")]
        public string? BaseMonth { get; set; }

        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }

        [Column("SUY_PK_MAIN")]
        public string? SuyPkMain { get; set; }


        /// <summary>
        /// (H.E 성공 ) 정상수신율 %
        /// </summary>
        [Column("ReceiveSuccessRate")]
        public double ReceiveSuccessRate { get; set; }


        /// <summary>
        /// (H.E 성공 , 비정상 사용 ) 검침 성공율 %
        /// </summary>
        [Column("GumChimSuccessRate")]
        public double GumchimSuccessRate { get; set; }

        /// <summary>
        /// (H.E 성공 ) T&D 성공율 %
        /// </summary>
        [Column("CommSuccessRate")]
        public double CommunicationSuccessRate { get; set; }
    }

    /// <summary>
    /// Per-customer rates plus alarm status, abnormal types and communication status as text.
    /// </summary>
    public class CommunicationStatisticsSuyonggaDetail
    {

        [Column("BASE_MONTH")]
        public string? BaseMonth { get; set; }

        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }

        [Column("SUY_PK_MAIN")]
        public string? SuyPkMain { get; set; }


        /// <summary>
        /// (H.E 성공 ) 정상수신율 %
        /// </summary>
        [Column("ReceiveSuccessRate")]
        public double ReceiveSuccessRate { get; set; }


        /// <summary>
        /// (H.E 성공 , 비정상 사용 ) 검침 성공율 %
        /// </summary>
        [Column("GumChimSuccessRate")]
        public double GumchimSuccessRate { get; set; }

        /// <summary>
        /// (H.E 성공 ) T&D 성공율 %
        /// </summary>
        [Column("CommSuccessRate")]
        public double CommunicationSuccessRate { get; set; }

        /// <summary>
        /// 사용량 경보 상태
        /// </summary>
        [Column("DeviceAlarmStatus")]
        public string? DeviceAlarmStatus { get; set; }

        /// <summary>
        /// 비정상 사용 유형
        /// </summary>
        [Column("AbnormalUsedType")]
        public string? AbnormalUsedType { get; set; }

        /// <summary>
        /// 검침선       통신사업자, 통신방식(코드명1,코드명2....)
        /// </summary>
        [Column("CommStatusType")]
        public string? CommStatusType { get; set; }
    }
    /// <summary>
    /// Counts and rates grouped by communication type and ISP type.
    /// </summary>
    public class CommunicationStatusAnalysisIspCommType
    {

        [Column("BASE_MONTH")]
        public string? BaseMonth { get; set; }

        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }


        /// <summary>
        /// 통신방식
        /// </summary>
        [Column("COMM_TYPE")]
        public CommType CommType { get; set; }
        /// <summary>
        /// 사업자
        /// </summary>
        [Column("ISP_TYPE")]
        public IspType IspType { get; set; }

        /// <summary>
        /// H.E 성공 ,  비정상 사용 
        /// </summary>
        [Column("TotalOperationCount")]
        public int TotalOperationCount { get; set; }

        /// <summary>
        /// (H.E 성공 ) 정상수신 성공횟수
        /// </summary>
        [Column("ReceiveSuccessCount")]
        public int ReceiveSuccessCount { get; set; }

        /// <summary>
        /// (H.E 성공 ,  비정상 사용) 검침 성공 횟수
        /// </summary>
        [Column("GumChimSuccessCount")]
        public int GumchimSuccessCount { get; set; }

        /// <summary>
        /// (H.E 성공 ) T&D 성공 횟수
        /// </summary>
        [Column("CommunicationSuccessCount")]
        public int CommunicationSuccessCount { get; set; }


        /// <summary>
        /// (H.E 성공 ) 정상수신율 %
        /// </summary>
        [Column("ReceiveSuccessRate")]
        public double ReceiveSuccessRate { get; set; }


        /// <summary>
        /// (H.E 성공 , 비정상 사용 ) 검침 성공율 %
        /// </summary>
        [Column("GumChimSuccessRate")]
        public double GumchimSuccessRate { get; set; }

        /// <summary>
        /// (H.E 성공 ) T&D 성공율 %
        /// </summary>
        [Column("CommSuccessRate")]
        public double CommunicationSuccessRate { get; set; }
    }
}
