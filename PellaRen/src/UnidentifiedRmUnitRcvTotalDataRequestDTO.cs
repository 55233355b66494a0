/*
 * Get request naming an RmUnitKey and a ReceiveDateTime; both are strings that start null.
 */
namespace PellaRen
{
    public class UnidentifiedRmUnitRcvTotalDataRequestDTO : EldaVio.GetRequestBaseDTO
    {
        public string RmUnitKey { get; set; }
        public string ReceiveDateTime { get; set; }
        public UnidentifiedRmUnitRcvTotalDataRequestDTO()
        {
        }
    }
}
