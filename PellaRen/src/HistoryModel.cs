/*
 * Maps several history tables to classes through Table and Column attributes: maintenance GIS
 * requests, maintenance images and thumbnails, meter freezing results, personal-info usage, user
 * logins and a per-account decimal setting. Image and thumbnail each come as a base class plus an
 * Extension subclass bound to the same table. The subclass adds key columns such as
 * MAINTENANCE_KEY, so one table can be read with or without them. Properties without a Column
 * attribute hold extra values next to the mapped ones, such as display names for coded values.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    [Table("WTIHIS_SUYONGGA_MAINTENANCE_GIS_REQ_TB")]
    public class HisSuyonggaMaintenanceGisReq : BaseDml
    {
        [Column("MAINTENANCE_GIS_REQ_ID")]
        public int MaintenanceGisReqId { get; set; }

        [Column("MAINTENANCE_KEY")]
        public string MaintenanceKey { get; set; }

        [Column("CORRECT_STTUS")]
        public CorrectStatus CorrectStatus { get; set; }

        [Column("GIS_X")]
        public double GisX { get; set; }

        [Column("GIS_Y")]
        public double GisY { get; set; }

        /// <summary>
        /// Sync and modification-notice times are held as strings, not DateTime, so their format is
        /// whatever the column holds.
        /// </summary>
        [Column("GIS_SYNC_DT")]
        public string GisSyncDate { get; set; }

        [Column("GIS_MOD_NOTI_DT")]
        public string GisModNotiDate { get; set; }
    }

    [Table("WTIHIS_SUYONGGA_MAINTENANCE_IMG_TB")]
    public class HisSuyonggaMaintenanceImg : AbsFile
    {
        [Column("FILE_GROUP_KEY")]
        public string FileGroupKey { get; set; }

        [Column("FILE_DATA_SIZE")]
        public int FileDataSize { get; set; }
    }

    /// <summary>
    /// Bound to the same table as its base, and adds the MAINTENANCE_KEY and SUY_PK_MAIN columns
    /// for queries that need the image tied to its record.
    /// </summary>
    [Table("WTIHIS_SUYONGGA_MAINTENANCE_IMG_TB")]
    public class HisSuyonggaMaintenanceImgExtension : HisSuyonggaMaintenanceImg
    {
        [Column("MAINTENANCE_KEY")]
        public string MaintenanceKey { get; set; }

        [Column("SUY_PK_MAIN")]
        public string SuyPkMain { get; set; }
    }

    /// <summary>
    /// Bound to the meter unit install result table, not a history table. Several property names
    /// differ from their columns: FrozenBurstReason reads FROZEN_REASON, and IcedBeforeMeterType
    /// and IcedAfterMeterType read OLD_METER_TYPE and NEW_METER_TYPE, so SQL must use the column
    /// names.
    /// </summary>
    [Table("WTIMETER_UNIT_INSTALL_RESULT_TB")]
    public class HisSuyonggaMaintenanceMeterFreezing : BaseDml
    {
        [Column("MAINTENANCE_KEY")]
        public string MaintenanceKey { get; set; }

        [Column("BUILD_TYPE")]
        public string BuildType { get; set; }

        [Column("FROZEN_REASON")]
        public string FrozenBurstReason { get; set; }

        [Column("LAGGING_TYPE")]
        public string LaggingType { get; set; }

        [Column("OLD_METER_TYPE")]
        public string IcedBeforeMeterType { get; set; }

        [Column("NEW_METER_TYPE")]
        public string IcedAfterMeterType { get; set; }


        /// <summary>
        /// This and the four Name properties below have no Column attribute; each pairs with the
        /// coded value above it to hold its display name.
        /// </summary>
        public string BuildTypeName { get; set; }

        public string FrozenBurstReasonName { get; set; }

        public string LaggingTypeName { get; set; }

        public string IcedBeforeMeterTypeName { get; set; }

        public string IcedAfterMeterTypeName { get; set; }

    }

    [Table("WTIHIS_SUYONGGA_MAINTENANCE_THUMB_TB")]
    public class HisSuyonggaMaintenanceThumb : AbsThumb
    {
        [Column("FILE_GROUP_KEY")]
        public string FileGroupKey { get; set; }

        [Column("FILE_KEY_5")]
        public string FileKey5 { get; set; }

        [Column("DISPLAY_NM_5")]
        public string DisplayName5 { get; set; }

        [Column("FILE_TYPE_5")]
        public AttatchedFileType FileType5 { get; set; }

        [Column("FILE_DATA_SIZE_5")]
        public int FileSize5 { get; set; }

        [Column("FILE_DATA_5")]
        public byte[] FileData5 { get; set; }

        /// <summary>
        /// Unlike the other members ending in 5, SetType5 has no Column attribute.
        /// </summary>
        public SetType SetType5 { get; set; }
    }

    [Table("WTIHIS_SUYONGGA_MAINTENANCE_THUMB_TB")]
    public class HisSuyonggaMaintenanceThumbExtension : HisSuyonggaMaintenanceThumb
    {
        [Column("MAINTENANCE_KEY")]
        public string MaintenanceKey { get; set; }
    }

    [Table("WTIHIS_USE_PERSONAL_INFO_TB")]
    public class HisUsePersonalInfo : BaseDml
    {
        [Column("BASE_DT")]
        public string BaseDt { get; set; }

        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }

        [Column("SUY_PK_MAIN")]
        public string SuyPkMain { get; set; }


        // 참고용
        [Column("NOTE")]
        public string Note { get; set; }
    }

    [Table("WTIHIS_USR_LOGIN_TB")]
    public class HisUserLogin : BaseDmlInsert
    {
        [Column("LOGIN_ID")]
        public int LoginId { get; set; }

        [Column("LOGIN_KEY")]
        public string LoginKey { get; set; }

        [Column("USR_NODE_ID")]
        public string UserNodeId { get; set; }

        [Column("USR_COMM_ID")]
        public string UserCommId { get; set; }

        [Column("USR_SEQ_ID")]
        public int UserSeqId { get; set; }

        [Column("USR_ID")]
        public string UserId { get; set; }

        [Column("PWD")]
        public string Pwd { get; set; }

        [Column("SERVER_INFO")]
        public string ServerInfo { get; set; }

        [Column("NODE_INFO")]
        public string NodeInfo { get; set; }

        /// <summary>
        /// Qualified with LanvoRix so the type resolves to that namespace's NodeType, whatever else
        /// is imported.
        /// </summary>
        [Column("NODE_TYPE")]
        public LanvoRix.NodeType NodeType { get; set; }
        
        [Column("LOGIN_TOKEN")]
        public string LoginToken { get; set; }
        
        [Column("VERSION_INFO")]
        public string VersionInfo { get; set; }

        [Column("PHONE_NO")]
        public string PhoneNo { get; set; }

        [Column("LOGIN_TRY_CNT")]
        public int LoginTryCnt { get; set; }

        [Column("LOGIN_STTUS_CODE")]
        public LoginStatusCode LoginStatusCode { get; set; }

        [Column("NOTE")]
        public string Note { get; set; }
    }

    [Table("WTILEOTEK_DECIMAL_SETTING_TB")]
    public class LeotekDecimalSetting : BaseModel
    {
        [Column("UUID")]
        public string UUID { get; set; }

        [Column("ACCOUNT_NO")]
        public string AccountNo { get; set; }

        [Column("DECIMAL_VALUE")]
        public double DecimalValue { get; set; }
    }
}
