/*
 * Converts between database record types and the view models the app works with, in both
 * directions: SuyonggaInfo, favorites map entries, favorites groups, and two kinds of maintenance
 * history. Each read conversion, the ToQuarelixBasicType overloads, takes its audit fields from
 * FromBaseDml. Each write conversion, ToDtoType or ToSuyonggaUserFavoritesMapDtoType, gets them
 * back as an eight-part tuple from ToBaseDml. Date strings are parsed into DateTime, with the Unix
 * epoch standing for a missing or unparseable value, and that sentinel is written back as an empty
 * string. The masking flag and the customer site come from the shared ViewModelMain.Instance
 * singleton, so that object's state feeds every SuyonggaInfo view model built here.
 */
using System;
using System.Threading.Tasks;

using LanvoRix;
using FensaTia;
using PellaRen;

using Suyongga = NorveVio;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        #region ToDtoType & ToQuarelixBasicType

        /// <summary>
        /// Builds the SuyonggaInfo view model from the record. A blank SuyPkMain (null, empty or
        /// whitespace) yields null rather than a half-filled view model, and the check runs before
        /// any other work.
        /// </summary>
        public static Suyongga.SuyonggaInfoDtoViewModel ToQuarelixBasicType(this SuyonggaInfo self)
        {
            if (string.IsNullOrWhiteSpace(self.SuyPkMain))
                return null;

            var baseItem = FromBaseDml(self);

            #region 수용가 기본정보

            // Remote-unit dates are stored to the hour ("yyyyMMddHH", ten digits), so minutes and
            // seconds never survive a round trip. Whenever the extension yields no value, the date
            // becomes DateTime.UnixEpoch, which the write direction turns back into "".
            var rmUnitInsertDt
                = self.RmUnitInsertDt.TryParseExtractWithFormat("yyyyMMddHH") ?? DateTime.UnixEpoch;
            var rmUnitTransDt
                = self.RmUnitTransDt.TryParseExtractWithFormat("yyyyMMddHH") ?? DateTime.UnixEpoch;

            // Receive and meter dates use the full fourteen-digit "yyyyMMddHHmmss" form, with the
            // same epoch fallback as the remote-unit dates.
            var lastReceiveDate
                = self.LastRcvDate.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var lastMeterDate
                = self.LastMeterDate.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            // The raw addresses are kept separately (OrgSuyAddr1/2 below) because SuyAddr1/2 are
            // changed for display when a detail address exists.
            var suyAddr1 = self.SuyAddr1;
            var suyAddr2 = self.SuyAddr2;
            var suyAddrDetail = self.SuyAddrDetail;

            // When there is a detail address, it is appended to both address lines. Example: "Main
            // St 12" plus "Apt 3" gives "Main St 12 Apt 3". A null or empty line gives just "Apt
            // 3".
            if (!string.IsNullOrWhiteSpace(suyAddrDetail))
            {
                // The space separator is added only when the line has visible text. A line of only
                // whitespace is kept as-is and the detail is joined to it directly.
                if (!string.IsNullOrWhiteSpace(suyAddr1))
                    suyAddr1 = $"{suyAddr1} {suyAddrDetail}";
                else
                    suyAddr1 = $"{suyAddr1}{suyAddrDetail}";

                if (!string.IsNullOrWhiteSpace(suyAddr2))
                    suyAddr2 = $"{suyAddr2} {suyAddrDetail}";
                else
                    suyAddr2 = $"{suyAddr2}{suyAddrDetail}";
            }

            // The singleton is read twice: once for the masking decision and once for
            // CustomerSite. Both values are taken at conversion time, so later config changes do
            // not reach view models already built.
            var viewModelMain = Suyongga.ViewModelMain.Instance;

            // The constructor argument is the masking flag, which is the negation of
            // IsPcShowPrivateInfo. When AppConfig is null the flag falls back to true, so private
            // info is masked unless the config explicitly allows showing it.
            var returnVm = new SuyonggaInfoDtoViewModel(!(viewModelMain.AppConfig?.IsPcShowPrivateInfo ?? false))
            {
                //BaseDml
                SaveTime = baseItem.SaveTime,
                SaveUserID = baseItem.SaveUserID,
                SaveUserSequenceID = baseItem.SaveUserSequenceID,
                ModifyTime = baseItem.ModifyTime,
                ModifyUserID = baseItem.ModifyUserID,
                ModifyUserSequenceID = baseItem.ModifyUserSequenceID,

                SaveUserInfo = baseItem.SaveUserInfo,
                ModifyUserInfo = baseItem.ModifyUserInfo,

                //value
                SuyPkMain = self.SuyPkMain,
                SuyPkRm = self.SuyPkRm,
                SuyPk1 = self.SuyPk1,
                SuyPk2 = self.SuyPk2,
                SuyPk3 = self.SuyPk3,
                SuyPk4 = self.SuyPk4,
                SuyPk5 = self.SuyPk5,

                SuyPkFull = self.SuyPkFull,
                SuyNoCommon = self.SuyNoCommon,
                BunGu = self.BunGu,

                EmdLocGovId = self.EmdLocGovId,
                BEmdLocGovId = self.BEmdLocGovId,
                EmdCode = self.EmdCode,
                BEmdCode = self.BEmdCode,

                BlockId = self.BlockId,
                Block1Code = self.Block1Code,
                Block2Code = self.Block2Code,
                Block3Code = self.Block3Code,

                SuyName = self.SuyName,
                SuySangHo = self.SuySangHo,

                OrgSuyAddr1 = self.SuyAddr1,
                OrgSuyAddr2 = self.SuyAddr2,

                SuyAddr1 = suyAddr1,
                SuyAddr2 = suyAddr2,
                SuyAddrDetail = self.SuyAddrDetail,

                SearchedBlockId = self.SearchedBlockId,

                SuyTelNo = self.SuyTelNo,
                SuyPhoneNo = self.SuyPhoneNo,

                HouseholdCount = self.Gagusu,

                MeteringDay = self.GumChimIl,
                MeteringPeriod = self.GumChimJuGi,
                MeteringOddEven = self.GumChimOddEven,
                MeterPeriod = self.GumchimPeriod,

                MeterManId = self.MeterManId,
                MeterManCode = self.MeterManCode,

                RemoteUnitInstallDate = rmUnitInsertDt,
                RemoteUnitTransferDate = rmUnitTransDt,

                LastReceiveDate = lastReceiveDate,
                LastMeterDate = lastMeterDate,

                RecentMaintenanceKey = self.RecentMaintenanceKey,
                RecentRemoteUnitJobKey = self.RecentRmJobKey,
                RecentMeterJobKey = self.RecentMeterJobKey,
                UpdateSkipReleaseDt = self.UpdateSkipReleaseDt,
                RecentSuyonggaNoteKey = self.RecentSuyonggaNoteKey,

                RemoteUnitKey = self.RmUnitKey,
                LastMeterValue = self.LastMeterValue,
                Note = self.Note,
                IsUpdSkip = self.IsUpdSkip,
                IsTaxSkip = self.IsTaxSkip,

                MeterAsCompanyId = self.MeterAsCompanyId,
                MeterAsCompanyName = self.MeterAsCompanyName,

                CustomerSite = viewModelMain.CustomerSite,
            };

            #endregion 수용가 기본정보

            // Only the audit fields, the two address merges, the four dates and CustomerSite are
            // transformed here; all other fields are copied across one to one.
            return returnVm;
        }

        /// <summary>
        /// Writes a SuyonggaInfo view model back to a SuyonggaInfo record. Dates are reformatted to
        /// the record's string layouts and fields are renamed back, for example HouseholdCount to
        /// Gagusu.
        /// </summary>
        public static SuyonggaInfo ToDtoType(this SuyonggaInfoDtoViewModel self)
        {
            // The tuple is deconstructed by position, so the order of these eight names must match
            // what ToBaseDml returns: register date, user and id, then last-update date, user and
            // id, then the two user-info objects.
            var (registerDt
               , registerUser
               , registerUserId
               , lastUpdateDt
               , lastUpdateUser
               , lastUpdateUserId
               , registerUserBasicData
               , lastUpdateUserBasicData) = ToBaseDml(self);

            // Any date at or before the Unix epoch becomes "", the inverse of the read fallback; a
            // real value at exactly the epoch is written as empty too. Formats must match the read
            // side: ten digits for remote-unit dates, fourteen for receive and meter dates.
            var rmUnitInsertDt
                = self.RemoteUnitInstallDate <= DateTime.UnixEpoch ? "" : self.RemoteUnitInstallDate.ToString("yyyyMMddHH");
            var rmUnitTransDt
                = self.RemoteUnitTransferDate <= DateTime.UnixEpoch ? "" : self.RemoteUnitTransferDate.ToString("yyyyMMddHH");

            var lastRcvDate
                = self.LastReceiveDate <= DateTime.UnixEpoch ? "" : self.LastReceiveDate.ToString("yyyyMMddHHmmss");
            var lastMeterDate
                = self.LastMeterDate <= DateTime.UnixEpoch ? "" : self.LastMeterDate.ToString("yyyyMMddHHmmss");

            // SuyAddr1/2 are written from the Org* copies, not the merged display lines. Otherwise
            // every read-write cycle would append SuyAddrDetail once more.
            return new SuyonggaInfo()
            {
                //BaseDml
                RegisterDt = registerDt,
                RegisterUser = registerUser,
                RegisterUserSeqId = registerUserId,

                LastUpdateDt = lastUpdateDt,
                LastUpdateUser = lastUpdateUser,
                LastUpdateUserSeqId = lastUpdateUserId,

                RegisterUserInfo = registerUserBasicData,
                LastUpdateUserInfo = lastUpdateUserBasicData,

                //value
                SuyPkMain = self.SuyPkMain,
                SuyPkRm = self.SuyPkRm,
                SuyPk1 = self.SuyPk1,
                SuyPk2 = self.SuyPk2,
                SuyPk3 = self.SuyPk3,
                SuyPk4 = self.SuyPk4,
                SuyPk5 = self.SuyPk5,

                SuyPkFull = self.SuyPkFull,
                SuyNoCommon = self.SuyNoCommon,
                BunGu = self.BunGu,

                EmdLocGovId = self.EmdLocGovId,
                BEmdLocGovId = self.BEmdLocGovId,
                EmdCode = self.EmdCode,
                BEmdCode = self.BEmdCode,

                BlockId = self.BlockId,
                Block1Code = self.Block1Code,
                Block2Code = self.Block2Code,
                Block3Code = self.Block3Code,

                SuyName = self.SuyName,
                SuySangHo = self.SuySangHo,

                SuyAddr1 = self.OrgSuyAddr1,
                SuyAddr2 = self.OrgSuyAddr2,
                SuyAddrDetail = self.SuyAddrDetail,

                SearchedBlockId = self.SearchedBlockId,

                SuyTelNo = self.SuyTelNo,
                SuyPhoneNo = self.SuyPhoneNo,

                Gagusu = self.HouseholdCount,

                GumChimIl = self.MeteringDay,
                GumChimJuGi = self.MeteringPeriod,
                GumChimOddEven = self.MeteringOddEven,

                MeterManId = self.MeterManId,
                MeterManCode = self.MeterManCode,

                RmUnitInsertDt = rmUnitInsertDt,
                RmUnitTransDt = rmUnitTransDt,

                LastRcvDate = lastRcvDate,
                LastMeterDate = lastMeterDate,

                RecentMaintenanceKey = self.RecentMaintenanceKey,
                RecentRmJobKey = self.RecentRemoteUnitJobKey,
                RecentMeterJobKey = self.RecentMeterJobKey,
                RecentSuyonggaNoteKey = self.RecentSuyonggaNoteKey,

                RmUnitKey = self.RemoteUnitKey,
                LastMeterValue = self.LastMeterValue,
                Note = self.Note,
                IsUpdSkip = self.IsUpdSkip,
                IsTaxSkip = self.IsTaxSkip,

                MeterAsCompanyId = self.MeterAsCompanyId,
                MeterAsCompanyName = self.MeterAsCompanyName,
            };
        }

        #endregion ToDtype & ToQuarelixBasicType

        #region

        /// <summary>
        /// Turns a favorites map entry into a total-info view model marked as bookmarked. The
        /// result is null for a blank SuyPkMain and the method throws on a null entry.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicType(this SuyonggaUserFavoritesMap self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            if (string.IsNullOrWhiteSpace(self.SuyPkMain))
                return null;

            // The audit values are computed here but none of them is copied onto the result, which
            // takes its own audit data from the converted TargetInfo.
            var baseDml = FromBaseDml(self);
            // The linked target record is converted by ToQuarelixBasicSuyonggaTotalInfoType. Its
            // absence, or a null conversion result, falls through to the placeholder below.
            var suyInfo = self.TargetInfo == null ? null : ToQuarelixBasicSuyonggaTotalInfoType(self.TargetInfo);

            // Without a target, a bare view model is created with a null constructor argument and
            // the event is logged. A bookmark whose target is gone still appears in the list.
            if (suyInfo == null)
            {
                suyInfo = new SuyonggaTotalInfoDtoViewModel(null);
                LogUtil.AddLog($"TargetInfo is NULL!");
            }

            // An empty SuyonggaInfo is replaced by a placeholder with IsContentValid = false, so
            // the bookmark fields below always have an object to land on. Callers can tell it
            // apart from real data by that flag.
            if (suyInfo.SuyonggaInfo == null)
            {
                // The masking decision uses the same rule as the SuyonggaInfo conversion above:
                // mask unless AppConfig says to show private info.
                var isPrivateInfoMasking
                    = !(Suyongga.ViewModelMain.Instance.AppConfig?.IsPcShowPrivateInfo ?? false);

                suyInfo.SuyonggaInfo
                    = new SuyonggaInfoDtoViewModel(isPrivateInfoMasking)
                    {
                        IsContentValid = false,
                    };
            }

            // The bookmark data is written both onto the inner SuyonggaInfo and onto the outer
            // total-info object. The write-back method reads it only from the inner one.
            if (suyInfo.SuyonggaInfo != null)
            {
                suyInfo.SuyonggaInfo.SuyPkMain = self.SuyPkMain;
                suyInfo.SuyonggaInfo.UserSeqenceID = self.UserSeqId;
                suyInfo.SuyonggaInfo.BookmarkGroupID = self.FavoritesGroupId;
                suyInfo.SuyonggaInfo.BookmarkGroupName = self.FavoritesGroupName;
                suyInfo.SuyonggaInfo.BookmarkMemo = self.Note;
                // DisplayName is taken from SuyName after conversion. For the placeholder this is
                // whatever SuyName the new view model starts with.
                suyInfo.SuyonggaInfo.DisplayName = suyInfo.SuyonggaInfo.SuyName;
                // Every entry built here is flagged as bookmarked, because its source is the
                // user's favorites map.
                suyInfo.SuyonggaInfo.IsBookmarked = true;

                suyInfo.UserSeqenceID = self.UserSeqId;
                suyInfo.BookmarkGroupID = self.FavoritesGroupId;
                suyInfo.BookmarkGroupName = self.FavoritesGroupName;
                suyInfo.BookmarkMemo = self.Note;
                suyInfo.DisplayName = suyInfo.SuyonggaInfo.SuyName;
                suyInfo.IsBookmarked = true;
            }

            return suyInfo;
        }

        /// <summary>
        /// Rebuilds a favorites map entry from a total-info view model. The result is null when
        /// OriginalTargetInfo is missing, and the method throws on a null argument.
        /// </summary>
        public static SuyonggaUserFavoritesMap ToSuyonggaUserFavoritesMapDtoType(this SuyonggaTotalInfoDtoViewModel self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            var (registerDt
               , registerUser
               , registerUserId
               , lastUpdateDt
               , lastUpdateUser
               , lastUpdateUserId
               , registerUserBasicData
               , lastUpdateUserBasicData) = ToBaseDml(self);

            // The target is not rebuilt from the view model. The original record kept on the view
            // model is reattached as-is, and without it no entry is produced.
            var orgTargetInfo = self.OriginalTargetInfo;

            if (orgTargetInfo == null)
                return null;

            // The key, user, group and memo come from the inner SuyonggaInfo, the object the read
            // method filled. The outer copies of these fields are not consulted.
            return new SuyonggaUserFavoritesMap()
            {
                //BaseDml
                RegisterDt = registerDt,
                RegisterUser = registerUser,
                RegisterUserSeqId = registerUserId,

                LastUpdateDt = lastUpdateDt,
                LastUpdateUser = lastUpdateUser,
                LastUpdateUserSeqId = lastUpdateUserId,

                RegisterUserInfo = registerUserBasicData,
                LastUpdateUserInfo = lastUpdateUserBasicData,

                SuyPkMain = self.SuyonggaInfo.SuyPkMain,
                UserSeqId = self.SuyonggaInfo.UserSeqenceID,
                FavoritesGroupId = self.SuyonggaInfo.BookmarkGroupID,
                FavoritesGroupName = self.SuyonggaInfo.BookmarkGroupName,

                Note = self.SuyonggaInfo.BookmarkMemo,

                TargetInfo = orgTargetInfo,
            };
        }

        /// <summary>
        /// Builds a bookmark group view model from a favorites group record. The result is null
        /// when FavoritesGroupKey is blank, and the method throws on a null record.
        /// </summary>
        public static BookMarkGroupViewModel ToQuarelixBasicType(this SuyonggaUserFavoritesGroup self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            if (string.IsNullOrWhiteSpace(self.FavoritesGroupKey))
                return null;

            var baseVm = FromBaseDml(self);

            // The group name is passed through the constructor rather than an initializer. The
            // write-back reads it again as BookmarkGroupName.
            return new BookMarkGroupViewModel(self.FavoritesGroupName)
            {
                //BaseDml
                SaveTime = baseVm.SaveTime,
                SaveUserID = baseVm.SaveUserID,
                SaveUserSequenceID = baseVm.SaveUserSequenceID,
                ModifyTime = baseVm.ModifyTime,
                ModifyUserID = baseVm.ModifyUserID,
                ModifyUserSequenceID = baseVm.ModifyUserSequenceID,

                SaveUserInfo = baseVm.SaveUserInfo,
                ModifyUserInfo = baseVm.ModifyUserInfo,

                //value
                UserSeqenceID = self.UserSeqId,
                BookmarkGroupID = self.FavoritesGroupId,
                BookmarkGroupKey = self.FavoritesGroupKey,

                BookmarkGroupCategory = self.FavoritesGroupColor,
                BookmarkGroupColor = self.FavoritesGroupColor,
                BookmarkGroupMemo = self.Note,

                ItemsCount = self.SuyCnt,
            };
        }

        /// <summary>
        /// Writes a bookmark group view model back to a favorites group record, mapping Bookmark*
        /// fields to Favorites* and ItemsCount to SuyCnt. BookmarkGroupCategory has no counterpart
        /// and is not written.
        /// </summary>
        public static SuyonggaUserFavoritesGroup ToDtoType(this BookMarkGroupViewModel self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            var (registerOpDate
                , registerUser
                , registerUserId
                , lastUpdateDt
                , lastUpdateUser
                , lastUpdateUserId
                , registerUserBasicData
                , lastUpdateUserBasicData) = ToBaseDml(self);

            return new SuyonggaUserFavoritesGroup()
            {
                //BaseDml
                RegisterDt = registerOpDate,
                RegisterUser = registerUser,
                RegisterUserSeqId = registerUserId,

                LastUpdateDt = lastUpdateDt,
                LastUpdateUser = lastUpdateUser,
                LastUpdateUserSeqId = lastUpdateUserId,

                RegisterUserInfo = registerUserBasicData,
                LastUpdateUserInfo = lastUpdateUserBasicData,

                //value
                UserSeqId = self.UserSeqenceID,
                FavoritesGroupId = self.BookmarkGroupID,
                FavoritesGroupKey = self.BookmarkGroupKey,
                FavoritesGroupName = self.BookmarkGroupName,

                FavoritesGroupColor = self.BookmarkGroupColor,

                Note = self.BookmarkGroupMemo,
                SuyCnt = self.ItemsCount,             
            };
        }

        #endregion

        #region 이력(수용가 점검이력)

        /// <summary>
        /// Builds a maintenance history view model from a HisSuyonggaMaintenance record. The result
        /// is null when MaintenanceKey is blank, and the method throws on a null record.
        /// </summary>
        public static HistoryBySuyonggaMaintenanceDtoViewModel ToQuarelixBasicType(this HisSuyonggaMaintenance self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            if (string.IsNullOrWhiteSpace(self.MaintenanceKey))
                return null;

            var baseDml = FromBaseDml(self);

            // BaseDT uses the fourteen-digit layout, with the epoch fallback when no value is
            // parsed.
            var baseEventDate = self.BaseDT.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            // The note index is wrapped in a common-code object under the RmUnitMngNote index,
            // with the raw index kept as both the original value and the code. A blank index
            // leaves MngNoteCommonCodeInfo null instead of an empty code object.
            var cmmNmngNoteVm = new CommonCodeInfoDtoViewModel();

            if (string.IsNullOrWhiteSpace(self.MngNoteIndex))
                cmmNmngNoteVm = null;
            else
            {
                cmmNmngNoteVm.MstIndexOriginValue = self.MngNoteIndex;
                cmmNmngNoteVm.MstIndex = LanvoRix.CommonIndex.RmUnitMngNote;
                cmmNmngNoteVm.MstCode = self.MngNoteIndex;
            }

            return new HistoryBySuyonggaMaintenanceDtoViewModel(null)
            {
                //BaseDml
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,

                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,

                //value
                SuyPkMain = self.SuyPkMain,

                MaintenanceId = self.MaintenanceId,
                MaintenanceKey = self.MaintenanceKey,

                BaseDateTime = baseEventDate,
                WorkSeq = self.WorkSeq,
                MngType = self.MngType,
                MngReason = self.MngReason,
                MngNoteIndex = self.MngNoteIndex,
                MngNoteIndexDisplayName = self.MngNoteIndexDisplayName,
                MngNote = self.MngNote,
                MngNoteCommonCodeInfo = cmmNmngNoteVm,
                MngRst = self.MngRst,

                OldMeterValue = self.OldMeterValue,
                NewMeterValue = self.NewMeterValue,

                RmMeterValue = self.RmMeterValue,
                RmUnitKey = self.RmUnitKey,
                FileGroupKey = self.FileGroupKey,
            };
        }

        /// <summary>
        /// Writes a maintenance history view model back to its record. Only MngNoteIndex is
        /// written, not the common-code object or display name, and the read method rebuilds the
        /// code object from that index.
        /// </summary>
        public static HisSuyonggaMaintenance ToDtoType(this HistoryBySuyonggaMaintenanceDtoViewModel self)
        {
            if (self == null)
                throw new NullReferenceException(nameof(self));

            var (registerOpDate
                , registerUser
                , registerUserId
                , lastUpdateDt
                , lastUpdateUser
                , lastUpdateUserId
                , registerUserBasicData
                , lastUpdateUserBasicData) = ToBaseDml(self);

            // Same epoch-to-empty rule and fourteen-digit layout as the read side's BaseDT parse.
            var baseDt
                = self.BaseDateTime <= DateTime.UnixEpoch ? "" : self.BaseDateTime.ToString("yyyyMMddHHmmss");

            return new HisSuyonggaMaintenance()
            {
                //BaseDml
                RegisterDt = registerOpDate,
                RegisterUser = registerUser,
                RegisterUserSeqId = registerUserId,

                LastUpdateDt = lastUpdateDt,
                LastUpdateUser = lastUpdateUser,
                LastUpdateUserSeqId = lastUpdateUserId,

                RegisterUserInfo = registerUserBasicData,
                LastUpdateUserInfo = lastUpdateUserBasicData,

                //value
                SuyPkMain = self.SuyPkMain,

                MaintenanceId = self.MaintenanceId,
                MaintenanceKey = self.MaintenanceKey,

                BaseDT = baseDt,
                WorkSeq = self.WorkSeq,
                MngType = self.MngType,
                MngReason = self.MngReason,
                MngNoteIndex = self.MngNoteIndex,
                MngNote = self.MngNote,
                MngRst = self.MngRst,

                OldMeterValue = self.OldMeterValue,
                NewMeterValue = self.NewMeterValue,

                RmMeterValue = self.RmMeterValue,
                RmUnitKey = self.RmUnitKey,
                FileGroupKey = self.FileGroupKey,
            };
        }

        #endregion

        #region 이력(장비 점검)

        /// <summary>
        /// Builds a remote-unit maintenance history view model from a HisRmMaintenance record. The
        /// result is null when RmMaintenanceKey is blank, and the method throws on a null record.
        /// </summary>
        public static HistoryByRmUnitMaintenanceDtoViewModel ToQuarelixBasicType(this HisRmMaintenance self)
        {
            if (self == null)
                throw new ArgumentNullException(nameof(self));

            if (string.IsNullOrWhiteSpace(self.RmMaintenanceKey))
                return null;

            var baseDml = FromBaseDml(self);

            // Request and approval dates each fall back to the epoch on their own, so a request
            // that is not yet approved keeps its ReqDate while ApprovalDate holds the sentinel.
            var reqDate = self.ReqDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var approvalDate = self.ApprovalDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            var returnItem = new HistoryByRmUnitMaintenanceDtoViewModel(null)
            {
                //BaseDml
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,

                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,

                //value
                RmMaintenanceId = self.RmMaintenanceId,
                RmMaintenanceKey = self.RmMaintenanceKey,

                TransferFlag = self.TransferFlag,
                TaskType = self.TaskType,
                TaskStatus = self.TaskStatus,
                TaskFailLog = self.TaskFailLog,

                OriSuyPkMain = self.OriSuyPkMain,
                TgtSuyPkMain = self.TgtSuyPkMain,

                OriRmUnitKey = self.OriRmUnitKey,
                TgtRmUnitKey = self.TgtRmUnitKey,

                ReqDate = reqDate,
                ReqUserSeqId = self.ReqUserSeqId,
                ReqNote = self.ReqNote,
                ApprovalDate = approvalDate,
                ApprovalUserSeqId = self.ApprovalUserSeqId,
                ApprovalNote = self.ApprovalNote,
                OriApprovalKey = self.OriApprovalKey,
                TgtApprovalKey = self.TgtApprovalKey,
                OriMaintenanceKey = self.OriMaintenanceKey,
                TgtMaintenanceKey = self.TgtMaintenanceKey,

                IsTransImg = self.IsTransImg,
                IsTransRm = self.IsTransRm,
                IsRestoreRm = self.IsRestoreRm,
                IsTransGumchim = self.IsTransGumchim,
                IsTransProject = self.IsTransProject,
                IsAutoApproval = self.IsAutoApproval,

                IsRmUnitRecall = self.IsRmUnitRecall,
                RecallLocation = self.RecallLocation,
                RecallLocationNote = self.RecallLocationNote,
            };

            // The nested user records are converted after the initializer through their own
            // ToQuarelixBasicType; a missing user stays null.
            returnItem.ReqUserInfo = self.ReqUserInfo?.ToQuarelixBasicType();
            returnItem.ApprovalUserInfo = self.ApprovalUserInfo?.ToQuarelixBasicType();

            return returnItem;
        }

        /// <summary>
        /// Writes a remote-unit maintenance history view model back to its record, turning the two
        /// dates back into fourteen-digit strings or "".
        /// </summary>
        public static HisRmMaintenance ToDtoType(this HistoryByRmUnitMaintenanceDtoViewModel self)
        {
            if (self == null)
                throw new NullReferenceException(nameof(self));

            var (registerOpDate
                , registerUser
                , registerUserId
                , lastUpdateDt
                , lastUpdateUser
                , lastUpdateUserId
                , registerUserBasicData
                , lastUpdateUserBasicData) = ToBaseDml(self);

            // Dates at or before the epoch are written as empty strings, matching the read
            // fallback, so an unset approval date stays blank in the record.
            var reqDate = self.ReqDate <= DateTime.UnixEpoch ? "" : self.ReqDate.ToString("yyyyMMddHHmmss");
            var approvalDate = self.ApprovalDate <= DateTime.UnixEpoch ? "" : self.ApprovalDate.ToString("yyyyMMddHHmmss");

            var returnItem = new HisRmMaintenance()
            {
                //BaseDml
                RegisterDt = registerOpDate,
                RegisterUser = registerUser,
                RegisterUserSeqId = registerUserId,

                LastUpdateDt = lastUpdateDt,
                LastUpdateUser = lastUpdateUser,
                LastUpdateUserSeqId = lastUpdateUserId,

                RegisterUserInfo = registerUserBasicData,
                LastUpdateUserInfo = lastUpdateUserBasicData,

                //value
                RmMaintenanceId = self.RmMaintenanceId,
                RmMaintenanceKey = self.RmMaintenanceKey,

                TransferFlag = self.TransferFlag,
                TaskType = self.TaskType,
                TaskStatus = self.TaskStatus,
                TaskFailLog = self.TaskFailLog,

                OriSuyPkMain = self.OriSuyPkMain,
                TgtSuyPkMain = self.TgtSuyPkMain,

                OriRmUnitKey = self.OriRmUnitKey,
                TgtRmUnitKey = self.TgtRmUnitKey,

                ReqDt = reqDate,
                ReqUserSeqId = self.ReqUserSeqId,
                ReqNote = self.ReqNote,
                ApprovalDt = approvalDate,
                ApprovalUserSeqId = self.ApprovalUserSeqId,
                ApprovalNote = self.ApprovalNote,
                OriApprovalKey = self.OriApprovalKey,
                TgtApprovalKey = self.TgtApprovalKey,
                OriMaintenanceKey = self.OriMaintenanceKey,
                TgtMaintenanceKey = self.TgtMaintenanceKey,

                IsTransImg = self.IsTransImg,
                IsTransRm = self.IsTransRm,
                IsRestoreRm = self.IsRestoreRm,
                IsTransGumchim = self.IsTransGumchim,
                IsTransProject = self.IsTransProject,
                IsAutoApproval = self.IsAutoApproval,

                IsRmUnitRecall = self.IsRmUnitRecall,
                RecallLocation = self.RecallLocation,
                RecallLocationNote = self.RecallLocationNote,
            };

            // The request user is converted with ToUserBasicDataDtoType, the write-side
            // counterpart of the user conversion in the read method.
            returnItem.ReqUserInfo = self.ReqUserInfo.ToUserBasicDataDtoType();
            // A missing approval user stays null through the null-conditional call.
            returnItem.ApprovalUserInfo = self.ApprovalUserInfo?.ToUserBasicDataDtoType();

            return returnItem;
        }

        #endregion
    }
}
