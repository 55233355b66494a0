using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio;

public static partial class DtoExtensions
{
	/// <summary>
	/// [Server] MgtAdminCompanyThumb -> IEnumerable&lt;FileInfoViewModel&gt;
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	/// <exception cref="ArgumentOutOfRangeException"></exception>
	public static IEnumerable<FileInfoViewModel> ToQuarelixBasicType(this AbsThumb self)
	{
		// Slots are read in fixed order 0..4 and only filled slots are added, so a list index does
		// not equal the server slot number when an earlier slot is empty.
		var fileInfoList = new List<FileInfoViewModel>();

		// FileInfoViewModel엔 FileGroupKeyz가 없으므로 BaseDml 만 사용
		ServiceBaseViewModel baseDml = self.FromBaseDml();

		// Five slots are read below, so this limit can only be exceeded if more slot blocks are
		// added without raising it.
		int fileCountMax = 5; //총 첨부파일 갯수

		//--
		//첨부파일 1
		if (!string.IsNullOrWhiteSpace(self.FileKey0) &&
			self.FileSize0 > 0)
		{
			Byte[]? byteTemp = null;
			// The bytes are copied into a new array so the view model never shares the buffer held
			// by the thumb record; a null or empty payload leaves FileData null.
			if (!self.FileData0.IsNullOrEmpty())
			{
				//original 과 다른 별도의 Ref의 인스턴스 생성하니 또 데이터 날라가네 처리 잘하자 ㄱ-
				//AbsThumb 에서 복사됨 해야하는데 상위 Data인 AbsThumb -> AbsDataModel 로 찾아가네
				int orgLen = self.FileData0.Length;
				byteTemp = new byte[orgLen];
				Array.Copy(self.FileData0, byteTemp, orgLen);
			}

			//File Name은 별도로 표시될 수 있게 Display~~로 handling 가능하도록 한다.
			var fileInfo0 = new FileInfoViewModel()
			{
				SaveTime = baseDml.SaveTime,
				SaveUserID = baseDml.SaveUserID,
				SaveUserSequenceID = baseDml.SaveUserSequenceID,
				ModifyTime = baseDml.ModifyTime,
				ModifyUserID = baseDml.ModifyUserID,
				ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
				SaveUserInfo = baseDml.SaveUserInfo,
				ModifyUserInfo = baseDml.ModifyUserInfo,

				FileKey = self.FileKey0,
				FileName = self.DisplayName0,

				FileType = self.FileType0,
				FileSize = self.FileSize0,

				SetType = ToQuarelixBasicType(self.SetType0),

				FileData = byteTemp,
			};

			//Load된 image를 별도로 Control로 Bind될 수 있도록 ImageSource에 처리 필요하다.
			if (fileInfo0.FileSize > 0)
			{
				// Only these four types get a preview; any other type keeps a null FileImageSource
				// even when data is present.
				if (fileInfo0.FileType == AttatchedFileType.PNG ||
					fileInfo0.FileType == AttatchedFileType.JPG ||
					fileInfo0.FileType == AttatchedFileType.JPG ||
					fileInfo0.FileType == AttatchedFileType.BMP)
				{
					var bitMap = UtilUI.MakeBitmapImageFromByteArray(fileInfo0.FileData, false);

					// Rotation is read only from a decoded bitmap; when decoding yields null the
					// rotation keeps its default and the null source is still assigned.
					if (bitMap != null)
						fileInfo0.ImageRotation = FensaTia.UtilUI.GetRotationFromImage(bitMap);
					fileInfo0.FileImageSource = bitMap;
				}

			}

			// A slot is added only when its key is not blank and its size is positive, regardless
			// of whether data bytes arrived.
			fileInfoList.Add(fileInfo0);
		} //if end

		//--
		//첨부파일 2
		if (!string.IsNullOrWhiteSpace(self.FileKey1) &&
			self.FileSize1 > 0)
		{
			// Same copy rule as slot 0. Note that this block and slots 2 to 4 copy the save
			// and modify sequence IDs, like slot 0.
			Byte[]? byteTemp = null;
			if (!self.FileData1.IsNullOrEmpty())
			{
				//original 과 다른 별도의 Ref의 인스턴스 생성하니 또 데이터 날라가네 처리 잘하자 ㄱ-
				//AbsThumb 에서 복사됨 해야하는데 상위 Data인 AbsThumb -> AbsDataModel 로 찾아가네
				int orgLen = self.FileData1.Length;
				byteTemp = new byte[orgLen];
				Array.Copy(self.FileData1, byteTemp, orgLen);
			}

			//File Name은 별도로 표시될 수 있게 Display~~로 handling 가능하도록 한다.
			var fileInfo1 = new FileInfoViewModel()
			{
				SaveTime = baseDml.SaveTime,
				SaveUserID = baseDml.SaveUserID,
				SaveUserSequenceID = baseDml.SaveUserSequenceID,
				ModifyTime = baseDml.ModifyTime,
				ModifyUserID = baseDml.ModifyUserID,
				ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
				SaveUserInfo = baseDml.SaveUserInfo,
				ModifyUserInfo = baseDml.ModifyUserInfo,

				FileKey = self.FileKey1,
				FileName = self.DisplayName1,

				FileType = self.FileType1,
				FileSize = self.FileSize1,

				SetType = ToQuarelixBasicType(self.SetType1),

				FileData = byteTemp,
			};

			//Load된 image를 별도로 Control로 Bind될 수 있도록 ImageSource에 처리 필요하다.
			if (fileInfo1.FileSize > 0)
			{
				// Same preview rule as slot 0: only PNG, JPG, JPEG and BMP are decoded.
				if (fileInfo1.FileType == AttatchedFileType.PNG ||
					fileInfo1.FileType == AttatchedFileType.JPG ||
					fileInfo1.FileType == AttatchedFileType.JPG ||
					fileInfo1.FileType == AttatchedFileType.BMP)
				{
					var bitMap = UtilUI.MakeBitmapImageFromByteArray(fileInfo1.FileData, false);

					if (bitMap != null)
						fileInfo1.ImageRotation = FensaTia.UtilUI.GetRotationFromImage(bitMap);
					fileInfo1.FileImageSource = bitMap;
				}
			}

			fileInfoList.Add(fileInfo1);

		} //if end


		//--
		//첨부파일 3
		if (!string.IsNullOrWhiteSpace(self.FileKey2) &&
			self.FileSize2 > 0)
		{
			Byte[]? byteTemp = null;
			if (!self.FileData2.IsNullOrEmpty())
			{
				//original 과 다른 별도의 Ref의 인스턴스 생성하니 또 데이터 날라가네 처리 잘하자 ㄱ-
				//AbsThumb 에서 복사됨 해야하는데 상위 Data인 AbsThumb -> AbsDataModel 로 찾아가네
				int orgLen = self.FileData2.Length;
				byteTemp = new byte[orgLen];
				Array.Copy(self.FileData2, byteTemp, orgLen);
			}

			//File Name은 별도로 표시될 수 있게 Display~~로 handling 가능하도록 한다.
			var fileInfo2 = new FileInfoViewModel()
			{
				SaveTime = baseDml.SaveTime,
				SaveUserID = baseDml.SaveUserID,
				SaveUserSequenceID = baseDml.SaveUserSequenceID,
				ModifyTime = baseDml.ModifyTime,
				ModifyUserID = baseDml.ModifyUserID,
				ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
				SaveUserInfo = baseDml.SaveUserInfo,
				ModifyUserInfo = baseDml.ModifyUserInfo,

				FileKey = self.FileKey2,
				FileName = self.DisplayName2,

				FileType = self.FileType2,
				FileSize = self.FileSize2,

				SetType = ToQuarelixBasicType(self.SetType2),

				FileData = byteTemp,
			};

			//Load된 image를 별도로 Control로 Bind될 수 있도록 ImageSource에 처리 필요하다.
			if (fileInfo2.FileSize > 0)
			{
				if (fileInfo2.FileType == AttatchedFileType.PNG ||
					fileInfo2.FileType == AttatchedFileType.JPG ||
					fileInfo2.FileType == AttatchedFileType.JPG ||
					fileInfo2.FileType == AttatchedFileType.BMP)
				{
					var bitMap = UtilUI.MakeBitmapImageFromByteArray(fileInfo2.FileData, false);

					if (bitMap != null)
						fileInfo2.ImageRotation = FensaTia.UtilUI.GetRotationFromImage(bitMap);
					fileInfo2.FileImageSource = bitMap;
				}
			}

			fileInfoList.Add(fileInfo2);
		} //if end


		//--
		//첨부파일 4
		if (!string.IsNullOrWhiteSpace(self.FileKey3) &&
			self.FileSize3 > 0)
		{
			Byte[]? byteTemp = null;
			if (!self.FileData3.IsNullOrEmpty())
			{
				//original 과 다른 별도의 Ref의 인스턴스 생성하니 또 데이터 날라가네 처리 잘하자 ㄱ-
				//AbsThumb 에서 복사됨 해야하는데 상위 Data인 AbsThumb -> AbsDataModel 로 찾아가네
				int orgLen = self.FileData3.Length;
				byteTemp = new byte[orgLen];
				Array.Copy(self.FileData3, byteTemp, orgLen);
			}

			//File Name은 별도로 표시될 수 있게 Display~~로 handling 가능하도록 한다.
			var fileInfo3 = new FileInfoViewModel()
			{
				SaveTime = baseDml.SaveTime,
				SaveUserID = baseDml.SaveUserID,
				SaveUserSequenceID = baseDml.SaveUserSequenceID,
				ModifyTime = baseDml.ModifyTime,
				ModifyUserID = baseDml.ModifyUserID,
				ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
				SaveUserInfo = baseDml.SaveUserInfo,
				ModifyUserInfo = baseDml.ModifyUserInfo,

				FileKey = self.FileKey3,
				FileName = self.DisplayName3,

				FileType = self.FileType3,
				FileSize = self.FileSize3,

				SetType = ToQuarelixBasicType(self.SetType3),

				FileData = byteTemp,
			};

			//Load된 image를 별도로 Control로 Bind될 수 있도록 ImageSource에 처리 필요하다.
			if (fileInfo3.FileSize > 0)
			{
				if (fileInfo3.FileType == AttatchedFileType.PNG ||
					fileInfo3.FileType == AttatchedFileType.JPG ||
					fileInfo3.FileType == AttatchedFileType.JPG ||
					fileInfo3.FileType == AttatchedFileType.BMP)
				{
					var bitMap = UtilUI.MakeBitmapImageFromByteArray(fileInfo3.FileData, false);

					if (bitMap != null)
						fileInfo3.ImageRotation = FensaTia.UtilUI.GetRotationFromImage(bitMap);
					fileInfo3.FileImageSource = bitMap;
				}
			}

			fileInfoList.Add(fileInfo3);
		} //if end


		//--
		//첨부파일 5
		if (!string.IsNullOrWhiteSpace(self.FileKey4) &&
			self.FileSize4 > 0)
		{
			Byte[]? byteTemp = null;
			if (!self.FileData4.IsNullOrEmpty())
			{
				//original 과 다른 별도의 Ref의 인스턴스 생성하니 또 데이터 날라가네 처리 잘하자 ㄱ-
				//AbsThumb 에서 복사됨 해야하는데 상위 Data인 AbsThumb -> AbsDataModel 로 찾아가네
				int orgLen = self.FileData4.Length;
				byteTemp = new byte[orgLen];
				Array.Copy(self.FileData4, byteTemp, orgLen);
			}

			//File Name은 별도로 표시될 수 있게 Display~~로 handling 가능하도록 한다.
			var fileInfo4 = new FileInfoViewModel()
			{
				SaveTime = baseDml.SaveTime,
				SaveUserID = baseDml.SaveUserID,
				SaveUserSequenceID = baseDml.SaveUserSequenceID,
				ModifyTime = baseDml.ModifyTime,
				ModifyUserID = baseDml.ModifyUserID,
				ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
				SaveUserInfo = baseDml.SaveUserInfo,
				ModifyUserInfo = baseDml.ModifyUserInfo,

				FileKey = self.FileKey4,
				FileName = self.DisplayName4,

				FileType = self.FileType4,
				FileSize = self.FileSize4,

				SetType = ToQuarelixBasicType(self.SetType4),

				FileData = byteTemp,
			};

			//Load된 image를 별도로 Control로 Bind될 수 있도록 ImageSource에 처리 필요하다.
			if (fileInfo4.FileSize > 0)
			{
				if (fileInfo4.FileType == AttatchedFileType.PNG ||
					fileInfo4.FileType == AttatchedFileType.JPG ||
					fileInfo4.FileType == AttatchedFileType.JPG ||
					fileInfo4.FileType == AttatchedFileType.BMP)
				{
					var bitMap = UtilUI.MakeBitmapImageFromByteArray(fileInfo4.FileData, false);

					if (bitMap != null)
						fileInfo4.ImageRotation = FensaTia.UtilUI.GetRotationFromImage(bitMap);
					fileInfo4.FileImageSource = bitMap;
				}
			}

			fileInfoList.Add(fileInfo4);
		} //if end




		// Checked after all slots are collected, so a throw here discards every view model built
		// above.
		if (fileInfoList.Count > fileCountMax)
		{
			// Server -> Client 로 Data 송신시 최대 Data 갯수 보다 많으면 Error.. 
			throw new ArgumentOutOfRangeException($"fileInfoList.Count={fileInfoList.Count}");
		}

		return fileInfoList;
	}

