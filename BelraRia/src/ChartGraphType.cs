using System;

namespace BelraRia
{
	public enum ChartGraphType
	{
		//
		// 요약:
		//     Line 차트 타입
		Line,
		//
		// 요약:
		//     Bar 차트 타입
		Bar,
		//
		// 요약:
		//     StackBar 차트 타입
		StackBar,
		//
		// 요약:
		//     Pie 차트 타입
		Pie,
		//
		// 요약:
		//     Doughnut 차트
		Doughnut
	}

    /// <summary>
    /// Constants shared by the chart code.
    /// </summary>
    public static class ConstLibChart
    {
        /// <summary>
        /// kAAA is 256, the same value as SeriesChartDataType.HourDouble's 0x1000 shifted right by
        /// 4.
        /// </summary>
        public const int kAAA = 256;
        public const string kDefaultMouseEventGroup = "DefaultMouseEventGroup";

        public const int kChartStrokeThickness = 3;
    }

    /// <summary>
    /// Flag values can be combined with bitwise OR. IntInt and IntDouble use distinct bits.
    /// </summary>
    [Flags]
	//
	// 요약:
	//     그래프 데이터 유형을 지정해줍니다 조합형 이므로 혼합하여 사용할 수 있음
	public enum SeriesChartDataType
	{
		//
		// 요약:
		//     Double X , Double Y>
		DoubleDouble = 1,
		//
		// 요약:
		//     Double X , Int Y>
		DoubleInt = 0x2,
		//
		// 요약:
		//     Double X , Double 비율 Y>
		DoublePercent = 4,
		//
		// 요약:
		//     Int X , Int Y>
		IntInt = 0x8,
		//
		// 요약:
		//     Int X , Double Y>
		IntDouble = 0x4000,
		//
		// 요약:
		//     Int X , Double 비율 Y>
		IntPercent = 0x10,
		//
		// 요약:
		//     "MM-dd HH:mm" 형식의  DateTime X , Percent Y>
		MonthPercent = 0x20,
		//
		// 요약:
		//     "MM-dd HH:mm" 형식의  DateTime X , Double Y>
		MonthDouble = 0x40,
		//
		// 요약:
		//     "MM-dd HH:mm" 형식의  DateTime X , Int Y>
		MonthInt = 0x80,
		//
		// 요약:
		//     "dd HH:mm" 형식의  DateTime X , Percent Y>
		DayPercent = 0x100,
		//
		// 요약:
		//     "dd HH:mm" 형식의  DateTime X , Double Y>
		DayDouble = 0x200,
		//
		// 요약:
		//     "dd HH:mm" 형식의  DateTime X , Int Y>
		DayInt = 0x400,
		//
		// 요약:
		//     "HH:mm" 형식의  DateTime X , Percent Y>
		HourPercent = 0x800,
		//
		// 요약:
		//     "HH:mm" 형식의  DateTime X , Double Y>
		HourDouble = 0x1000,
		//
		// 요약:
		//     "HH:mm" 형식의  DateTime X , Int Y>
		HourInt = 0x2000,
		//
		// 요약:
		//     "dd HH:mm" 형식의  DateTime X , Percent Y>
		DateTimePercent = 0x100000,
		//
		// 요약:
		//     "dd HH:mm" 형식의  DateTime X , Double Y>
		DateTimeDouble = 0x200000,
		//
		// 요약:
		//     "dd HH:mm" 형식의  DateTime X , Int Y>
		DateTimeInt = 0x400000,
		//
		// 요약:
		//     String X , Percent Y>
		StringPercent = 0x400001,
		//
		// 요약:
		//     String X , Double Y>
		StringDouble = 0x400002,
		//
		// 요약:
		//     String X , Int Y>
		StringInt = 0x400003
	}
}
