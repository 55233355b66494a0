/*
 * Lists the three items a communication test checks, with NONE as zero.
 */
namespace LanvoRix;
public enum CommTestItem
{
    NONE = 0,
    기물번호 = 1,
    최근_검침시간 = 2,
    최근_검침값 = 3
}
