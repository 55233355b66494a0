/*
 * Holds up to five file slots, numbered 0 to 4, as parallel properties: a key, display name, type,
 * size and set type for each slot. ToFileManageInfoList turns the slots into a list by pairing
 * each slot's key with its set type, and those are the only slot values it reads.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class AbsFileInfo : BaseDml
{
    [Column("FILE_KEY_0")]
    public string? FileKey0 { get; set; }
    [Column("FILE_KEY_1")]
    public string? FileKey1 { get; set; }
    [Column("FILE_KEY_2")]
    public string? FileKey2 { get; set; }
    [Column("FILE_KEY_3")]
    public string? FileKey3 { get; set; }
    [Column("FILE_KEY_4")]
    public string? FileKey4 { get; set; }

    [Column("DISPLAY_NM_0")]
    public string? DisplayName0 { get; set; }
    [Column("DISPLAY_NM_1")]
    public string? DisplayName1 { get; set; }
    [Column("DISPLAY_NM_2")]
    public string? DisplayName2 { get; set; }
    [Column("DISPLAY_NM_3")]
    public string? DisplayName3 { get; set; }
    [Column("DISPLAY_NM_4")]
    public string? DisplayName4 { get; set; }

    [Column("FILE_TYPE_0")]
    public AttatchedFileType FileType0 { get; set; }
    [Column("FILE_TYPE_1")]
    public AttatchedFileType FileType1 { get; set; }
    [Column("FILE_TYPE_2")]
    public AttatchedFileType FileType2 { get; set; }
    [Column("FILE_TYPE_3")]
    public AttatchedFileType FileType3 { get; set; }
    [Column("FILE_TYPE_4")]
    public AttatchedFileType FileType4 { get; set; }
    
    [Column("FILE_DATA_SIZE_0")]
    public int FileSize0 { get; set; }
    [Column("FILE_DATA_SIZE_1")]
    public int FileSize1 { get; set; }
    [Column("FILE_DATA_SIZE_2")]
    public int FileSize2 { get; set; }
    [Column("FILE_DATA_SIZE_3")]
    public int FileSize3 { get; set; }
    [Column("FILE_DATA_SIZE_4")]
    public int FileSize4 { get; set; }

    /// <summary>
    /// The set types have no Column attribute, unlike the other slot properties.
    /// </summary>
    public SetType SetType0 { get; set; }
    public SetType SetType1 { get; set; }
    public SetType SetType2 { get; set; }
    public SetType SetType3 { get; set; }
    public SetType SetType4 { get; set; }

    /// <summary>
    /// Always returns exactly five entries in slot order, even for empty slots: with only FileKey0
    /// set, the list still has five items, four of them with a null FileKey. Display names, types
    /// and sizes are not copied.
    /// </summary>
    public List<FileManageInfo> ToFileManageInfoList()
    {
        return new List<FileManageInfo>
        {
            new FileManageInfo { FileKey = FileKey0, SetType = SetType0 },
            new FileManageInfo { FileKey = FileKey1, SetType = SetType1 },
            new FileManageInfo { FileKey = FileKey2, SetType = SetType2 },
            new FileManageInfo { FileKey = FileKey3, SetType = SetType3 },
            new FileManageInfo { FileKey = FileKey4, SetType = SetType4 }
        };
    }
}
