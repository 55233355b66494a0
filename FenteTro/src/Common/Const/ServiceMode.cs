namespace FenteTro.Common.Const
{
    /// <summary>
    /// 서비스 모드 정의
    /// </summary>
    public enum ServiceMode
    {
        /// <summary>실제 운영 환경</summary>
        Production = 0,
        /// <summary>개발 환경</summary>
        Development = 1,
        /// <summary>테스트 환경</summary>
        Testing = 2,
        /// <summary>Mock Response만 사용하는 순수 테스트 환경</summary>
        PureTesting = 3
    }


}
