/*
 * Loads the customer list received from the server into the main view model and sends several
 * portal and smart-metering queries. InitWithCustomerInfoList fills CustomerInfoList and picks the
 * selected customer. It then rebuilds the root node of each customer tree, creates per-customer
 * asset folders and logo files, and writes the merged server and VPN settings into AppConfig. The
 * saved selection in AppConfig is read back on the next call. The four query methods share one
 * pattern: build a request DTO, await CommunicationService.SendMessage inside a thread-pool task,
 * check the RunResult, and wrap everything in a DataQueryResult; exceptions inside the task become
 * a failed result instead of a faulted task.
 */
using LanvoRix;
using BelraRia;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using DevExpress.Xpf.Map;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Path = System.IO.Path;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region Methods

        /// <summary>
        /// Replaces the customer state of the view model with the given list and returns true, or
        /// returns false and changes nothing when the list has no items. The sequence is enumerated
        /// three times (the emptiness check, the copy into CustomerInfoList, and the folder loop),
        /// so it must yield the same items on every pass.
        /// </summary>
        public bool InitWithCustomerInfoList(IEnumerable<CustomerInfoViewModel> resultCustomerInfoList)
        {
            if (resultCustomerInfoList.IsNullOrEmpty())
            {
                return false;
            }

            // Only the fact that an authentication code exists is logged: a non-empty code is
            // written as "****", so the code itself never reaches the log.
            LogUtil.AddLog($"AppConfig.IsAuthenticationCompleted = {this.AppConfig.IsAuthenticationCompleted} / AppConfig.AuthenticationCode = {(string.IsNullOrEmpty(this.AppConfig.AuthenticationCode) ? "" : "****")}", LogType.DEBUG, LogSrcType.PC, true);

            // CustomerInfoList is cleared and refilled in place rather than replaced, so anything
            // holding a reference to the collection sees the new items.
            this.CustomerInfoList.Clear();
            foreach (var viewModel in resultCustomerInfoList)
            {
                this.CustomerInfoList.Add(viewModel);
            }

            if (this.AppConfig.SelectedCustomerInfo != null &&
                this.CustomerInfoList.Any(i => i.CustomerSite == this.AppConfig.SelectedCustomerInfo.CustomerSite))
            {
                this.CustomerInfoVM = this.CustomerInfoList.Where(i => i.CustomerSite == this.AppConfig.SelectedCustomerInfo.CustomerSite).FirstOrDefault()
                    ?? this.CustomerInfoList.First();
            }
            else
            {
                this.CustomerInfoVM = this.CustomerInfoList.First();
            }

            // Every grouping root in HierarchicalCustomerInfoVM gets its own new node built from
            // the selected customer, labelled with that customer's site name. The nodes are
            // separate instances, so the trees never share a root object. Any node built before
            // this call is replaced, so anything still holding the old node sees no further
            // changes.
            this.HierarchicalCustomerInfoVM.CustomerByMeterManNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByBlockNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByCompanyNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByCompanyUserNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);

            // These roots follow the same rule as the ones above: each is a fresh node for the
            // selected customer only, not one node per customer in the list.
            this.HierarchicalCustomerInfoVM.CustomerByASCompanyNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByASCompanyByMeterUnitNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByCommTypeNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerByUserNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);
            this.HierarchicalCustomerInfoVM.CustomerBySiGunGuNode = new TreeViewItemByCustomerInfoViewModel(
                this.CustomerInfoVM, null, this.CustomerInfoVM.CustomerSiteName);



            //------------------------------------
            // EROOR LOG: CUSTOMER 정보 설정파일 저장 폴더 생성 실패
            //------------------------------------
            if (!string.IsNullOrWhiteSpace(this.DownloadAssetsSaveFolderPath))
            {
                // The shared download-assets root is created only when a path is configured and
                // the folder does not exist yet. An existing folder is left as it is.
                if (!System.IO.Directory.Exists(this.DownloadAssetsSaveFolderPath))
                {
                    // Directory.CreateDirectory also creates any missing parent folders of the
                    // path.
                    var resultDirInfo = System.IO.Directory.CreateDirectory(this.DownloadAssetsSaveFolderPath);
                    if (resultDirInfo == null || resultDirInfo.Exists == false)
                    {
                        // The message is both logged and stored in LogStr. The dialog is handed to
                        // BeginInvoke so it is queued instead of shown directly from this call.
                        LogUtil.AddLog(this.LogStr = $"{Res.common_DirectoryCreationFailed}: {this.DownloadAssetsSaveFolderPath}", LogType.ERROR, LogSrcType.PC, true);
                        this.BeginInvoke(() =>
                        {
                            DialogManager.DisplayMessage(this.Overlay, Res.common_AuthenticationFailed);
                        });
                    }
                }
            }
            // Each customer gets a subfolder under the download-assets root, named by its group
            // name or, when that is null or empty, by the display name of its site.
            foreach (var model in resultCustomerInfoList)
            {
                // Example: a customer with group name "" and site X uses the display-attribute
                // name of X as its folder. Two customers with the same non-empty group name map to
                // the same folder.
                var customerNameFolderPath = (model.CustomerSiteGroupName==null || model.CustomerSiteGroupName =="") ?
                        model.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME) :
                            model.CustomerSiteGroupName;
                // This path is formed even when the root path is blank. The folder is then created
                // only when the combined path is not whitespace.
                var customerAssetFolderPath = Path.Combine(this.DownloadAssetsSaveFolderPath, customerNameFolderPath);
                if (!string.IsNullOrWhiteSpace(customerAssetFolderPath))
                {
                    if (!System.IO.Directory.Exists(customerAssetFolderPath))
                    {
                        var resultDirInfo = System.IO.Directory.CreateDirectory(customerAssetFolderPath);
                        if (resultDirInfo == null || resultDirInfo.Exists == false)
                        {
                            // Unlike the root-folder failure above, this dialog shows the stored
                            // LogStr text, which includes the failing folder path.
                            LogUtil.AddLog(this.LogStr = $"{Res.common_DirectoryCreationFailed}: {customerAssetFolderPath}", LogType.ERROR, LogSrcType.PC, true);
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, this.LogStr);
                            });
                        }
                    }
                }

                //고객사 로고 이미지파일 저장 -> 고객사명 폴더에 해당 고객사의 로고 이미지 파일 저장
                if (model.CustomerLogoImageSource != null)
                {
                    // The logo always gets the fixed name LogoCustomer.png. Customers that share a
                    // folder therefore also share this file path.
                    string customerLogoFileFullPath = Path.Combine(customerAssetFolderPath, "LogoCustomer.png");

                    UtilUI.BitmapSourceSaveToFile(model.CustomerLogoImageSource, customerLogoFileFullPath, UtilUI.ImgType.PNG);
                }
            }

            //--------------------------
            // AppConfig 설정
            //--------------------------
            List<CustomerInfoViewModel> newCustomerInfoVMList = new List<CustomerInfoViewModel>();
            // The lists below merge the settings of all customers in CustomerInfoList order.
            // AddRange keeps duplicates, so a server listed by two customers appears twice.
            List<string> AccessSeverList = new List<string>();
            List<string> GeoSeverList = new List<string>();
            List<string> VpnSeverList = new List<string>();
            List<bool> IsUseVpn = new List<bool>();
            // isUseVpn is overwritten on every pass, so after the loop it holds the last
            // customer's flag. Example: flags true then false give IsUseVpn = [true, false] and
            // isUseVpn = false.
            bool isUseVpn = false;

            foreach (var customerModel in this.CustomerInfoList)
            {
                // AppConfig receives this separate list, not CustomerInfoList itself, so later
                // changes to the view-model collection do not change what AppConfig holds.
                newCustomerInfoVMList.Add(customerModel);

                // 접속 서버 목록 구하기
                if (customerModel?.AccessServerList != null)
                {
                    // A customer whose server list is null adds nothing here, but it still gets an
                    // entry in IsUseVpn below. For that reason IsUseVpn lines up with customers,
                    // not with server entries.
                    AccessSeverList.AddRange(customerModel.AccessServerList);
                }

                // GEO 서버 목록 구하기
                if (customerModel?.GeoServerList != null)
                {
                    GeoSeverList.AddRange(customerModel.GeoServerList);
                }

                // VPN 서버 목록 구하기
                if (customerModel?.VpnServerList != null)
                {
                    VpnSeverList.AddRange(customerModel.VpnServerList);
                }

                // VPN 사용여부 목록 구하기
                IsUseVpn.Add(customerModel.IsUseVpn);
                isUseVpn = customerModel.IsUseVpn;
            }

            // AppConfig is written only after the whole list has been processed, and always in the
            // same order: customers, selection, servers, then VPN flags.
            AppConfig.CustomerInfoList = newCustomerInfoVMList;
            AppConfig.SelectedCustomerInfo = this.CustomerInfoVM;
            AppConfig.AccessServerList = AccessSeverList;
            AppConfig.GeoServerList = GeoSeverList;
            AppConfig.VpnServerList = VpnSeverList;
            AppConfig.IsUseVpn = isUseVpn;
            // IsUseVpnList holds one flag per customer, in the same order as
            // AppConfig.CustomerInfoList.
            AppConfig.IsUseVpnList = IsUseVpn;

            return true;
        }

        #region System Notice

        /// <summary>
        /// Requests one page of system notices for the product code and customer site in the query
        /// payload. The result always comes back as a DataQueryResult: on success RunResult reports
        /// success and the data is non-null; otherwise RunResult carries the reason, together with
        /// an error text.
        /// </summary>
        public Task<DataQueryResult<PaginationQueryResultItemViewModel<SystemMessageItemViewModel>?>> DataQuerySystemNotice(
                                        PaginationQueryItemViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel>? pageQueryParam,
                                        bool showMessagePopup = false)
        {
            // The whole request runs inside Task.Run, so the caller's thread is not held while
            // SendMessage is awaited. UI work from inside must go through BeginInvoke.
            return System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    string? errorLog = null;

                    // A null query parameter is thrown here and caught by the handler below. The
                    // caller then gets a failed result whose message is "pageQueryParam" rather
                    // than an exception.
                    if (pageQueryParam == null)
                    {
                        throw new NullReferenceException("pageQueryParam");
                    }

                    var authKey = AppConfig.AuthenticationCode; // 인증 코드
                    var authHwUniqueKey = AppConfig.AuthenticatioHardwareUniqueCode; // 인증 코드
                    var productCode = pageQueryParam.Payload.ProductCode; // 제품코드
                    // The customer site from the payload is sent as the request's ServerCode.
                    var serverCode = pageQueryParam.Payload.CustomerSite; // 고객사 이름

                    // The authentication code is masked the same way as in
                    // InitWithCustomerInfoList, but the hardware code is written out as it is.
                    LogUtil.AddLog($"DataQuerySystemNotice: queryParams={pageQueryParam}, serverCode={serverCode}, authKey ={(string.IsNullOrEmpty(authKey) ? "" : "****")},authHwUniqueKey={authHwUniqueKey} ,productCode={productCode}  (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);

                    // Paging comes straight from the query item: ItemsPerPageCount becomes the
                    // page row count and TargetPageIndex the page index, with no range check here.
                    var dtoObjPayLoad = new GetSystemAlarmRequestDTO()
                    {
                        ProductCode = productCode,
                        ServerCode = serverCode,
                        PageRowCount = pageQueryParam.ItemsPerPageCount,
                        PageIndex = pageQueryParam.TargetPageIndex
                    };

                    // Both boolean arguments are passed through as given. The two project queries
                    // further down pass false for the first one, while the two portal-service
                    // calls here pass true.
                    var queryResult =
                        await App.Current.CommunicationService.SendMessage(
                            DtoActionType.PORTAL_SERVICE_COMMON_GET_SYSTEM_ALARM_LIST,
                            DtoDataType.JSON,
                            dtoObjPayLoad,
                            System.Threading.CancellationToken.None,
                            true,
                            false);

                    var runResult = queryResult.QueryResult;
                    // The response object is cast with "as", so a payload of another type becomes
                    // null instead of throwing.
                    var resultData = queryResult.DtoDataObject as PaginationQueryResultItemViewModel<FensaTia.SystemMessageItemViewModel>;

                    // A null RunResult counts as failure. In that case reading Reason throws, and
                    // the handler below returns a failed result with that exception's text.
                    if (runResult?.IsSuccess != true)
                    {
                        errorLog = $"[{Res.common_Notice} {Res.common_Fail}]\r\n-{runResult.Reason}";

                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);

                        // The popup only appears when the caller asks for it; the error is logged
                        // either way.
                        if (showMessagePopup == true)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A successful call without a usable payload is turned into an exception,
                        // so a success result handed to the caller always carries non-null data.
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }

                    // On success errorLog is still null. On failure it holds the text that was
                    // logged and possibly shown.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SystemMessageItemViewModel>?>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    // Every exception inside the task ends here and is logged with its type,
                    // message and stack trace.
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);

                    // The caught exception becomes a failed RunResult with its type and message,
                    // null data and the message as error text, so the returned task completes
                    // normally.
                    return new DataQueryResult<PaginationQueryResultItemViewModel<SystemMessageItemViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        /// <summary>
        /// 헬스 체크 알림 기능
        /// </summary>
        /// <param name="healthAlarmNoticeList"></param>
        /// <param name="setType"></param>
        /// <param name="allSuccess"></param>
        /// <param name="containsData"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<SetResponseBaseDTO<HealthAlarmNoticeInfoDtoViewModel>?>> DataQueryHealthAlarmNotice(
                                        IEnumerable<HealthAlarmNoticeInfoDtoViewModel> healthAlarmNoticeList,
                                        EldaVio.SetType setType = EldaVio.SetType.UPDATE,
                                        bool allSuccess = true,
                                        bool containsData = true,
                                        bool showMessagePopup = false)
        {
            // Sends the given health-alarm notices to the portal health service with the requested
            // set type and flags. It returns the service's set response in a DataQueryResult,
            // under the same success and failure rules as DataQuerySystemNotice.
            return System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryHealthAlarmNotice: healthAlarmNoticeList={healthAlarmNoticeList}, setType={setType}, allSuccess={allSuccess}, containsData={containsData} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);

                    string? errorLog = null;

                    // The three flags are copied into the request unchanged. Their defaults are
                    // UPDATE, true and true.
                    var dtoObjPayLoad = new SetHealthNoticeAlarmRequestDTO();
                    dtoObjPayLoad.SetType = setType;
                    dtoObjPayLoad.AllSuccess = allSuccess;
                    dtoObjPayLoad.ContainsData = containsData;
                    // Select is deferred, so each notice is converted with ToDtoType only when
                    // DataList is enumerated, not on this line. The caller's collection must
                    // therefore stay unchanged until the request has been sent.
                    dtoObjPayLoad.DataList = healthAlarmNoticeList.Select(i => i.ToDtoType());

                    var queryResult =
                        await App.Current.CommunicationService.SendMessage(
                            DtoActionType.PORTAL_SERVICE_HEALTH_SET_HEALTH_ALARM_NOTICE,
                            DtoDataType.JSON,
                            dtoObjPayLoad,
                            System.Threading.CancellationToken.None,
                            true,
                            false);

                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as SetResponseBaseDTO<HealthAlarmNoticeInfoDtoViewModel>;

                    if (runResult?.IsSuccess != true)
                    {
                        // The failure text embeds the Reason from the RunResult. As above, a null
                        // RunResult turns this line into an exception that the handler below
                        // converts into a failed result.
                        errorLog = $"[헬스 체크 {Res.common_Fail}]\r\n-{runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);

                        if (showMessagePopup == true)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        // As in the system-notice query, success is only reported back when the
                        // response was a SetResponseBaseDTO of the expected item type.
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }

                    return new DataQueryResult<SetResponseBaseDTO<HealthAlarmNoticeInfoDtoViewModel>?>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);

                    return new DataQueryResult<SetResponseBaseDTO<HealthAlarmNoticeInfoDtoViewModel>?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }
        #endregion

        #region 프로젝트/진행 관리 미니뷰

        /// <summary>
        /// 프로젝트 미니뷰 알람 조회
        /// </summary>
        /// <param name="fromDateTime"></param>
        /// <param name="toDateTime"></param>
        /// <param name="taskTypeList"></param>
        /// <param name="taskStatusList"></param>
        /// <param name="projectId"></param>
        /// <param name="projectCompanyMapId"></param>
        /// <param name="showMessagePopup"></param>
        /// <returns></returns>
        public Task<DataQueryResult<CommonMiniViewAlarmDtoViewModel?>> DataQueryProjectTaskQueue(
                                        DateTime fromDateTime, DateTime toDateTime,
                                        IEnumerable<ProjectTaskType> taskTypeList,
                                        IEnumerable<ProjectTaskStatus> taskStatusList,
                                        int projectId,
                                        int projectCompanyMapId,
                                        bool showMessagePopup = false)
        {
            // Queries the alarm mini view for the project view and returns it in a DataQueryResult
            // with the same success and failure rules as the other queries here.
            return System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    LogUtil.AddLog($"DataQueryProjectTaskQueue (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);

                    string? errorLog = null;

                    // The request object is created with its default values and sent as it is.
                    var dtoObjPayLoad = new AlarmMiniViewRequestDTO();

                    var queryResult =
                        await App.Current.CommunicationService.SendMessage(
                            DtoActionType.SMARTMETERING_COMMON_GET_ALARM_MINI_VIEW,
                            DtoDataType.JSON,
                            dtoObjPayLoad,
                            System.Threading.CancellationToken.None,
                            false,
                            false);

                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as CommonMiniViewAlarmDtoViewModel;

                    if (runResult?.IsSuccess != true)
                    {
                        // Unlike the other queries, this failure text carries no Reason from the
                        // RunResult, so it does not depend on RunResult being non-null.
                        errorLog = $"미니뷰 알람조회: {Res.common_Fail}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);

                        if (showMessagePopup == true)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A success whose payload is not a CommonMiniViewAlarmDtoViewModel is
                        // thrown here and reported back as a failed result.
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }

                    return new DataQueryResult<CommonMiniViewAlarmDtoViewModel?>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);

                    return new DataQueryResult<CommonMiniViewAlarmDtoViewModel?>
                        (new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }

        #endregion


        /// <summary>
        /// 사업추진 종합정보 조회 - 추진현황 개요
        /// </summary>
        /// <returns></returns>
        public Task<DataQueryResult<ProjectProgressOverallByStatusOverviewDtoViewModel?>> OverallDataQueryProjectProgressByStatusOverview(
                                        object requestObj,
                                        bool showMessagePopup = false)
        {
            // Fetches the overview of project progress by status and returns it in a
            // DataQueryResult with the same success and failure rules as the other queries here.
            return System.Threading.Tasks.Task.Run(async () =>
            {
                try
                {
                    // requestObj appears here only as text in the debug log.
                    LogUtil.AddLog($"사업추진 종합정보 조회-추진현황 개요: requestObj={requestObj} (ThreadId: {System.Threading.Thread.CurrentThread.ManagedThreadId} / IsBackground: {System.Threading.Thread.CurrentThread.IsBackground})", LogType.DEBUG, LogSrcType.PC, true);

                    string? errorLog = null;

                    // The status-overview request is sent with its default values.
                    var dtoObjPayLoad = new ProjectProgressStatusOverviewRequestDTO();

                    var queryResult =
                        await App.Current.CommunicationService.SendMessage(
                            DtoActionType.SMARTMETERING_PROJECT_MANAGEMENT_GET_PROJECT_PROGRESS_STATUS_OVERVIEW,
                            DtoDataType.JSON,
                            dtoObjPayLoad,
                            System.Threading.CancellationToken.None,
                            false,
                            false);

                    var runResult = queryResult.QueryResult;
                    var resultData = queryResult.DtoDataObject as ProjectProgressOverallByStatusOverviewDtoViewModel;

                    if (runResult?.IsSuccess != true)
                    {
                        // The failure text combines the localized title with the Reason from the
                        // RunResult.
                        errorLog = $"{Res.common_OverallDataProjectProgressByProgress} {Res.common_Fail}\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);

                        if (showMessagePopup == true)
                        {
                            this.BeginInvoke(() =>
                            {
                                DialogManager.DisplayMessage(this.Overlay, errorLog);
                            });
                        }
                    }
                    else
                    {
                        // A success without a ProjectProgressOverallByStatusOverviewDtoViewModel
                        // payload is thrown here and caught below, so the caller never sees
                        // success with null data.
                        if (resultData == null)
                            throw new ArgumentNullException("resultData is NULL");
                    }

                    return new DataQueryResult<ProjectProgressOverallByStatusOverviewDtoViewModel?>(runResult, resultData, errorLog);
                }
                catch (Exception ex)
                {
                    LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC, true);

                    // As in the other queries, the exception is logged and returned as a failed
                    // result with null data, so the task completes normally.
                    return new DataQueryResult<ProjectProgressOverallByStatusOverviewDtoViewModel?>(new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}"), null, ex.Message ?? "");
                }
            });
        }


        #endregion

    }
}
