using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace BelraRia
{
    /// <summary>
    /// 차트 라이브러리(SciChart.Charting) 사용 가능 여부; 사용할 수 없으면 차트 뷰는 안내 문구를 표시합니다.
    /// </summary>
    public static class ChartAvailability
    {
        private static readonly Lazy<bool> _isAvailable = new Lazy<bool>(() =>
        {
            try
            {
                Assembly.Load("SciChart.Charting");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        });

        public static bool IsAvailable => _isAvailable.Value;

        public static UIElement CreateUnavailableNotice()
        {
            return new TextBlock
            {
                Text = FensaTia.Localization.Res.common_NotSupport,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };
        }
    }
}
