using System;
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// 수신율 추이 정보
    /// </summary>
    public class RcvRateSeries
    {
        /// <summary>
        /// 일자
        /// </summary>
        public DateTime DateTime { get; set; }
        /// <summary>
        /// 분기
        /// </summary>
        public QuarterType QuarterType { get; set; }
        /// <summary>
        /// 설치 대수
        /// </summary>
        public int TotalCnt { get; set; }
        /// <summary>
        /// 통신 성공 대수
        /// </summary>
        public int CommSuccessCnt { get; set; }
        /// <summary>
        /// 통신 성공율(%)
        /// </summary>
        public double CommSuccessPer { get; set; }
        /// <summary>
        /// 수신 성공대수
        /// </summary>
        public int RcvSuccessCnt { get; set; }
        /// <summary>
        /// 수신 성공율(%)
        /// </summary>
        public double RcvSuccessPer { get; set; }
        /// <summary>
        /// 검침 가능 대수
        /// </summary>
        public int GumchimSuccessCnt { get; set; }
        /// <summary>
        /// 검침율(%) (검침가능대수 / 전체건수)
        /// </summary>
        public double GumchimSuccessPer { get; set; }
    }
}
