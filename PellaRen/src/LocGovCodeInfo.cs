/*
 * Maps a local government code row, with its own code, an upper code and a type, linked to a
 * division by DIVISION_ID.
 */
using LanvoRix;
using System.ComponentModel.DataAnnotations;

namespace PellaRen
{
    [Table("WTILOCGOV_CODE_INFO_TB")]
    public class LocGovCodeInfo : BaseDml
    {
        [Column("LOCGOV_ID")]
        public int LocGovId { get; set; }

        [Column("LOCGOV_KEY")]
        public string LocGovKey { get; set; }

        [Column("LOCGOV_CODE")]
        public string LocGovCode { get; set; }

        [Column("LOCGOV_NM")]
        public string LocGovName { get; set; }

        [Column("LOCGOV_DESC")]
        public string LocGovDesc { get; set; }

        [Column("UP_LOCGOV_CODE")]
        public string UpLocGovCode { get; set; }

        [Column("LOCGOV_TYPE")]
        public LocGovType LocGovType { get; set; }

        /// <summary>
        /// DivisionName below has no column of its own and goes with this id.
        /// </summary>
        [Column("DIVISION_ID")]
        public int DivisionId { get; set; }

        // Extension
        public string DivisionName { get; set; }
    }
}
