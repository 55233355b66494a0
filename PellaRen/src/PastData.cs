/*
 * One earlier reading carried in a message: meter ID and type, reading and usage, reading time,
 * temperature, nullable flags for meterResNo, breakLine and shortCircuit, and a digit count.
 */
using System;

namespace PellaRen;

public class PastData
{
    public string meterID { get; set; }

    public int meterType { get; set; }

    public double? pastMeter { get; set; }

    public double? pastUsage { get; set; }

    public DateTime? pastMeterDate { get; set; }

    public double? pastRmTemp { get; set; }

    public bool? meterResNo { get; set; }

    public bool? breakLine { get; set; }

    public bool? shortCircuit { get; set; }

    public int? digit { get; set; }
}
