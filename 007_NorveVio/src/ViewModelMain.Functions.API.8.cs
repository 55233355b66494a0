using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using ObvoTo;
using DorleZo;
using NorveVio.Views;

namespace NorveVio
{
	public partial class ViewModelMain : WindowViewModel
	{
        #region --- API - Initiate
        #region [Singleton Method]
        private async void CreateAuthenticationViewModel(AuthenticationViewModel? authVM)
        {
            try
            {
                // A view model passed in by the caller is used as it is, and the initializer
                // values here apply only when a new one is built.
                AuthenticationVM = authVM ?? new AuthenticationViewModel(this)
                {
                    OkContents = Res.common_Authentication,
                    CancelContents = Res.common_Cancel,
                    CustomerInfo = this.CustomerInfoVM,
                    CustomerSupportInfo = this.CustomerSupportVM,
                    ProductInfo = this.ProductInfoVM,
                    AuthenticationGuideMessage = AppConfig.AuthenticationGuideMessage,
                    AuthenticationGuideMessageHighlightKeyword = AppConfig.AuthenticationGuideMessageHighlightKeyword,
                };

                // Initialization runs on both paths, so an injected view model is initialized
                // again here as well.
                AuthenticationVM.InitiaizeVM(nameof(CreateAuthenticationViewModel));
            }
            catch (Exception ex)
            {
                // These methods are async void, so exceptions are caught and only logged; nothing
                // reaches the caller and AuthenticationVM may be left unset.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private async void CreateBuildStatusSidePanelVM(ViewModels.관리자.Project.BuildStatus.BuildStatusSidePanelViewModel? buildStatusSidePanelVM)
        {
            try
            {
                // A fresh side panel is created with a single filter for 지역본부, passed true; this
                // list is ignored when a view model is supplied.
                List<FensaTia.ManagementCategoryFilterViewModel> boundTargetFilter = new()
                {
                    new FensaTia.ManagementCategoryFilterViewModel(ManagementCategoryFillter.지역본부, true),
                };

                this.BuildStatusSidePanelVM = buildStatusSidePanelVM ?? new ViewModels.관리자.Project.BuildStatus.BuildStatusSidePanelViewModel(boundTargetFilter, this)
                {
                    TargetFilterVM = this.HierarchicalCustomerInfoVM,
                };

                // The side panel is initialized before it is handed to the overall view, so the
                // overall view only receives an initialized panel.
                this.BuildStatusSidePanelVM.InitiaizeVM(nameof(CreateBuildStatusSidePanelVM));
                // This line needs BuildStatusOverallVM to exist already; if it is null the
                // exception is logged and the panel is not attached.
                this.BuildStatusOverallVM.SidePanelVM = BuildStatusSidePanelVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private async void CreateCaptureQueryVM(CaptureQueryViewModel? captureQueryVM)
        {
            try
            {
                this.captureQueryVM = captureQueryVM ?? new(this);
                this.captureQueryVM.InitiaizeVM(nameof(CreateCaptureQueryVM));
                // The RepeatManager instance is not stored; the repeated IntervalTimerCheck calls
                // every SEARCH_INTERVAL depend on whatever RepeatManager does internally.
                new DorleZo.RepeatManager(this.captureQueryVM.IntervalTimerCheck,
                    CaptureQueryViewModel.SEARCH_INTERVAL, this.captureQueryVM.IsViewReady);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion [Singleton Method]
        #endregion - API - Initiate

        #region --- API - System
        /// <summary>
        /// 알림 목록(건수) 조회
        /// </summary>
        /// <param name="showMessagePopup">true: 에러 팝업 OPEN / false: 에러팝업 미노출</param>
        /// <returns></returns>
        public async Task<DataQueryResult<Dictionary<string, DorleZo.LabelValueRatioItemViewModel>>> FundamentalDataQueryNotiAlarmStat(
            bool showMessagePopup = true)
        {
            try
            {
				LogUtil.AddLog($"FundamentalDataQueryNotiAlarmStat: (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.VIEWMODEL_PROCESS_DETAIL);
                //-- 데이터조회
                string? errorLog = null;
                // No request is sent; sendResult is always successful, so the failure branch below
                // never runs with the code as shown.
                RunResult sendResult = new(true);
                var returnDictionary = new Dictionary<string, LabelValueRatioItemViewModel>();
                var random = new Random();
                // Every category is created with a count of 0, displayed as "0" through N0
                // formatting, and its ratio hidden.
                double percentValue = 0;
                bool isPercentVisible = false;

                // Dictionary.Add throws on a duplicate key, so each of the six category names must
                // stay unique.
                returnDictionary.Add("시스템알림", new LabelValueRatioItemViewModel("시스템알림", $"{percentValue:N0}", percentValue, isVisible: isPercentVisible));
                returnDictionary.Add("업무요청", new LabelValueRatioItemViewModel("업무요청", $"{percentValue:N0}", percentValue, isVisible: isPercentVisible));
                returnDictionary.Add("AS요청", new LabelValueRatioItemViewModel("AS요청", $"{percentValue:N0}", percentValue, isVisible: isPercentVisible));
                returnDictionary.Add("통신급락", new LabelValueRatioItemViewModel("통신급락", $"{percentValue:N0}", percentValue, isVisible: isPercentVisible));
                returnDictionary.Add("운영이상", new LabelValueRatioItemViewModel("운영이상", $"{percentValue:N0}", percentValue, isVisible: isPercentVisible));
                returnDictionary.Add("누수추정", new LabelValueRatioItemViewModel("누수추정", $"{percentValue:N0}", percentValue, isVisible: isPercentVisible));

                if (sendResult != null && sendResult.IsSuccess)
                {
                    if (returnDictionary == null)
                        throw new ArgumentNullException("resultData is NULL");
                }
                else
                {
                    errorLog = $"[{Res.common_NotiAlarmStatQuery} {Res.common_Fail}]";
                    LogUtil.AddLog(errorLog, LogType.ERROR);

                    if (showMessagePopup)
                    {
                        this.BeginInvoke(() => DialogManager.DisplayMessage(this.Overlay, errorLog));
                    }
                }

                var resultFinal = new DataQueryResult<Dictionary<string, LabelValueRatioItemViewModel>>(sendResult, returnDictionary, errorLog);
                return resultFinal;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);

                var resultFinal = new DataQueryResult<Dictionary<string, LabelValueRatioItemViewModel>>(
                    new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                return resultFinal;
            }
        }

        #endregion - API - System
    }
}
