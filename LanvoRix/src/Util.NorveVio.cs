namespace LanvoRix;

/// <summary>
/// Helpers NorveVio calls on Util that no file declared, written from their callers.
/// </summary>
public static partial class Util
{
    /// <summary>
    /// 고객번호 서식: the customer number (SuyPk2) as the site (serverCode) shows it, the stored text
    /// trimmed, as FormatBySuyonggaNumber shows its number (the sites' groupings are named nowhere).
    /// </summary>
    public static string FormatByCustomerNumber(this string customerNumber, ServerCode serverCode)
    {
        if (string.IsNullOrWhiteSpace(customerNumber)) return customerNumber;

        return customerNumber.Trim();
    }
}
