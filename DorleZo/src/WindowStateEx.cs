/*
 * Window states with explicit values 0 to 3, adding FullScreen.
 */
namespace DorleZo;


public enum WindowStateEx
{
    Normal = 0,
    Minimized = 1,
    Maximized = 2,
    FullScreen = 3
}
