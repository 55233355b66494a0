using System.Windows;
using System.Windows.Controls;
using DorleZo;

namespace AlraVio
{
    /// <summary>
    /// TopographysectionDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TopographysectionDialog : DialogWindowBase
    {
        /// <summary>
        /// Terrain cross-section dialog; all layout comes from XAML.
        /// </summary>
        public TopographysectionDialog()
        {
            InitializeComponent();
        }
    }
}
