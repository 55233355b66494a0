/*
 * Names one user by an int UserSeqId, which is 0 until assigned.
 */
namespace PellaRen
{
    public class UserInfoRequestDTO
    {
        public int UserSeqId { get; set; }
        public UserInfoRequestDTO()
        {
        }
    }
}
