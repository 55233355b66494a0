/*
 * Holds one shared compile-time double constant, kDataGridMaxRowHeight, set to 76.
 */
namespace DorleZo;


public static class ConstRes
{
    public const double kDataGridMaxRowHeight = 76;
}
