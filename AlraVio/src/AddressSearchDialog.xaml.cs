using DorleZo;
using System.Windows;
using System.Windows.Controls;

namespace AlraVio
{
    /// <summary>
    /// AddressSearchDialog.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AddressSearchDialog : DialogWindowBase
    {
        /// <summary>
        /// Place and address search dialog; its content is defined in XAML.
        /// </summary>
        public AddressSearchDialog()
        {
            InitializeComponent();
        }
    }
}
