/*
 * Converts a file-info record to the work-board form and back. The forward method copies the audit
 * fields and the key, display name, type, size and set type of slots 0 to 4 into a new
 * ProjectWorkBoardFileInfo. The reverse method hands the record, typed as AbsFileInfo, to that
 * type's conversion, then tags each resulting view model with the work-board key.
 */
using System;
using System.Collections.Generic;
using FensaTia;
using PellaRen;

namespace NorveVio;

public static partial class DtoExtensions {
	/// <summary>
	/// [Client] AbsFileInfo -> ProjectWorkBoardFileInfo
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static ProjectWorkBoardFileInfo ToProjectWorkBoardFileInfo(this AbsFileInfo self)
	{
		var dtoType = new ProjectWorkBoardFileInfo()
		{
			//BaseDml
			RegisterDt = self.RegisterDt,
			RegisterUser = self.RegisterUser,
			RegisterUserInfo = self.RegisterUserInfo,
			LastUpdateDt = self.LastUpdateDt,
			LastUpdateUser = self.LastUpdateUser,
			LastUpdateUserInfo = self.LastUpdateUserInfo,

			//FileKey 0~4
			FileKey0 = self.FileKey0,
			DisplayName0 = self.DisplayName0,
			FileType0 = self.FileType0,
			FileSize0 = self.FileSize0,
			SetType0 = self.SetType0,

			FileKey1 = self.FileKey1,
			DisplayName1 = self.DisplayName1,
			FileType1 = self.FileType1,
			FileSize1 = self.FileSize1,
			SetType1 = self.SetType1,

			FileKey2 = self.FileKey2,
			DisplayName2 = self.DisplayName2,
			FileType2 = self.FileType2,
			FileSize2 = self.FileSize2,
			SetType2 = self.SetType2,

			FileKey3 = self.FileKey3,
			DisplayName3 = self.DisplayName3,
			FileType3 = self.FileType3,
			FileSize3 = self.FileSize3,
			SetType3 = self.SetType3,

			FileKey4 = self.FileKey4,
			DisplayName4 = self.DisplayName4,
			FileType4 = self.FileType4,
			FileSize4 = self.FileSize4,
			SetType4 = self.SetType4,
		};

		return dtoType;
	}

	/// <summary>
	/// [Server] ProjectWorkBoardFileInfo -> IEnumerable&lt;FileInfoViewModel&gt;
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	/// <exception cref="InvalidCastException"></exception>
	public static IEnumerable<FileInfoViewModel> ToQuarelixBasicType(this ProjectWorkBoardFileInfo self)
	{
		var ownerType = self as AbsFileInfo;
		// A null receiver also lands here, since `as` on null yields null.
		if (ownerType == null)
		{
			throw new InvalidCastException("ProjectWorkBoardFileInfo -> AbsFileInfo");
		}

		// Calling through the AbsFileInfo-typed variable selects the base overload; calling it on
		// self would select this same method again and recurse.
		var viewModels = ownerType.ToQuarelixBasicType();

		//group key handling
		foreach (var fileInfo in viewModels)
		{
			// Every returned item carries WorkBoardKey as CustomKey, so callers can group files by
			// board.
			fileInfo.CustomKey = self.WorkBoardKey;
		}

		return viewModels;
	}
}
