/*
 * Lists badge kinds, starting with Normal as the default zero value.
 */
namespace DorleZo;


public enum BadgeType
{
    Normal,
    Exclamation,
    Question,
    Alarm
}
