/*
 * Maps a WTITAX_METERMAN_DORBELOR row through BaseDmlInsert; all five columns are held as strings,
 * including the USE_YN flag.
 */
using LanvoRix;

namespace PellaRen
{
	[Table("WTITAX_METERMAN_DORBELOR")]
	public class TaxMeterManDorbelor : BaseDmlInsert
	{

		#region Feild
		[Column("USER_ID")] public string UserId { get; set; }
		[Column("USER_NM")] public string UserName { get; set; }
		[Column("BIZPLC_ID")] public string BizPlcId { get; set; }
		[Column("BIZPLC_NM")] public string BizPlcName { get; set; }
		[Column("USE_YN")] public string UseYn { get; set; }


		#endregion

		#region Join   


		#endregion

	}
}
