/*
 * Lists units for chart axes; NONE is the zero default.
 */
namespace DorleZo;


public enum SericeChartAxisUnit
{
    NONE,
    PERCENT,
    EA,
    PEOPLE,
    COUNT,
    CASE,
}
