/*
 * Dialog window with no logic beyond DialogWindowBase; its constructor skips InitializeComponent
 * in the designer, so the XAML content loads only at run time.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using LanvoRix;

namespace DorleZo
{
    /// <summary>
    /// MessageBox에 대한 상호 작용 논리
    /// </summary>
    public partial class MessageBoxDialog : DialogWindowBase
    {
        public MessageBoxDialog()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }

}
