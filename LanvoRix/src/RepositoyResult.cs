/*
 * Two outcomes; Success is 0, so a default value reads as Success.
 */
namespace LanvoRix;

public enum RepositoyResult
{
    Success,
    Fail,
}
