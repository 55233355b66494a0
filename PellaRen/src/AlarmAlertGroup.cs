using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// Groups detail entries under one alert type.
    /// </summary>
    public class AlarmAlertGroup
    {
        public AlarmAlertType AlarmAlertType { get; set; }
        public List<AlarmTypeDetail> AlarmTypeDetails { get; set; } = new();
    }
    public class AlarmTypeDetail
    {
        /// <summary>
        /// 단위 : 주기
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 주기 값 : 주
        /// </summary>
        public int Value { get; set; }
    }
}
