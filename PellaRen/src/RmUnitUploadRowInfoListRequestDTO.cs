/*
 * List query keyed by one UpdateKey string, which is null by default.
 */
namespace PellaRen
{
    public class RmUnitUploadRowInfoListRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public string UpdateKey { get; set; }
        public RmUnitUploadRowInfoListRequestDTO()
        {
        }
    }
}
