/*
 * Set response over int keys, with nothing beyond the base.
 */
namespace PellaRen
{
    public class DivisionActivationSetResponseDTO : EldaVio.SetResponseBaseDTO<int>
    {
        public DivisionActivationSetResponseDTO()
        {
        }
    }
}
