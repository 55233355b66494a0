/*
 * Set request carrying CommonCodeInfo items through the EldaVio base, with nothing added.
 */
namespace PellaRen
{
    public class CommonCodeInfoDeleteSetRequestDTO : EldaVio.SetRequestBaseDTO<CommonCodeInfo>
    {
        public CommonCodeInfoDeleteSetRequestDTO()
        {
        }
    }
}
