/*
 * Plain detail query for one note, keyed by SuyPkMain, with no base type.
 */
namespace PellaRen;

public class SuyonggaNoteDetailRequestDTO
{
    public string SuyPkMain { get; set; }
}
