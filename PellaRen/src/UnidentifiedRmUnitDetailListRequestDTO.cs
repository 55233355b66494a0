/*
 * List query keyed by one DeviceLoggerKey string, which is null by default.
 */
namespace PellaRen
{
    public class UnidentifiedRmUnitDetailListRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public string DeviceLoggerKey { get; set; }
        public UnidentifiedRmUnitDetailListRequestDTO()
        {
        }
    }
}
