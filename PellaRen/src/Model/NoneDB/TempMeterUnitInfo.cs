/*
 * Empty class with no members, so it carries no data.
 */
namespace PellaRen.Model.NoneDB;

public class TempMeterUnitInfo
{
}
