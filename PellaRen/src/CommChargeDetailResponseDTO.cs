/*
 * A plain class with no base type that holds one CommCharge object, which is null unless set.
 */
namespace PellaRen;

public class CommChargeDetailResponseDTO
{

    public CommCharge CommChargeInfo { get; set; }
}
