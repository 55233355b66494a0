/*
 * Lists progress indicator shapes; Bar is zero and so the default.
 */
namespace DorleZo;

public enum ProgressBarType
{
    Bar,
    Circular,
}
