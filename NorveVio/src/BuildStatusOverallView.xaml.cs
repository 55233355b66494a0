/*
 * Code-behind for a user control that loads its XAML content only when it is not running in a
 * designer.
 */
using AlraVio;
using Microsoft.Web.WebView2.Core;
using System.Windows.Threading;

namespace NorveVio
{
    public partial class BuildStatusOverallView : UserControl
    {
        public BuildStatusOverallView()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            InitializeComponent();
        }
    }
}
