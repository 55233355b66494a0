/*
 * Flat, string-only holder for one customer's key, name, addresses, business type, meter reader
 * and phone numbers, with no table mapping.
 */
namespace PellaRen.Model.NoneDB;

public class TempSuyonggaInfo
{
    public string SuyPkFull { get; set; }
    public string SuyPk2 { get; set; }

    public string SuyName { get; set; }

    public string SuyAddr1 { get; set; }
    public string SuyAddr2 { get; set; }
    public string UpJong { get; set; }
    public string MeterMan { get; set; }
    public string MeterManTelNo { get; set; }
    public string SuyTelNo { get; set; }
    public string SuyPhoneNo { get; set; }
}
