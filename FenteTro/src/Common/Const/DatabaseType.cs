namespace FenteTro.Common.Const
{
    /// <summary>
    /// 데이터베이스 타입 정의
    /// </summary>
    public enum DatabaseType
    {
        /// <summary>
        /// Explicit numbers; an uninitialized DatabaseType defaults to SqlServer.
        /// </summary>
        SqlServer = 0,
        Tibero = 1,
        Oracle = 2,
        Postgresql = 3,
    }

}
