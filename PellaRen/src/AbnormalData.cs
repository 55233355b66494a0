/*
 * Defines row types for abnormal-usage, communication-charge and build-status data. Each property
 * is tied by a Column attribute to a column name, and most classes are tied by a Table attribute
 * to a table. BaseModel, the root of the BaseHis rows here, tracks edits: setting IsChanged stamps
 * or clears ChangedDateTime, and Clone gives a shallow copy. Several classes share one table name
 * and act as narrower views of it. The charge-trend types expose IspCommType, a single value
 * converted to and from the IspType and CommType pair by EnumCastUtil.
 */
using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// Root for row objects. RowNumber and ColumnCount carry no Column attribute, unlike the mapped
    /// properties in derived classes.
    /// </summary>
    public abstract class BaseModel : ICloneable
    {
        public int RowNumber { get; set; }
        public int ColumnCount { get; set; } = 0;
        /// <summary>
        /// This is a public backing field. Writing it directly changes IsChanged without touching
        /// ChangedDateTime, so go through the property whenever the timestamp matters.
        /// </summary>
        public bool _IsChanged = false;
        public bool IsChanged
        {
            get { return _IsChanged; }
            // Setting true stamps the local time from DateTime.Now, and setting false resets the
            // stamp to MinValue, so MinValue means no pending change. Setting true twice moves the
            // stamp to the time of the second call.
            set
            {
                _IsChanged = value;
                if (value) ChangedDateTime = DateTime.Now;
                else ChangedDateTime = DateTime.MinValue;
            }
        }



        /// <summary>
        /// Starts at MinValue, matching _IsChanged starting false.
        /// </summary>
        public DateTime ChangedDateTime { get; set; } = DateTime.MinValue;

        /// <summary>
        /// MemberwiseClone copies fields one level deep. Value-typed fields and strings are
        /// independent afterwards, but any reference-typed member of a derived class stays shared
        /// with the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }

    /// <summary>
    /// Full abnormal-data row, which also inherits the save and update audit columns from BaseHis.
    /// </summary>
    [Table("WTV01DD_ABNORMAL_DATA_YYYY")]
    public class AbnormalData : BaseHis
    {

        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }


        [Column("SUY_PK_RM")]
        public string SuyPkRm { get; set; }



        [Column("ABNORMAL_USED_TYPE")]
        public AbnormalUsedType AbnormalUsedType { get; set; }


        [Column("SETTING_TYPE")]
        public SettingTypeDetail SettingType { get; set; }

        [Column("SETTING_KEY")]
        public string? SettingKey { get; set; }

        [Column("ABNORMAL_ANL_SETTING_MSG")]
        public string? AbnormalAnlSettingMsg { get; set; }

        [Column("ABNORMAL_ANL_RESULT_MSG")]
        public string AbnormalAnlResultMsg { get; set; }

        [Column("CONTINUE_HO")]
        public int ContinueHo { get; set; }

        [Column("CONTINUE_DA")]
        public int ContinueDa { get; set; }


        [Column("START_DAY")]
        public string? StartDay { get; set; }

        [Column("ITEM_VALUE1")]
        public double? ItemVlu1 { get; set; }

        [Column("ITEM_VALUE2")]
        public double? ItemVlu2 { get; set; }

        [Column("ITEM_VALUE3")]
        public double? ItemVlu3 { get; set; }

        [Column("ITEM_VALUE4")]
        public double? ItemVlu4 { get; set; }

        [Column("COMPARE_VALUE1")]
        public double? CompareVlu1 { get; set; }

        [Column("COMPARE_VALUE2")]
        public double? CompareVlu2 { get; set; }

        [Column("COMPARE_VALUE3")]
        public double? CompareVlu3 { get; set; }

        [Column("COMPARE_VALUE4")]
        public double? CompareVlu4 { get; set; }

        [Column("METER_VALUE")]
        public double? MeterValue { get; set; }

        [Column("USAGED_VALUE")]
        public double? UsedValue { get; set; }
    }

    /// <summary>
    /// Shares the table name of AbnormalData but maps only a type and a COUNT column, a shape that
    /// holds one count per AbnormalUsedType.
    /// </summary>
    [Table("WTV01DD_ABNORMAL_DATA_YYYY")]
    public class AbnormalDataPerAbnormalUsedType
    {

        [Column("ABNORMAL_USED_TYPE")]
        public AbnormalUsedType AbnormalUsedType { get; set; }

        [Column("COUNT")]
        public int Cnt { get; set; }
    }



    /// <summary>
    /// 이상 데이터 갱신 조회
    /// </summary>
    [Table("WTV01DD_ABNORMAL_DATA_YYYY")]
    public class AbnormalDataCheck
    {
   
        /// <summary>
        /// Only the day, key and type columns of the abnormal-data table are mapped in this class.
        /// </summary>
        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }


        [Column("SUY_PK_RM")]
        public string SuyPkRm { get; set; }



        [Column("ABNORMAL_USED_TYPE")]
        public AbnormalUsedType AbnormalUsedType { get; set; }
    }


    /// <summary>
    /// Adds no members: it reuses every AbnormalData column and differs only in the table name it
    /// is tagged with.
    /// </summary>
    [Table("WTV01DD_ABNORMAL_DATA_ONGOING_YYYY")]
    public class AbnormalDataOngoing : AbnormalData
    {

    }


    [Table("WTV01MM_COMM_CHARGE_TREND")]
    public class CommChargeTrend : BaseHis
    {

        [Column("BASE_DT")]
        public string? BaseDt { get; set; }


        [Column("ISP_TYPE")]
        public IspType IspType { get; set; }


        [Column("COMM_TYPE")]
        public CommType CommType { get; set; }


        [Column("COMM_CHARGE_ID")]
        public int CommChargeId { get; set; }


        [Column("ASSET_STTUS")]
        public AssetStatus AssetStatus { get; set; }


        [Column("COMM_CHARGE_TREND_TYPE")]
        public CommChargeTrendType CommChargeTrendType { get; set; }

        [Column("VALUE")]
        public int Value { get; set; }

        /// <summary>
        /// Carries no column attribute. Each read derives it from IspType and CommType, and each
        /// write overwrites both through EnumCastUtil, so the three values stay consistent within
        /// one object.
        /// </summary>
        public IspCommType IspCommType
        {
            get
            {
                return Common.Const.EnumCastUtil.ToIspCommType(IspType, CommType);
            }
            // The tuple deconstruction assigns both underlying properties from a single conversion
            // of value.
            set
            {
                (IspType, CommType) = Common.Const.EnumCastUtil.ToIspAndCommType(value);
            }
        }
    }

    /// <summary>
    /// Adds the contract name column to a charge-trend row and keeps every inherited column.
    /// </summary>
    public class CommChargeTrendExtension : CommChargeTrend
    {

        [Column("CONTRACT_NM")]
        public string? ContractName { get; set; }
    }



    /// <summary>
    /// Carries no Table attribute. BASE_DT maps to ChangeDateTime and MNG_REASON to Content,
    /// property names that differ from their column names.
    /// </summary>
    public class CommChargeChanges
    {

        [Column("BASE_DT")]
        public string? ChangeDateTime { get; set; }

        [Column("MNG_TYPE")]
        public MngType MngType { get; set; }

        [Column("MNG_REASON")]
        public string? Content { get; set; }

        [Column("COUNT")]
        public int Count { get; set; }
    }

    /// <summary>
    /// Charge-trend figures grouped by period and ISP/comm type, holding a record count and a
    /// charge value.
    /// </summary>
    public class HisCommChargeTrendPerCommType
    {

        [Column("BASE_DT")]
        public string? BaseDt { get; set; }


        [Column("ISP_TYPE")]
        public IspType IspType { get; set; }


        [Column("COMM_TYPE")]
        public CommType CommType { get; set; }


        [Column("RECORD_COUNT")]
        public int RecordCount { get; set; }

        [Column("COMM_CHARGE")]
        public int CommCharge { get; set; }

        /// <summary>
        /// Same two-way IspCommType conversion as CommChargeTrend.IspCommType.
        /// </summary>
        public IspCommType IspCommType
        {
            get { return Common.Const.EnumCastUtil.ToIspCommType(IspType, CommType); }
            set { (IspType, CommType) = Common.Const.EnumCastUtil.ToIspAndCommType(value); }
        }
    }


    /// <summary>
    /// Same record count and charge figures, keyed by contract name instead of ISP and comm type.
    /// </summary>
    public class HisCommChargeTrendPerItem
    {

        [Column("BASE_DT")]
        public string? BaseDt { get; set; }

        [Column("CONTRACT_NM")]
        public string? ContractName { get; set; }

        [Column("RECORD_COUNT")]
        public int RecordCount { get; set; }

        [Column("COMM_CHARGE")]
        public int CommCharge { get; set; }
    }

    /// <summary>
    /// Same record count and charge figures, keyed by asset status.
    /// </summary>
    public class HisCommChargeTrendPerAssetStatus
    {

        [Column("BASE_DT")]
        public string? BaseDt { get; set; }


        [Column("ASSET_STTUS")]
        public AssetStatus AssetStatus { get; set; }


        [Column("RECORD_COUNT")]
        public int RecordCount { get; set; }

        [Column("COMM_CHARGE")]
        public int CommCharge { get; set; }
    }

    /// <summary>
    /// Daily build-status counters for one ProjectCompanyMapId, with audit columns from BaseHis and
    /// a free-text note.
    /// </summary>
    [Table("WTV01DD_BUILD_STTUS_DATA_YYYY")]
    public class HisDailyBuildStatusData : BaseHis
    {
        [Column("BASE_DAY")]
        public string? BaseDay { get; set; }

        [Column("PROJECT_COMPANY_MAP_ID")]
        public int ProjectCompanyMapId { get; set; }

        [Column("REGIST_CNT")]
        public int RegistCnt { get; set; }

        [Column("REPLACE_READY_CNT")]
        public int ReplaceReadyCnt { get; set; }

        [Column("INSTALL_POSSIBLE_CNT")]
        public int InstallPossibleCnt { get; set; }

        [Column("INSTALL_HOLD_CNT")]
        public int InstallHoldCnt { get; set; }

        [Column("INSTALLED_CNT")]
        public int InstalledCnt { get; set; }

        [Column("CHECKING_CNT")]
        public int CheckingCnt { get; set; }

        [Column("EXCLUDE_PROJECT_CNT")]
        public int ExcludeProjectCnt { get; set; }

        [Column("DAY_HEAD_CNT")]
        public int DayHeadCnt { get; set; }

        [Column("DAY_INSTALLED_CNT")]
        public int DayInstalledCnt { get; set; }

        [Column("NOTE")]
        public string? Note { get; set; }
    }
}
