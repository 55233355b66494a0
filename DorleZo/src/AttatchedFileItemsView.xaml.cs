using System.Windows;
using System.Windows.Controls;

namespace DorleZo
{
    /// <summary>
    /// AttatchedFileItemsView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AttatchedFileItemsView : UserControl
    {
        public AttatchedFileItemsView()
        {
            // Loads the XAML even in the designer, unlike the dialogs.
            InitializeComponent();
        }     
    }
}
