namespace LanvoRix;

/// <summary>
/// 상수도의 지하수, 상수도를 구분하는 코드값
/// </summary> 
public enum JawonCodeType
{
    /// <summary>
    /// Groundwater is zero, which is also the default value.
    /// </summary>
    지하수 = 0, 
    상수도 = 1
    
} // end of enum JawonCodeType
