/*
 * Set request over string keys that also carries an RmUnitCancelType and an RmUnitCancelFormat.
 */
using LanvoRix;

namespace PellaRen
{
    public class RmUnitCancelExportSetRequestDTO : EldaVio.SetRequestBaseDTO<string>
    {
        public RmUnitCancelType RmUnitCancelType { get; set; }
        public RmUnitCancelFormat RmUnitCancelFormat { get; set; }
        public RmUnitCancelExportSetRequestDTO()
        {
        }
    }
}
