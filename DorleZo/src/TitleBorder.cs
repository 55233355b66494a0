using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// The frame around a view's title area (RemoteUnitOverallView.xaml).
    /// </summary>
    public class TitleBorder : Border
    {
    }
}
