/*
 * A plain class with no base type that carries only a ProjectCompanyMapId.
 */
namespace PellaRen;
public class MobileRemoteProjectTotalInformationRequestDTO
{

    public int ProjectCompanyMapId { get; set; }

}
