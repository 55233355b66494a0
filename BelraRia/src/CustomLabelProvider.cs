using System;
using System.Collections.Generic;
using DorleZo;
using SciChart.Charting.Visuals.Axes.LabelProviders;

namespace BelraRia
{
    /// <summary>
    /// 축 라벨을 데이터 유형별로 표시합니다. labelValueMap이 있으면 정수 위치(인덱스)의 라벨을 표시합니다.
    /// </summary>
    public class CustomLabelProvider : TradeChartAxisLabelProvider
    {
        private readonly IDictionary<int, string> _labelValueMap;

        public CustomLabelProvider(SeriseChartDataType dataType, ChartAxisType axisType)
        {
            DataType = dataType;
            AxisType = axisType;
        }

        public CustomLabelProvider(Dictionary<int, string> labelValueMap, SeriseChartDataType dataType)
        {
            _labelValueMap = labelValueMap;
            DataType = dataType;
        }

        public SeriseChartDataType DataType { get; }

        public ChartAxisType AxisType { get; }

        public override string FormatLabel(IComparable dataValue)
        {
            if (_labelValueMap != null && dataValue is IConvertible)
            {
                double value = Convert.ToDouble(dataValue);
                if (value == Math.Floor(value) && value >= int.MinValue && value <= int.MaxValue && _labelValueMap.TryGetValue((int)value, out var label))
                {
                    return label;
                }
            }

            return base.FormatLabel(dataValue);
        }
    }
}
