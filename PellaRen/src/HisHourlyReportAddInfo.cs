/*
 * Hourly add-info row per receive time and room key. It holds six nullable int columns from RSSI
 * to RSRQ, meter and remote-unit identity, eight meter status values, battery and temperature, and
 * five item strings. A parallel block of _a columns follows, then a shorter _c block.
 * ToHisHourlyDeviceAlarmInfo turns a row into a device-alarm row for the same room and hour,
 * carrying its audit fields across.
 */
using LanvoRix;
using System;

namespace PellaRen
{
    [Table("WTV01HH_REPORT_ADDINFO_YYYYMM")]
    public class HisHourlyReportAddInfo : BaseHis
    {
        // 수신일시
        [Column("RCV_DT")]
        public string RcvDt { get; set; } = null!;
        // 수용가구방고유번호
        [Column("SUY_PK_RM")]
        public string SuyPkRm { get; set; } = null!;

        [Column("RSSI")]
        public int? RSSI { get; set; }
        [Column("SNR")]
        public int? SNR { get; set; }
        [Column("BER")]
        public int? BER { get; set; }
        [Column("CID")]
        public int? CID { get; set; }
        [Column("RSRP")]
        public int? RSRP { get; set; }
        [Column("RSRQ")]
        public int? RSRQ { get; set; }

        [Column("CTN")]
        public string? Ctn { get; set; }
        [Column("METER_SERIAL_NO")]
        public string? MeterSerialNo { get; set; }
        [Column("METER_TYPE")]
        public string? MeterType { get; set; }
        [Column("DIF")]
        public string? DIF { get; set; }
        [Column("DECIMAL_SCALE")]
        public int? DecimalScale { get; set; }
        [Column("METER_STTUS_7")]
        public int? MeterStatus7 { get; set; }
        [Column("METER_STTUS_6")]
        public int? MeterStatus6 { get; set; }
        [Column("METER_STTUS_5")]
        public int? MeterStatus5 { get; set; }
        [Column("METER_STTUS_4")]
        public int? MeterStatus4 { get; set; }
        [Column("METER_STTUS_3")]
        public int? MeterStatus3 { get; set; }
        [Column("METER_STTUS_2")]
        public int? MeterStatus2 { get; set; }
        [Column("METER_STTUS_1")]
        public int? MeterStatus1 { get; set; }
        [Column("METER_STTUS_0")]
        public int? MeterStatus0 { get; set; }
        [Column("RM_UNIT_SERIAL_NO")]
        public string? RmUnitSerialNo { get; set; }
        [Column("RM_UNIT_FIRMWARE_VER")]
        public string? RmUnitFirmwareVer { get; set; }
        [Column("RM_UNIT_BATTERY_VOLTAGE")]
        public double? RmUnitBatteryVoltage { get; set; }
        [Column("RM_UNIT_BATTERY_ALERT")]
        public int? RmUnitBatteryAlert { get; set; }
        [Column("RM_UNIT_TEMPERATURE")]
        public double? RmUnitTemperature { get; set; }
        [Column("LAST_METER_DATE")]
        public string ?LastMeterDate { get; set; }
        [Column("ITEM1")]
        public string? Item1 { get; set; }
        [Column("ITEM2")]
        public string? Item2 { get; set; }
        [Column("ITEM3")]
        public string? Item3 { get; set; }
        [Column("ITEM4")]
        public string? Item4 { get; set; }
        [Column("ITEM5")]
        public string? Item5 { get; set; }




        /// <summary>
        /// Each _a column takes its base column's name, but every one is int whatever the base
        /// type. For example, LastMeterDate and Ctn are strings while LastMeterDate_a and Ctn_a are
        /// ints.
        /// </summary>
        [Column("RSSI_a")]
        public int? RSSI_a { get; set; }
        [Column("SNR_a")]
        public int? SNR_a { get; set; }
        [Column("BER_a")]
        public int? BER_a { get; set; }
        [Column("CID_a")]
        public int? CID_a { get; set; }
        [Column("RSRP_a")]
        public int? RSRP_a { get; set; }
        [Column("RSRQ_a")]
        public int? RSRQ_a { get; set; }

