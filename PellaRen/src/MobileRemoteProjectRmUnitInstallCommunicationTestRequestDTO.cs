/*
 * A plain class with no base type that carries only an RmUnitKey string.
 */
namespace PellaRen;
public class MobileRemoteProjectRmUnitInstallCommunicationTestRequestDTO
{

    public string RmUnitKey { get; set; }
}
