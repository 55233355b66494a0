using EldaVio;

namespace PellaRen
{
    /// <summary>
    /// Returns common code rows.
    /// </summary>
    public class CommonCodeResponseDTO :GetResponseBaseDTO<CommonCodeInfo>
    {

    }
}
