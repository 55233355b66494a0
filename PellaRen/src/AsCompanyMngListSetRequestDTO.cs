using EldaVio;

namespace PellaRen;

/// <summary>
/// Assigns the listed string items to the service company given by AsCompanyId.
/// </summary>
public class AsCompanyMngListSetRequestDTO : SetRequestBaseDTO<string>
{
    /// <summary>
    /// AS 담당회사 식별자 ( 지정할 AS 담당회사 )
    /// </summary>
    public int AsCompanyId { get; set; }
}
