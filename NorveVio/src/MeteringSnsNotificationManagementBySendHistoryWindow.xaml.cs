/*
 * Code-behind for one main window derived from MainWindowBase and five dialog windows derived from
 * DialogWindowBase, all in one file. Each constructor follows the same rule: when
 * DesignerProperties reports design mode it returns at once, so InitializeComponent and the XAML
 * content it builds are skipped. At run time the content loads as usual.
 */
using LanvoRix;
using DorleZo;
using System.ComponentModel;
using System.Windows.Controls;
namespace NorveVio
{
    public partial class MeteringSnsNotificationManagementBySendHistoryWindow : MainWindowBase
    {
        /// <summary>
        /// Any setup added after InitializeComponent in these constructors would also be skipped in
        /// the designer, because of the early return.
        /// </summary>
        public MeteringSnsNotificationManagementBySendHistoryWindow() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }

    /// <summary>AS요청결과배치결과요청다이얼로그</summary>
    public partial class AfterServiceResultRoutingDialog : DialogWindowBase
    {
        /// <summary>
        /// Named controls from the XAML stay null in design mode, since InitializeComponent is what
        /// assigns them.
        /// </summary>
        public AfterServiceResultRoutingDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }

    /// <summary>AS요청게시판보기다이얼로그</summary>
    public partial class DetailViewAfterServiceRequestDialog : DialogWindowBase
    {
        public DetailViewAfterServiceRequestDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }

    /// <summary>등록다이얼로그</summary>
    public partial class RegisterAfterServiceRequestDialog : DialogWindowBase
    {
        public RegisterAfterServiceRequestDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }

    /// <summary>AS요청게시판요청이력등록다이얼로그</summary>
    public partial class RegisterAfterServiceRequestHistoryDialog : DialogWindowBase
    {
        public RegisterAfterServiceRequestHistoryDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }

    /// <summary>AS요청게시판처리결과요청등록다이얼로그</summary>
    public partial class RegisterAfterServiceRequestResultDialog : DialogWindowBase
    {
        public RegisterAfterServiceRequestResultDialog() { if (DesignerProperties.GetIsInDesignMode(this)) return; InitializeComponent(); }
    }
}
