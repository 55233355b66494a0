namespace LanvoRix;

/// <summary>
///  분류항목 종류
/// </summary> 
public enum ItemType
{
    /// <summary>
    /// The numeric values are fixed, so they should not be renumbered.
    /// </summary>
    ID = 0,
    Code = 1,
    Enum = 2
    
} // end of enum ItemType
