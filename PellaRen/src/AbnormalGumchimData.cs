/*
 * Holds one abnormal detection result for a target, adding alarm, threshold and message fields and
 * three status lists to the TargetInfo it extends.
 */
using LanvoRix;

namespace PellaRen;

public class AbnormalGumchimData : TargetInfo
{
    public DateTime BaseDateTime { get; set; }
    
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }
    public AlarmType AlarmType{ get; set; }

    [Column("ALARM_STATUS")]
    public string? AlarmStatus{ get; set; }
    
    [Column("SETTING_TYPE")]
    public SettingTypeDetail SettingType { get; set; }
    
    [Column("SETTING_MESSAGE")]
    public string? DetectionThreshold { get; set; }

    [Column("RESULT_MESSAGE")]
    public string? DetectionMessage { get; set; }
    public string? ActionMessage { get; set; }

    [Column("DATA_SAVE_DT")] 
    public string DataSaveDt { get; set; }
    /// <summary>
    /// The three lists start empty rather than null, so callers can add to them or loop over them
    /// without a null check.
    /// </summary>
    public List<DeviceAlarmStatus> DeviceAlarmStatusList { get; set; } = new List<DeviceAlarmStatus>();
    public List<AbnormalUsedType> AbnormalUsedTypeList { get; set; } = new List<AbnormalUsedType>();
    public List<CommStatusType> CommStatusTypeList { get; set; } = new List<CommStatusType>();
}
