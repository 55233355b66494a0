using SciChart.Charting.Model.DataSeries;
using DorleZo;

namespace BelraRia
{
    /// <summary>
    /// 시리즈 포인트별 툴팁 데이터 (차트 커서 툴팁 스타일이 표시)
    /// </summary>
    public class ToolTipMetadata : IPointMetadata
    {
        /// <summary>
        /// 데이터 단위 ("%", "EA", "천원" ...)
        /// </summary>
        public ToolTipMetadata(string dataUnit = null)
        {
            DataUnit = dataUnit;
        }

        /// <summary>
        /// X 라벨, 데이터 단위, 차트 데이터 유형
        /// </summary>
        public ToolTipMetadata(string xLabel, string dataUnit, SeriseChartDataType dataType)
        {
            XLabel = xLabel;
            DataUnit = dataUnit;
            DataType = dataType;
        }

        /// <summary>
        /// 이상 사용 내용, 검침 사용량, 사용량 패턴
        /// </summary>
        public ToolTipMetadata(string abnormalUsage, double? meteringUsage, double? meteringPattern)
        {
            AbnormalUsage = abnormalUsage;
            MeteringUsage = meteringUsage;
            MeteringPattern = meteringPattern;
        }

        public string DataUnit { get; set; }

        public string XLabel { get; set; }

        public SeriseChartDataType DataType { get; set; }

        public string AbnormalUsage { get; set; }

        public double? MeteringUsage { get; set; }

        public double? MeteringPattern { get; set; }
    }
}
