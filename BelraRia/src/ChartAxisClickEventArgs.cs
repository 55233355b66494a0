using System;

namespace BelraRia
{
    /// <summary>
    /// 차트 X축 클릭 이벤트 (SeriesChartViewModel.ChartAxisClicked): 클릭한 위치의 X축 일시
    /// </summary>
    public class ChartAxisClickEventArgs : EventArgs
    {
        public ChartAxisClickEventArgs(DateTime xaxisDateTime)
        {
            XaxisDateTime = xaxisDateTime;
        }

        public DateTime XaxisDateTime { get; }
    }
}
