using LanvoRix;

namespace PellaRen
{
	[Table("WTITAX_GUMCHIM_SEND_SETTING_TB")]
	public class TaxGumChimSendSetting : BaseDml
	{
		#region Feild
		/// <summary>
		/// Day the send runs; the gap fields are month offsets applied around it.
		/// </summary>
		[Column("DAY")] public int Day { get; set; }
        /// <summary>
        /// Stored as USE_YN but mapped to bool here, while TaxMeterManDorbelor keeps UseYn as a
        /// string.
        /// </summary>
        [Column("USE_YN")] public bool IsUse { get; set; }
		[Column("NABBU_MONTH_GAP")] public int NabBuMonthGap { get; set; }
		[Column("NABBU_MONTH_GAP2")] public int NabBuMonthGap2 { get; set; }
		[Column("TAX_MONTH_GAP")] public int TaxMonthGap { get; set; }
		#endregion
	}
}
