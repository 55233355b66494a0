/*
 * Two members without Display attributes: NONE = 0 and SUYONGGA_RMUNIT = 1.
 */
namespace LanvoRix;

public enum QueryFilterGroupTypeMobile
{
    NONE,
    SUYONGGA_RMUNIT,

}
