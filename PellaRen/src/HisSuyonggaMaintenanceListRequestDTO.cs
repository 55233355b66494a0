/*
 * Suyongga maintenance history filter for one SuyPkMain by MngType list, from and to dates,
 * registering user, note text and MngRst; the type list starts empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class HisSuyonggaMaintenanceListRequestDTO : GetRequestBaseDTO
{
    public string? SuyPkMain { get; set; }
    public IEnumerable<MngType> MngTypeList { get; set; } = Enumerable.Empty<MngType>();
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }
    public string? RegistUser { get; set; }
    public string? MngNote { get; set; }
    public MngRst MngRst { get; set; }

}
