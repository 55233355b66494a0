/*
 * Converts between the file DTOs (AbsFile, AbsFileInfo and the note and board file records) and
 * FileInfoViewModel, in both directions. Each single-file conversion takes eight audit values from
 * ToBaseDml and copies the id, key, index, names and type, and most of them also duplicate the
 * byte payload. AbsFileInfo holds up to five files in numbered slot fields 0 to 4. Reading it
 * yields a compact list of only the filled slots. Writing it back maps list positions 0 to 4
 * straight onto the slots and gives any missing position a newly generated key.
 * ToFileInfoAndFileDtoType pairs that slot record with one AbsFile per position, so metadata and
 * content travel together.
 */
using System;
using System.Buffers.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Builds a view model from a stored file, but only when the instance is an AbsFileMetaInfo;
    /// any other AbsFile yields null. The payload is attached only when the metadata conversion
    /// returns an object and FileData has bytes. An image preview is built only when the converted
    /// FileSize is positive, so a record with bytes but size zero gets data and no preview.
    /// </summary>
    public static FileInfoViewModel ToQuarelixBasicType(this AbsFile self)
    {
        // The value returned by FromBaseDml is not used here.
        self.FromBaseDml();
        if (self is AbsFileMetaInfo info)
        {
            var quarelixBasicType = info.ToQuarelixBasicType();
            if (quarelixBasicType is not null && !self.FileData.IsNullOrEmpty())
            {
                // Copying into a new array means the view model and the DTO do not share one byte
                // buffer, so a change to one does not show in the other.
                var length = self.FileData.Length;
                var fileData = new byte[length];
                Array.Copy(self.FileData, fileData, length);
                quarelixBasicType.FileData = fileData;
            
                if (quarelixBasicType.FileSize > 0)
                {
                    if (quarelixBasicType.FileType is AttatchedFileType.IMAGE or AttatchedFileType.FILE
                        or AttatchedFileType.IMAGE or AttatchedFileType.IMAGE)
                    {
                        // The type test above admits IMAGE and FILE, so non-picture files are also
                        // passed to the bitmap decoder.
                        var imgSource = quarelixBasicType.FileData.MakeBitmapImageFromByteArray();
                        if (imgSource is not null)
                        {
                            // Rotation is read only from a successfully decoded image.
                            quarelixBasicType.ImageRotation = FensaTia.UtilUI.GetRotationFromImage(imgSource);
                        }
                        // This assignment is not inside the null check, so a failed decode stores
                        // null and replaces any earlier preview.
                        quarelixBasicType.FileImageSource = imgSource;
                    }
                }
            }
            // This can still be null when the metadata conversion returned null.
            return quarelixBasicType;
        }

        return null;
    }

    /// <summary>
    /// Maps a view model to an AbsFile. ToBaseDml returns eight audit values, and the eighth is
    /// reached through Rest.Item1. FileID becomes FileId and FileIndex becomes FileSeq. A null or
    /// empty FileData leaves the DTO payload null; otherwise the bytes are copied into a new array.
    /// </summary>
    public static AbsFile ToDtoType(this FileInfoViewModel self)
    {
        var baseDml = self.ToBaseDml();
        byte[] fileData = null;    
        
        if (!self.FileData.IsNullOrEmpty())
        {
            var length = self.FileData.Length;
            fileData = new byte[length];
            Array.Copy(self.FileData, fileData, length);        
        }
        
        return new AbsFile
        {
            RegisterDt = baseDml.Item1,
            RegisterUser = baseDml.Item2,
            RegisterUserSeqId = baseDml.Item3,
            LastUpdateDt = baseDml.Item4,
            LastUpdateUser = baseDml.Item5,
            LastUpdateUserSeqId = baseDml.Item6,
            RegisterUserInfo = baseDml.Item7,
            LastUpdateUserInfo = baseDml.Rest.Item1,
            FileId = self.FileID,
            FileKey = self.FileKey,
            FileSeq = self.FileIndex,
            FileName = self.FileName,
            DisplayName = self.DisplayName,
            FileType = self.FileType,
            FileData = fileData,
        };
    }

    /// <summary>
    /// Expands the five slot groups into view models, in slot order. A slot is included only when
    /// its key is not blank and its size is positive. Empty slots are skipped, not kept as
    /// placeholders, so list indexes need not match slot numbers. For example, with slots 0 and 2
    /// filled and slot 1 blank, the result has two items and slot 2's file sits at index 1. Every
    /// item gets the same audit values, and DisplayNameN goes into FileName.
    /// </summary>
    public static IEnumerable<FileInfoViewModel> ToQuarelixBasicType(this AbsFileInfo self)
    {
        const int maxCount = 5;
        // Unlike the tuple from ToBaseDml, FromBaseDml here gives named audit properties that all
        // slots share.
        var baseDml = self.FromBaseDml();
        List<FileInfoViewModel> fileInfoList = new();
        
        if (!string.IsNullOrWhiteSpace(self.FileKey0) && self.FileSize0 > 0)
        {
            var fileInfo0 = new FileInfoViewModel
            {
                // baseDml
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                // FileInfo
                FileKey = self.FileKey0,
                FileName = self.DisplayName0,
                FileType = self.FileType0,
                FileSize = self.FileSize0,
                /// DTO Only Type..
                SetType = self.SetType0.ToQuarelixBasicType(),
            };
            fileInfoList.Add(fileInfo0);
        }
        if (!string.IsNullOrWhiteSpace(self.FileKey1) && self.FileSize1 > 0)
        {
            var fileInfo1 = new FileInfoViewModel
            {
                // baseDml
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                // FileInfo
                FileKey = self.FileKey1,
                FileName = self.DisplayName1,
                FileType = self.FileType1,
                FileSize = self.FileSize1,
                /// DTO Only Type..
                SetType = self.SetType1.ToQuarelixBasicType(),
            };
            fileInfoList.Add(fileInfo1);
        }
        if (!string.IsNullOrWhiteSpace(self.FileKey2) && self.FileSize2 > 0)
        {
            var fileInfo2 = new FileInfoViewModel
            {
                // baseDml
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                // FileInfo
                FileKey = self.FileKey2,
                FileName = self.DisplayName2,
                FileType = self.FileType2,
                FileSize = self.FileSize2,
                /// DTO Only Type..
                SetType = self.SetType2.ToQuarelixBasicType(),
            };
            fileInfoList.Add(fileInfo2);
        }
        if (!string.IsNullOrWhiteSpace(self.FileKey3) && self.FileSize3 > 0)
        {
            var fileInfo3 = new FileInfoViewModel
            {
                // baseDml
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                // FileInfo
                FileKey = self.FileKey3,
                FileName = self.DisplayName3,
                FileType = self.FileType3,
                FileSize = self.FileSize3,
                /// DTO Only Type..
                SetType = self.SetType3.ToQuarelixBasicType(),
            };
            fileInfoList.Add(fileInfo3);
        }
        if (!string.IsNullOrWhiteSpace(self.FileKey4) && self.FileSize4 > 0)
        {
            var fileInfo4 = new FileInfoViewModel
            {
                // baseDml
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                // FileInfo
                FileKey = self.FileKey4,
                FileName = self.DisplayName4,
                FileType = self.FileType4,
                FileSize = self.FileSize4,
                /// DTO Only Type..
                SetType = self.SetType4.ToQuarelixBasicType(),
            };
            fileInfoList.Add(fileInfo4);
        }
        
        // The limit equals the number of slot groups read above.
        if (fileInfoList.Count > maxCount)
        {
            throw new ArgumentOutOfRangeException($"fileInfoList.Count={fileInfoList.Count}");
        }
        
        return fileInfoList;
    }
    
    /// <summary>
    /// Folds a list of view models back into one slot record. Position N of the list becomes slot
    /// N, and items past index 4 are dropped.
    /// </summary>
    public static AbsFileInfo ToDtoType(this IEnumerable<FileInfoViewModel> self)
    {
        // A 14-digit local timestamp used for both register and update times of the default
        // record.
        var nowStr = DateTime.Now.ToString("yyyyMMddHHmmss");
        // This default record is returned as it is on the early exits. It is also the source of
        // fallback keys for positions the list does not fill.
        AbsFileInfo resultFileInfo = new()
        {    
            RegisterDt = nowStr,
            RegisterUser = "",
            LastUpdateDt = nowStr,
            LastUpdateUser = "",
            FileKey0 = Util.CreateUniqueKeyOnUUID(),
            FileKey1 = Util.CreateUniqueKeyOnUUID(),
            FileKey2 = Util.CreateUniqueKeyOnUUID(),
            FileKey3 = Util.CreateUniqueKeyOnUUID(),
            FileKey4 = Util.CreateUniqueKeyOnUUID(),
        };

        // With no input the caller gets five fresh keys, no names, and sizes of zero.
        if (self.IsNullOrEmpty())
        {
            return resultFileInfo;
        }

        // 이 중 유효한 첫번째 것의 baseDml을 적용 
        var validData = self.Where(i =>
                !string.IsNullOrWhiteSpace(i.FileKey) && i.FileSize > 0
                && i.FileData is not null && i.FileData.Length > 0)
            .FirstOrDefault();
        // A usable item needs a non-blank key, a positive size and non-empty data. When none
        // qualifies, the default record is returned and all names and types in the input are
        // discarded.
        if (validData is null)
        {
            return resultFileInfo;
        }
        
        // The audit fields of that first usable item are applied to the whole record, not per
        // slot.
        var reBaseDml = validData.ToBaseDml();
        // 순서대로 유효여부 상관없이 처리
        var fileInfoList = self.ToArray();
        // Positions beyond the end of the list give null, which selects the fallbacks below.
        var fileInfo0 = fileInfoList.ElementAtOrDefault(0);
        var fileInfo1 = fileInfoList.ElementAtOrDefault(1);
        var fileInfo2 = fileInfoList.ElementAtOrDefault(2);
        var fileInfo3 = fileInfoList.ElementAtOrDefault(3);
        var fileInfo4 = fileInfoList.ElementAtOrDefault(4);
        
        // View model FileName is written to DisplayNameN. The generated key is used only when the
        // item is missing or its FileKey is null; a blank key is passed through. Example: two
        // items, where item 0 has no data and item 1 qualifies. Audit comes from item 1, slot 0
        // still takes item 0's key and name, and slots 2 to 4 get default keys with type 0 and
        // size 0.
        return new AbsFileInfo
        {
            RegisterDt = reBaseDml.Item1,
            RegisterUser = reBaseDml.Item2,
            RegisterUserSeqId = reBaseDml.Item3,
            LastUpdateDt = reBaseDml.Item4,
            LastUpdateUser = reBaseDml.Item5,
            LastUpdateUserSeqId = reBaseDml.Item6,
            RegisterUserInfo = reBaseDml.Item7,
            LastUpdateUserInfo = reBaseDml.Rest.Item1,
            
            FileKey0 = fileInfo0?.FileKey ?? resultFileInfo.FileKey0,
            DisplayName0 = fileInfo0?.FileName ,
            FileType0 = fileInfo0?.FileType ?? 0, 
            FileSize0 = fileInfo0?.FileSize ?? 0,
            SetType0 = fileInfo0 is not null ? fileInfo0.SetType.ToDtoType() : default,
                
            FileKey1 = fileInfo1?.FileKey ?? resultFileInfo.FileKey1,
            DisplayName1 = fileInfo1?.FileName ,
            FileType1 = fileInfo1?.FileType ?? 0, 
            FileSize1 = fileInfo1?.FileSize ?? 0,   
            SetType1 = fileInfo1 is not null ? fileInfo1.SetType.ToDtoType() : default,
                
            FileKey2 = fileInfo2?.FileKey ?? resultFileInfo.FileKey2,
            DisplayName2 = fileInfo2?.FileName ,
            FileType2 = fileInfo2?.FileType ?? 0, 
            FileSize2 = fileInfo2?.FileSize ?? 0,   
            SetType2 = fileInfo2 is not null ? fileInfo2.SetType.ToDtoType() : default,
                
            FileKey3 = fileInfo3?.FileKey ?? resultFileInfo.FileKey3,
            DisplayName3 = fileInfo3?.FileName ,
            FileType3 = fileInfo3?.FileType ?? 0, 
            FileSize3 = fileInfo3?.FileSize ?? 0,   
            SetType3 = fileInfo3 is not null ? fileInfo3.SetType.ToDtoType() : default,
                
            FileKey4 = fileInfo4?.FileKey ?? resultFileInfo.FileKey4,
            DisplayName4 = fileInfo4?.FileName ,
            FileType4 = fileInfo4?.FileType ?? 0, 
            FileSize4 = fileInfo4?.FileSize ?? 0,   
            SetType4 =  fileInfo4 is not null ? fileInfo4.SetType.ToDtoType() : default,
        };
    }

    /// <summary>
    /// Same slot mapping as ToDtoType above, but the input must hold exactly five items. The result
    /// also carries one AbsFile per position, built by the single-file ToDtoType.
    /// </summary>
    public static (AbsFileInfo FileInfo, IEnumerable<AbsFile> FileDataList) ToFileInfoAndFileDtoType(this IEnumerable<FileInfoViewModel> self)
    {
        var nowStr = DateTime.Now.ToString("yyyyMMddHHmmss");
        AbsFileInfo resultFileInfo = new()
        {    
            RegisterDt = nowStr,
            RegisterUser = "",
            LastUpdateDt = nowStr,
            LastUpdateUser = "",
            FileKey0 = Util.CreateUniqueKeyOnUUID(),
            FileKey1 = Util.CreateUniqueKeyOnUUID(),
            FileKey2 = Util.CreateUniqueKeyOnUUID(),
            FileKey3 = Util.CreateUniqueKeyOnUUID(),
            FileKey4 = Util.CreateUniqueKeyOnUUID(),
        };

        // The early exits return this empty sequence, not null, so callers can enumerate it
        // without a check.
        IEnumerable<AbsFile> resultFileDatas = Enumerable.Empty<AbsFile>();
        
        if (self.IsNullOrEmpty())
        {
            return (resultFileInfo, resultFileDatas);
        }

        var maxCount = 5;
        // Count() runs over the input each time it is called, and it runs again for the message. A
        // non-empty input of any other length throws before validity is checked.
        if (self.Count() != maxCount)
        {
            throw new ArgumentException($"Count Must Be {maxCount}! Count = {self.Count()}");
        }
        
        // 이 중 유효한 첫번째 것의 baseDml을 적용 
        var validData = self.Where(i =>
                !string.IsNullOrWhiteSpace(i.FileKey) && i.FileSize > 0
                                                      && i.FileData is not null && i.FileData.Length > 0)
            .FirstOrDefault();
        // Even with five items, no usable entry gives fresh keys and no file data.
        if (validData is null)
        {
            return (resultFileInfo, resultFileDatas);
        }
        
        var reBaseDml = validData.ToBaseDml();
        // 순서대로 유효여부 상관없이 처리
        var fileInfoList = self.ToArray();
        
        var fileInfo0 = fileInfoList.ElementAtOrDefault(0);
        var fileInfo1 = fileInfoList.ElementAtOrDefault(1);
        var fileInfo2 = fileInfoList.ElementAtOrDefault(2);
        var fileInfo3 = fileInfoList.ElementAtOrDefault(3);
        var fileInfo4 = fileInfoList.ElementAtOrDefault(4);
        
        // The object initializer reads resultFileInfo.FileKeyN before the new object is assigned.
        // That is why the fallback keys come from the default record built above.
        resultFileInfo = new AbsFileInfo
        {
            RegisterDt = reBaseDml.Item1,
            RegisterUser = reBaseDml.Item2,
            RegisterUserSeqId = reBaseDml.Item3,
            LastUpdateDt = reBaseDml.Item4,
            LastUpdateUser = reBaseDml.Item5,
            LastUpdateUserSeqId = reBaseDml.Item6,
            RegisterUserInfo = reBaseDml.Item7,
            LastUpdateUserInfo = reBaseDml.Rest.Item1,
            
            FileKey0 = fileInfo0?.FileKey ?? resultFileInfo.FileKey0,
            DisplayName0 = fileInfo0?.FileName ,
            FileType0 = fileInfo0?.FileType ?? 0,
            FileSize0 = fileInfo0?.FileSize ?? 0,
            SetType0 = fileInfo0 is not null ? fileInfo0.SetType.ToDtoType() : default,
                
            FileKey1 = fileInfo1?.FileKey ?? resultFileInfo.FileKey1,
            DisplayName1 = fileInfo1?.FileName ,
            FileType1 = fileInfo1?.FileType ?? 0,
            FileSize1 = fileInfo1?.FileSize ?? 0,
            SetType1 = fileInfo1 is not null ? fileInfo1.SetType.ToDtoType() : default,
                
            FileKey2 = fileInfo2?.FileKey ?? resultFileInfo.FileKey2,
            DisplayName2 = fileInfo2?.FileName ,
            FileType2 = fileInfo2?.FileType ?? 0,
            FileSize2 = fileInfo2?.FileSize ?? 0,
            SetType2 = fileInfo2 is not null ? fileInfo2.SetType.ToDtoType() : default,
                
            FileKey3 = fileInfo3?.FileKey ?? resultFileInfo.FileKey3,
            DisplayName3 = fileInfo3?.FileName ,
            FileType3 = fileInfo3?.FileType ?? 0,
            FileSize3 = fileInfo3?.FileSize ?? 0,
            SetType3 = fileInfo3 is not null ? fileInfo3.SetType.ToDtoType() : default,
                
            FileKey4 = fileInfo4?.FileKey ?? resultFileInfo.FileKey4,
            DisplayName4 = fileInfo4?.FileName ,
            FileType4 = fileInfo4?.FileType ?? 0, 
            FileSize4 = fileInfo4?.FileSize ?? 0,   
            SetType4 =  fileInfo4 is not null ? fileInfo4.SetType.ToDtoType() : default,
        };
        
        
        // The list always has five entries in slot order, so entry N lines up with slot N. An
        // entry is null only where the input element itself is null, because the count check rules
        // out missing positions. Each non-null entry gets its own copy of the payload.
        var fileDataList = new List<AbsFile>
        {
            fileInfo0 is not null ? fileInfo0.ToDtoType() : null,
            fileInfo1 is not null ? fileInfo1.ToDtoType() : null,
            fileInfo2 is not null ? fileInfo2.ToDtoType() : null,
            fileInfo3 is not null ? fileInfo3.ToDtoType() : null,
            fileInfo4 is not null ? fileInfo4.ToDtoType() : null,
        };
        // The list is returned through the IEnumerable field, so callers get the materialised five
        // entries.
        resultFileDatas = fileDataList;

        return (resultFileInfo, resultFileDatas);
    }
    
    /// <summary>
    /// Maps to a note file, with CustomKey becoming SuyNoteKey. FileData is assigned as it is, not
    /// copied into a new array as the other converters here do, so the DTO holds the same array the
    /// view model exposes.
    /// </summary>
    public static SuyonggaNoteFile ToDtoSuyonggaNoteFileType(this FileInfoViewModel self)
    {
        var baseDml = self.ToBaseDml();
        return new SuyonggaNoteFile()
        {
            RegisterDt = baseDml.Item1,
            RegisterUser = baseDml.Item2,
            RegisterUserSeqId = baseDml.Item3,
            LastUpdateDt = baseDml.Item4,
            LastUpdateUser = baseDml.Item5,
            LastUpdateUserSeqId = baseDml.Item6,
            RegisterUserInfo = baseDml.Item7,
            LastUpdateUserInfo = baseDml.Rest.Item1,
            FileId = self.FileID,
            FileKey = self.FileKey,
            FileSeq = self.FileIndex,
            FileName = self.FileName,
            DisplayName = self.DisplayName,
            FileType = self.FileType,
            FileData = self.FileData,
            SuyNoteKey = self.CustomKey
        };
    }
    
    /// <summary>
    /// Same mapping and payload copy as the AbsFile conversion, with CustomKey stored as
    /// AsReqReplyBoardKey.
    /// </summary>
    public static AsBoardFile ToDtoAsBoardFileType(this FileInfoViewModel self)
    {
        var baseDml = self.ToBaseDml();
        byte[] fileData = null;    
        
        if (!self.FileData.IsNullOrEmpty())
        {
            var length = self.FileData.Length;
            fileData = new byte[length];
            Array.Copy(self.FileData, fileData, length);        
        }
        
        return new AsBoardFile
        {
            RegisterDt = baseDml.Item1,
            RegisterUser = baseDml.Item2,
            RegisterUserSeqId = baseDml.Item3,
            LastUpdateDt = baseDml.Item4,
            LastUpdateUser = baseDml.Item5,
            LastUpdateUserSeqId = baseDml.Item6,
            RegisterUserInfo = baseDml.Item7,
            LastUpdateUserInfo = baseDml.Rest.Item1,
            FileId = self.FileID,
            FileKey = self.FileKey,
            FileSeq = self.FileIndex,
            FileName = self.FileName,
            DisplayName = self.DisplayName,
            FileType = self.FileType,
            FileData = fileData,
            AsReqReplyBoardKey = self.CustomKey
        };
    }

    /// <summary>
    /// Same mapping and payload copy as the AbsFile conversion, with CustomKey stored as
    /// WorkReqReplyBoardKey.
    /// </summary>
    public static WorkBoardFile ToDtoWorkBoardFileType(this FileInfoViewModel self)
    {
        var baseDml = self.ToBaseDml();
        byte[] fileData = null;    
        
        if (!self.FileData.IsNullOrEmpty())
        {
            var length = self.FileData.Length;
            fileData = new byte[length];
            Array.Copy(self.FileData, fileData, length);        
        }
        
        return new WorkBoardFile()
        {
            RegisterDt = baseDml.Item1,
            RegisterUser = baseDml.Item2,
            RegisterUserSeqId = baseDml.Item3,
            LastUpdateDt = baseDml.Item4,
            LastUpdateUser = baseDml.Item5,
            LastUpdateUserSeqId = baseDml.Item6,
            RegisterUserInfo = baseDml.Item7,
            LastUpdateUserInfo = baseDml.Rest.Item1,
            FileId = self.FileID,
            FileKey = self.FileKey,
            FileSeq = self.FileIndex,
            FileName = self.FileName,
            DisplayName = self.DisplayName,
            FileType = self.FileType,
            FileData = fileData,
            WorkReqReplyBoardKey = self.CustomKey
        };
    }
}
