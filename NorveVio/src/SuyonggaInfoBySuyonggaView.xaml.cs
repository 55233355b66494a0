/*
 * User control whose XAML content is loaded only at run time, with the designer getting an empty
 * control.
 */
using System.ComponentModel;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// SuyonggaInfoBySuyonggaView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SuyonggaInfoBySuyonggaView : UserControl
    {
        public SuyonggaInfoBySuyonggaView()
        {
            // In a designer host the constructor returns early, so InitializeComponent is not
            // called.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            InitializeComponent();
        }
    }
}
