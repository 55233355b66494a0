/*
 * Bit flags for scroll directions; ALL equals VERTICAL | HORIZONTAL, value 3.
 */
namespace DorleZo;


[Flags]
public enum ScrollType
{
    NONE = 0, // 0000
    VERTICAL = 1, // 0001
    HORIZONTAL = 2, // 0010
    ALL = VERTICAL | HORIZONTAL, // 0011
}
