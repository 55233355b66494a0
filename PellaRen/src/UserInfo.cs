/*
 * Maps rows of WTIUSR_INFO_TB through a small hierarchy. UserInfoBase holds the account columns,
 * and UserInfo adds the sequence id, key and flags, plus company, division and authority details
 * that carry no Column attribute. UserInfoExtension attaches device, last-login and alarm
 * receiving data, and UserInfo can project itself into the slimmer UserBasicData and
 * MobileUserBasicInfo types. UserLoginStatus maps a separate table that holds login attempt count,
 * lock minutes, status code and token for each user and node type.
 */
using System;
using System.Collections.Generic;

using EldaVio;

using LanvoRix;

namespace PellaRen
{
    [Table("WTIUSR_INFO_TB")]
    public class UserInfo : UserInfoBase
    {
        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }
        [Column("USR_SEQ_KEY")]
        public string UserSeqKey { get; set; }
        [Column("ALARM_RCV_YN")]
        public bool IsAlarmRcv { get; set; }
        [Column("USE_YN")]
        public bool IsUse { get; set; }

        /// <summary>
        /// Starts as WorkFlags.NONE, so a newly built user has no work flags set.
        /// </summary>
        public WorkFlags WorkFlags { get; set; } = WorkFlags.NONE;
        public string CompanyName { get; set; }
        public string DivisionName { get; set; }
        public AuthorityInfo AuthorityInfo { get; set; }
        /// <summary>
        /// Copies only the id, login id, name, both org codes and both phone numbers. Pwd,
        /// EmailAddr and the company, division and team ids are not carried over.
        /// </summary>
        public UserBasicData ToUserBasicData()
        {
            return new UserBasicData() { UserSeqId = UserSeqId, UserId = UserId, UserName = UserName, Org1 = Org1, Org2 = Org2, TelNo = TelNo, PhoneNo = PhoneNo };
        }
        /// <summary>
        /// A narrower copy holding just the id, login id, name and mobile number.
        /// </summary>
        public MobileUserBasicInfo ToMobileUserBasicData()
        {
            return new MobileUserBasicInfo() { UserSeqId = UserSeqId, UserId = UserId, UserName = UserName, PhoneNo = PhoneNo };
        }
    }
    [Table("WTIUSR_INFO_TB")]
    public class UserInfoBase : BaseDml
    {
        [Column("USR_ID")]
        public string UserId { get; set; }
        [Column("USR_NM")]
        public string UserName { get; set; }
        [Column("PWD")]
        public string Pwd { get; set; }
        [Column("AUTHORITY_ID")]
        public int AuthorityId { get; set; }
        [Column("ORG1")]
        public string Org1 { get; set; }
        [Column("ORG2")]
        public string Org2 { get; set; }
        [Column("TEL_NO")]
        public string TelNo { get; set; }
        [Column("PHONE_NO")]
        public string PhoneNo { get; set; }
        [Column("EMAIL_ADDR")]
        public string EmailAddr { get; set; }
        [Column("METERMAN_ID")]
        public int MeterManId { get; set; }
        [Column("COMPANY_ID")]
        public int CompanyId { get; set; }
        [Column("DIVISION_ID")]
        public int DivisionId { get; set; }
        [Column("TEAM_ID")]
        public int TeamId { get; set; }
        [Column("EFFECTIVE_LIFE")]
        public string EffectiveLife { get; set; }
        [Column("NOTE")]
        public string Note { get; set; }
    }

    /// <summary>
    /// Uses the same table name as UserInfo, and its extra members carry no Column attribute.
    /// </summary>
    [Table("WTIUSR_INFO_TB")]
    public class UserInfoExtension : UserInfo
    {
        public DeviceType DeviceType { get; set; }
        public DateTime LastLoginDt { get; set; }
        public UserAlarmRcvInfo UserAlarmRcvInfo { get; set; }
        /// <summary>
        /// Starts as an empty list, so items can be added without a null check.
        /// </summary>
        public List<UserAlarmRcvItem> UserAlarmRcvItemList { get; set; } = new List<UserAlarmRcvItem>();
    }

    /// <summary>
    /// Derives from BaseModel rather than BaseDml, unlike the other table types in this file.
    /// </summary>
    [Table("WTIUSR_LOGIN_STTUS_TB")]
    public class UserLoginStatus : BaseModel
    {
        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }

        [Column("NODE_TYPE")]
        public LanvoRix.NodeType NodeType { get; set; }

        [Column("LOGIN_TRY_CNT")]
        public int LoginTryCnt { get; set; }

        [Column("LOGIN_LOCK_MI")]
        public int LoginLockMinute { get; set; }

        [Column("LOGIN_STTUS_CODE")]
        public LoginStatusCode LoginStatusCode { get; set; }

        [Column("LOGIN_TOKEN")]
        public string LoginToken { get; set; }

        [Column("NOTE")]
        public string Note { get; set; }

        /// <summary>
        /// 로그인일시 ( 수동입력)
        /// </summary>
        [Column("LOGIN_DT")]
        public string LoginDt { get; set; }

        /// <summary>
        /// 로그인 잠금해제일시 ( 수동입력)
        /// </summary>
        [Column("LOCK_CLEAR_DT")]
        public string LockClearDt { get; set; }

        /// <summary>
        /// 로그아웃일시    ( 수동입력)
        /// </summary>
        [Column("LOGOUT_DT")]
        public string LogoutDt { get; set; }
    }
}
