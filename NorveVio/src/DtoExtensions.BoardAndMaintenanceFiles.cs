/*
 * Converts a FileInfoViewModel into several file DTO types and converts two of those DTO families
 * back into view models. Each ToDto method takes the audit fields from ToBaseDml, copies the file
 * metadata, and copies the bytes into a new array when any are present. Each method then routes
 * CustomKey into that DTO's own owner-key property. The ToQuarelixBasicType overloads call
 * FromBaseDml on the DTO, delegate the common field mapping, and restore CustomKey and the
 * type-specific fields. For HisProjectMaintenanceMapFile, the reverse path also builds an image
 * source for picture types.
 */
using System;
using FensaTia;
using LanvoRix;
using PellaRen;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Builds a ComplaintBoardFile in which CustomKey becomes ComplaintReqReplyBoardKey.
        /// FileIndex is stored as FileSeq.
        /// </summary>
        public static ComplaintBoardFile ToDtoComplaintBoardFileType(this FileInfoViewModel self)
        {
            // The audit values come from this one call, so every DTO in this file is filled from
            // the same set of register and last-update values. LastUpdateUserInfo is read from the
            // Rest tuple rather than from a named member.
            var baseInfo = self.ToBaseDml();
            // A null or zero-length FileData both give a null DTO FileData, so an empty array
            // never reaches the DTO. For example, three bytes become a new three-byte array, while
            // an empty array gives null.
            byte[]? fileData = null;
            if (!self.FileData.IsNullOrEmpty())
            {
                int len = self.FileData!.Length;
                fileData = new byte[len];
                // Copying into a fresh array means later writes to the DTO bytes leave the view
                // model's array untouched, and the reverse holds as well.
                Array.Copy(self.FileData!, fileData, len);
            }
            return new ComplaintBoardFile
            {
                RegisterDt        = baseInfo.RegisterDt,
                RegisterUser      = baseInfo.RegisterUser,
                RegisterUserSeqId = baseInfo.RegisterUserSeqId,
                LastUpdateDt      = baseInfo.LastUpdateDt,
                LastUpdateUser    = baseInfo.LastUpdateUser,
                LastUpdateUserSeqId = baseInfo.LastUpdateUserSeqId,
                RegisterUserInfo  = baseInfo.RegisterUserInfo,
                LastUpdateUserInfo = baseInfo.Rest.Item1,

                FileId          = self.FileID,
                FileKey         = self.FileKey,
                FileSeq         = self.FileIndex,
                FileName        = self.FileName,
                DisplayName     = self.DisplayName,
                FileType        = self.FileType,
                FileData        = fileData,

                ComplaintReqReplyBoardKey = self.CustomKey,
            };
        }

        /// <summary>
        /// Uses the same mapping as the complaint-board method, except that CustomKey lands in
        /// WorkBoardKey.
        /// </summary>
        public static ProjectWorkBoardFile ToDtoProjectWorkBoardFileType(this FileInfoViewModel self)
        {
            var baseInfo = self.ToBaseDml();
            byte[]? fileData = null;
            if (!self.FileData.IsNullOrEmpty())
            {
                int len = self.FileData!.Length;
                fileData = new byte[len];
                Array.Copy(self.FileData!, fileData, len);
            }
            return new ProjectWorkBoardFile
            {
                RegisterDt        = baseInfo.RegisterDt,
                RegisterUser      = baseInfo.RegisterUser,
                RegisterUserSeqId = baseInfo.RegisterUserSeqId,
                LastUpdateDt      = baseInfo.LastUpdateDt,
                LastUpdateUser    = baseInfo.LastUpdateUser,
                LastUpdateUserSeqId = baseInfo.LastUpdateUserSeqId,
                RegisterUserInfo  = baseInfo.RegisterUserInfo,
                LastUpdateUserInfo = baseInfo.Rest.Item1,

                FileId          = self.FileID,
                FileKey         = self.FileKey,
                FileSeq         = self.FileIndex,
                FileName        = self.FileName,
                DisplayName     = self.DisplayName,
                FileType        = self.FileType,
                FileData        = fileData,

                WorkBoardKey = self.CustomKey,
            };
        }

        /// <summary>
        /// CustomKey goes to FileGroupKey. ToQuarelixBasicType for this type checks that key on the
        /// way back.
        /// </summary>
        public static HisSuyonggaMaintenanceImg ToDtoHisSuyonggaMaintenanceImgType(this FileInfoViewModel self)
        {
            var baseInfo = self.ToBaseDml();
            byte[]? fileData = null;
            if (!self.FileData.IsNullOrEmpty())
            {
                int len = self.FileData!.Length;
                fileData = new byte[len];
                Array.Copy(self.FileData!, fileData, len);
            }
            // FileGroupKey is the only place the group key is kept. A blank CustomKey produces a
            // DTO that the matching ToQuarelixBasicType overload later turns into null.
            return new HisSuyonggaMaintenanceImg
            {
                RegisterDt        = baseInfo.RegisterDt,
                RegisterUser      = baseInfo.RegisterUser,
                RegisterUserSeqId = baseInfo.RegisterUserSeqId,
                LastUpdateDt      = baseInfo.LastUpdateDt,
                LastUpdateUser    = baseInfo.LastUpdateUser,
                LastUpdateUserSeqId = baseInfo.LastUpdateUserSeqId,
                RegisterUserInfo  = baseInfo.RegisterUserInfo,
                LastUpdateUserInfo = baseInfo.Rest.Item1,

                FileId          = self.FileID,
                FileKey         = self.FileKey,
                FileSeq         = self.FileIndex,
                FileName        = self.FileName,
                DisplayName     = self.DisplayName,
                FileType        = self.FileType,
                FileData        = fileData,

                FileGroupKey = self.CustomKey,
            };
        }

        /// <summary>
        /// Extends the maintenance-image mapping with SuyPkMain and MaintenanceKey, which are
        /// copied straight from the view model.
        /// </summary>
        public static HisSuyonggaMaintenanceImgExtension ToDtoHisSuyonggaMaintenanceImgExtensionType(this FileInfoViewModel self)
        {
            var baseInfo = self.ToBaseDml();
            byte[]? fileData = null;
            if (!self.FileData.IsNullOrEmpty())
            {
                int len = self.FileData!.Length;
                fileData = new byte[len];
                Array.Copy(self.FileData!, fileData, len);
            }
            return new HisSuyonggaMaintenanceImgExtension
            {
                RegisterDt        = baseInfo.RegisterDt,
                RegisterUser      = baseInfo.RegisterUser,
                RegisterUserSeqId = baseInfo.RegisterUserSeqId,
                LastUpdateDt      = baseInfo.LastUpdateDt,
                LastUpdateUser    = baseInfo.LastUpdateUser,
                LastUpdateUserSeqId = baseInfo.LastUpdateUserSeqId,
                RegisterUserInfo  = baseInfo.RegisterUserInfo,
                LastUpdateUserInfo = baseInfo.Rest.Item1,

                FileId          = self.FileID,
                FileKey         = self.FileKey,
                FileSeq         = self.FileIndex,
                FileName        = self.FileName,
                DisplayName     = self.DisplayName,
                FileType        = self.FileType,
                FileData        = fileData,

                FileGroupKey = self.CustomKey,

                SuyPkMain      = self.SuyPkMain,
                MaintenanceKey = self.MaintenanceKey,
            };
        }

        /// <summary>
        /// Returns null when FileGroupKey is null, empty or whitespace only, for example "  ", so
        /// callers must handle a missing result.
        /// </summary>
        public static FileInfoViewModel? ToQuarelixBasicType(this HisSuyonggaMaintenanceImg self)
        {
            if (string.IsNullOrWhiteSpace(self.FileGroupKey)) return null;

            // FromBaseDml runs on the DTO before the common conversion reads it.
            self.FromBaseDml();
            // The AbsFile-typed reference selects that type's ToQuarelixBasicType overload for the
            // shared file fields. CustomKey is then overwritten with FileGroupKey so the group key
            // survives the round trip.
            FileInfoViewModel? info = (self as AbsFile)?.ToQuarelixBasicType();
            if (info is not null) info.CustomKey = self.FileGroupKey;
            return info;
        }

        /// <summary>
        /// Delegates to the HisSuyonggaMaintenanceImg overload, so the blank-FileGroupKey rule also
        /// applies here and yields null.
        /// </summary>
        public static FileInfoViewModel? ToQuarelixBasicType(this HisSuyonggaMaintenanceImgExtension self)
        {
            if (string.IsNullOrWhiteSpace(self.FileGroupKey)) return null;

            self.FromBaseDml();
            // The cast to the base type selects the base overload at compile time instead of this
            // overload calling itself. That base overload fills the file fields and CustomKey.
            FileInfoViewModel? info = (self as HisSuyonggaMaintenanceImg)?.ToQuarelixBasicType();
            if (info is not null)
            {
                // These two fields are copied only when the base conversion produced a view model.
                info.SuyPkMain      = self.SuyPkMain;
                info.MaintenanceKey = self.MaintenanceKey;
            }
            return info;
        }

        /// <summary>
        /// Produces the metadata-only DTO. No FileData is copied here, unlike
        /// ToDtoHisProjectMaintenanceMapFileType, which carries the bytes.
        /// </summary>
        public static HisProjectMaintenanceMapFileInfo ToDtoHisProjectMaintenanceMapFileInfoType(this FileInfoViewModel self)
        {
            var baseInfo = self.ToBaseDml();
            return new HisProjectMaintenanceMapFileInfo
            {
                RegisterDt        = baseInfo.RegisterDt,
                RegisterUser      = baseInfo.RegisterUser,
                RegisterUserSeqId = baseInfo.RegisterUserSeqId,
                LastUpdateDt      = baseInfo.LastUpdateDt,
                LastUpdateUser    = baseInfo.LastUpdateUser,
                LastUpdateUserSeqId = baseInfo.LastUpdateUserSeqId,
                RegisterUserInfo  = baseInfo.RegisterUserInfo,
                LastUpdateUserInfo = baseInfo.Rest.Item1,

                FileId          = self.FileID,
                FileKey         = self.FileKey,
                FileSeq         = self.FileIndex,
                FileName        = self.FileName,
                DisplayName     = self.DisplayName,
                FileType        = self.FileType,

                ProjectMaintenaceMapKey = self.CustomKey,
            };
        }

        /// <summary>
        /// Maps to HisProjectMaintenanceMapFile with a copy of the bytes. CustomKey goes to
        /// ProjectMaintenaceMapKey, matching the metadata-only variant.
        /// </summary>
        public static HisProjectMaintenanceMapFile ToDtoHisProjectMaintenanceMapFileType(this FileInfoViewModel self)
        {
            var baseInfo = self.ToBaseDml();
            byte[]? fileData = null;
            if (!self.FileData.IsNullOrEmpty())
            {
                int len = self.FileData!.Length;
                fileData = new byte[len];
                Array.Copy(self.FileData!, fileData, len);
            }
            return new HisProjectMaintenanceMapFile
            {
                RegisterDt        = baseInfo.RegisterDt,
                RegisterUser      = baseInfo.RegisterUser,
                RegisterUserSeqId = baseInfo.RegisterUserSeqId,
                LastUpdateDt      = baseInfo.LastUpdateDt,
                LastUpdateUser    = baseInfo.LastUpdateUser,
                LastUpdateUserSeqId = baseInfo.LastUpdateUserSeqId,
                RegisterUserInfo  = baseInfo.RegisterUserInfo,
                LastUpdateUserInfo = baseInfo.Rest.Item1,

                FileId          = self.FileID,
                FileKey         = self.FileKey,
                FileSeq         = self.FileIndex,
                FileName        = self.FileName,
                DisplayName     = self.DisplayName,
                FileType        = self.FileType,
                FileData        = fileData,

                ProjectMaintenaceMapKey = self.CustomKey,
            };
        }

        /// <summary>
        /// Rebuilds a view model from a map file DTO, including the bytes and, for picture types,
        /// an image source and rotation.
        /// </summary>
        public static FileInfoViewModel ToQuarelixBasicType(this HisProjectMaintenanceMapFile self)
        {
            // Extension methods can be called on a null reference, so the null case is rejected
            // explicitly before FromBaseDml touches the instance.
            if (self is null) throw new ArgumentNullException(nameof(self));
            self.FromBaseDml();
            FileInfoViewModel info = null!;
            // The view model is built only when the DTO is also a
            // HisProjectMaintenanceMapFileInfo. That type's overload supplies the shared fields,
            // and ProjectMaintenaceMapKey is written back as CustomKey.
            if (self is HisProjectMaintenanceMapFileInfo baseInfo)
            {
                info = baseInfo!.ToQuarelixBasicType();
                info.CustomKey = baseInfo.ProjectMaintenaceMapKey;

                byte[]? filedata = null;
                // Bytes are attached only when present, and they are copied into a new array so
                // the view model does not share the DTO's buffer.
                if (!self.FileData.IsNullOrEmpty())
                {
                    int len = self.FileData!.Length;
                    filedata = new byte[len];
                    Array.Copy(self.FileData!, filedata, len);
                    info.FileData = filedata;
                    // The image work runs only when FileSize is above zero as read from info after
                    // FileData was assigned, and only for JPG, GIF, PNG and BMP. Other file types
                    // keep their bytes but get no image source.
                    if (info.FileSize > 0)
                    {
                        if (info.FileType == AttatchedFileType.JPG ||
                            info.FileType == AttatchedFileType.GIF ||
                            info.FileType == AttatchedFileType.PNG ||
                            info.FileType == AttatchedFileType.BMP)
                        {
                            // The bitmap is built from the copied bytes held on the view model.
                            var bitSrc = UtilUI.MakeBitmapImageFromByteArray(info.FileData, false);
                            // Rotation is read only from a non-null bitmap. FileImageSource is
                            // assigned either way, so it can be set to null when decoding gives
                            // nothing.
                            if (bitSrc is not null) info.ImageRotation = UtilUI.GetRotationFromImage(bitSrc);
                            info.FileImageSource = bitSrc;
                        }
                    }
                }
            }
            return info!;
        }

        /// <summary>
        /// Follows the same byte-copy and audit mapping as the other ToDto methods. CustomKey goes
        /// to OnsiteGumchimKey.
        /// </summary>
        public static OnsiteGumchimImg ToDtoOnsiteGumchimImgFileType(this FileInfoViewModel self)
        {
            var baseInfo = self.ToBaseDml();
            byte[]? fileData = null;
            if (!self.FileData.IsNullOrEmpty())
            {
                int len = self.FileData!.Length;
                fileData = new byte[len];
                Array.Copy(self.FileData!, fileData, len);
            }

            return new OnsiteGumchimImg
            {
                RegisterDt        = baseInfo.RegisterDt,
                RegisterUser      = baseInfo.RegisterUser,
                RegisterUserSeqId = baseInfo.RegisterUserSeqId,
                LastUpdateDt      = baseInfo.LastUpdateDt,
                LastUpdateUser    = baseInfo.LastUpdateUser,
                LastUpdateUserSeqId = baseInfo.LastUpdateUserSeqId,
                RegisterUserInfo  = baseInfo.RegisterUserInfo,
                LastUpdateUserInfo = baseInfo.Rest.Item1,

                FileId          = self.FileID,
                FileKey         = self.FileKey,
                FileSeq         = self.FileIndex,
                FileName        = self.FileName,
                DisplayName     = self.DisplayName,
                FileType        = self.FileType,
                FileData        = fileData,              

                OnsiteGumchimKey  = self.CustomKey,
            };
        }
    }
}
