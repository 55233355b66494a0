/*
 * A plain class with no base type that carries only one integer, CommChargeId.
 */
namespace PellaRen;

public class CommChargeDetailRequestDTO
{

    public int CommChargeId { get; set; }
}
