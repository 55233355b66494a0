/*
 * Holds one IsDuplicate flag, which is false until the responder sets it.
 */
namespace PellaRen
{
    public class UserDuplicateResponseDTO
    {
        public bool IsDuplicate { get; set; }
        public UserDuplicateResponseDTO()
        {
        }
    }
}
