using LanvoRix;
using FensaTia;
using PellaRen;

using System;
using System.Collections.Generic;

namespace NorveVio;

public static partial class DtoExtensions {
	/// <summary>
	/// [Server] HisSuyonggaMaintenanceThumb -> IEnumerable&lt;FileInfoViewModel&gt;
	/// </summary>
	/// <param name="self"></param>
	/// <returns></returns>
	public static IEnumerable<FileInfoViewModel> ToQuarelixBasicType(this HisSuyonggaMaintenanceThumb self)
	{
		// Audit fields are taken once here and used only for slot 5; slots 0..4 take theirs from
		// the base conversion.
		var baseModel = self.FromBaseDml();

		var fileInfoList = new List<FileInfoViewModel>();

		// A maintenance thumb converts through the AbsThumb path, so the cast here always succeeds
		// and the FileGroupKey check is what actually selects the branch.
		var ownerType = self as AbsThumb;
		if (ownerType is not null && !string.IsNullOrWhiteSpace(self.FileGroupKey))
		{
			// The base conversion throws when more than five entries are built, which propagates
			// out of this method.
			var viewModels = ownerType.ToQuarelixBasicType();
			// Slot 5 is read only when at least one of slots 0..4 produced a view model, so a
			// record with only slot 5 filled returns an empty list.
			if (!viewModels.IsNullOrEmpty())
			{
				fileInfoList.AddRange(viewModels);

				//첨부파일 6
				if (!string.IsNullOrWhiteSpace(self.FileKey5) &&
					self.FileSize5 > 0)
				{
					Byte[]? byteTemp = null;
					// The bytes are copied so the view model does not share the record's buffer;
					// empty data leaves FileData null.
					if (!self.FileData5.IsNullOrEmpty())
					{
						//original 과 다른 별도의 Ref의 인스턴스 생성하니 또 데이터 날라가네 처리 잘하자 ㄱ-
						//AbsThumb 에서 복사됨 해야하는데 상위 Data인 AbsThumb -> AbsDataModel 로 찾아가네
						int orgLen = self.FileData5.Length;
						byteTemp = new byte[orgLen];
						Array.Copy(self.FileData5, byteTemp, orgLen);
					}

					//File Name은 별도로 표시될 수 있게 Display~~로 handling 가능하도록 한다.
					var fileInfo5 = new FileInfoViewModel()
					{
						SaveTime = baseModel.SaveTime,
						SaveUserID = baseModel.SaveUserID,
						SaveUserSequenceID = baseModel.SaveUserSequenceID,
						ModifyTime = baseModel.ModifyTime,
						ModifyUserID = baseModel.ModifyUserID,
						ModifyUserSequenceID = baseModel.ModifyUserSequenceID,
						SaveUserInfo = baseModel.SaveUserInfo,
						ModifyUserInfo = baseModel.ModifyUserInfo,

						FileKey = self.FileKey5,
						FileName = self.DisplayName5,

						FileType = self.FileType5,
						FileSize = self.FileSize5,

						SetType = ToQuarelixBasicType(self.SetType5),

						FileData = byteTemp,
					};

					//Load된 image를 별도로 Control로 Bind될 수 있도록 ImageSource에 처리 필요하다.
					if (fileInfo5.FileSize > 0)
					{
						// Same preview rule as the other slots: only the four image types are
						// decoded.
						if (fileInfo5.FileType == AttatchedFileType.PNG ||
							fileInfo5.FileType == AttatchedFileType.JPG ||
							fileInfo5.FileType == AttatchedFileType.JPG ||
							fileInfo5.FileType == AttatchedFileType.BMP)
						{
							var bitMap = UtilUI.MakeBitmapImageFromByteArray(fileInfo5.FileData, false);

							if (bitMap != null)
								fileInfo5.ImageRotation = FensaTia.UtilUI.GetRotationFromImage(bitMap);
							fileInfo5.FileImageSource = bitMap;
						}
					}

					fileInfoList.Add(fileInfo5);
				} //if end

				//group key handling
				foreach (var fileInfo in fileInfoList)
				{
					// Every entry, including slot 5, is tagged with the group key so callers can
					// tie the files back to their maintenance record.
					fileInfo.CustomKey = self.FileGroupKey;
				}
			}
		}
		else
		{
			// A blank group key only logs and returns an empty list; no exception is thrown.
			LogUtil.AddLog($"Not absThumb or No FileGroupKey");
		}

		return fileInfoList;
	}
}
