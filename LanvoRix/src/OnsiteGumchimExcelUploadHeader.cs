/*
 * Header names for an uploaded meter-reading spreadsheet, one member per column label, with the
 * label text in the Display attribute. The members are numbered contiguously from 0 to 11 in the
 * listed order, so reordering or inserting a member renumbers every later header.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix
{
	/// <summary>
	/// 검침업무 업로드 헤더명
	/// </summary>
	public enum OnsiteGumchimExcelUploadHeader
	{
		[Display(Name = "고지년월", GroupName = "RELEASE", Prompt = "", Description = "고지년월")]
		고지년월 = 0, 
		[Display(Name = "정기검침일", GroupName = "RELEASE", Prompt = "", Description = "정기검침일")]
		정기검침일 = 1,
		[Display(Name = "시군구코드", GroupName = "RELEASE", Prompt = "", Description = "시군구코드")]
		시군구코드 = 2, 
		[Display(Name = "수용가번호", GroupName = "RELEASE", Prompt = "", Description = "수용가번호")]
		수용가번호 = 3, 
		[Display(Name = "수용가명", GroupName = "RELEASE", Prompt = "", Description = "수용가명")]
		수용가명 = 4, 
		[Display(Name = "당월지침값", GroupName = "RELEASE", Prompt = "", Description = "당월지침값")]
		당월지침값 = 5, 
		[Display(Name = "당월사용량", GroupName = "RELEASE", Prompt = "", Description = "당월사용량")]
		당월사용량 = 6, 
		[Display(Name = "검침코드", GroupName = "RELEASE", Prompt = "", Description = "검침코드")]
		검침코드 = 7, 
		[Display(Name = "실제검침일", GroupName = "RELEASE", Prompt = "", Description = "실제검침일")]
		실제검침일 = 8, 
		[Display(Name = "메모", GroupName = "RELEASE", Prompt = "", Description = "메모")]
		메모 = 9, 
		/// <summary>
		/// The Display Name includes a size limit of 15KB as part of the header text, while the
		/// Description is a different label. Code matching an uploaded header against Name must use
		/// the full text.
		/// </summary>
		[Display(Name = "이미지(15KB 이하 이미지만 적용가능)", GroupName = "RELEASE", Prompt = "", Description = "증적사진")]
		이미지 = 10, 
		[Display(Name = "검침원명", GroupName = "RELEASE", Prompt = "", Description = "검침원명")]
		검침원명 = 11, 
	}

}
