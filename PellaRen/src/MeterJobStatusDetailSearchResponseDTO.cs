using EldaVio;

using LanvoRix;

namespace PellaRen
{
    /// <summary>
    /// Paged meter status rows matching the search.
    /// </summary>
    public class MeterJobStatusDetailSearchResponseDTO : GetResponseBaseDTO<MeterStatusInfo>
    {
    }
}
