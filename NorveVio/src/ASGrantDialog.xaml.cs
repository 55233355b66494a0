/*
 * Dialog code-behind on DialogWindowBase with nothing but a constructor.
 */
using System.ComponentModel;
using System.Windows;
using DorleZo;

namespace NorveVio
{
    public partial class ASGrantDialog : DialogWindowBase
    {

        public ASGrantDialog()
        {
            // Designer previews return here, so no XAML-defined content is built there.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
