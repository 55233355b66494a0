/*
 * Flat alarm row for one SUY_PK_MAIN value, with no base class, holding alarm status and type,
 * setting details and messages.
 */
using LanvoRix;

namespace PellaRen;

public class AlarmGumchimData
{
    [Column("ALARM_STATUS")]
    public string AlarmStatus { get; set; }
    
    [Column("SUY_PK_MAIN")]
    public string SuyPkMain { get; set; }
    
    [Column("START_DAY")]
    public string? StartDay { get; set; }
    
    [Column("ALARM_TYPE")]
    public AlarmType AlarmType { get; set; }
    
    [Column("SETTING_TYPE")] 
    public SettingTypeDetail SettingType { get; set; }
    
    [Column("SETTING_MESSAGE")] 
    public string? DetectionThreshold { get; set; }
    
    [Column("RESULT_MESSAGE")]
    public string? DetectionMessage { get; set; }
    
    /// <summary>
    /// Uses the same DATA_SAVE_DT column as AbnormalGumchimData.DataSaveDt, but it is nullable
    /// here.
    /// </summary>
    [Column("DATA_SAVE_DT")]
    public string? DateSaveDt { get; set; }

}
