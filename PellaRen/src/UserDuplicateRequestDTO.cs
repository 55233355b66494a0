/*
 * Carries one UserId string, which is null until it is set.
 */
namespace PellaRen
{
    public class UserDuplicateRequestDTO
    {
        public string UserId { get; set; }
        public UserDuplicateRequestDTO()
        {
        }
    }
}
