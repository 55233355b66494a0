/*
 * Carries an AuthorityTarget, an AuthorityType and an AuthorityName; the name starts null and the
 * other two hold their types' defaults.
 */
using LanvoRix;

namespace PellaRen
{
    public class AuthorityDuplicateRequestDTO
    {
        public AuthorityTarget AuthorityTarget { get; set; }
        public AuthorityType AuthorityType { get; set; }
        public string AuthorityName { get; set; }
        public AuthorityDuplicateRequestDTO()
        {
        }
    }
}
