/*
 * Holds inner management codes used when a remote-unit search picks a common-code index. Each
 * member's Display Name is upper-case code text, which for several members differs from the member
 * name. Values are sparse: 1–11, 17 and 23 are unused, NONE sits at -1 and ALL at 999.
 */
using System.ComponentModel.DataAnnotations;


namespace LanvoRix;

/// <summary>
/// <para>연계타입: CommonCodeInnerType</para>
/// <para>RmUnit(원격단말기) 검색에서 매니퍼스트 CommcIndex 지정을 위해 사용(UP 19 34 35)</para>
/// </summary>
public enum CommonCodeInnerType
{
	/// <summary>
	/// NONE is -1 and DefaultNoteIdx is 0, so default(CommonCodeInnerType) and zero-initialized
	/// fields read as DefaultNoteIdx, not NONE. Enum.GetValues also orders NONE last, because it
	/// compares values as unsigned.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Display(Name = "-----", GroupName = "RELEASE", Prompt = "", Description = "미선택/미입력시 빈문자열 사용 용도")]
	NONE = -1,

	[System.ComponentModel.DataAnnotations.Display(Name = "DEFAULT_NOTE_IDX", GroupName = "RELEASE", Prompt = "", Description = "DEFAULT_NOTE_IDX(CommonInnerMngCode.Gauge.DefaultNoteIdx)")]
	DefaultNoteIdx = 0,

	[System.ComponentModel.DataAnnotations.Display(Name = "NEED_NOTE", GroupName = "RELEASE", Prompt = "", Description = "NEED_NOTE")]
	NeedNote = 12,

	[System.ComponentModel.DataAnnotations.Display(Name = "NEW", GroupName = "RELEASE", Prompt = "", Description = "NEW")]
	New = 13,

	[System.ComponentModel.DataAnnotations.Display(Name = "CLOSE", GroupName = "RELEASE", Prompt = "", Description = "CLOSE")]
	Close = 14,

	/// <summary>
	/// The Display Name "AMR" is shared with GaugeMeterTypeAmr (22), so a lookup by display name
	/// alone finds two members. Only the Description or the value tells them apart.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Display(Name = "AMR", GroupName = "RELEASE", Prompt = "", Description = "AMR")]
	Amr = 15,

	[System.ComponentModel.DataAnnotations.Display(Name = "METER", GroupName = "RELEASE", Prompt = "", Description = "METER")]
	Meter = 16,

	[System.ComponentModel.DataAnnotations.Display(Name = "EFF_RPL", GroupName = "RELEASE", Prompt = "", Description = "EFF_RPL")]
	EffRpl = 18,

	/// <summary>
	/// Here and on MeterReApply the Display Name is a code text that is not the member name. Code
	/// comparing against display text must use the attribute string, not the member name.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Display(Name = "AMR_REMISSIN", GroupName = "RELEASE", Prompt = "", Description = "AMR_REMISSIN")]
	AmrReApply = 19,

	[System.ComponentModel.DataAnnotations.Display(Name = "METER_REMISSIN", GroupName = "RELEASE", Prompt = "", Description = "METER_REMISSIN")]
	MeterReApply = 20,

	/// <summary>
	/// The Display Name "NORMAL" also labels Normal (35); the Description, which ties this member
	/// to the gauge meter-kind code, is what separates the two.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Display(Name = "NORMAL", GroupName = "RELEASE", Prompt = "", Description = "0:일반(CommonInnerMngCode.Gauge.MeterKind)")]
	GaugeMeterKindNormal = 21,

	[System.ComponentModel.DataAnnotations.Display(Name = "AMR", GroupName = "RELEASE", Prompt = "", Description = "AMR(CommonInnerMngCode.Gauge.MeterType)")]
	GaugeMeterTypeAmr = 22,

	[System.ComponentModel.DataAnnotations.Display(Name = "SUY_CLOSURE", GroupName = "RELEASE", Prompt = "", Description = "SUY_CLOSURE(CommonInnerMngCode.Gauge.SuyClosure)")]
	GaugeSuyClosure = 24,

	[System.ComponentModel.DataAnnotations.Display(Name = "SUY_JUNGSU", GroupName = "RELEASE", Prompt = "", Description = "SUY_JUNGSU(CommonInnerMngCode.Gauge.JungSu)")]
	GaugeSuyJungSu = 25,

	[System.ComponentModel.DataAnnotations.Display(Name = "METER_TIME", GroupName = "RELEASE", Prompt = "", Description = "METER_TIME")]
	MeterTime = 26,

	[System.ComponentModel.DataAnnotations.Display(Name = "UNRESOLVABLE", GroupName = "RELEASE", Prompt = "", Description = "UNRESOLVABLE")]
	Unresolvable = 27,

	[System.ComponentModel.DataAnnotations.Display(Name = "METER_NEW", GroupName = "RELEASE", Prompt = "", Description = "METER_NEW")]
	MeterNew = 28,

	[System.ComponentModel.DataAnnotations.Display(Name = "METER_RPL", GroupName = "RELEASE", Prompt = "", Description = "METER_RPL")]
	MeterRpl = 29,

	[System.ComponentModel.DataAnnotations.Display(Name = "METER_CLOSE", GroupName = "RELEASE", Prompt = "", Description = "METER_CLOSE")]
	MeterClose = 30,

	[System.ComponentModel.DataAnnotations.Display(Name = "AMR_SITEAS", GroupName = "RELEASE", Prompt = "", Description = "AMR_SITEAS")]
	AmrSiteAs = 31,

	[System.ComponentModel.DataAnnotations.Display(Name = "METER_SITEAS", GroupName = "RELEASE", Prompt = "", Description = "METER_SITEAS")]
	MeterSiteAs = 32,

	[System.ComponentModel.DataAnnotations.Display(Name = "EQUIP_VALVE", GroupName = "RELEASE", Prompt = "", Description = "EQUIP_VALVE")]
	EquipValve = 33,

	[System.ComponentModel.DataAnnotations.Display(Name = "EQUIP_BOX", GroupName = "RELEASE", Prompt = "", Description = "EQUIP_BOX")]
	EquipBox = 34,

	[System.ComponentModel.DataAnnotations.Display(Name = "NORMAL", GroupName = "RELEASE", Prompt = "", Description = "NORMAL")]
	Normal = 35,

	/// <summary>
	/// ALL is 999, well past the last code (35), which keeps it apart from the numbered codes. New
	/// codes placed in the gaps or above 35 must avoid 999.
	/// </summary>
	[System.ComponentModel.DataAnnotations.Display(Name = "전체", GroupName = "RELEASE", Prompt = "", Description = "전체")]
    ALL = 999
}
