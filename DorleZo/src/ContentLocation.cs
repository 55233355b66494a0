/*
 * Lists content locations; Center is first, so it is the default.
 */
namespace DorleZo;


public enum ContentLocation
{
    Center,
    Top,
    Bottom,
    Left,
    Right
}
