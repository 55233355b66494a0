/*
 * Asks for the notes of one Suyongga by SuyPkMain.
 */
namespace PellaRen
{
    public class MobileSuyonggaNoteDetailRequestDTO
    {
        public string SuyPkMain { get; set; }
    }
}
