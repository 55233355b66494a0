/*
 * Asks for the detail of one Suyongga by SuyPkMain.
 */
namespace PellaRen
{
    public class MobileSuyonggaInfoDetailRequestDTO
    {
        public string SuyPkMain { get; set; }
    }
}
