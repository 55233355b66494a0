using LanvoRix;

namespace FenteTro.KakaoBiz
{
    /// <summary>
    /// Row model for a user record; each property is filled from the database column named in its
    /// Column attribute.
    /// </summary>
    public class BizUserModel
    {
        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }
        [Column("USR_ID")]
        public string UserId { get; set; } = null!;
        [Column("USR_NM")]
        public string UserName { get; set; } = null!;
        [Column("PWD")]
        public string Pwd { get; set; } = null!;
        [Column("ORG1")]
        public string Org1 { get; set; } = null!;
        [Column("ORG2")]
        public string Org2 { get; set; } = null!;
        [Column("TEL_NO")]
        public string TelNo { get; set; } = null!;
        [Column("PHONE_NO")]
        public string PhoneNo { get; set; } = null!;
        [Column("EMAIL_ADDR")]
        public string EmailAddr { get; set; } = null!;
        [Column("EFFECTIVE_LIFE")]
        public string EffectiveLife { get; set; } = null!;
        [Column("MOBILE_USER_YN")]
        public bool IsMobileUser { get; set; }
        [Column("PC_USER_YN")]
        public bool IsPcUser { get; set; }
        [Column("USE_YN")]
        public bool IsUse { get; set; }
        [Column("NOTE")]
        public string Note { get; set; } = null!;
        /// <summary>
        /// Stored as an enum, so the column value must match one of the AuthorityTarget members.
        /// </summary>
        [Column("AUTHORITY_TARGET")]
        public AuthorityTarget AuthorityTarget { get; set; }
        [Column("AUTHORITY_TYPE")]
        public AuthorityType AuthorityType { get; set; }
        /// <summary>
        /// The property name is spelled AffililatedId; anything binding by property name must use
        /// that spelling.
        /// </summary>
        [Column("AFFILIATED_ID")]
        public int AffililatedId { get; set; }
        [Column("TEAM_ID")]
        public int TeamId { get; set; }
        [Column("METERMAN_ID")]
        public int MeterManId { get; set; }
        [Column("MENU_TEMPLATE_ID")]
        public int MenuTemplateId { get; set; }
    }
}
