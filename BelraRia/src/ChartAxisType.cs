namespace BelraRia
{
    /// <summary>
    /// 차트 엑시스의 종류를 나타낸다
    /// </summary>
    public enum ChartAxisType
    {
		//
		// 요약:
		//     X축의 속성을 공유하는 경우
		X,
		//
		// 요약:
		//     Y축의 속성을 공유하는 경우
		Y
	}
}
