using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows;
using System.Windows.Controls;
using static FensaTia.CommonEnumTypes;
using static FensaTia.CommonMethods;
using static FensaTia.UIHelper;
using static ObvoTo.QuarelixModemCommunicationInBoundPacketResultAnalysis;
using static DorleZo.MainWindowPopupObjs;
using static QuarelixSharpSet.CommonFilterContainer;
using static QuarelixSharpSet.HexMsgAnalyzer;
using static QuarelixSharpSet.VariableFuncUseReadOnly;
using static NorveVio.MainSharpMethods;

namespace NorveVio
{
    /// <summary>
    /// RemoteUnitReceiveLogQueryView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ReceiveLogQueryView : UserControl
    {
        /// <summary>
        /// The class is named ReceiveLogQueryView while its file is RemoteUnitReceiveLogQueryView.
        /// The x:Class in the XAML names ReceiveLogQueryView, so renaming the class means renaming
        /// it in both places together.
        /// </summary>
        public ReceiveLogQueryView()
        {
            // The XAML declares no x:Name elements, so this call exposes no named fields.
            InitializeComponent();
        }
        
    }
}
