namespace DorleZo;


/// <summary>
/// Input filtering rule for a text box; the per-member comments state the characters each mode
/// accepts.
/// </summary>
public enum TextInputMode
{
    Default, //< 숫자나 알파벳 문자는 빼고 붙여넣기 등으로 입력되는것을 방지한다. 특수문자만 사용 가능함
    AlphaNumeric, //< 알파벳이나 숫자만 허용한다. 나머지 특수문자는 허용하지 않고 문자열 입력시 무시한다.
    Digit, //< 숫자만 허용한다
    SimpleInt, //< 음수,양수 정수
    SimpleIntPositive, //< 양수 정수 0 포함
    SimpleIntPositiveNonZero, //< 양수 정수. 0 포함하지 않음
    SimpleDouble, //< 음수,양수,소수점 포함
    SimpleDoublePositive, //< 양수, 소수점 포함
    PhoneNumber, //< 전화번호 (자동완성은 제공하지 않음)
    IPv4, //< IPv4 형식
    /// <summary>
    /// Regex needs a pattern from the caller.
    /// </summary>
    Regex, //< 개별 정규식이 필요한 경우 이용.
}
