/*
 * Names the places a badge can sit, with None first as default.
 */
namespace DorleZo;


public enum BadgePosition
{
    None,
    Center,
    Left,
    Right,
    Top,
    Bottom
}
