/*
 * Dialog code-behind on DialogWindowBase whose constructor loads the XAML only at run time.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DorleZo;


namespace NorveVio
{
    public partial class ASRejectDialog : DialogWindowBase
    {
        // 생성자
        public ASRejectDialog()
        {
            // Returning before InitializeComponent keeps the designer from building the dialog's
            // content.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
