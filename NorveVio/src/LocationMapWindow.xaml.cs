using System.ComponentModel;
using DorleZo;

namespace NorveVio;

/// <summary>
/// 위치지도 창: the customer's location on AlraVio's QuarelixLocationMapView, for
/// LocationMapWindowViewModel (its MapVM and the customer text).
/// </summary>
public partial class LocationMapWindow : MainWindowBase
{
    public LocationMapWindow()
    {
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return; // Designer에서는 실제 로직을 실행하지 않음
        }

        InitializeComponent();
    }
}
