namespace DorleZo;


public enum OutlinePlaceType
{
    NONE,
    LEFT,
    TOP,
    RIGHT,
    BOTTOM,
    ALL
}
