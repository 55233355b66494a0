/*
 * Auto, 0, is the default; the other three fix the value color.
 */
using System.ComponentModel.DataAnnotations;

namespace LanvoRix;

public enum CardValueColorType
{
    Auto = 0,
    Normal = 1,   // 검정
    Positive = 2, // 빨강
    Negative = 3  // 파랑
}
