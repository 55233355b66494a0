/*
 * Maps a row of WTITAX_CHANGE_SUYONGGA_RALTATIX and derives from BaseDmlInsert instead of BaseDml,
 * as TaxMeterManDorbelor does. Every column is a string, including the year-month, the log time
 * and the due date, so callers format these values before assigning them, and nothing here parses
 * or checks them.
 */
using LanvoRix;

namespace PellaRen
{
	[Table("WTITAX_CHANGE_SUYONGGA_RALTATIX")]
	public class TaxChangeSuyonggaRaltatix : BaseDmlInsert
	{
		#region Feild
		[Column("TRS_YYMM")] public string TrsYYMM { get; set; } // 전송년월
		[Column("TRS_GU")] public string TrsGu { get; set; } // 전송구분
		[Column("TRS_KEY")] public string TrsKey { get; set; } // 수용가번호
		[Column("TRS_GU1")] public string TrsGu1 { get; set; } // 항목
		[Column("TRS_KEY1")] public string TrsKey1 { get; set; } // 원인코드
		[Column("TRS_ERR")] public string TrsError { get; set; } // 전송에러
		[Column("TRS_NAME")] public string TrsName { get; set; } // 전송건명
		[Column("TRS_CHECK")] public string TrsCheck { get; set; } // 전송확인
		[Column("TRS_LOGTIME")] public string TrsLogTime { get; set; } // 전송시간
		[Column("TRS_LOGUSER")] public string TrsLogUser { get; set; } // 전송유저
		[Column("TRS_LOGCOM")] public string TrsLogCom { get; set; } // 전송Com
		[Column("TRS_NABGI")] public string TrsNabGi { get; set; } // 납기


		#endregion

		#region Join   


		#endregion
	}
}