        [Column("CTN_a")]
        public int Ctn_a { get; set; }
        [Column("METER_SERIAL_NO_a")]
        public int? MeterSerialNo_a { get; set; }
        [Column("METER_TYPE_a")]
        public int? MeterType_a { get; set; }
        [Column("DIF_a")]
        public int? DIF_a { get; set; }
        [Column("DECIMAL_SCALE_a")]
        public int? DecimalScale_a { get; set; }
        [Column("METER_STTUS_7_a")]
        public int? MeterStatus7_a { get; set; }
        [Column("METER_STTUS_6_a")]
        public int? MeterStatus6_a { get; set; }
        [Column("METER_STTUS_5_a")]
        public int? MeterStatus5_a { get; set; }
        [Column("METER_STTUS_4_a")]
        public int? MeterStatus4_a { get; set; }
        [Column("METER_STTUS_3_a")]
        public int? MeterStatus3_a { get; set; }
        [Column("METER_STTUS_2_a")]
        public int? MeterStatus2_a { get; set; }
        [Column("METER_STTUS_1_a")]
        public int? MeterStatus1_a { get; set; }
        [Column("METER_STTUS_0_a")]
        public int? MeterStatus0_a { get; set; }
        [Column("RM_UNIT_SERIAL_NO_a")]
        public int? RmUnitSerialNo_a { get; set; }
        [Column("RM_UNIT_FIRMWARE_VER_a")]
        public int? RmUnitFirmwareVer_a { get; set; }
        [Column("RM_UNIT_BATTERY_VOLTAGE_a")]
        public int? RmUnitBatteryVoltage_a { get; set; }
        [Column("RM_UNIT_BATTERY_ALERT_a")]
        public int? RmUnitBatteryAlert_a { get; set; }
        [Column("RM_UNIT_TEMPERATURE_a")]
        public int? RmUnitTemperature_a { get; set; }
        [Column("LAST_METER_DATE_a")]
        public int? LastMeterDate_a { get; set; }
        [Column("ITEM1_a")]
        public int? Item1_a { get; set; }
        [Column("ITEM2_a")]
        public int? Item2_a { get; set; }
        [Column("ITEM3_a")]
        public int? Item3_a { get; set; }
        [Column("ITEM4_a")]
        public int? Item4_a { get; set; }
        [Column("ITEM5_a")]
        public int? Item5_a { get; set; }



        /// <summary>
        /// The _c block repeats seven base columns, from CTN through the firmware version, and
        /// keeps the base columns' own types instead of switching to int.
        /// </summary>
        [Column("CTN_c")]
        public string? Ctn_c { get; set; }
        [Column("METER_SERIAL_NO_c")]
        public string? MeterSerialNo_c { get; set; }
        [Column("METER_TYPE_c")]
        public string? MeterType_c { get; set; }
        [Column("DIF_c")]
        public string? DIF_c { get; set; }
        [Column("DECIMAL_SCALE_c")]
        public int? DecimalScale_c { get; set; }
        [Column("RM_UNIT_SERIAL_NO_c")]
        public string? RmUnitSerialNo_c { get; set; }
        [Column("RM_UNIT_FIRMWARE_VER_c")]
        public string? RmUnitFirmwareVer_c { get; set; }
        [Column("NOTE")]
      
        public string? Note { get; set; }

        /// <summary>
        /// Builds a device-alarm row for the hour this reading belongs to. Characters 0 to 7 of
        /// RcvDt become BaseDay and characters 8 to 9 become BaseHour. RcvDt must therefore be null
        /// or at least ten characters long, or Substring throws ArgumentOutOfRangeException. When
        /// RcvDt is null, both fields fall back to currDateTime minus one hour, formatted as
        /// yyyyMMdd and HH. A call at 00:30 yields hour 23 of the previous day, and since both
        /// fallbacks shift the same instant, day and hour stay consistent.
        /// </summary>
        public HisHourlyDeviceAlarmInfo ToHisHourlyDeviceAlarmInfo(DateTime currDateTime)
        {
            // RcvDt is declared non-nullable, yet the ?. guards still matter: a row read with a
            // null receive time uses the clock fallback instead of throwing. A non-null RcvDt
            // always wins, however far it is from currDateTime.
            return new()
            {
                BaseDay = RcvDt?.Substring(0, 8) ?? currDateTime.AddHours(-1).ToString("yyyyMMdd"),
                BaseHour = RcvDt?.Substring(8, 2) ?? currDateTime.AddHours(-1).ToString("HH"),
                SuyPkRm = SuyPkRm,
                DataSaveDt = DataSaveDt,
                DataSaveUser = DataSaveUser,
                LastUpdateDt = LastUpdateDt,
                LastUpdateUser = LastUpdateUser
            };
        }
    }
}
