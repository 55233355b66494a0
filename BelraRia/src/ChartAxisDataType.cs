/*
 * Kinds of values a chart axis can carry: numeric, date-time or category.
 */
namespace BelraRia
{
    public enum ChartAxisDataType
    {

        NumericInt,
        NumericDouble,
        DateTime,
        NumbericCustom_OldNew,
        CategoryDateTime,
        CategoryNumberic,


    }
}
