using System.ComponentModel;
using System.Windows;
using DorleZo;
using NorveVio.viewModels.화면구분._060.유지관리.as접수처리;

namespace NorveVio
{
    public partial class ASGrantDialog : DialogWindowBase
    {

        public ASGrantDialog()
        {
            // At design time the constructor returns early, so the designer never builds the grant
            // dialog's content.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            InitializeComponent();
        }
    }
}
