using QuarelixCommunicationCommon.Client;
using QuarelixCommunicationCommon.Enum;
using QuarelixCommunicationCommon.Model;
using QuarelixCommunicationCommon.Util;
using QuarelixCommunicationCommon.Filter;
using EldaVio;
using EldaVio.Dialog;
using EldaVio.Service;
using EldaVio.Session;
using EldaVio.Util;
using BelraRia.View;
using ObvoTo.Common;
using ObvoTo.Image;
using JalbeNex;
using JalbeNex.Map;
using DorleZo;
using DorleZo.Dialog;
using DorleZo.Util;
using DorleZo.WaitingDialog;
using NorveVio.ViewModel.복지수혜자관리;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// 기간별 사진 저장 관리 Window
    /// </summary>
    public partial class PhotoOutputByPeriodWindow : MainWindowBase
    {
        public PhotoOutputByPeriodWindow()
        {
            // Loads this window's XAML; unlike the registration screens, there is no design-mode
            // check, so the markup is also built when the designer creates the window.
            InitializeComponent();
        }
    }
}
