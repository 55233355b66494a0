/*
 * Set request over object items that adds only an UploadKey string, null by default.
 */
namespace PellaRen
{
    public class RmUnitInfoSetRequestDTO : EldaVio.SetRequestBaseDTO<object>
    {
        public string UploadKey { get; set; }
        public RmUnitInfoSetRequestDTO()
        {
        }
    }
}
