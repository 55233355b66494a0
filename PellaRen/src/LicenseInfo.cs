/*
 * Maps license rows that pair a project item with a maintenance item, and turns free-text item
 * names into typed values. ToLicenseItemType and ToFreePeriod both run names through Normalize, so
 * spacing in the source text never changes a match. ToLicenseAccountType then groups item types
 * into account types. MaintenanceLicenseQuantity picks which quantity counts depending on the
 * free-period flag.
 */
using LanvoRix;
using System.Linq;

namespace PellaRen
{


    [Table("WTILICENSE_INFO_TB")]
    public class LicenseInfo : BaseDmlInsert
    {
        /// <summary>
        /// Used both as a switch pattern in ToLicenseItemType and as the target in ToFreePeriod, so
        /// changing it changes both matches.
        /// </summary>
        public const string FreePeriodItemName = "무상기간";

        [Column("ROW_NO")]
        public int RowNo { get; set; } = 0;

        [Column("BIZ_YEAR")]
        public string BizYear { get; set; }

        [Column("PROJECT_NM")]
        public string ProjectName { get; set; }

        [Column("PROJECT_ITEM")]
        public string ProjectItem { get; set; }

        [Column("PROJECT_ITEM_NM")]
        public string ProjectItemName { get; set; }

        [Column("PROJECT_ITEM_TYPE")]
        public LicenseItemType ProjectItemType { get; set; }

        [Column("PROJECT_QTY")]
        public int? ProjectQuantity { get; set; }

        [Column("COMPLETION_MONTH")]
        public string CompletionMonth { get; set; }

        [Column("MAINT_ITEM")]
        public string MaintenanceItem { get; set; }

        [Column("MAINT_ITEM_NM")]
        public string MaintenanceItemName { get; set; }

        [Column("MAINT_ITEM_TYPE")]
        public LicenseItemType MaintenanceItemType { get; set; }

        [Column("FREE_PERIOD_YN")]
        public bool IsFreePeriod { get; set; }

        [Column("MAINT_QTY")]
        public int? MaintenanceQuantity { get; set; }

        [Column("GOODS_IDENT_NO")]
        public string GoodsIdentNo { get; set; }

        [Column("GOODS_IDENT_NO_QUERY_LINK_ADDR")]
        public string GoodsIdentNoQueryLinkAddress { get; set; }

        [Column("MAINT_START_MONTH")]
        public string MaintenanceStartMonth { get; set; }

        [Column("MAINT_END_MONTH")]
        public string MaintenanceEndMonth { get; set; }

        [Column("NOTE")]
        public string Note { get; set; }

        /// <summary>
        /// During a free period the project quantity counts instead of the maintenance one. With
        /// IsFreePeriod true, ProjectQuantity 10 and MaintenanceQuantity null, this gives 10.
        /// Either source may be null.
        /// </summary>
        public int? MaintenanceLicenseQuantity { get => IsFreePeriod ? ProjectQuantity : MaintenanceQuantity; }


        /// <summary>
        /// Whitespace is removed and ASCII letters are lower-cased before matching, so " Mobile App
        /// " maps to MobileApp. Null, blank and unlisted names map to NONE.
        /// </summary>
        public static LicenseItemType ToLicenseItemType(string itemName)
        {
            // Normalize returns an empty string for null or blank input, so ToLowerInvariant never
            // sees null and the empty name falls through to NONE.
            var name = Normalize(itemName).ToLowerInvariant();

            return name switch
            {
                "메인모듈" => LicenseItemType.메인모듈,
                "원격모듈" => LicenseItemType.원격모듈,
                "빌더모듈" => LicenseItemType.빌더모듈,
                "확장모듈" => LicenseItemType.확장모듈,
                "기물관리모듈" => LicenseItemType.기물관리모듈,
                "mobileapp" => LicenseItemType.MobileApp,
                "복지모듈" => LicenseItemType.복지모듈,
                "client" => LicenseItemType.Client,
                FreePeriodItemName => LicenseItemType.무상기간,
                _ => LicenseItemType.NONE
            };
        }

        /// <summary>
        /// MobileApp maps to the MobileApp account and the module and client items map to Client.
        /// 무상기간 and NONE return null, so callers must handle a null account type.
        /// </summary>
        public static LicenseAccountType? ToLicenseAccountType(LicenseItemType itemType)
        {
            return itemType switch
            {
                LicenseItemType.MobileApp => LicenseAccountType.MobileApp,
                LicenseItemType.메인모듈 or LicenseItemType.원격모듈 or LicenseItemType.빌더모듈 or LicenseItemType.확장모듈
                    or LicenseItemType.기물관리모듈 or LicenseItemType.복지모듈 or LicenseItemType.Client => LicenseAccountType.Client,
                _ => null
            };
        }

        /// <summary>
        /// True when either argument names the free period after whitespace removal. For a null
        /// item and a name of " 무상 기간 ", both sides normalize and the second one matches.
        /// </summary>
        public static bool ToFreePeriod(string maintenanceItem, string maintenanceItemName)
        {
            return Normalize(maintenanceItem) == FreePeriodItemName || Normalize(maintenanceItemName) == FreePeriodItemName;
        }

        private static string Normalize(string value)
        {
            // Strips every whitespace character, not just those at the ends, so inner spaces
            // vanish too: "Mobile App" becomes "MobileApp".
            return string.IsNullOrWhiteSpace(value)
                ? string.Empty
                : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }
    }
}
