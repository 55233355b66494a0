/*
 * List response whose items are DivisionInfoExtension, adding no members to the base.
 */
namespace PellaRen
{
    public class DivisionInfoListResponseDTO : EldaVio.GetResponseBaseDTO<DivisionInfoExtension>
    {
        public DivisionInfoListResponseDTO()
        {
        }
    }
}
