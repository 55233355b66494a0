/*
 * Names one authority by an int AuthorityId, which is 0 until assigned.
 */
namespace PellaRen
{
    public class AuthorityInfoRequestDTO
    {
        public int AuthorityId { get; set; }
        public AuthorityInfoRequestDTO()
        {
        }
    }
}
