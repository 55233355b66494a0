using System;
using System.Linq;
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using AlraVio;
using DorleZo;
using System.Xml.Serialization;
using MelvaNex;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Builds the persistence record for the default threshold setting from its view model.
        /// Audit columns come from ToBaseDml, and the other columns are copied one to one, except
        /// the register date, which becomes a string.
        /// </summary>
        public static RecordAbnormalThresSettingDefault ToDtoType(this AbnormalUsageCriteriaItemRecordDefaultDtoViewModel self)
        {
            // Null input raises NullReferenceException with "self" as its message, and every
            // ToDtoType-style method in this class does the same. The ToQuarelixBasicType
            // overloads raise ArgumentNullException instead, so callers handling both directions
            // see different exception types.
            if (self is null)
                throw new NullReferenceException(nameof(self));

            // ToBaseDml yields the eight audit values copied first: register and last-update time,
            // user, user sequence id and user info.
            var baseDml = self.ToBaseDml();
            // A date at or before the Unix epoch, including an unset default DateTime, becomes an
            // empty string. A later date becomes 14 digits; for example, a time of 09:05:03 ends
            // the string with "090503".
            string recordRegisterDateStr = self.RecordRegisterDate <= DateTime.UnixEpoch ? "" : self.RecordRegisterDate.ToString("yyyyMMddHHmmss");

            return new RecordAbnormalThresSettingDefault()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,
                RecordAbnormaThresSettingDefaultId = self.RecordAbnormaThresSettingDefaultId,
                RecordKey = self.RecordKey,
                RecordRegisterDate = recordRegisterDateStr,
                RecordRegisterUser = self.RecordRegisterUser,
                RecentSettingKey = self.RecentSettingKey,
            };
        }

        /// <summary>
        /// Turns an exception setting record into its view model. Null input raises
        /// ArgumentNullException, as in every single-record ToQuarelixBasicType overload here.
        /// </summary>
        public static AbnormalUsageCriteriaItemExceptDtoViewModel ToQuarelixBasicType(this AbnormalThresSettingExcept? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            var baseDml = self.FromBaseDml();

            return new AbnormalUsageCriteriaItemExceptDtoViewModel()
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,

                AbnormalThresSettingExceptId = self.AbnormalThresSettingExceptId,
                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                SettingType = self.SettingType,
                RecentSettingKey = self.RecentSettingKey,
                Reason = self.Reason,
                ExceptTargetInfo = self.ExceotTargetInfo,
            };
        }

        /// <summary>
        /// Reverse of the exception-setting conversion. It copies the same six columns, so a round
        /// trip keeps them.
        /// </summary>
        public static AbnormalThresSettingExcept ToDtoType(this AbnormalUsageCriteriaItemExceptDtoViewModel self)
        {
            if (self is null)
                throw new NullReferenceException(nameof(self));

            var baseDml = self.ToBaseDml();

            return new AbnormalThresSettingExcept()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                AbnormalThresSettingExceptId = self.AbnormalThresSettingExceptId,
                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                SettingType = self.SettingType,
                RecentSettingKey = self.RecentSettingKey,
                Reason = self.Reason,
                ExceotTargetInfo = self.ExceptTargetInfo,
            };
        }

        /// <summary>
        /// Maps an exception-type record: TypeDetail, the four ItemVlu values, IsUse,
        /// AbnormalUsedType and both keys are copied unchanged beside the audit fields.
        /// </summary>
        public static AbnormalUsageCriteriaItemExceptTypeDtoViewModel ToQuarelixBasicType
            (this AbnormalThresSettingExceptType? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            var baseDml = FromBaseDml(self);


            return new AbnormalUsageCriteriaItemExceptTypeDtoViewModel()
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                RecentSettingKey = self.RecentSettingKey,
                TypeDetail = self.TypeDetail,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                IsUse = self.IsUse,
                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                AbnormalUsedType = self.AbnormalUsedType,
            };
        }

        /// <summary>
        /// Reverse of the exception-type mapping. The fields are listed in a different order from
        /// the other direction, but the same nine columns are copied.
        /// </summary>
        public static AbnormalThresSettingExceptType ToDtoType
            (this AbnormalUsageCriteriaItemExceptTypeDtoViewModel self)
        {
            if (self is null)
                throw new NullReferenceException(nameof(self));

            var baseDml = self.ToBaseDml();
            
            return new AbnormalThresSettingExceptType()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                AbnormalUsedType = self.AbnormalUsedType,
                RecentSettingKey = self.RecentSettingKey,
                TypeDetail = self.TypeDetail,
                ItemVlu1 = self.ItemVlu1,
                ItemVlu2 = self.ItemVlu2,
                ItemVlu3 = self.ItemVlu3,
                ItemVlu4 = self.ItemVlu4,
                IsUse = self.IsUse,
                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
            };
        }

        /// <summary>
        /// Business-sector entry: beside the audit fields, only the key and UpJongCode are carried
        /// over.
        /// </summary>
        public static AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel ToQuarelixBasicType(this AbnormalThresSettingUpJong? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            var baseDml = FromBaseDml(self);

            return new AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel()
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                UpJongCode = self.UpJongCode,
            };
        }

        /// <summary>
        /// Reverse of the business-sector mapping, copying the same two columns back.
        /// </summary>
        public static AbnormalThresSettingUpJong ToDtoType(this AbnormalUsageCriteriaItemByBusinessSectorDtoViewModel self)
        {
            if (self is null)
                throw new NullReferenceException(nameof(self));

            var baseDml = self.ToBaseDml();

            return new AbnormalThresSettingUpJong()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                UpJongCode = self.UpJongCode,
            };
        }

        /// <summary>
        /// Caliber entry: the record's MeterGuNo becomes the view model's Caliber.
        /// </summary>
        public static AbnormalUsageCriteriaItemByCaliberDtoViewModel ToQuarelixBasicType(this AbnormalThresSettingMeterGu? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            var baseDml = FromBaseDml(self);

            return new AbnormalUsageCriteriaItemByCaliberDtoViewModel()
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                Caliber = self.MeterGuNo,
            };
        }

        /// <summary>
        /// Reverse of the caliber mapping: Caliber goes back into MeterGuNo.
        /// </summary>
        public static AbnormalThresSettingMeterGu ToDtoType(this AbnormalUsageCriteriaItemByCaliberDtoViewModel self)
        {
            if (self is null)
                throw new NullReferenceException(nameof(self));

            var baseDml = self.ToBaseDml();

            return new AbnormalThresSettingMeterGu()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                MeterGuNo = self.Caliber,
            };
        }

        /// <summary>
        /// Per-customer entry, whose nested TargetInfo is expanded into a total-info view model.
        /// </summary>
        public static AbnormalUsageCriteriaItemBySuyonggaDtoViewModel ToQuarelixBasicType(this AbnormalThresSettingSuyongga? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            var baseDml = FromBaseDml(self);
            // The null-forgiving operator only silences the compiler and performs no check, so a
            // null conversion result would be stored in SuyonggaTotalInfo unchanged.
            var suyonggaInfo = self.TargetInfo.ToQuarelixBasicSuyonggaTotalInfoType()!;

            return new AbnormalUsageCriteriaItemBySuyonggaDtoViewModel()
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,

                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                SuyPkMain = self.SuyPkMain,
                SuyonggaTotalInfo = suyonggaInfo,
            };
        }

        /// <summary>
        /// Reverse of the per-customer mapping. SuyonggaTotalInfo is dereferenced directly, so it
        /// must be set before this is called.
        /// </summary>
        public static AbnormalThresSettingSuyongga ToDtoType(this AbnormalUsageCriteriaItemBySuyonggaDtoViewModel self)
        {
            if (self is null)
                throw new NullReferenceException(nameof(self));

            var baseDml = self.ToBaseDml();

            // Only SuyonggaInfo and MeterUnitInfo go back into TargetInfo. The two photo output
            // items that ToQuarelixBasicSuyonggaTotalInfoType attaches are not written back by
            // this method.
            var targetInfo = new TargetInfo()
            {
                SuyonggaInfo = self.SuyonggaTotalInfo.SuyonggaInfo.ToDtoType(),
                MeterUnitInfo = self.SuyonggaTotalInfo.MeterUnitInfo.ToDtoType(),
            };

            return new AbnormalThresSettingSuyongga()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                AbnormalThresSettingExceptKey = self.AbnormalThresSettingExceptKey,
                SuyPkMain = self.SuyPkMain,
                TargetInfo = targetInfo,

            };
        }

        /// <summary>
        /// Maps the first photo output history record, with ImgCnt becoming ImageCount. SaveStatus
        /// is not set here; ToQuarelixBasicSuyonggaTotalInfoType assigns it afterwards.
        /// </summary>
        public static SuyonggaPhotoOutputItemDtoViewModel ToQuarelixBasicType(this HisSuyonggaImgOut? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            var baseDml = FromBaseDml(self);

            return new SuyonggaPhotoOutputItemDtoViewModel()
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                MaintenanceKey = self.MaintenanceKey,
                FileGroupKey = self.FileGroupKey,
                ImageCount = self.ImgCnt,
                Note = self.Note,
            };
        }

        /// <summary>
        /// Reverse of the first photo output mapping, with ImageCount going back into ImgCnt.
        /// </summary>
        public static HisSuyonggaImgOut ToDtoType(this SuyonggaPhotoOutputItemDtoViewModel? self)
        {
            if (self is null)
                throw new NullReferenceException(nameof(self));

            var baseDml = self.ToBaseDml();

            return new HisSuyonggaImgOut()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                MaintenanceKey = self.MaintenanceKey,
                FileGroupKey = self.FileGroupKey,
                ImgCnt = self.ImageCount,
                Note = self.Note,
            };
        }

        /// <summary>
        /// The second photo output record type maps into the same view model type as the first, so
        /// both photo slots share SuyonggaPhotoOutputItemDtoViewModel.
        /// </summary>
        public static SuyonggaPhotoOutputItemDtoViewModel ToQuarelixBasicType(this HisSuyonggaImgOut2? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            var baseDml = FromBaseDml(self);

            return new SuyonggaPhotoOutputItemDtoViewModel()
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                MaintenanceKey = self.MaintenanceKey,
                FileGroupKey = self.FileGroupKey,
                ImageCount = self.ImgCnt,
                Note = self.Note,
            };
        }

        /// <summary>
        /// Needs its own name because it takes the same parameter type as the ToDtoType that builds
        /// HisSuyonggaImgOut, and C# cannot overload on return type alone.
        /// </summary>
        public static HisSuyonggaImgOut2 ToHisSuyonggaImgOut2DtoType(this SuyonggaPhotoOutputItemDtoViewModel? self)
        {
            if (self is null)
                throw new NullReferenceException(nameof(self));

            var baseDml = self.ToBaseDml();

            return new HisSuyonggaImgOut2()
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                MaintenanceKey = self.MaintenanceKey,
                FileGroupKey = self.FileGroupKey,
                ImgCnt = self.ImageCount,
                Note = self.Note,
            };
        }

        /// <summary>
        /// Builds the total-info view model from a target and its two optional photo output
        /// records. Each slot is marked 완료 when its record carries a MaintenanceKey and 미완료
        /// otherwise, so both photo item properties are always assigned.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicSuyonggaTotalInfoType(this HisSuyonggaImgOutExtension? self)
        {
            if (self is null)
                throw new ArgumentNullException("targetInfo");

            // The cast selects the TargetInfo overload instead of this one; without it the call
            // would bind back to this same method.
            var targetInfo = ToQuarelixBasicSuyonggaTotalInfoType((TargetInfo)self);

            // This default item is kept only when there is no record with a MaintenanceKey.
            SuyonggaPhotoOutputItemDtoViewModel outputItem = new();

            // A record that is present but has a null MaintenanceKey counts as missing, exactly
            // like a null record.
            if (self.HisSuyonggaImgOut?.MaintenanceKey != null)
            {
                // The ?. check above guarantees HisSuyonggaImgOut is non-null here.
                outputItem = self.HisSuyonggaImgOut.ToQuarelixBasicType();
                // Status is set after the conversion because ToQuarelixBasicType does not set
                // SaveStatus. Setting it before the call would be lost when outputItem is
                // replaced.
                outputItem.SaveStatus = ImgOutStatus.완료;
            }
            else
            {
                outputItem.SaveStatus = ImgOutStatus.미완료;
                // The times are reset so that an absent output shows no save or modify time,
                // whatever the constructor may set.
                outputItem.SaveTime = default;
                outputItem.ModifyTime = default;
            }
            targetInfo.SuyonggaPhotoOutputItem = outputItem;

            SuyonggaPhotoOutputItemDtoViewModel outputItem_2 = new();

            // The second slot follows the same rules as the first, reading HisSuyonggaImgOut2
            // instead.
            if (self.HisSuyonggaImgOut2?.MaintenanceKey != null)
            {
                outputItem_2 = self.HisSuyonggaImgOut2.ToQuarelixBasicType();
                outputItem_2.SaveStatus = ImgOutStatus.완료;
            }
            else
            {
                outputItem_2.SaveStatus = ImgOutStatus.미완료;
                outputItem_2.SaveTime = default;
                outputItem_2.ModifyTime = default;
            }
            targetInfo.SuyonggaPhotoOutputItem2 = outputItem_2;

            return targetInfo;
        }

        /// <summary>
        /// Combines project, project-company map and completion count. A missing project or map
        /// becomes null rather than throwing, because ?. skips the conversion.
        /// </summary>
        public static ASCompanyProjectCompanyInfoDtoViewModel ToQuarelixBasicType(this ProjectCompanyBundleInfo? self)
        {
            if (self is null)
                throw new ArgumentNullException(nameof(self));

            return new ASCompanyProjectCompanyInfoDtoViewModel()
            {
                ProjectInfo = self.HisProject?.ToQuarelixBasicType(),
                ProjectCompanyInfo = self.HisProjectCompanyMap?.ToQuarelixBasicType(),
                CompleteCount = self.CompleteCount,
            };
        }

        /// <summary>
        /// Returns null when IsValidGetResponseBaseDTO rejects the response. self itself is used
        /// directly, so it must be non-null.
        /// </summary>
        public static PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel?>? ToQuarelixBasicType(this ProjectCompanyListResponseDTO self)
        {
            if (self.IsValidGetResponseBaseDTO<ProjectCompanyBundleInfo>() == false)
                return null;

            // The ! on DataList only silences the compiler. Select is deferred, so elements are
            // converted when dataList is enumerated, and a null element's ArgumentNullException
            // surfaces then, not here.
            var dataList = self.DataList!.Select(i => i.ToQuarelixBasicType());

            // The filtered count, total page count and page index pass through unchanged.
            return new PaginationQueryResultItemViewModel<ASCompanyProjectCompanyInfoDtoViewModel?>
                (self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList);
        }

        /// <summary>
        /// Applies the same validate-then-project pattern to maintenance history responses,
        /// converting each element with ToQuarelixBasicSuyonggaTotalInfoType.
        /// </summary>
        public static PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel?>? ToQuarelixBasicType(this MaintenanceCompanyAsHistoryResponseDTO self)
        {
            if (self.IsValidGetResponseBaseDTO<TargetInfo>() == false) return null;

            // As above, this projection is deferred until dataList is enumerated, and elements may
            // convert to null because the converter's result type is nullable.
            var dataList = self.DataList!.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType());

            return new PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel?>
                (self.FilteredResultCount, self.TotalPageCount, self.PageIndex, dataList);
        }
    }
}
