namespace LanvoRix;

/// <summary>
///  데이타 조작종류
/// </summary>
public enum ManipulationType
{
    NONE = 0,
    /// <summary>
    /// The values 1 and 2 are left unused, so they cannot be taken as valid operations.
    /// </summary>
    INSERT = 3,
    UPDATE = 4,
    DELETE = 5

} // end of enum ManipulationType
