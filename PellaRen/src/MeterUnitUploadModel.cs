/*
 * Maps a meter unit change upload: an info row with step, type, status, counts, memo and file
 * name, and a file row linked to it by CHANGE_UPLOAD_KEY. The Extension class has no Table
 * attribute and gathers the info row, its file and its row records.
 */
using System.Collections.Generic;
using LanvoRix;
using PellaRen;

namespace PellaRen
{
    [Table("WTIMETER_UNIT_CHANGE_UPLOAD_INFO_TB")]
    public class MeterUnitChangeUploadInfo : BaseDml
    {
        [Column("CHANGE_UPLOAD_ID")]
        public int ChangeUploadId { get; set; }

        [Column("CHANGE_UPLOAD_KEY")]
        public string ChangeUploadKey { get; set; }

        [Column("UPLOAD_STEP")]
        public UploadStep UploadStep { get; set; }

        [Column("UPLOAD_TYPE")]
        public UploadType UploadType { get; set; }

        [Column("UPLOAD_STTUS")]
        public UploadStatus UploadStatus { get; set; }

        [Column("ROW_COUNT")]
        public int RowCount { get; set; }

        [Column("SUCCESS_COUNT")]
        public int SuccessCount { get; set; }

        [Column("UPLOAD_MEMO")]
        public string UploadMemo { get; set; }

        [Column("UPLOAD_FILE_NM")]
        public string UploadFileName { get; set; }
    }

    [Table("WTIMETER_UNIT_CHANGE_UPLOAD_FILE_TB")]
    public class MeterUnitChangeUploadFile : AbsFile
    {
        /// <summary>
        /// Holds the same key as MeterUnitChangeUploadInfo.ChangeUploadKey, which ties a file to
        /// its upload.
        /// </summary>
        [Column("CHANGE_UPLOAD_KEY")]
        public string ChangeUploadKey { get; set; }
    }

    public class MeterUnitChangeUploadInfoExtension : MeterUnitChangeUploadInfo
    {
        public MeterUnitChangeUploadFile MeterUnitChangeUploadFile { get; set;  }

        public IEnumerable<MeterUnitChangeUploadRowInfo> MeterUnitChangeUploadRowInfoList { get; set; }
    }
}
