/*
 * Maps EXT_GUMCHIM onto BaseModel without BaseDml audit columns, as a flat set of nullable string
 * and double columns; TorvetorHisDailyGumChimSendExtension inherits all of them and adds its own.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("EXT_GUMCHIM")]
    public class TorvetorExtGumChimExtension : BaseModel
    {
        /// <summary>
        /// 납기 일자
        /// </summary>
		[Column("NABGIDATE")]
        public string? NabGiDate { get; set; } = null!;

		[Column("CITYCD")]
        public string? CityCd { get; set; } = null!;

		[Column("SUY_NO")]
        public string? SuyNo { get; set; } = null!;

		[Column("JAWONCD")]
        public string? JawonCd { get; set; } = null!;

		[Column("SERNO")]
        public string? SerNo { get; set; } = null!;

		[Column("GUMJUGI")]
        public string? GumJuGi { get; set; } = null!;

		[Column("NOWGUMDATE")]
        public string? NowGumDate { get; set; } = null!;

		[Column("NOWGUMCODE")]
        public string? NowGumCode { get; set; } = null!;

		/// <summary>
		/// NOWGUMCHIM, NOWGUMQTY, NOWUSED and the numeric BEF columns are double?, so a missing
		/// value stays null rather than 0; null! on a nullable type leaves it null.
		/// </summary>
		[Column("NOWGUMCHIM")]
        public double? NowGumChim { get; set; } = null!;

		[Column("NOWGUMQTY")]
        public double? NowGumQty { get; set; } = null!;

		[Column("NOWUSED")]
        public double? NowUsed { get; set; } = null!;

		[Column("NOWGUMKIND")]
        public string? NowGumKind { get; set; } = null!;

		/// <summary>
		/// The BEF columns repeat the NOW date, code and numeric columns, but NOWGUMQTY and
		/// NOWGUMKIND have no BEF counterpart.
		/// </summary>
		[Column("BEFGUMDATE")]
        public string? BefGumDate { get; set; } = null!;

		[Column("BEFGUMCODE")]
        public string? BefGumCode { get; set; } = null!;

		[Column("BEFGUMCHIM")]
        public double? BefGumChim { get; set; } = null!;

		[Column("BEFUSED")]
        public double? BefUsed { get; set; } = null!;

		[Column("MET_SUJUN")]
        public string? MetSuJun { get; set; } = null!;

		[Column("GUMDAM")]
        public string? GumDam { get; set; } = null!;

        /// <summary>
        /// 검침상태
        /// </summary>
		[Column("STSCOD")]
        public string? StsCod { get; set; } = null!;

		[Column("MEMO")]
        public string? Memo { get; set; } = null!;

		/// <summary>
		/// TRSDAT and TRSTIM are two separate strings, so a date and a time must be combined by the
		/// caller to compare them.
		/// </summary>
		[Column("TRSDAT")]
        public string? TrsDat { get; set; } = null!;

		[Column("TRSTIM")]
        public string? TrsIm { get; set; } = null!;

		[Column("TRSUSR")]
        public string? TrsUsr { get; set; } = null!;

		[Column("TRSTIP")]
        public string? TrsIp { get; set; } = null!;
    }
}
