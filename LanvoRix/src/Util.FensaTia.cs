namespace LanvoRix;

/// <summary>
/// Helpers FensaTia (and NorveVio) call on Util that no file declared, written from their callers.
/// </summary>
public static partial class Util
{
    /// <summary>
    /// 수용가번호 서식: the number as the site (serverCode) shows it. For display the stored text is
    /// kept (trimmed); for input (isDisplay false) the separators '-' and spaces are taken out. The
    /// sites' own groupings are named nowhere in the code, so none is applied.
    /// </summary>
    public static string FormatBySuyonggaNumber(this string suyonggaNumber, ServerCode serverCode, bool isDisplay = true)
    {
        if (string.IsNullOrWhiteSpace(suyonggaNumber)) return suyonggaNumber;

        var text = suyonggaNumber.Trim();
        return isDisplay ? text : text.Replace("-", "").Replace(" ", "");
    }
}
