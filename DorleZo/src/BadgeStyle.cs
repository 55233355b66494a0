/*
 * Lists badge styles; None is value zero and so the default.
 */
namespace DorleZo;


public enum BadgeStyle
{
    None,
    Default,
    TextOnly,
    Info,
    Warning,
    Succes,
    Fail,
    Error
}
