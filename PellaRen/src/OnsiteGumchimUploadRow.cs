/*
 * One row of an on-site reading upload. The customer key is split over SuyPk1 to SuyPk5; every
 * field is a string except the reading and usage, which are nullable so a blank cell can stay
 * null.
 */
namespace PellaRen;

public class OnsiteGumchimUploadRow
{
    public string NotificationMonth { get; set; }
    public string RegularDay { get; set; }
    public string SuyPk1 { get; set; }
    public string SuyPk2 { get; set; }
    public string SuyPk3 { get; set; }
    public string SuyPk4 { get; set; }
    public string SuyPk5 { get; set; }
    public string SuyName { get; set; }
    public double? MeterValue { get; set; }
    public double? UsagedValue { get; set; }
    public string GumchimCd { get; set; }
    public string GumchimDt { get; set; }
    public string Note { get; set; }
    public string ImgData { get; set; }
    public string MeterManName { get; set; }
}
