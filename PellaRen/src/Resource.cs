namespace PellaRen;

/// <summary>
/// Display names the DTOs read through [Display(ResourceType = typeof(Resource))].
/// </summary>
public static class Resource
{
    public static string PatternEffectiveRange => "Pattern effective range";
    public static string MngType => "Mng type";
}
