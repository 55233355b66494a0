/*
 * Converts between storage-side records and service-side item and view-model types for
 * authorities, users, login status, alarm-receive settings and menus. Storage records hold string
 * timestamps, Cnt counters and Register/LastUpdate audit fields; service types hold DateTime
 * values, Count properties and Save/Modify audit fields. Conversions toward the service side get
 * audit values from FromBaseDml and copy them one by one. The way back either formats SaveTime and
 * ModifyTime itself or copies what ToBaseDml returns. An authority's users go through the UserInfo
 * converter, and a user's authority is converted through the ToQuarelixBasicType of its
 * AuthorityInfo, so the two mappings nest.
 */
using System;
using System.Linq;
using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        #region AuthorityInfoExtension

        /// <summary>
        /// Three outcomes reach the caller: a null argument throws, a blank AuthorityKey returns
        /// null, and anything else yields a filled AuthorityItemInfo. The remaining fields are
        /// copied with renames, such as PcTemplateId to MenuTemplateID and the Cnt counters to
        /// Count properties.
        /// </summary>
        public static AuthorityItemInfo ToQuarelixBasicType(this AuthorityInfoExtension self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            // Whitespace-only keys count as blank, so callers must treat a null result as "no
            // authority" rather than as a failure.
            if (string.IsNullOrWhiteSpace(self.AuthorityKey)) return null;

            // FromBaseDml supplies the audit values already in service shape; they are copied
            // field by field onto the new AuthorityItemInfo.
            var serviceBaseViewModel = FromBaseDml(self);
            var authorityItemInfo = new AuthorityItemInfo
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,

                AuthorityId = self.AuthorityId,
                AuthorityKey = self.AuthorityKey,
                AuthorityName = self.AuthorityName,
                AuthorityTarget = self.AuthorityTarget,
                AuthorityType = self.AuthorityType,
                MenuTemplateID = self.PcTemplateId,
                MobileMenuTemplateID = self.MobileTemplateId,
                IsMobileUser = self.IsMobileUser,
                IsPcUser = self.IsPcUser,
                IsPcShowPrivateInfo = self.IsPcShowPrivateInfo,
                IsMobileShowPrivateInfo = self.IsMobileShowPrivateInfo,
                IsUse = self.IsUse,
                Note = self.Note,
                
                PcMenuCount = self.PcMenuCnt,
                MobileMenuCount = self.MobileMenuCnt,
                UserCount = self.UserCnt
            };

            if (!self.UserInfoList.IsNullOrEmpty())
            {
                // Users without a UserSeqKey are dropped here, because
                // UserInfo.ToQuarelixBasicType would return null for them and put nulls into
                // UserList. As a result, converting back yields fewer users than the source had.
                var professionalUserInfoList = self.UserInfoList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.UserSeqKey));
                if (professionalUserInfoList.Any())
                {
                    // The Select is lazy; the ToList below fixes the converted users so that
                    // UserList and the display text are built from the same instances.
                    var quarelixBasicType = professionalUserInfoList.Select(i => i.ToQuarelixBasicType());
                    if (!quarelixBasicType.IsNullOrEmpty())
                    {
                        authorityItemInfo.UserList = quarelixBasicType.ToList();
                        
                        
                        // Each user is rendered as the name followed by the ID in parentheses; for
                        // example, UserName "Kim" with UserID "kim01" gives "Kim(kim01)". The
                        // strings are handed to AggregatedPrint with the shown arguments.
                        // UserListDisplay exists only on this side, and the reverse converter does
                        // not read it.
                        authorityItemInfo.UserListDisplay = authorityItemInfo.UserList?.Select(i => i.UserName + "(" + i.UserID + ")")
                            .AggregatedPrint(false, ",", 5, "명");
                    }    
                }
            }

            // When the source list is empty or every user lacks a key, UserList and
            // UserListDisplay keep the defaults AuthorityItemInfo gives them.
            return authorityItemInfo;
        }

        #endregion AuthorityInfoExtension

        #region AuthorityInfo

        /// <summary>
        /// Reverse of the converter above, but with no blank-key check, so an item with an empty
        /// AuthorityKey still converts. Timestamps are written as 14-digit yyyyMMddHHmmss strings.
        /// </summary>
        public static AuthorityInfoExtension ToAuthorityInfoExtensionDtoType(this AuthorityItemInfo self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            // A null UserList leaves UserInfoList null rather than empty. Each user goes through
            // UserItemInfo.ToDtoType, which needs that user's authority to convert to a non-null
            // object.
            var authorityInfoExtension = new AuthorityInfoExtension
            {
                //BaseDmlInsert
                RegisterUser = self.SaveUserID,
                RegisterUserSeqId = self.SaveUserSequenceID,
                RegisterDt = self.SaveTime.ToString("yyyyMMddHHmmss"),

                //BaseDml
                LastUpdateUser = self.ModifyUserID,
                LastUpdateUserSeqId = self.ModifyUserSequenceID,
                LastUpdateDt = self.ModifyTime.ToString("yyyyMMddHHmmss"),

                //AuthorityInfo
                AuthorityId = self.AuthorityId,
                AuthorityKey = self.AuthorityKey,
                AuthorityName = self.AuthorityName,
                AuthorityTarget = self.AuthorityTarget,
                AuthorityType = self.AuthorityType,
                PcTemplateId = self.MenuTemplateID,
                MobileTemplateId = self.MobileMenuTemplateID,
                IsMobileUser = self.IsMobileUser,
                IsPcUser = self.IsPcUser,
                IsPcShowPrivateInfo = self.IsPcShowPrivateInfo,
                IsMobileShowPrivateInfo = self.IsMobileShowPrivateInfo,
                IsUse = self.IsUse,
                Note = self.Note,

                //AuthorityInfoExtension
                PcMenuCnt = self.PcMenuCount,
                MobileMenuCnt = self.MobileMenuCount,
                UserCnt = self.UserCount,
                UserInfoList = self.UserList?.Select(i => i.ToDtoType()).ToList()
            };

            return authorityInfoExtension;
        }

        #endregion AuthorityInfo

        #region UserInfo

        /// <summary>
        /// Returns null for a blank UserSeqKey, the same rule the authority converter filters on.
        /// self is read without a null check, so a null argument ends in NullReferenceException
        /// rather than ArgumentNullException.
        /// </summary>
        public static UserItemInfo ToQuarelixBasicType(this UserInfo self)
        {
            if (string.IsNullOrWhiteSpace(self.UserSeqKey)) return null;
            var serviceBaseViewModel = FromBaseDml(self);

            // An empty or unparsable EffectiveLife becomes the Unix epoch rather than null, so
            // ExpirationDate is always set. When ToDtoType writes it back, it becomes the epoch's
            // day in yyyyMMdd form.
            var effectiveLife = self.EffectiveLife.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            var registerDt = self.RegisterDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.MinValue;
            var lastUpdateDt = self.LastUpdateDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.MinValue;

            // Department and OrganizationSub both take Org2. The nested authority is converted
            // only when present, otherwise AuthorityItemInfo stays null.
            var userItemInfo = new UserItemInfo
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,

                UserID = self.UserId,
                UserName = self.UserName,
                UserPassword = self.Pwd,
                AuthorityItemInfo = self.AuthorityInfo?.ToQuarelixBasicType(),
                Organization = self.Org1,
                OrganizationSub = self.Org2,
                Department = self.Org2,
                DepartmentPhoneNumber = self.TelNo,
                UserPhoneNumber = self.PhoneNo,
                UserEMail = self.EmailAddr,
                MeterManId = self.MeterManId,
                CompanyName = self.CompanyName,
                DivisionName = self.DivisionName,
                CompanyID = self.CompanyId,
                DivisionID = self.DivisionId,
                DepartmentID = self.TeamId,
                ExpirationDate = effectiveLife,
                Note = self.Note,

                //UserInfoExtension
                UserSeqId = self.UserSeqId,
                UserSeqKey = self.UserSeqKey,
                IsUse = self.IsUse,
                IsAlarmRcv = self.IsAlarmRcv,
                WorkFlags = self.WorkFlags
            };

            // With no AuthorityInfo, every role flag keeps the default that UserItemInfo gives it.
            if (self.AuthorityInfo != null)
            {
                // Each flag tests a single AuthorityTarget value, so AsCompanyRole and
                // AsDeveloperRole are never both true.
                userItemInfo.AsCompanyRole = self.AuthorityInfo.AuthorityTarget == AuthorityTarget.업체;
                userItemInfo.AsDeveloperRole = self.AuthorityInfo.AuthorityTarget == AuthorityTarget.개발사;

                // AsHighCouncil holds for a 개발사 target whatever the type, or for a 관리자 type under
                // any target. For example, target 업체 with type 관리자 sets both AsCompanyRole and
                // AsHighCouncil to true.
                userItemInfo.AsHighCouncil = self.AuthorityInfo.AuthorityTarget == AuthorityTarget.개발사 ||
                                             self.AuthorityInfo.AuthorityType == AuthorityType.관리자 ||
                                             self.AuthorityInfo.AuthorityType == AuthorityType.관리자;
                // AsMeterMan is assigned only under a 고객사 target, true when MeterManId is nonzero.
                // Under any other target it is left untouched, even when MeterManId is set.
                if (self.AuthorityInfo.AuthorityTarget == AuthorityTarget.고객사) userItemInfo.AsMeterMan = (self.MeterManId != 0);
            }

            return userItemInfo;
        }

        #endregion UserInfo

        #region UserItemInfo

        /// <summary>
        /// There is no null check on self. Department is not written back; only OrganizationSub
        /// goes to Org2. ExpirationDate is formatted as yyyyMMdd, so its time of day is dropped.
        /// </summary>
        public static UserInfo ToDtoType(this UserItemInfo self)
        {
            var userInfo = new UserInfo
            {
                //BaseDmlInsert
                RegisterUser = self.SaveUserID,
                RegisterUserSeqId = self.SaveUserSequenceID,
                RegisterDt = self.SaveTime.ToString("yyyyMMddHHmmss"),

                //BaseDml
                LastUpdateUser = self.ModifyUserID,
                LastUpdateUserSeqId = self.ModifyUserSequenceID,
                LastUpdateDt = self.ModifyTime.ToString("yyyyMMddHHmmss"),

                //UserInfoBase
                UserId = self.UserID,
                UserName = self.UserName,
                Pwd = self.UserPassword,
                AuthorityInfo = self.AuthorityItemInfo.ToDtoType(),
                Org1 = self.Organization,
                Org2 = self.OrganizationSub,
                TelNo = self.DepartmentPhoneNumber,
                PhoneNo = self.UserPhoneNumber,
                EmailAddr = self.UserEMail,
                MeterManId = self.MeterManId,
                CompanyName = self.CompanyName,
                DivisionName = self.DivisionName,
                CompanyId = self.CompanyID,
                DivisionId = self.DivisionID,
                TeamId = self.DepartmentID,
                EffectiveLife = self.ExpirationDate.ToString("yyyyMMdd"),
                Note = self.Note,

                //UserInfo
                UserSeqId = self.UserSeqId,
                UserSeqKey = self.UserSeqKey,
                IsUse = self.IsUse,
                IsAlarmRcv = self.IsAlarmRcv,
                WorkFlags = self.WorkFlags
            };

            // Copies the key out of the converted authority so that the flat AuthorityId matches
            // it. Because this reads AuthorityInfo, AuthorityItemInfo.ToDtoType must have returned
            // a non-null object.
            userInfo.AuthorityId = userInfo.AuthorityInfo.AuthorityId;

            return userInfo;
        }

        #endregion UserItemInfo

        #region UserBasicData

        /// <summary>
        /// Lightweight counterpart that fills only identity and contact fields. Unlike the full
        /// UserInfo converter, it returns null for null input and does not require a UserSeqKey.
        /// Department mirrors Org2 here too, while audit fields, authority and flags stay at their
        /// defaults.
        /// </summary>
        public static UserItemInfo ToQuarelixBasicType(this UserBasicData self)
        {
            if (self == null) return null;

            return new UserItemInfo
            {
                UserSeqId = self.UserSeqId,
                UserID = self.UserId,
                UserName = self.UserName,
                Organization = self.Org1,
                OrganizationSub = self.Org2,
                Department = self.Org2,
                DepartmentPhoneNumber = self.TelNo,
                UserPhoneNumber = self.PhoneNo
            };
        }

        #endregion UserBasicData

        #region UserItemInfo

        /// <summary>
        /// Copies the same seven fields back and ignores Department. A null self ends in
        /// NullReferenceException.
        /// </summary>
        public static UserBasicData ToUserBasicDataDtoType(this UserItemInfo self)
        {
            return new UserBasicData
            {
                UserSeqId = self.UserSeqId,
                UserId = self.UserID,
                UserName = self.UserName,
                Org1 = self.Organization,
                Org2 = self.OrganizationSub,
                TelNo = self.DepartmentPhoneNumber,
                PhoneNo = self.UserPhoneNumber
            };
        }

        #endregion UserItemInfo

        #region UserInfoExtension

        /// <summary>
        /// Wraps the plain user conversion in the extended view model and adds device type, last
        /// login and alarm-receive data. The result is null whenever that user conversion is null.
        /// </summary>
        public static UserItemInfoExtensionDtoViewModel ToQuarelixBasicType(this UserInfoExtension self)
        {
            var serviceBaseViewModel = FromBaseDml(self);

            var effectiveLife = self.EffectiveLife.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            var registerDt = self.RegisterDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.MinValue;
            var lastUpdateDt = self.LastUpdateDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.MinValue;

            // The explicit cast routes the call to the UserInfo overload, so the user part follows
            // that method's rules, including its null return for a blank UserSeqKey. A null self
            // throws ArgumentNullException here.
            var userItemInfo = ((UserInfo)(self ?? throw new ArgumentNullException(nameof(self)))).ToQuarelixBasicType();
            if (userItemInfo == null) return null;

            var userAlarmRcvInfo = self.UserAlarmRcvInfo?.ToQuarelixBasicType();
            // Alarm-receive settings are required: a missing UserAlarmRcvInfo throws with that
            // name as the parameter. A missing item list is allowed and stays null.
            if (userAlarmRcvInfo == null) throw new ArgumentNullException("UserAlarmRcvInfo");
            
            // Left as a lazy query, so items are converted each time the result's list is
            // enumerated. A null entry throws ArgumentNullException at that point, not during this
            // call.
            var userAlarmRcvItemList = self.UserAlarmRcvItemList?.Select(i => i.ToQuarelixBasicType());

            var result = new UserItemInfoExtensionDtoViewModel(null)
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,

                UserItem = userItemInfo,

                DeviceType = self.DeviceType,
                LastLoginDateTime = self.LastLoginDt,
                UserAlarmReceiveInfo = userAlarmRcvInfo,
                UserAlarmReceiveInfoItemList = userAlarmRcvItemList
            };

            return result;
        }

        #endregion UserInfoExtension

        #region UserLoginStatus

        /// <summary>
        /// An empty or unparsable LoginDt, LockClearDt or LogoutDt becomes the Unix epoch, the same
        /// sentinel that ToDtoType below turns back into an empty string. There is no null check on
        /// self.
        /// </summary>
        public static UserLoginStatusInfo ToQuarelixBasicType(this UserLoginStatus self)
        {
            var loginDt = self.LoginDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var lockClearDt = self.LockClearDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var logoutDt = self.LogoutDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            return new UserLoginStatusInfo
            {
                UserSeqId = self.UserSeqId,
                NodeType = self.NodeType,
                LoginTryCnt = self.LoginTryCnt,
                LoginLockMinute = self.LoginLockMinute,
                LoginStatusCode = self.LoginStatusCode,
                LoginToken = self.LoginToken,
                Note = self.Note,

                LoginDateTime = loginDt,
                LockClearDateTime = lockClearDt,
                LogoutDateTime = logoutDt
            };
        }

        public static UserLoginStatus ToDtoType(this UserLoginStatusInfo self)
        {
            // Any time at or before the Unix epoch is written as an empty string, so the sentinel
            // round-trips: "" becomes the epoch here, and the epoch becomes "" again. A time after
            // the epoch is written as 14 digits in yyyyMMddHHmmss.
            var loginDt = self.LoginDateTime <= DateTime.UnixEpoch ? "" : self.LoginDateTime.ToString("yyyyMMddHHmmss");
            var lockClearDt = self.LockClearDateTime <= DateTime.UnixEpoch ? "" : self.LockClearDateTime.ToString("yyyyMMddHHmmss");
            var logoutDt = self.LogoutDateTime <= DateTime.UnixEpoch ? "" : self.LogoutDateTime.ToString("yyyyMMddHHmmss");

            return new UserLoginStatus
            {
                UserSeqId = self.UserSeqId,
                NodeType = self.NodeType,
                LoginTryCnt = self.LoginTryCnt,
                LoginLockMinute = self.LoginLockMinute,
                LoginStatusCode = self.LoginStatusCode,
                LoginToken = self.LoginToken,
                Note = self.Note,

                LoginDt = loginDt,
                LockClearDt = lockClearDt,
                LogoutDt = logoutDt
            };
        }

        #endregion UserLoginStatus

        #region UserAlarmRcvInfo

        /// <summary>
        /// Null input throws. Audit values come through FromBaseDml, and RcvStartHour and
        /// RcvEndHour pass through without any range check.
        /// </summary>
        public static UserAlarmReceiveInfoDtoViewModel ToQuarelixBasicType(this UserAlarmRcvInfo self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            var serviceBaseViewModel = FromBaseDml(self);

            var result = new UserAlarmReceiveInfoDtoViewModel(null)
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,

                UserSeqId = self.UserSeqId,
                RcvStartHour = self.RcvStartHour,
                RcvEndHour = self.RcvEndHour,

                IsHoliday = self.IsHoliday,
                IsBulkRcv = self.IsBulkRcv
            };

            return result;
        }

        /// <summary>
        /// Audit values come from ToBaseDml on the view model, already in storage form, so this
        /// direction does no date formatting of its own.
        /// </summary>
        public static UserAlarmRcvInfo ToDtoType(this UserAlarmReceiveInfoDtoViewModel self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            var baseDml = self.ToBaseDml();

            var result = new UserAlarmRcvInfo
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                UserSeqId = self.UserSeqId,
                RcvStartHour = self.RcvStartHour,
                RcvEndHour = self.RcvEndHour,

                IsHoliday = self.IsHoliday,
                IsBulkRcv = self.IsBulkRcv
            };

            return result;
        }

        #endregion UserAlarmRcvInfo

        #region UserAlarmRcvItem

        /// <summary>
        /// Follows the same pattern as the alarm-receive settings converter but carries only
        /// UserSeqId and AlarmRcvItemType beyond the audit fields. The UserInfoExtension converter
        /// calls it per item, and its lazy Select delays this null check until enumeration.
        /// </summary>
        public static UserAlarmReceiveItemInfoDtoViewModel ToQuarelixBasicType(this UserAlarmRcvItem self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            var serviceBaseViewModel = FromBaseDml(self);

            var result = new UserAlarmReceiveItemInfoDtoViewModel(null)
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,

                UserSeqId = self.UserSeqId,
                AlarmRcvItemType = self.AlarmRcvItemType
            };

            return result;
        }

        /// <summary>
        /// Reverse of the item converter, taking audit values from ToBaseDml. Null input throws
        /// ArgumentNullException.
        /// </summary>
        public static UserAlarmRcvItem ToDtoType(this UserAlarmReceiveItemInfoDtoViewModel self)
        {
            if (self == null) throw new ArgumentNullException(nameof(self));

            var baseDml = self.ToBaseDml();

            var result = new UserAlarmRcvItem
            {
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                UserSeqId = self.UserSeqId,
                AlarmRcvItemType = self.AlarmRcvItemType
            };

            return result;
        }

        #endregion UserAlarmRcvItem

        #region MenuInfo

        /// <summary>
        /// There is no null check on self. Audit values come through FromBaseDml, and then the five
        /// menu fields are copied.
        /// </summary>
        public static MenuItemInfo ToQuarelixBasicType(this MenuInfo self)
        {
            var serviceBaseViewModel = FromBaseDml(self);

            var menuItemInfo = new MenuItemInfo
            {
                SaveTime = serviceBaseViewModel.SaveTime,
                SaveUserID = serviceBaseViewModel.SaveUserID,
                SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,
                ModifyTime = serviceBaseViewModel.ModifyTime,
                ModifyUserID = serviceBaseViewModel.ModifyUserID,
                ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,
                SaveUserInfo = serviceBaseViewModel.SaveUserInfo,
                ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,

                MenuId = self.MenuId,
                MenuName = self.MenuName,
                MenuDesc = self.MenuDesc,
                MenuGroupId = self.MenuGroupId,
                IsUse = self.IsUse
            };

            return menuItemInfo;
        }

        /// <summary>
        /// Copies only the five menu fields and writes no audit fields back, so a MenuItemInfo
        /// converted there and back loses its Save/Modify values. A null self ends in
        /// NullReferenceException.
        /// </summary>
        public static MenuInfo ToDtoType(this MenuItemInfo self)
        {
            return new MenuInfo
            {
                MenuId = self.MenuId,
                MenuName = self.MenuName,
                MenuDesc = self.MenuDesc,
                MenuGroupId = self.MenuGroupId,
                IsUse = self.IsUse
            };
        }

        #endregion
    }
}
