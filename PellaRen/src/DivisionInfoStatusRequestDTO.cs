/*
 * Request with no members; sending the type itself is the whole message.
 */
namespace PellaRen
{
    public class DivisionInfoStatusRequestDTO
    {
        public DivisionInfoStatusRequestDTO()
        {
        }
    }
}
