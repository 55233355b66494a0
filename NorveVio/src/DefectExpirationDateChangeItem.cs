/*
 * Describes one defect expiration date change between two dates, with a count and status flags.
 */
using System;

namespace NorveVio
{
    /// <summary>
    /// Optional arguments default to null or false, except IsItemInvalid, which starts true.
    /// </summary>
    public record DefectExpirationDateChangeItem(string Key, DateTime FromDefectExpirationDate, DateTime ToDefectExpirationDate, int Count, string? Reason = null, bool IsChanged = false, bool IsSelected = false, DateTime? SaveTime = null, DateTime? ModifyTime=null, bool IsItemInvalid = true, bool AsToggle = false);
}
