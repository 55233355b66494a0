/*
 * Sends SuyPkFull, CityCode and JawonCode for a duplicate check; the response is parameterized
 * with string.
 */
using LanvoRix;
using EldaVio;
using System.Text.Json.Serialization;

namespace PellaRen;
public class SuyonggaDupCheckRequestDTO : GetRequestBaseDTO
{
    public string? SuyPkFull { get; set; }
    public string? CityCode { get; set; }
    public string? JawonCode { get; set; }
}

public class SuyonggaDupCheckResponseDTO : GetResponseBaseDTO<string?>
{
}
