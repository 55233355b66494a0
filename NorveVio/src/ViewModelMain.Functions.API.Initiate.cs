/*
 * Sets up two child view models on the main view model, each either taking the instance passed in
 * or building a default one wired to this view model's customer, product and hierarchy view
 * models. Each method then calls InitiaizeVM with its own name. The side-panel method also hands
 * its result to BuildStatusOverallVM. Any exception in either method is logged at ERROR level and
 * not rethrown, so callers are never told that setup failed.
 */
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
        /// <summary>
        /// A non-null authVM is used as-is, and the property values in the initializer below are
        /// applied only to a newly built instance.
        /// </summary>
        private async void CreateAuthenticationViewModel(AuthenticationViewModel? authVM)
        {
            try
            {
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

                // Runs for the passed-in and the new instance alike, so a supplied view model is
                // still initialized here.
                AuthenticationVM.InitiaizeVM(nameof(CreateAuthenticationViewModel));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private async void CreateBuildStatusSidePanelVM(BuildStatusSidePanelViewModel? buildStatusSidePanelVM)
        {
            try
            {
                // The filter list is only consumed when no side panel is passed in; it holds a
                // single admin-area filter created with the flag true.
                List<FensaTia.ManagementCategoryFilterViewModel> boundTargetFilter = new()
                {
                    new FensaTia.ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea, true),
                };

                this.BuildStatusSidePanelVM = buildStatusSidePanelVM ?? new BuildStatusSidePanelViewModel(boundTargetFilter, this)
                {
                    TargetFilterVM = this.HierarchicalCustomerInfoVM,
                };

                this.BuildStatusSidePanelVM.InitiaizeVM(nameof(CreateBuildStatusSidePanelVM));
                // If BuildStatusOverallVM is null this throws after BuildStatusSidePanelVM has
                // already been assigned, and the catch only logs it.
                this.BuildStatusOverallVM.SidePanelVM = BuildStatusSidePanelVM;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        // CreateCaptureQueryVM(): the copy built is CreateCaptureQueryViewModel in ViewModelMain.Functions.CommonViewModels.cs
        #endregion [Singleton Method]
        #endregion - API - Initiate

        #region --- API - System
        // FundamentalDataQueryNotiAlarmStat(): in ViewModelMain.Functions.API.NotiAlarmStat.cs (left out of the build)

        #endregion - API - System
    }
}
