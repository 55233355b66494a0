using System;
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

/// <summary>
///  소스 종류
/// </summary>
[Flags]
public enum LogSrcType
{
	/// <summary>
	///  PC 클라이언트
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "PC 클라이언트", Description = "PC 클라이언트", Prompt = "")] PC = 1,
	/// <summary>
	///  모바일 클라이언트
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "모바일 클라이언트", Description = "모바일 클라이언트", Prompt = "")] MOBILE = 2,
	/// <summary>
	///  클라이언트 노드
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "클라이언트 노드", Description = "클라이언트 노드", Prompt = "")] CLIENT = PC + MOBILE,
	/// <summary>
	///  운영 서버
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "운영 서버", Description = "운영 서버", Prompt = "")] SERVER_OPERATION = 16,
	/// <summary>
	///  접속관리 서버
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "접속관리 서버", Description = "접속관리 서버", Prompt = "")] SERVER_CONNECTION = 32,
	/// <summary>
	///  서버 노드
	/// </summary>
	[Display(GroupName = "RELEASE", Name = "서버 노드", Description = "서버 노드", Prompt = "")] SERVER = SERVER_OPERATION + SERVER_CONNECTION,
	/// <summary>
	/// The value is 16 × 16 = 256 and sits above SERVER (48), so flag combinations never overlap.
	/// </summary>
	DB = SERVER_OPERATION * 16,
	/// <summary>
	/// ETC = 256 × 16 = 4096 and NONE = 4096 × 8 = 32768; each is a single bit, so NONE is a flag
	/// of its own rather than zero.
	/// </summary>
	ETC = DB * 16,
	NONE = ETC * 8

} // end of enum LogSrcType
