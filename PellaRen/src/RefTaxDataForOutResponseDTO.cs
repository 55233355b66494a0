using EldaVio;

namespace PellaRen
{
    /// <summary> 検針データ取得応答(外部向け) </summary>
    public class RefTaxDataForOutResponseDTO : GetResponseBaseDTO<TaxRefDataForOut>
    {
    }
}
