using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using ObvoTo;
using DorleZo;
using Google.Protobuf;
using Microsoft.Windows.Themes;
using static FensaTia.CommonEnumTypes;
using static FensaTia.CommonMethods;
using static ObvoTo.QuarelixModemCommunicationInBoundPacketResultAnalysis;
using static ObvoTo.GridApiDataModels;
using static DorleZo.MainWindowPopupObjs;
using static QuarelixSharpSet.CommonFilterContainer;
using static QuarelixSharpSet.HexMsgAnalyzer;
using static QuarelixSharpSet.VariableFuncUseReadOnly;
using static QuarelixSharpSet.VariableFuncUseReadOnly.CommunicationVariableFunc;
using static NorveVio.MainSharpMethods;
using static NorveVio.Models.UserResItemsModels.UserResDetails.MenuKinds.IspMenuKind;

namespace NorveVio
{
    /// <summary>
    /// OriginalCommunicationAnalysisWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OriginalCommunicationAnalysisWindow : MainWindowBase
    {
        /// <summary>
        /// The window shows a SuyonggaVariableFuncArea panel above two tabs, tab_InfoView and
        /// tab_OriginDataView.
        /// </summary>
        public OriginalCommunicationAnalysisWindow()
        {
            // The panel and tab fields are assigned here and stay null before this call.
            InitializeComponent();
        }

    }
}
