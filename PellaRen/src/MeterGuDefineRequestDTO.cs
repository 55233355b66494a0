/*
 * Request for MeterGuDefine entries filtered by one MeterGuBigType.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MeterGuDefineRequestDTO : GetRequestBaseDTO
    {
        public MeterGuBigType MeterGuBigType { get; set; }
    }
}
