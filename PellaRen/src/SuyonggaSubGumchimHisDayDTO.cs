/*
 * Requests HisDailyReportData items for one SuyPkMain, which defaults to null.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class SuyonggaSubGumchimHisDayRequestDTO : GetRequestBaseDTO
{
    public string? SuyPkMain { get; set; } = null;
}


public class SuyonggaSubGumchimHisDayResponseDTO : GetResponseBaseDTO<HisDailyReportData?>
{
}
