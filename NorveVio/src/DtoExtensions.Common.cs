/*
 * Maps the registration and last-update stamps of DML and history records to the shared
 * ServiceBaseViewModel and back, and checks paged and batch response DTOs. Times go as 14-digit
 * yyyyMMddHHmmss strings on the record side and as DateTime on the view model side. A missing or
 * unparsable string becomes DateTime default, and a time not after UnixEpoch is written back as an
 * empty string. The From* methods just forward to the ToQuarelixBasicType overloads. The IsValid
 * methods reject null data and log counts, but a count mismatch does not make them fail.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using System;
using System.Linq;

namespace NorveVio
{
    /// <summary>
    /// DTO-ViewModel 매핑 확장 메서드 집합입니다.
    /// </summary>
    public static partial class DtoExtensions
    {
        #region PellaRen.BaseDml

        /// <summary>
        /// Both stamps are parsed from yyyyMMddHHmmss strings, and a bad string leaves the time at
        /// DateTime default instead of throwing. Nested user info is converted only when present,
        /// so a null stays null.
        /// </summary>
        public static ServiceBaseViewModel ToQuarelixBasicType(this PellaRen.BaseDml self)
            => new ServiceBaseViewModel()
            {
                SaveTime = self.RegisterDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? default,
                SaveUserID = self.RegisterUser,
                SaveUserSequenceID = self.RegisterUserSeqId,
                ModifyTime = self.LastUpdateDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? default,
                ModifyUserID = self.LastUpdateUser,
                ModifyUserSequenceID = self.LastUpdateUserSeqId,
                SaveUserInfo = self.RegisterUserInfo?.ToQuarelixBasicType(),
                ModifyUserInfo = self.LastUpdateUserInfo?.ToQuarelixBasicType(),
            };

        /// <summary>
        /// Returns a tuple of DML field values, not a record, so the caller assigns them to
        /// whatever DML object it builds.
        /// </summary>
        public static (
            string RegisterDt, string RegisterUser, int RegisterUserSeqId,
            string LastUpdateDt, string LastUpdateUser, int LastUpdateUserSeqId,
            UserBasicData RegisterUserInfo, UserBasicData LastUpdateUserInfo
            )
            ToBaseDml(this ServiceBaseViewModel self)
        {
            // Example: a SaveTime left at DateTime default, as after a failed parse above, is not
            // after UnixEpoch, so it is written as an empty string. This lets an empty stamp
            // survive a round trip.
            string registerDt = self.SaveTime > DateTime.UnixEpoch ? self.SaveTime.ToString("yyyyMMddHHmmss") : "";
            string registerUser = self.SaveUserID;
            int registerUserSeqId = self.SaveUserSequenceID;

            string lastUpdateDt = self.ModifyTime > DateTime.UnixEpoch ? self.ModifyTime.ToString("yyyyMMddHHmmss") : "";
            string lastUpdateUser = self.ModifyUserID;
            int lastUpdateUserSeqId = self.ModifyUserSequenceID;

            // User info is converted back only when the view model carries it; otherwise the tuple
            // holds null.
            var registerUserInfo = self.SaveUserInfo?.ToUserBasicDataDtoType();
            var lastUpdateUserInfo = self.ModifyUserInfo?.ToUserBasicDataDtoType();

            return (registerDt, registerUser, registerUserSeqId, lastUpdateDt, lastUpdateUser, lastUpdateUserSeqId, registerUserInfo, lastUpdateUserInfo);
        }

        #endregion PellaRen.BaseDml

        #region PellaRen.BaseDmlInsert

        /// <summary>
        /// An insert record has no last-update user, so ModifyUserID, ModifyUserSequenceID and
        /// ModifyUserInfo keep their defaults. ModifyTime is taken as a DateTime, with no string
        /// parsing.
        /// </summary>
        public static ServiceBaseViewModel ToQuarelixBasicType(this PellaRen.BaseDmlInsert self)
            => new ServiceBaseViewModel()
            {
                SaveTime = self.RegisterDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? default,
                SaveUserID = self.RegisterUser,
                SaveUserSequenceID = self.RegisterUserSeqId,
                ModifyTime = self.ChangedDateTime,
                SaveUserInfo = self.RegisterUserInfo?.ToQuarelixBasicType()
            };

        #endregion PellaRen.BaseDmlInsert

        #region PellaRen.BaseHis

        /// <summary>
        /// History records carry no sequence ids or user info, so those view model members keep
        /// their defaults.
        /// </summary>
        public static ServiceBaseViewModel ToQuarelixBasicType(this PellaRen.BaseHis self)
            => new ServiceBaseViewModel()
            {
                SaveTime = self.DataSaveDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? default,
                SaveUserID = self.DataSaveUser,
                ModifyTime = self.LastUpdateDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? default,
                ModifyUserID = self.LastUpdateUser,
            };

        #endregion PellaRen.BaseHis

        #region MelvaNex.BaseHis

        /// <summary>
        /// Same mapping as the PellaRen.BaseHis overload; it is a separate overload because this
        /// record type is in another namespace.
        /// </summary>
        public static ServiceBaseViewModel ToQuarelixBasicType(this MelvaNex.BaseHis self)
            => new ServiceBaseViewModel()
            {
                SaveTime = self.DataSaveDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? default,
                SaveUserID = self.DataSaveUser,
                ModifyTime = self.LastUpdateDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? default,
                ModifyUserID = self.LastUpdateUser,
            };

        /// <summary>
        /// Tuple form of the two history mappings above, with the same empty-string rule for times
        /// not after UnixEpoch.
        /// </summary>
        public static (string DataSaveDt, string DataSaveUser, string LastUpdateDt, string LastUpdateUser)
            ToBaseHis(this ServiceBaseViewModel self) =>
            (
            self.SaveTime > DateTime.UnixEpoch ? self.SaveTime.ToString("yyyyMMddHHmmss") : "",
            self.SaveUserID,
            self.ModifyTime > DateTime.UnixEpoch ? self.ModifyTime.ToString("yyyyMMddHHmmss") : "",
            self.ModifyUserID
            );

        #endregion MelvaNex.BaseHis

        #region wrappers

        /// <summary>
        /// Other names of the mappings, callable as extensions or as plain methods (a method group,
        /// for example in Select).
        /// </summary>
        public static ServiceBaseViewModel FromBaseDml(this PellaRen.BaseDml baseDml) => baseDml.ToQuarelixBasicType();
        public static ServiceBaseViewModel FromBaseDml(this PellaRen.BaseDmlInsert baseDml) => baseDml.ToQuarelixBasicType();
        public static ServiceBaseViewModel FromBaseHis(this PellaRen.BaseHis self) => self.ToQuarelixBasicType();
        public static ServiceBaseViewModel FromBaseHis(this MelvaNex.BaseHis self) => self.ToQuarelixBasicType();

        #endregion wrappers

        #region extensions

        /// <summary>
        /// Returns false just for a null response or a null DataList. A count mismatch is logged as
        /// an error but still counts as valid, so callers that need matching counts must check
        /// them.
        /// </summary>
        public static bool IsValidGetResponseBaseDTO<T>(this GetResponseBaseDTO<T> self)
        {
            if (self == null)
            {
                LogUtil.AddLog("GetResponseBaseDTO is NULL!", LogType.ERROR);
                return false;
            }
            if (self.DataList == null)
            {
                LogUtil.AddLog("DataList is NULL!", LogType.ERROR);
                return false;
            }

            // If DataList is a deferred query, Count() runs it here, and a caller that enumerates
            // it later runs it again.
            LogUtil.AddLog($"TotalCount={self.TotalCount} / FilteredResultCount={self.FilteredResultCount} / TotalPageCount={self.TotalPageCount} / PageIndex={self.PageIndex} / DataList.Count={self.DataList.Count()}");

            if (self.FilteredResultCount != self.TotalCount)
            {
                LogUtil.AddLog($"Items Count Mismatch(FilteredResultCount !=TotalCount): FilteredResultCount={self.FilteredResultCount} / TotalCount={self.TotalCount}", LogType.ERROR);
            }

            return true;
        }

        /// <summary>
        /// Fails just when the response is null or both lists are null or empty. One empty side,
        /// such as a batch where every item failed, passes.
        /// </summary>
        public static bool IsValidSetResponseBaseDTO<T>(this SetResponseBaseDTO<T> self)
        {
            if (self == null)
            {
                LogUtil.AddLog("SetResponseBaseDTO is NULL!", LogType.ERROR);
                return false;
            }
            if (self.SuccessList.IsNullOrEmpty() && self.FailList.IsNullOrEmpty())
            {
                LogUtil.AddLog("SuccessList and FailList is NULL or Empty at the same time!", LogType.ERROR);
                return false;
            }

            // A null list (only one can be, after the check above) counts as empty.
            LogUtil.AddLog($"SuccessCount={self.SuccessCount} / FailCount={self.FailCount} / SuccessList.Count={self.SuccessList?.Count() ?? 0} / FailList.Count={self.FailList?.Count() ?? 0}");

            // Example: SuccessCount 3 with two items in SuccessList logs a mismatch, yet the
            // method still returns true.
            if (self.SuccessCount != (self.SuccessList?.Count() ?? 0))
            {
                LogUtil.AddLog($"Items Count Mismatch(SuccessCount != SuccessList.Count): SuccessCount={self.SuccessCount} / SuccessList.Count={self.SuccessList?.Count() ?? 0}", LogType.ERROR);
            }
            if (self.FailCount != (self.FailList?.Count() ?? 0))
            {
                LogUtil.AddLog($"Items Count Mismatch(FailCount != FailList.Count): FailCount={self.FailCount} / FailList.Count={self.FailList?.Count() ?? 0}", LogType.ERROR);
            }

            return true;
        }

        #endregion extensions
    }
}
