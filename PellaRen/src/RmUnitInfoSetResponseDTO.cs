/*
 * Set response typed to RmUnitInfo that adds a RequestCount, an IsSuccess flag and a Message
 * string.
 */
namespace PellaRen
{
    public class RmUnitInfoSetResponseDTO : EldaVio.SetResponseBaseDTO<RmUnitInfo>
    {
        public int RequestCount { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public RmUnitInfoSetResponseDTO()
        {
        }
    }
}
