/*
 * Holds one row of WTISUYONGGA_RE_REGIST_TB: a base date and key, the SUY_PK columns, then an ORI_
 * block and a TGT_ block of name, address, phone, meter and GIS fields, followed by approval,
 * data-out, apply and file-group columns. Properties in the Feild region carry Column attributes
 * that name their columns. Those in the Join region carry none and hold related objects that match
 * the id and code columns. Apart from the default approval status, the class holds no logic.
 */
using LanvoRix;
using System;

namespace PellaRen
{
    [Table("WTISUYONGGA_RE_REGIST_TB")]
    public class SuyonggaReRegist : BaseDml
    {

        #region Feild
        /// <summary>
        /// Dates in this class, such as BaseDt, are strings, so their format is whatever the caller
        /// writes.
        /// </summary>
        [Column("BASE_DT")] public string BaseDt { get; set; }
        [Column("RE_REGIST_KEY")] public string ReRegistKey { get; set; }
        /// <summary>
        /// The five SUY_PK parts, SUY_PK_FULL and SUY_PK_MAIN are set independently, and nothing
        /// here builds one from the others. SUY_PK_MAIN is also the column that the prohibit and
        /// favorites tables carry.
        /// </summary>
        [Column("SUY_PK_1")] public string SuyPk1 { get; set; }
        [Column("SUY_PK_2")] public string SuyPk2 { get; set; }
        [Column("SUY_PK_3")] public string SuyPk3 { get; set; }
        [Column("SUY_PK_4")] public string SuyPk4 { get; set; }
        [Column("SUY_PK_5")] public string SuyPk5 { get; set; }
        [Column("SUY_PK_FULL")] public string SuyPkFull { get; set; }
        [Column("SUY_PK_MAIN")] public string SuyPkMain { get; set; }
        [Column("BUILD_USE")] public string BuildUse { get; set; }
        /// <summary>
        /// These ids are non-nullable ints, so an id that is never set is written as 0, not null.
        /// </summary>
        [Column("METERMAN_ID")] public int MeterManId { get; set; }
        [Column("PROJECT_COMPANY_MAP_ID")] public int ProjectCompanyMapId { get; set; }
        [Column("METER_USR_SEQ_ID")] public int MeterUsrSeqId { get; set; }

        /// <summary>
        /// The ORI_ and TGT_ blocks mirror each other column for column with the same types, so
        /// adding a field to one block without the other breaks that symmetry.
        /// </summary>
        [Column("ORI_SUY_NM")] public string OriSuyName { get; set; }
        [Column("ORI_SUY_ADDR1")] public string OriSuyAddr1 { get; set; }
        [Column("ORI_SUY_ADDR2")] public string OriSuyAddr2 { get; set; }
        [Column("ORI_SUY_ADDR_DETAIL")] public string OriSuyAddrDetail { get; set; }
        [Column("ORI_SUY_TEL_NO")] public string OriSuyTelNo { get; set; }
        [Column("ORI_SUY_PHONE_NO")] public string OriSuyPhoneNo { get; set; }
        [Column("ORI_UPJONG_CODE")] public string OriUpJongCode { get; set; }
        [Column("ORI_METER_SN")] public string OriMeterSn { get; set; }
        [Column("ORI_MODEL_ID")] public int OriModelId { get; set; }
        [Column("ORI_METER_TYPE")] public string OriMeterType { get; set; }
        [Column("ORI_METER_GU_NO")] public int OriMeterGuNo { get; set; }
        [Column("ORI_METER_EXPIRE_DT")] public string OriMeterExpireDt { get; set; }
        [Column("ORI_INSTALL_METER_VALUE")] public double? OriInstallMeterValue { get; set; } // nullable 항목
        [Column("ORI_METER_ADDR1")] public string OriMeterAddr1 { get; set; }
        [Column("ORI_METER_ADDR2")] public string OriMeterAddr2 { get; set; }
        /// <summary>
        /// Unlike the nullable install reading, the GIS coordinates are plain doubles, so a row
        /// without them reads as 0.
        /// </summary>
        [Column("ORI_GIS_X")] public double OriGisX { get; set; }
        [Column("ORI_GIS_Y")] public double OriGisY { get; set; }

