/*
 * User control with no logic of its own: outside the designer its constructor loads the XAML
 * content, and in the designer it returns before InitializeComponent.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using FensaTia;

namespace DorleZo
{
    /// <summary>
    /// Interaction logic for FunctionMenuView.xaml
    /// </summary>
    public partial class FunctionMenuView : UserControl
    {
        public FunctionMenuView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
  
    }
}
