/*
 * List response whose items are AuthorityInfoExtension, with no added members.
 */
namespace PellaRen
{
    public class AuthorityListResponseDTO : EldaVio.GetResponseBaseDTO<AuthorityInfoExtension>
    {
        public AuthorityListResponseDTO()
        {
        }
    }
}
