namespace FenteTro.Common.Const
{
    /// <summary>
    /// 서비스 상태 정의
    /// </summary>
    public enum ServiceStatus
    {
        /// <summary>
        /// Default value of an uninitialized ServiceStatus is Success, not Fail.
        /// </summary>
        Success = 0,
        Fail = 1
    }
}
