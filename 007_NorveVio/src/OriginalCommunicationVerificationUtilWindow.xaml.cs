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
using static NorveVio.MainSharpMethods;

namespace NorveVio
{
    /// <summary>
    /// OriginalCommunicationVerificationUtilWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OriginalCommunicationVerificationUtilWindow : MainWindowBase
    {
        

        /// <summary>
        /// Creates the original communication verification utility window. Its only named element
        /// is txt_errorMsg.
        /// </summary>
        public OriginalCommunicationVerificationUtilWindow()
        {
            // txt_errorMsg is null until this call returns, so error text can only be written
            // after construction.
            InitializeComponent();
        }
        
    }
}
