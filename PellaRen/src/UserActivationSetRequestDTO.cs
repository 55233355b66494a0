/*
 * Set request over int keys, adding an IsActivation flag that defaults to false.
 */
namespace PellaRen
{
    public class UserActivationSetRequestDTO : EldaVio.SetRequestBaseDTO<int>
    {
        public bool IsActivation { get; set; }
        public UserActivationSetRequestDTO()
        {
        }
    }
}
