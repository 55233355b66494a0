using System.ComponentModel;
using System.Windows.Controls;


namespace DorleZo;

/// <summary>
/// SystemMessageView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class SystemMessageView : UserControl
{
    public SystemMessageView()
    {
        // The designer skips InitializeComponent, so this view renders empty at design time.
        if (DesignerProperties.GetIsInDesignMode(this))
            return;

        this.InitializeComponent();
    }
}
