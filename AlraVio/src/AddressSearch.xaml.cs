/*
 * Code-behind for an address search user control. In the designer the constructor returns before
 * InitializeComponent, so the XAML content is built only at run time, and its load and unload
 * handlers do nothing.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace AlraVio
{
    /// <summary>
    /// Interaction logic for AddressSearch.xaml
    /// </summary>
    public partial class AddressSearch : UserControl
    {
        public AddressSearch()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();

            }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
