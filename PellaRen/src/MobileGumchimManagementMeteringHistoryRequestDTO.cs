/*
 * Metering history query by division, MeterMan, Gumchim type, Il and code. SearchFilter starts as
 * a new MobileSearchFilter, so it is non-null unless set to null.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class MobileGumchimManagementMeteringHistoryRequestDTO : GetRequestBaseDTO
    {
        public int DivisionId { get; set; }

        public int MeterManId { get; set; }

        public SuyonggaGumchimType SuyonggaGumchimType { get; set; }

        public int GumchimIl { get; set; }

        public string GumchimCode { get; set; }

        public MobileSearchFilter SearchFilter { get; set; } = new MobileSearchFilter();
    }
}
