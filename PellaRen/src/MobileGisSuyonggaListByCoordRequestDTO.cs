/*
 * Coordinate search: a center, radius, result cap and DataLayerType, with optional project and
 * user ids.
 */
using LanvoRix;

namespace PellaRen
{
    public class MobileGisSuyonggaListByCoordRequestDTO
    {
        public double PosX { get; set; }

        public double PosY { get; set; }

        public double Radius { get; set; }

        public int MaxSearchCount { get; set; }

        public DataLayerType DataLayerType { get; set; }


        /// <summary>
        /// These ids are nullable, so an unset value is null rather than zero or false.
        /// </summary>
        public bool? IsProject { get; set; }
        public int? ProjectId { get; set; }
        public int? ProjectCompanyMapId { get; set; }

        public int? RmUnitUesrSeqId { get; set; }
        public int? MeterUserSeqId { get; set; }



    }
}
