namespace BelraRia
{
   
	/// <summary>
	/// Default comes last, so it has the value 4 and the side values 0 to 3.
	/// </summary>
	public enum ChartAxisAlignment
	{
        //
        // 요약:
        //     X AXIS를 오른쪽에 표시하는 속성
        Right,
		//
		// 요약:
		//     Y AXIS를 왼쪽에 표시하는 속성
		Left,
		//
		// 요약:
		//     X AXIS를 상단에 표시하는 속성
		Top,
		//
		// 요약:
		//     X AXIS를 하단에 표시하는 속성
		Bottom,
		//
		// 요약:
		//     좌우상하 Defalut를 사용하는 속성
		Default
	}
}
