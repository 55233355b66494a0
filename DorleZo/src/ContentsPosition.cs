/*
 * Lists where contents sit; None is zero, so it is the default.
 */
namespace DorleZo;


public enum ContentsPosition
{
    None,
    Over,
    Left,
    Right,
    Top,
    Bottom,
}
