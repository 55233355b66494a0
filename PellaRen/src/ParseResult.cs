/*
 * Collects what was decoded from one device message: modem and signal details, device and meter
 * identifiers, firmware and hardware versions, battery data, meter status bits, reporting
 * settings, the last reading and a list of earlier readings. Structured parts are kept in lists of
 * PreambleData, PayloadData and ParseItem, and ErrMsg and related fields carry error text. Most
 * scalars are nullable, so a field that was never assigned stays null and can be told apart from a
 * real zero.
 */
using LanvoRix;
using System;
using System.Collections.Generic;

namespace PellaRen;

public class ParseResult
{
    /// <summary>
    /// Backing fields for PreambleDataList and PayloadDataList, created empty so items can be added
    /// without first assigning a list; the setters replace the list object itself.
    /// </summary>
    private List<PreambleData> _preambleDataList = [];

    private List<PayloadData> _payloadDataList = [];

    public string RmKey { get; set; }

    public string InputStr { get; set; }

    public string ConStr { get; set; }

    public DateTime? RcvDate { get; set; }
    public IspType IspType { get; set; }
    public CommType CommType { get; set; }
    public ProtocolType ProtocolType { get; set; }
    public byte? MsgHeader { get; set; }
    public int? MsgLength { get; set; }
    public byte? MsgType { get; set; }
    public string IMEI { get; set; }
    public string IMSI { get; set; }
    public string CTN { get; set; }
    public int? RSSI { get; set; }
    public int? BER { get; set; }
    public int? CID { get; set; }
    public int? RSRP { get; set; }
    public int? RSRQ { get; set; }
    public int? SNR { get; set; }
    public string LowerRMSerialNo { get; set; }
    public string FirmwareVer { get; set; }
    public bool? BatteryAlert { get; set; }
    public bool? Reserve { get; set; }
    public double? BatteryVoltage { get; set; }
    public string MeterSerialNo { get; set; }
    public byte? MeterFormat { get; set; }
    public string DIF { get; set; }
    public int? DecimalScale { get; set; }

    /// <summary>
    /// Eight separate flags, numbered 7 down to 0, one per status bit, each null until set; the
    /// NewMeterStatus flags repeat this layout beside the NewMeterStatus string.
    /// </summary>
    public bool? MeterStatus7 { get; set; }
    public bool? MeterStatus6 { get; set; }
    public bool? MeterStatus5 { get; set; }
    public bool? MeterStatus4 { get; set; }
    public bool? MeterStatus3 { get; set; }
    public bool? MeterStatus2 { get; set; }
    public bool? MeterStatus1 { get; set; }
    public bool? MeterStatus0 { get; set; }
    public int? AckFailCount { get; set; }
    public string NewMeterStatus { get; set; }

    public bool? NewMeterStatus7 { get; set; }
    public bool? NewMeterStatus6 { get; set; }
    public bool? NewMeterStatus5 { get; set; }
    public bool? NewMeterStatus4 { get; set; }
    public bool? NewMeterStatus3 { get; set; }
    public bool? NewMeterStatus2 { get; set; }
    public bool? NewMeterStatus1 { get; set; }
    public bool? NewMeterStatus0 { get; set; }
    public int? TimeDispersion { get; set; }
    public int? GumPeriod { get; set; }
    public int? ReportPeriod { get; set; }
    public DateTime? LastMeterDate { get; set; }

    public int? GumPeriod_Another { get; set; }
    public int? GumCount { get; set; }
    public int? BasePos { get; set; }
    public double? LastMeterVlu { get; set; }
    public int? Chksum { get; set; }
    public string ErrMsg { get; set; }
    public string NotiErrMsg { get; set; }
    public string ErrMsgReceiverSender { get; set; }
    public double? RmTemperature { get; set; }
    /// <summary>
    /// Starts empty; each PastData entry holds one earlier reading with its date and flags.
    /// </summary>
    public List<PastData> PastUsageList { get; set; } = [];

    public string ProtocolVer { get; set; }
    public string HardwareVer { get; set; }
    public string BatteryVoltageInfo { get; set; }
    public bool? MeterCommStatus { get; set; }
    public bool? TimeSyncStatus { get; set; }
    public byte? DataMode { get; set; }
    public byte? MDH { get; set; }
    public string ID { get; set; }
    public string PW { get; set; }
    public string SuyPKTotal { get; set; }
    public bool? MeterStatus5_ex { get; set; }
    public bool? MeterStatus_isNotUse { get; set; }
    public byte? SendOrder { get; set; }
    public byte? DataOrder { get; set; }
    public string RID { get; set; }
    public string PID { get; set; }
    public string CollectorStatus { get; set; }
    public string HardwareResetInfo { get; set; }
    public string MeterDeviceCommInfo { get; set; }
    public string CollectorBatteryInfo { get; set; }
    public string RFFirmwareVer { get; set; }
    public List<PreambleData> PreambleDataList { get => _preambleDataList; set => _preambleDataList = value; }
    public List<PayloadData> PayloadDataList { get => _payloadDataList; set => _payloadDataList = value; }
    /// <summary>
    /// Starts empty like the other lists; each item is a named field taken from the message, with
    /// an optional depth.
    /// </summary>
    public List<ParseItem> ParseItemList { get; set; } = [];
    /// <summary>
    /// Not nullable, so it reads 0 until assigned, unlike most fields here.
    /// </summary>
    public byte ErrorCode { get; set; }

    public string CellId { get; set; }

    public byte? BatteryLevel { get; set; }

    public const string SUCCESS = "SUCCESS";
}
