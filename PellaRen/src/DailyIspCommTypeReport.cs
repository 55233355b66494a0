using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// Daily communication counts for each ISP and communication type. The percentage properties
    /// are computed on read.
    /// </summary>
    public class DailyIspCommTypeReport : BaseHis
    {
        /// <summary>
        /// 기준일 , 기준일만 있고 , 기준 월 없음
        /// </summary>
        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }

        /// <summary>
        /// 사업자 유형
        /// </summary>
        [Column("ISP_TYPE")]
        public IspType IspType { get; set; }

        /// <summary>
        /// 통신 방식
        /// </summary>
        [Column("COMM_TYPE")]
        public CommType CommType { get; set; }

        /// <summary>
        /// 운영 대상 수용가 수
        /// </summary>
        [Column("OPERATION_SUYONGGA_COUNT")]
        public int OperationSuyonggaCount { get; set; }

        /// <summary>
        /// 정상 수신 건수
        /// </summary>
        [Column("RCV_SUCCESS_COUNT")]
        public int RcvSuccessCount { get; set; }

        /// <summary>
        /// 검침 성공 건수
        /// </summary>
        [Column("METER_SUCCESS_COUNT")]
        public int MeterSuccessCount { get; set; }

        /// <summary>
        /// 통신 건수
        /// </summary>
        [Column("COMM_SUCCESS_COUNT")]
        public int CommSuccessCount { get; set; }

        /// <summary>
        /// 통신 요청 건수
        /// </summary>
        [Column("COMM_COUNT")]
        public int CommCount { get; set; }

        /// <summary>
        /// 통신 건수 총합
        /// </summary>
        [Column("TOTAL_COMM_COUNT")]
        public int TotalCommCount { get; set; }
        /// <summary>
        /// 데이타 건수
        /// </summary>
        [Column("DATA_COUNT")]
        public int DataCount { get; set; }

        /// <summary>
        /// 데이터 건수 총합
        /// </summary>
        [Column("TOTAL_DATA_COUNT")]
        public int TotalDataCount { get; set; }

        /// <summary>
        /// 등록 건수 - 최신 RBID 상태 이력에 있는 통신방식(투명검침상태코드 제외) 목록의 운영대상 수량
        /// </summary>
        [Column("TOTAL_REG_COUNT")]
        public int TotalRegCount { get; set; }


        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제  건수
        /// </summary>
        [Column("REG_ACK_COUNT")]
        public int RegAckCount { get; set; }


        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제 - 성공 건수
        /// </summary>
        [Column("REG_ACK_SUCCESS_COUNT")]
        public int RegAckSuccessCount { get; set; }

        /// <summary>
        /// 통신 비율
        /// </summary>
        public double CommPer
        {
            // With a total of 0 or less, the result is 0. For example, 45 out of 60 gives 75.
            get
            {
                if (TotalCommCount <= 0)
                    return 0;

                // Not rounded, unlike the rates in CommunicationStatisticsData.
                return ((double)CommCount / TotalCommCount) * 100;
            }
        }

        /// <summary>
        /// 정상 수신 비율
        /// </summary>
        public double RcvPer
        {
            get
            {
                if (DataCount <= 0 || OperationSuyonggaCount <= 0)
                    return 0;

                return ((double)RcvSuccessCount / OperationSuyonggaCount) * 100;
            }
        }

        /// <summary>
        /// 검침 성공 비율
        /// </summary>
        public double MeterPer
        {
            get
            {
                if (DataCount <= 0 || OperationSuyonggaCount <= 0)
                    return 0;

                return ((double)MeterSuccessCount / OperationSuyonggaCount) * 100;
            }
        }

        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제  비율
        /// </summary>
        public double RegAckPer
        {
            // For example, 12 acks out of 400 registered gives 3.
            get
            {
                if (TotalRegCount <= 0)
                    return 0;

                return ((double)RegAckCount / TotalRegCount) * 100;
            }
        }

        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제 - 성공 비율
        /// </summary>
        public double RegAckSuccessPer
        {
            // For example, 9 successful out of 400 registered gives 2.25.
            get
            {
                if (TotalRegCount <= 0)
                    return 0;

                return ((double)RegAckSuccessCount / TotalRegCount) * 100;
            }
        }

        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제 - 실패 비율
        /// </summary>
        public double RegAckFailPer
        {
            // Failures are acks minus successes. For example, 12 minus 9 is 3, and 3 out of 400
            // gives 0.75.
            get
            {
                if (TotalRegCount <= 0)
                    return 0;

                return ((double)(RegAckCount - RegAckSuccessCount) / TotalRegCount) * 100;
            }
        }
    }

    /// <summary>
    /// Daily report for each project-company mapping. Its percentage rules are the same as
    /// DailyIspCommTypeReport.
    /// </summary>
    [Table("WTV01DD_PROJECT_COMPANY_REPORT")]
    public class DailyProjectCompanyReport : BaseHis
    {
        /// <summary>
        /// 기준일 , 기준일만 있고 , 기준 월 없음
        /// </summary>
        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }

        /// <summary>
        /// 프로젝트 업체 맵핑 ID
        /// </summary>
        [Column("PROJECT_COMPANY_MAP_ID")]

        public int ProjectCompanyMapId { get; set; }

        /// <summary>
        /// 프로젝트 업체 타입 ID
        /// </summary>
        [Column("COMPANY_TYPE_ID")]

        public int CompanyTypeId { get; set; }

        /// <summary>
        /// 운영 대상 수용가 수
        /// </summary>
        [Column("OPERATION_SUYONGGA_COUNT")]
        public int OperationSuyonggaCount { get; set; }

        /// <summary>
        /// 정상 수신 건수
        /// </summary>
        [Column("RCV_SUCCESS_COUNT")]
        public int RcvSuccessCount { get; set; }

        /// <summary>
        /// 검침 성공 건수
        /// </summary>
        [Column("METER_SUCCESS_COUNT")]
        public int MeterSuccessCount { get; set; }

        /// <summary>
        /// 통신 건수
        /// </summary>
        [Column("COMM_SUCCESS_COUNT")]
        public int CommSuccessCount { get; set; }

        /// <summary>
        /// 통신 요청 건수
        /// </summary>
        [Column("COMM_COUNT")]
        public int CommCount { get; set; }

        /// <summary>
        /// 통신 건수 총합
        /// </summary>
        [Column("TOTAL_COMM_COUNT")]
        public int TotalCommCount { get; set; }
        /// <summary>
        /// 데이타 건수
        /// </summary>
        [Column("DATA_COUNT")]
        public int DataCount { get; set; }

        /// <summary>
        /// 데이터 건수 총합
        /// </summary>
        [Column("TOTAL_DATA_COUNT")]
        public int TotalDataCount { get; set; }

        /// <summary>
        /// 등록 건수 - 최신 RBID 상태 이력에 있는 통신방식(투명검침상태코드 제외) 목록의 운영대상 수량
        /// </summary>
        [Column("TOTAL_REG_COUNT")]
        public int TotalRegCount { get; set; }


        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제  건수
        /// </summary>
        [Column("REG_ACK_COUNT")]
        public int RegAckCount { get; set; }


        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제 - 성공 건수
        /// </summary>
        [Column("REG_ACK_SUCCESS_COUNT")]
        public int RegAckSuccessCount { get; set; }

        /// <summary>
        /// 통신 비율
        /// </summary>
        public double CommPer
        {
            // With a total of 0 or less, the result is 0 and no division is done.
            get
            {
                if (TotalCommCount <= 0)
                    return 0;

                return ((double)CommCount / TotalCommCount) * 100;
            }
        }

        /// <summary>
        /// 정상 수신 비율
        /// </summary>
        public double RcvPer
        {
            get
            {
                if (DataCount <= 0 || OperationSuyonggaCount <= 0)
                    return 0;

                return ((double)RcvSuccessCount / OperationSuyonggaCount) * 100;
            }
        }

        /// <summary>
        /// 검침 성공 비율
        /// </summary>
        public double MeterPer
        {
            get
            {
                if (DataCount <= 0 || OperationSuyonggaCount <= 0)
                    return 0;

                return ((double)MeterSuccessCount / OperationSuyonggaCount) * 100;
            }
        }

        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제  비율
        /// </summary>
        public double RegAckPer
        {
            // For example, 12 acks out of 400 registered gives 3.
            get
            {
                if (TotalRegCount <= 0)
                    return 0;

                return ((double)RegAckCount / TotalRegCount) * 100;
            }
        }

        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제 - 성공 비율
        /// </summary>
        public double RegAckSuccessPer
        {
            get
            {
                if (TotalRegCount <= 0)
                    return 0;

                return ((double)RegAckSuccessCount / TotalRegCount) * 100;
            }
        }

        /// <summary>
        /// 등록 수용가 변경 - 등록 요청, 등록 해제 - 실패 비율
        /// </summary>
        public double RegAckFailPer
        {
            // For example, 12 acks with 9 successes leaves 3 failures, and 3 out of 400 gives
            // 0.75.
            get
            {
                if (TotalRegCount <= 0)
                    return 0;

                return ((double)(RegAckCount - RegAckSuccessCount) / TotalRegCount) * 100;
            }
        }




    }

    /// <summary>
    /// Sudden-drop alert for a project-company mapping, with its start day and how many times it
    /// has continued.
    /// </summary>
    [Table("WTV01DD_PROJECT_COMPANY_SUDDEN_DROP")]
    public class DailyProjectCompanySuddendDrop : BaseHis
    {
        /// <summary>
        /// 기준일 , 기준일만 있고 , 기준 월 없음
        /// </summary>
        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }

        /// <summary>
        /// 프로젝트 업체 맵핑 ID
        /// </summary>
        [Column("PROJECT_COMPANY_MAP_ID")]

        public int ProjectCompanyMapId { get; set; }

        /// <summary>
        /// 급감 유형
        /// </summary>
        [Column("SUDDEN_DROP_TYPE")]
        public SuddenDropType SuddenDropType { get; set; }

        /// <summary>
        /// 시작일
        /// </summary>
        [Column("START_DAY")]
        public string? StartDay { get; set; }

        /// <summary>
        /// 계속 횟수
        /// </summary>
        [Column("CONTINUE_CNT")]
        public int ContinueCount { get; set; }

        /// <summary>
        /// Item values, nullable so a missing value stays null rather than becoming 0.
        /// </summary>
        [Column("ITEM_VALUE1")]
        public double? ItemVlu1 { get; set; }

        [Column("ITEM_VALUE2")]
        public double? ItemVlu2 { get; set; }

        [Column("ITEM_VALUE3")]
        public double? ItemVlu3 { get; set; }

        [Column("ITEM_VALUE4")]
        public double? ItemVlu4 { get; set; }

        /// <summary>
        /// 알람 메시지
        /// </summary>
        [Column("ALARM_MESSAGE")]
        public string? AlarmMessage { get; set; }


        /// <summary>
        /// 프로젝트 업체 맵핑
        /// </summary>
        public HisProjectCompanyMap? HisProjectCompanyMap { get; set; }
    }
}
