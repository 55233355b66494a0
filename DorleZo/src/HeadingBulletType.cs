/*
 * Lists heading bullet shapes; CIRCLE comes first and is the default.
 */
namespace DorleZo;


public enum HeadingBulletType
{
    CIRCLE,
    SQUARE,
    CHECKMARK,
}
