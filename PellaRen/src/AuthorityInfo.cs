/*
 * Describes an authority by ID, key, name and two enums, with paired PC and mobile settings, a use
 * flag and BaseDml audit columns.
 */
using LanvoRix;

namespace PellaRen
{
    [Table("WTIAUTHORITY_INFO_TB")]
    public class AuthorityInfo : BaseDml
    {
        [Column("AUTHORITY_ID")]
        public int AuthorityId { get; set; }

        /// <summary>
        /// AuthorityKey, AuthorityName and Note are non-nullable but start as null through null!,
        /// so they hold null until assigned.
        /// </summary>
        [Column("AUTHORITY_KEY")]
        public string AuthorityKey { get; set; } = null!;

        [Column("AUTHORITY_NM")]
        public string AuthorityName { get; set; } = null!;

        [Column("AUTHORITY_TARGET")]
        public AuthorityTarget AuthorityTarget { get; set; }

        [Column("AUTHORITY_TYPE")]
        public AuthorityType AuthorityType { get; set; }

        /// <summary>
        /// PC and mobile each get three parallel settings: a template ID, a user flag and a
        /// private-info display flag.
        /// </summary>
        [Column("PC_TEMPLATE_ID")]
        public int PcTemplateId { get; set; }

        [Column("MOBILE_TEMPLATE_ID")]
        public int MobileTemplateId { get; set; }

        /// <summary>
        /// Each _YN column here is exposed as a bool property.
        /// </summary>
        [Column("MOBILE_USER_YN")]
        public bool IsMobileUser { get; set; }

        [Column("PC_USER_YN")]
        public bool IsPcUser { get; set; }

        [Column("MOBILE_SHOW_PRIVATE_INFO_YN")]
        public bool IsMobileShowPrivateInfo { get; set; }

        [Column("PC_SHOW_PRIVATE_INFO_YN")]
        public bool IsPcShowPrivateInfo { get; set; }

        [Column("USE_YN")]
        public bool IsUse { get; set; }

        [Column("NOTE")]
        public string Note { get; set; } = null!;
    }
}
