/*
 * AbsFile row in its own table, tied to a change upload by ChangeUploadKey.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTIRM_UNIT_CHANGE_UPLOAD_FILE_TB")]
public class RmUnitChangeUploadFile : AbsFile
{
    /// <summary>
    /// 교채신고 업완로드 키
    /// </summary>
    [Column("CHANGE_UPLOAD_KEY")]
    public string ChangeUploadKey { get; set; } = null!;
}
