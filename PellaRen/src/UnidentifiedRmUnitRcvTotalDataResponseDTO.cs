/*
 * Response on a get base typed to object that adds an IspCommType and a ParseResult.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class UnidentifiedRmUnitRcvTotalDataResponseDTO : GetResponseBaseDTO<object>
    {
        public IspCommType IspCommType { get; set; }
        public ParseResult ParseResult { get; set; }
        public UnidentifiedRmUnitRcvTotalDataResponseDTO()
        {
        }
    }
}
