using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace NorveVio.Localization
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    public class Res
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Res()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("NorveVio.Localization.Res", typeof(Res).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        private static string Get(string key) => ResourceManager.GetString(key, resourceCulture);

        public static string app_AssetRegisterCancelTargetConfirmDescription => Get(nameof(app_AssetRegisterCancelTargetConfirmDescription));
        public static string app_AssetRegisterCancelTargetConfirmNonReseveUnitDescription => Get(nameof(app_AssetRegisterCancelTargetConfirmNonReseveUnitDescription));
        public static string app_AssetRegisterCancelTargetConfirmReseveUnitDescription => Get(nameof(app_AssetRegisterCancelTargetConfirmReseveUnitDescription));
        public static string app_BuildStatusInstallDoneDescription => Get(nameof(app_BuildStatusInstallDoneDescription));
        public static string app_BuildStatusInstalledAndCheckDescription => Get(nameof(app_BuildStatusInstalledAndCheckDescription));
        public static string app_BuildStatusInstallHoldDescription => Get(nameof(app_BuildStatusInstallHoldDescription));
        public static string app_BuildStatusInstallPossibleDescription => Get(nameof(app_BuildStatusInstallPossibleDescription));
        public static string app_BuildStatusProjectExcludedDescription => Get(nameof(app_BuildStatusProjectExcludedDescription));
        public static string app_BuildStatusReplaceReadyDescription => Get(nameof(app_BuildStatusReplaceReadyDescription));
        public static string app_ByCommType => Get(nameof(app_ByCommType));
        public static string app_ByDeviceStatusType => Get(nameof(app_ByDeviceStatusType));
        public static string app_ByUnitCostItemType => Get(nameof(app_ByUnitCostItemType));
        public static string app_ChangeStatusOnCommunicationCost => Get(nameof(app_ChangeStatusOnCommunicationCost));
        public static string app_CommunicationCostSaveTip => Get(nameof(app_CommunicationCostSaveTip));
        public static string app_CommunicationCostSaveTipDescription => Get(nameof(app_CommunicationCostSaveTipDescription));
        public static string app_CommunicationCostTrendAnalysis => Get(nameof(app_CommunicationCostTrendAnalysis));
        public static string app_CommunicationUnitCostAndManagerManagement => Get(nameof(app_CommunicationUnitCostAndManagerManagement));
        public static string app_CompleteionConfirmDenyByInstallDescription => Get(nameof(app_CompleteionConfirmDenyByInstallDescription));
        public static string app_CompleteionConfirmDenyByProgressDoneDescription => Get(nameof(app_CompleteionConfirmDenyByProgressDoneDescription));
        public static string app_CompleteionConfirmDenyByReceiveRateDescription => Get(nameof(app_CompleteionConfirmDenyByReceiveRateDescription));
        public static string app_CompleteionConfirmDenyByRemnantFaucetsDescription => Get(nameof(app_CompleteionConfirmDenyByRemnantFaucetsDescription));
        public static string app_CompletionConfirmDescription => Get(nameof(app_CompletionConfirmDescription));
        public static string app_ExcelExportTypeQuestion => Get(nameof(app_ExcelExportTypeQuestion));
        public static string app_HistoryBySuyongga => Get(nameof(app_HistoryBySuyongga));
        public static string app_InstallStatusDetailHistory => Get(nameof(app_InstallStatusDetailHistory));
        public static string app_ManualMeterHistoryManagement => Get(nameof(app_ManualMeterHistoryManagement));
        public static string app_MeterHistoryByDayPerSuyongga => Get(nameof(app_MeterHistoryByDayPerSuyongga));
        public static string app_MeterHistoryByHourPerSuyongga => Get(nameof(app_MeterHistoryByHourPerSuyongga));
        public static string app_MontlyCommunicationCostSavingTip => Get(nameof(app_MontlyCommunicationCostSavingTip));
        public static string app_ProjectAfterChargedRemoteUnitCount => Get(nameof(app_ProjectAfterChargedRemoteUnitCount));
        public static string app_ProjectBeforeChargedRemoteUnitCount => Get(nameof(app_ProjectBeforeChargedRemoteUnitCount));
        public static string app_RegisterSuyonggaManagementByProject => Get(nameof(app_RegisterSuyonggaManagementByProject));
        public static string app_RemoteUnitAssetRegisterCancelExecutionConfirm => Get(nameof(app_RemoteUnitAssetRegisterCancelExecutionConfirm));
        public static string app_RemoteUnitDumpAsLossTargetConfirmDescription => Get(nameof(app_RemoteUnitDumpAsLossTargetConfirmDescription));
        public static string app_RemoteUnitDumpAsLossTargetHoldUnitConfirmDescription => Get(nameof(app_RemoteUnitDumpAsLossTargetHoldUnitConfirmDescription));
        public static string app_RemoteUnitDumpAsLossTargetNonSelectedTargetConfirmDescription => Get(nameof(app_RemoteUnitDumpAsLossTargetNonSelectedTargetConfirmDescription));
        public static string app_RemoteUnitDumpAsNotAvailableTargetConfirmDescription => Get(nameof(app_RemoteUnitDumpAsNotAvailableTargetConfirmDescription));
        public static string app_RemoteUnitDumpAsNotAvailableTargetHoldUnitConfirmDescription => Get(nameof(app_RemoteUnitDumpAsNotAvailableTargetHoldUnitConfirmDescription));
        public static string app_RemoteUnitDumpAsNotAvailableTargetNonSelectedTargetConfirmDescription => Get(nameof(app_RemoteUnitDumpAsNotAvailableTargetNonSelectedTargetConfirmDescription));
        public static string app_RemoteUnitDumpAsNotAvailableTargetSpareUnitConfirmDescription => Get(nameof(app_RemoteUnitDumpAsNotAvailableTargetSpareUnitConfirmDescription));
        public static string app_RemoteUnitDumpAsNotLossTargetSpareUnitConfirmDescription => Get(nameof(app_RemoteUnitDumpAsNotLossTargetSpareUnitConfirmDescription));
        public static string app_RemoteUnitInstallCancelExecutionConfirm => Get(nameof(app_RemoteUnitInstallCancelExecutionConfirm));
        public static string app_RemoteUnitInstallCancelStatusByInstallAndCheckDescription => Get(nameof(app_RemoteUnitInstallCancelStatusByInstallAndCheckDescription));
        public static string app_RemoteUnitInstallCancelStatusByInstallDoneDescription => Get(nameof(app_RemoteUnitInstallCancelStatusByInstallDoneDescription));
        public static string app_RemoteUnitInstallCancelStatusByInstallHoldDescription => Get(nameof(app_RemoteUnitInstallCancelStatusByInstallHoldDescription));
        public static string app_RemoteUnitInstallCancelTargetConfirmDescription => Get(nameof(app_RemoteUnitInstallCancelTargetConfirmDescription));
        public static string app_RemoteUnitInstallCancelTargetConfirmDescriptionRemark => Get(nameof(app_RemoteUnitInstallCancelTargetConfirmDescriptionRemark));
        public static string app_RemoteUnitInstallCancelTargetConfirmDescriptionSub => Get(nameof(app_RemoteUnitInstallCancelTargetConfirmDescriptionSub));
        public static string app_RemoteUnitStatusSetAfterInstallCancel => Get(nameof(app_RemoteUnitStatusSetAfterInstallCancel));
        public static string app_RemoteUnitStatusSetAfterInstallCancelDescription => Get(nameof(app_RemoteUnitStatusSetAfterInstallCancelDescription));
        public static string app_ReuseDeviceTip => Get(nameof(app_ReuseDeviceTip));
        public static string app_SectionMenuDesc_ProjectProgressOverall => Get(nameof(app_SectionMenuDesc_ProjectProgressOverall));
        public static string app_StatusDetailByCompany => Get(nameof(app_StatusDetailByCompany));
        public static string app_ToolTip_AnalysisCommStatus => Get(nameof(app_ToolTip_AnalysisCommStatus));
        public static string app_ToolTip_CommunicationCostExpectedForThisMonth => Get(nameof(app_ToolTip_CommunicationCostExpectedForThisMonth));
        public static string app_ToolTip_CommunicationCostTargetCount => Get(nameof(app_ToolTip_CommunicationCostTargetCount));
        public static string app_ToolTip_DeviceDumped => Get(nameof(app_ToolTip_DeviceDumped));
        public static string app_ToolTip_DeviceOnRunning => Get(nameof(app_ToolTip_DeviceOnRunning));
        public static string app_ToolTip_DeviceRepair => Get(nameof(app_ToolTip_DeviceRepair));
        public static string app_ToolTip_DeviceReserved => Get(nameof(app_ToolTip_DeviceReserved));
        public static string app_ToolTip_DeviceStatus_MeterUnit_Alert_Overload => Get(nameof(app_ToolTip_DeviceStatus_MeterUnit_Alert_Overload));
        public static string app_ToolTip_DeviceStatusNoticeAnalysis => Get(nameof(app_ToolTip_DeviceStatusNoticeAnalysis));
        public static string app_ToolTip_DeviceUnregistered => Get(nameof(app_ToolTip_DeviceUnregistered));
        public static string app_ToolTip_ExportPhotoByPeriod => Get(nameof(app_ToolTip_ExportPhotoByPeriod));
        public static string app_ToolTip_InstallAvailableFaucet => Get(nameof(app_ToolTip_InstallAvailableFaucet));
        public static string app_ToolTip_InstallCancelRetrieve => Get(nameof(app_ToolTip_InstallCancelRetrieve));
        public static string app_ToolTip_InstallChangeManagement => Get(nameof(app_ToolTip_InstallChangeManagement));
        public static string app_ToolTip_InstallChangeRequestManagement => Get(nameof(app_ToolTip_InstallChangeRequestManagement));
        public static string app_ToolTip_InstallDoneAndCheckFaucet => Get(nameof(app_ToolTip_InstallDoneAndCheckFaucet));
        public static string app_ToolTip_InstallDoneFaucet => Get(nameof(app_ToolTip_InstallDoneFaucet));
        public static string app_ToolTip_InstallDoneManagement => Get(nameof(app_ToolTip_InstallDoneManagement));
        public static string app_ToolTip_InstallHoldFaucet => Get(nameof(app_ToolTip_InstallHoldFaucet));
        public static string app_ToolTip_InstallStatusByIspCommType => Get(nameof(app_ToolTip_InstallStatusByIspCommType));
        public static string app_ToolTip_InstallStatusDetailHistory => Get(nameof(app_ToolTip_InstallStatusDetailHistory));
        public static string app_ToolTip_OfNoUseInstallCancelRetrieve => Get(nameof(app_ToolTip_OfNoUseInstallCancelRetrieve));
        public static string app_ToolTip_OperationCount => Get(nameof(app_ToolTip_OperationCount));
        public static string app_ToolTip_ProjectExcludedFaucet => Get(nameof(app_ToolTip_ProjectExcludedFaucet));
        public static string app_ToolTip_ProjectInfoDetail => Get(nameof(app_ToolTip_ProjectInfoDetail));
        public static string app_ToolTip_ProjectInfoModify => Get(nameof(app_ToolTip_ProjectInfoModify));
        public static string app_ToolTip_ProjectOperationTarget => Get(nameof(app_ToolTip_ProjectOperationTarget));
        public static string app_ToolTip_ProjectProgress_CompleteDoneFaucet => Get(nameof(app_ToolTip_ProjectProgress_CompleteDoneFaucet));
        public static string app_ToolTip_ProjectProgress_InstallDoneFaucet => Get(nameof(app_ToolTip_ProjectProgress_InstallDoneFaucet));
        public static string app_ToolTip_ProjectProgress_OperationFaucet => Get(nameof(app_ToolTip_ProjectProgress_OperationFaucet));
        public static string app_ToolTip_ProjectProgress_ProjectBudgetExecutionLabel => Get(nameof(app_ToolTip_ProjectProgress_ProjectBudgetExecutionLabel));
        public static string app_ToolTip_ProjectProgress_ProjectBudgetExpectedLabel => Get(nameof(app_ToolTip_ProjectProgress_ProjectBudgetExpectedLabel));
        public static string app_ToolTip_ProjectProgress_ProjectListRegisterManagement => Get(nameof(app_ToolTip_ProjectProgress_ProjectListRegisterManagement));
        public static string app_ToolTip_ProjectProgress_ProjectNonTargetLabel => Get(nameof(app_ToolTip_ProjectProgress_ProjectNonTargetLabel));
        public static string app_ToolTip_ProjectProgress_ProjectTargetLabel => Get(nameof(app_ToolTip_ProjectProgress_ProjectTargetLabel));
        public static string app_ToolTip_ProjectProgress_TotalSuyonggaCountLabel => Get(nameof(app_ToolTip_ProjectProgress_TotalSuyonggaCountLabel));
        public static string app_ToolTip_RegisterNewProjectInfo => Get(nameof(app_ToolTip_RegisterNewProjectInfo));
        public static string app_ToolTip_RemarkContent => Get(nameof(app_ToolTip_RemarkContent));
        public static string app_ToolTip_RemarkList => Get(nameof(app_ToolTip_RemarkList));
        public static string app_ToolTip_RemoteUnitAssetCount => Get(nameof(app_ToolTip_RemoteUnitAssetCount));
        public static string app_ToolTip_RemoteUnitWorkerList => Get(nameof(app_ToolTip_RemoteUnitWorkerList));
        public static string app_ToolTip_ReplaceReadyFaucet => Get(nameof(app_ToolTip_ReplaceReadyFaucet));
        public static string app_ToolTip_ReservedRemoteUnitLabel => Get(nameof(app_ToolTip_ReservedRemoteUnitLabel));
        public static string app_ToolTip_ReservedRemoteUnitRatio => Get(nameof(app_ToolTip_ReservedRemoteUnitRatio));
        public static string app_ToolTip_SuyonggaRegisterManagementByProjectOnSelectedItems => Get(nameof(app_ToolTip_SuyonggaRegisterManagementByProjectOnSelectedItems));
        public static string app_ToolTip_WorkProgressTrend => Get(nameof(app_ToolTip_WorkProgressTrend));
        public static string app_TrendAnalysisStatus => Get(nameof(app_TrendAnalysisStatus));
        public static string app_UnnecessaryRemoteUnitByCommunicationCost => Get(nameof(app_UnnecessaryRemoteUnitByCommunicationCost));
        public static string app_UnregisterDescription => Get(nameof(app_UnregisterDescription));
        public static string app_UsageTrendByDay => Get(nameof(app_UsageTrendByDay));
        public static string app_UsageTrendByHour => Get(nameof(app_UsageTrendByHour));
        public static string toast_FilterNull => Get(nameof(toast_FilterNull));
    }
}
