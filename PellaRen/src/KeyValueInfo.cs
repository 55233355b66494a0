namespace PellaRen;

/// <summary>
/// 키-값 쌍 정보 클래스
/// </summary>
public class KeyValueInfo
{
    /// <summary>
    /// 키 값
    /// </summary>
    public string? Key { get; set; }

    /// <summary>
    /// 값
    /// </summary>
    public string? Value { get; set; }

    /// <summary>
    ///	생성자
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public KeyValueInfo(string key, string value)
    {
        // The parameters are non-nullable, but the properties stay nullable and settable
        // afterward, so a later write can still clear them.
        Key = key;
        Value = value;
    }
}
