/*
 * Two kinds of address: ROAD stored as 0 and PARCEL as 1, so ROAD is the default value.
 */
namespace LanvoRix;

public enum AddressType
{
    ROAD = 0,
    PARCEL = 1
}
