// Stand-in for SciChart WPF (not served): the viewport manager BelraRia's series chart view model holds.
namespace SciChart.Charting.ViewportManagers
{
    /// <summary>Decides how a surface's axes range themselves.</summary>
    public interface IViewportManager
    {
    }

    /// <summary>Leaves ranging to each axis' own AutoRange.</summary>
    public class DefaultViewportManager : IViewportManager
    {
    }
}
