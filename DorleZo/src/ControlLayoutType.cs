/*
 * Lists layout orientations, including narrow forms; HORIZONTAL is the zero default.
 */
namespace DorleZo;


public enum ControlLayoutType
{
    HORIZONTAL,
    VERTICAL,
    HORIZONTALL_NARROW,
    VERTICAL_NARROW
}
