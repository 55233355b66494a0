/*
 * Code-behind for the remote unit search result view, which skips InitializeComponent in design
 * mode and otherwise only loads its XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기검색결과 화면
    /// </summary>
    public partial class RemoteUnitSearchResultView : UserControl
    {
        public RemoteUnitSearchResultView()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            InitializeComponent();
        }
    }
}
