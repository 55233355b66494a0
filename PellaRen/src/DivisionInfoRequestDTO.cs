/*
 * Names one division by an int DivisionId, which is 0 until assigned.
 */
namespace PellaRen
{
    public class DivisionInfoRequestDTO
    {
        public int DivisionId { get; set; }
        public DivisionInfoRequestDTO()
        {
        }
    }
}
