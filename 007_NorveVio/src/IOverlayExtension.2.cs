using DorleZo;
using System.Windows;

namespace NorveVio
{
    /// <summary>
    /// Static and non-generic, as C# requires for holding extension methods.
    /// </summary>
    public static partial class IOverlayExtension
    {
    }
}