	/// <summary>
	/// [Client] FileInfoViewModel -> AbsThumb (Only DTO Type)
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static AbsThumb ToAbsThumbDtoType(this IEnumerable<FileInfoViewModel> self)
	{
		// One timestamp is formatted once so the register and update times match, e.g. 2:05:09 PM
		// on a given day gives the same fourteen-digit yyyyMMddHHmmss text in both fields.
		DateTime dateTime = DateTime.Now;
		string systemNow = dateTime.ToString("yyyyMMddHHmmss");

		// Temp AbsThumb : BaseDml Handling (추후 중복 체크 등의 문제 발생시 Server 에서 처리)
		var absThumb = new AbsThumb
		{
			//[BaseDmlInsert]
			RegisterDt = systemNow,
			RegisterUser = "",				//현재 Thumb의 경우 User 정보가 없음.

			//[BaseDmlUpdate]
			LastUpdateDt = systemNow,
			LastUpdateUser = "",			//현재 Thumb의 경우 User 정보가 없음.

			//FileKey 0~4
			FileKey0 = Util.CreateUniqueKeyOnUUID(),
			FileKey1 = Util.CreateUniqueKeyOnUUID(),
			FileKey2 = Util.CreateUniqueKeyOnUUID(),
			FileKey3 = Util.CreateUniqueKeyOnUUID(),
			FileKey4 = Util.CreateUniqueKeyOnUUID(),
		};

		// A null or empty input still returns a record with five fresh keys and blank user fields.
		if (self.IsNullOrEmpty())
			return absThumb;


		//First FileInfoViewModel.ServiceBaseViewModel
		var fileInfo = self.Where(i => !string.IsNullOrWhiteSpace(i.FileKey) && i.FileSize > 0 && i.FileData != null && i.FileData.Length > 0).FirstOrDefault();
		// Audit fields come from the first entry that has a key, a positive size and non-empty
		// data; without such an entry the placeholder record is returned and every slot is
		// dropped.
		if (fileInfo == null)
		{
			return absThumb;
		}

		//--
		var baseModel = fileInfo.ToBaseDml();
		//IEnumerable<FileInfoViewModel> -> AbsThumb 이기에 0~4까지 처리가 필요
		var fileInfo0 = self.ElementAtOrDefault(0);
		// Slots map by position in the sequence, not by FileKey; a sixth or later entry is ignored
		// and missing positions fall back to the fresh keys with empty metadata.
		var fileInfo1 = self.ElementAtOrDefault(1);
		var fileInfo2 = self.ElementAtOrDefault(2);
		var fileInfo3 = self.ElementAtOrDefault(3);
		var fileInfo4 = self.ElementAtOrDefault(4);

		//Dto for Server
		var dtoType = new AbsThumb()
		{
			//BaseDml
			RegisterDt = baseModel.RegisterDt,
			RegisterUser = baseModel.RegisterUser,
			RegisterUserSeqId = baseModel.RegisterUserSeqId,
			LastUpdateDt = baseModel.LastUpdateDt,
			LastUpdateUser = baseModel.LastUpdateUser,
			LastUpdateUserSeqId = baseModel.LastUpdateUserSeqId,
			RegisterUserInfo = baseModel.RegisterUserInfo,
			LastUpdateUserInfo = baseModel.LastUpdateUserInfo,

			//FileKey0
			FileKey0 = fileInfo0?.FileKey ?? absThumb.FileKey0, // fallback to absThumb's FileKey0
			DisplayName0 = fileInfo0?.FileName,
			FileType0 = fileInfo0?.FileType ?? AttatchedFileType.NONE,
			FileSize0 = fileInfo0?.FileSize ?? 0,
			SetType0 = fileInfo0?.SetType.ToDtoType() ?? EldaVio.SetType.NONE,
			FileData0 = fileInfo0?.FileData,

			//FileKey1
			FileKey1 = fileInfo1?.FileKey ?? absThumb.FileKey1,
			DisplayName1 = fileInfo1?.FileName,
			FileType1 = fileInfo1?.FileType ?? AttatchedFileType.NONE,
			FileSize1 = fileInfo1?.FileSize ?? 0,
			SetType1 = fileInfo1?.SetType.ToDtoType() ?? EldaVio.SetType.NONE,
			FileData1 = fileInfo1?.FileData,

			//FileKey2
			FileKey2 = fileInfo2?.FileKey ?? absThumb.FileKey2,
			DisplayName2 = fileInfo2?.FileName,
			FileType2 = fileInfo2?.FileType ?? AttatchedFileType.NONE,
			FileSize2 = fileInfo2?.FileSize ?? 0,
			SetType2 = fileInfo2?.SetType.ToDtoType() ?? EldaVio.SetType.NONE,
			FileData2 = fileInfo2?.FileData,

			//FileKey3
			FileKey3 = fileInfo3?.FileKey ?? absThumb.FileKey3,
			DisplayName3 = fileInfo3?.FileName,
			FileType3 = fileInfo3?.FileType ?? AttatchedFileType.NONE,
			FileSize3 = fileInfo3?.FileSize ?? 0,
			SetType3 = fileInfo3?.SetType.ToDtoType() ?? EldaVio.SetType.NONE,
			FileData3 = fileInfo3?.FileData,

			//FileKey4
			FileKey4 = fileInfo4?.FileKey ?? absThumb.FileKey4,
			DisplayName4 = fileInfo4?.FileName,
			FileType4 = fileInfo4?.FileType ?? AttatchedFileType.NONE,
			FileSize4 = fileInfo4?.FileSize ?? 0,
			SetType4 = fileInfo4?.SetType.ToDtoType() ?? EldaVio.SetType.NONE,
			FileData4 = fileInfo4?.FileData
		};

		// The placeholder record only supplies fallback keys; its timestamps and blank users are
		// never carried into this result.
		return dtoType;
	}
}
