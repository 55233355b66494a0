/*
 * Defines three history rows for health checks and system alarms, each mapped to a table and
 * sharing the audit fields of BaseHis. Both health records turn into a HisHourlySystemAlarm
 * through ToHisHourlySystemAlarm. That method copies the base time, alarm target and type, note
 * and the four audit fields. The service record reports one status and a continue count, while the
 * function record already has the alarm's item columns and copies them across one to one.
 */
using LanvoRix;

namespace PellaRen;

[Table("WTV01HH_HEALTH_SERVICE")]
public class HisHourlyHealthService : BaseHis
{
    /// <summary>
    /// Stored base time as text. BaseDateTime below has no Column attribute and
    /// ToHisHourlySystemAlarm does not copy it, so setting only BaseDateTime leaves the alarm's
    /// BaseDt unset.
    /// </summary>
    [Column("BASE_DT")]
    public string BaseDt { get; set; }
    [Column("SYSTEM_ALARM_TARGET")]
    public SystemAlarmTarget SystemAlarmTarget { get; set; }
    [Column("SYSTEM_ALARM_TYPE")]
    public SystemAlarmType SystemAlarmType { get; set; }
    /// <summary>
    /// Starts at 1 for a new record and becomes the alarm's ItemValue1, so a count of 3 is sent on
    /// as 3.0.
    /// </summary>
    [Column("CONTINUE_CNT")]
    public int ContinueCnt { get; set; } = 1;
    [Column("SERVICE_STTUS")]
    public HealthServiceStatus ServiceStatus { get; set; }
    /// <summary>
    /// 사람이 보기에 일반적으로 사용하는 기본일시 - DB 저장 용으로는 사용하지 주의 바람.
    /// </summary>
    public DateTime BaseDateTime { get; set; }
    [Column("NOTE")]
    public string? Note { get; set; }

    /// <summary>
    /// ItemName is fixed to the text "HisHourlyHealthService" through nameof, so renaming the class
    /// changes the stored name. ItemValue2 and ItemValue3 stay null.
    /// </summary>
    public HisHourlySystemAlarm ToHisHourlySystemAlarm()
    {
        // ServiceStatus is cast to the HealthItemStatus property: 정상(0) stays 정상 and 다운(1)
        // becomes 비정상(1); changing either enum's numbers breaks this mapping.
        return new HisHourlySystemAlarm
        {
            BaseDt = BaseDt,
            SystemAlarmTarget = SystemAlarmTarget,
            SystemAlarmType = SystemAlarmType,
            ItemStatus = (HealthItemStatus)ServiceStatus,
            ItemName = nameof(HisHourlyHealthService),
            ItemValue1 = ContinueCnt,
            Note = Note,
            DataSaveDt = DataSaveDt,
            DataSaveUser = DataSaveUser,
            LastUpdateDt = LastUpdateDt,
            LastUpdateUser = LastUpdateUser
        };
    }
}

[Table("WTV01HH_HEALTH_SERVICE_FUNCTION")]
public class HisHourlyHealthServiceFunction : BaseHis
{
    [Column("BASE_DT")]
    public string BaseDt { get; set; }
    [Column("SYSTEM_ALARM_TARGET")]
    public SystemAlarmTarget SystemAlarmTarget { get; set; }
    [Column("SYSTEM_ALARM_TYPE")]
    public SystemAlarmType SystemAlarmType { get; set; }
    [Column("ITEM_NAME")]
    public string ItemName { get; set; }
    [Column("ITEM_STTUS")]
    public HealthItemStatus ItemStatus { get; set; }
    /// <summary>
    /// 일반적으로 사용되는 Min 값
    /// </summary>
    [Column("ITEM_VALUE1")]
    public double? ItemValue1 { get; set; }
    /// <summary>
    /// 일반적으로 사용되는 Max 값
    /// </summary>
    [Column("ITEM_VALUE2")]
    public double? ItemValue2 { get; set; }
    /// <summary>
    /// 일반적으로 사용되는 TotalCount 값
    /// </summary>
    [Column("ITEM_VALUE3")]
    public double? ItemValue3 { get; set; }
    [Column("NOTE")]
    public string? Note { get; set; }

    /// <summary>
    /// Copies every shared column unchanged, including ItemName and all three item values.
    /// ItemStatus needs no cast because both classes use HealthItemStatus.
    /// </summary>
    public HisHourlySystemAlarm ToHisHourlySystemAlarm()
    {
        return new HisHourlySystemAlarm
        {
            BaseDt = BaseDt,
            SystemAlarmTarget = SystemAlarmTarget,
            SystemAlarmType = SystemAlarmType,
            ItemStatus = ItemStatus,
            ItemName = ItemName,
            ItemValue1 = ItemValue1,
            ItemValue2 = ItemValue2,
            ItemValue3 = ItemValue3,
            Note = Note,
            DataSaveDt = DataSaveDt,
            DataSaveUser = DataSaveUser,
            LastUpdateDt = LastUpdateDt,
            LastUpdateUser = LastUpdateUser
        };
    }
}

/// <summary>
/// Target of both conversions. Its item columns match those of HisHourlyHealthServiceFunction, so
/// adding a column there means adding it here and to that copy list.
/// </summary>
[Table("WTV01HH_SYSTEM_ALARM")]
public class HisHourlySystemAlarm : BaseHis
{
    [Column("BASE_DT")]
    public string BaseDt { get; set; }
    [Column("SYSTEM_ALARM_TARGET")]
    public SystemAlarmTarget SystemAlarmTarget { get; set; }
    [Column("SYSTEM_ALARM_TYPE")]
    public SystemAlarmType SystemAlarmType { get; set; }
    [Column("ITEM_NAME")]
    public string ItemName { get; set; }
    [Column("ITEM_STTUS")]
    public HealthItemStatus ItemStatus { get; set; }
    /// <summary>
    /// 일반적으로 사용되는 Min 값
    /// </summary>
    [Column("ITEM_VALUE1")]
    public double? ItemValue1 { get; set; }
    /// <summary>
    /// 일반적으로 사용되는 Max 값
    /// </summary>
    [Column("ITEM_VALUE2")]
    public double? ItemValue2 { get; set; }
    /// <summary>
    /// 일반적으로 사용되는 TotalCount 값
    /// </summary>
    [Column("ITEM_VALUE3")]
    public double? ItemValue3 { get; set; }
    [Column("NOTE")]
    public string? Note { get; set; }
}
