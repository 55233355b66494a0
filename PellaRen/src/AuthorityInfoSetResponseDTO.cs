/*
 * Single-item set response typed to AuthorityInfo, adding nothing to its base.
 */
using EldaVio;

namespace PellaRen
{
    public class AuthorityInfoSetResponseDTO : SetResponseSingleBaseDto<AuthorityInfo>
    {
        public AuthorityInfoSetResponseDTO()
        {
        }
    }
}
