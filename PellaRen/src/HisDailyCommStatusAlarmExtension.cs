using System;
using LanvoRix;

namespace PellaRen;

/// <summary>
/// Maps the same table as HisDailyCommStatusAlarm and adds audit columns plus spreadsheet row
/// state; RowNumber, ColumnCount and the change flag have no Column attribute.
/// </summary>
[Table("WTV01DD_COMM_STTUS_DATA_YYYY")]
public class HisDailyCommStatusAlarmExtension : TargetInfo
{
    // 기준 일
    [Column("BASE_DAY")]
    public string BaseDay { get; set; }

    // 수용가 번호
    [Column("SUY_PK_RM")]
    public string SuyPkRm { get; set; }

    // 통신 상태 타입(COMM_STTUS_TYPE)
    [Column("COMM_STTUS_TYPE")]
    public LanvoRix.CommStatusType CommStatusType { get; set; }

    // 통신 상태 내용(COMM_STTUS_MSG)
    [Column("COMM_STTUS_MSG")]
    public string CommStatusMsg { get; set; }

    // 연속 발생 회수
    [Column("CONTINUE_CNT")]
    public int ContinueCnt { get; set; }

    //1차 발생일시
    [Column("START_DAY")]
    public string StartDay { get; set; }

    // 항목값 1
    [Column("ITEM_VALUE1")]
    public double? ItemValue1 { get; set; }

    // 항목값 2
    [Column("ITEM_VALUE2")]
    public double? ItemValue2 { get; set; }

    // 항목값 3
    [Column("ITEM_VALUE3")]
    public double? ItemValue3 { get; set; }

    // 데이터 저장 일시
    [Column("DATA_SAVE_DT")]
    public string DataSaveDt { get; set; }

    // 데이터 저장자
    [Column("DATA_SAVE_USER")]
    public string DataSaveUser { get; set; }

    // 마지막 수정 일시
    [Column("LAST_UPDUSR_DT")]
    public string LastUpdateDt { get; set; }

    // 마지막 수정자
    [Column("LAST_UPDUSR_ID")]
    public string LastUpdateUser { get; set; }

    // Excel의 Row 번호
    public int RowNumber { get; set; }

    // Column 항목 수
    public int ColumnCount { get; set; }

    // 임시적으로 생성한 항목
    public bool _IsChanged = false;

    /// <summary>
    /// Setting true stamps ChangedDateTime with the local time; setting false resets it to
    /// DateTime.MinValue, so MinValue means not changed.
    /// </summary>
    public bool IsChanged
    {
        get
        {
            return _IsChanged;
        }
        set
        {
            // The backing field is public, so writing _IsChanged directly leaves ChangedDateTime
            // untouched.
            _IsChanged = value;

            if (value == true)
            {
                this.ChangedDateTime = DateTime.Now;
            }
            else
            {
                this.ChangedDateTime = DateTime.MinValue;
            }
        }
    }

    /// <summary>
    /// Shallow copy: the strings are shared, which is harmless because they are immutable.
    /// ChangedDateTime and the change flag are copied as they are.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }


    // 임시적으로 생성한 항목
    public DateTime ChangedDateTime { get; set; } = DateTime.MinValue;
}
