/*
 * Lets a window report, through one read-only flag, SkipAutomaticDataContextNull.
 */
namespace DorleZo;


public interface IAsyncDisposableWindow
{
    bool SkipAutomaticDataContextNull { get; }
}
