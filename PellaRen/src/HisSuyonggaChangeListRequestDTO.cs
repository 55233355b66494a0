/*
 * Change history request keyed by a single SuyPkMain string.
 */
using EldaVio;

namespace PellaRen;

public class HisSuyonggaChangeListRequestDTO : GetRequestBaseDTO
{
    public string? SuyPkMain { get; set; }
}