        [Column("TGT_SUY_NM")] public string TgtSuyName { get; set; }
        [Column("TGT_SUY_ADDR1")] public string TgtSuyAddr1 { get; set; }
        [Column("TGT_SUY_ADDR2")] public string TgtSuyAddr2 { get; set; }
        [Column("TGT_SUY_ADDR_DETAIL")] public string TgtSuyAddrDetail { get; set; }
        [Column("TGT_SUY_TEL_NO")] public string TgtSuyTelNo { get; set; }
        [Column("TGT_SUY_PHONE_NO")] public string TgtSuyPhoneNo { get; set; }
        [Column("TGT_UPJONG_CODE")] public string TgtUpJongCode { get; set; }
        [Column("TGT_METER_SN")] public string TgtMeterSn { get; set; }
        [Column("TGT_MODEL_ID")] public int TgtModelId { get; set; }
        [Column("TGT_METER_TYPE")] public string TgtMeterType { get; set; }
        [Column("TGT_METER_GU_NO")] public int TgtMeterGuNo { get; set; }
        [Column("TGT_METER_EXPIRE_DT")] public string TgtMeterExpireDt { get; set; }
        [Column("TGT_INSTALL_METER_VALUE")] public double? TgtInstallMeterValue { get; set; } // nullable 항목
        [Column("TGT_METER_ADDR1")] public string TgtMeterAddr1 { get; set; }
        [Column("TGT_METER_ADDR2")] public string TgtMeterAddr2 { get; set; }
        [Column("TGT_GIS_X")] public double TgtGisX { get; set; }
        [Column("TGT_GIS_Y")] public double TgtGisY { get; set; }
        /// <summary>
        /// New requests start as 미승인 unless the status is set explicitly before insert.
        /// </summary>
        [Column("APPROVAL_STTUS")] public ApprovalStatus ApprovalStatus { get; set; } = ApprovalStatus.미승인;

        /// <summary>
        /// ApprovalDt and ApprovalUsrSeqId sit beside ApprovalStatus, and nothing in this class
        /// changes them when the status changes.
        /// </summary>
        [Column("APPROVAL_DT")] public string ApprovalDt { get; set; }
        [Column("APPROVAL_USR_SEQ_ID")] public int ApprovalUsrSeqId { get; set; }

        [Column("DATA_OUT_DT")] public string DataOutDt { get; set; }
        [Column("DATA_OUT_USR_SEQ_ID")] public int DataOutUsrSeqId { get; set; }

        [Column("APPLY_DT")] public string ApplyDt { get; set; }

        [Column("FILE_GROUP_KEY")] public string FileGroupKey { get; set; }


        #endregion

        #region Join
        /// <summary>
        /// Each Join object pairs with a column above, for example BuildUseInfo with BuildUse,
        /// OriModelInfo with OriModelId and ApprovalUsrInfo with ApprovalUsrSeqId.
        /// </summary>
        public CommonCodeInfo BuildUseInfo { get; set; }
        public MeterManInfo MeterManInfo { get; set; }
        public string ConsCompanyName { get; set; }
        public UserBasicData MeterUserInfo { get; set; }

        public CommonCodeInfo OriUpJongInfo { get; set; }
        public ModelInfo OriModelInfo { get; set; }
        public MeterGuDefine OriMeterGuDefine { get; set; }

        public CommonCodeInfo TgtUpJongInfo { get; set; }
        public ModelInfo TgtModelInfo { get; set; }
        public MeterGuDefine TgtMeterGuDefine { get; set; }

        public UserBasicData ApprovalUsrInfo { get; set; }
        public UserBasicData DataOutUsrInfo { get; set; }

        /// <summary>
        /// These are non-nullable, so they read as DateTime.MinValue until they are assigned.
        /// </summary>
        public DateTime OriDefectExpirationDateTime { get; set; }
        public DateTime TgtDefectExpirationDateTime { get; set; }

        #endregion

    }
}
