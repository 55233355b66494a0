/*
 * Builds the main view model's side panels and refreshes its per-division user tree.
 * RefreshUserListByDivision queries users, fills UserInfoByDivisionList, rebuilds the user nodes
 * under the division nodes of HierarchicalCustomerInfoVM, and returns a RunResult that carries any
 * collected error text. Each Create method takes an existing view model or builds a default one,
 * calls InitiaizeVM on it, and, for the four management and progress panels, assigns it to the
 * matching overall view model's SidePanelVM. Exceptions in the Create methods are logged under the
 * method's name and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Returns the query's RunResult, with ErrorLog filled in when something went wrong; an
        /// exception produces a new failed RunResult instead.
        /// </summary>
        public async Task<RunResult> RefreshUserListByDivision(int divisionId)
        {
            string errorLog = null;
            try
            {
                RunResult runResult;
                var dataQueryResult = await ConfigDataQueryUserList([], divisionId);
                runResult = dataQueryResult.QueryResult;
                if (runResult.IsSuccess)  // 데이터 조회 성공.
                {
                    // The ?. makes divisionNodes null when CustomerByUserNode is null; Cast is
                    // deferred, so a child of another type throws only when the sequence is
                    // enumerated, and that lands in the catch below.
                    var divisionNodes = HierarchicalCustomerInfoVM.CustomerByUserNode?.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
                    if (!divisionNodes.IsNullOrEmpty())
                    {
                        foreach (var eachDivisionNode in divisionNodes)
                        {
                            // Every division node's children are cleared, not only those of
                            // divisionId, so a division whose users the query did not return is
                            // left empty.
                            eachDivisionNode.ChildrenNodeItems?.Clear();
                        }
                    }
                    else errorLog = "사용자 사업소 노드 없음!";

                    var userList = dataQueryResult.ResultData;
                    // When the node message was already recorded, this message is appended after a
                    // CRLF, so both appear in one ErrorLog.
                    if (userList.IsNullOrEmpty())
                    {
                        UserInfoByDivisionList = [];
                        if (string.IsNullOrWhiteSpace(errorLog))
                            errorLog = "지자체(사업소) 사용자 정보 없음";
                        else errorLog += "\r\n지자체(사업소) 사용자 정보 없음";
                    }
                    else
                    {
                        // The flat list holds every returned user sorted by name, whether or not a
                        // matching division node exists.
                        UserInfoByDivisionList = userList.OrderBy(i => i.UserName).ToList();
                        if (!divisionNodes.IsNullOrEmpty())
                        {
                            // For example, users A (division 3), B (division 5) and C (division 3)
                            // form two groups: node 3 receives A and C in name order and node 5
                            // receives B; a group with no matching node is skipped.
                            var groupedDivisionUserList = userList.GroupBy(i => i.DivisionID);
                            foreach (var eachGroupedDivisionUserList in groupedDivisionUserList)
                            {
                                // If several nodes share a DivisionId, only the first one gets the
                                // users.
                                var eachDivision = divisionNodes
                                    .Where(i => i.Payload.DivisionId == eachGroupedDivisionUserList.Key)
                                    .FirstOrDefault();
                                if (eachDivision != null)
                                {
                                    // users is a deferred LINQ sequence over the group, so
                                    // Payload.UserList holds that sequence rather than a
                                    // materialized list.
                                    var users = eachGroupedDivisionUserList.OrderBy(i => i.UserName).Select(i => i);
                                    eachDivision.Payload.UserList = users;
                                    // Each user node is created with the division node as its
                                    // parent and the user name as its label.
                                    var items = users.Select(i => new TreeViewItemByUserInfoViewModel(i, eachDivision,
                                        i.UserName, false, false, false, false));
                                    eachDivision.ChildrenNodeItems.AddRange(items);
                                }
                            }
                        }
                    }

                    // In the success path, errorLog is set only for a missing node or an empty
                    // user list; the result stays successful but carries that text.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        runResult.ErrorLog = errorLog;
                        LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);
                    }
                }
                else
                {
                    // The failure text joins the query's own ErrorLog, the result code, the
                    // localized error-code label with its display code, and the reason, on
                    // separate lines.
                    errorLog = $"{dataQueryResult.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: " +
                        $"{runResult.ResultErrorCodeDisplay})" + $"\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception ddd)
            {
                // ErrorLog holds only the exception message, while the returned result's reason
                // text also includes the exception type.
                errorLog = ddd.Message;
                LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);
                return new RunResult(false, $"{ddd.GetType()}\r\n{ddd.Message}")
                { ErrorLog = errorLog };
            }
        }

        private async void CreateSubPanelVM(SubPanelViewModel subPanelVM, ServerCode customerSite)
        {
            try
            {
                // A supplied view model is used as is; otherwise a default panel is built for
                // customerSite with a scrollable height of 900.
                MainWindowSubPanelVM = subPanelVM ?? new SubPanelSuyonggaInfoViewModel(customerSite, this)
                { SubPanelTabItemScrollableAreaHeight = 900 };
                // InitiaizeVM runs on both paths, so a supplied instance is initialized again
                // here.
                MainWindowSubPanelVM.InitiaizeVM("CreateSubPanelVM");
            }
            catch (Exception ddd)
            {
                LogUtil.AddLog($"{ddd.GetType()}\r\n{ddd.Message}\r\n{ddd.StackTrace}", LogType.ERROR, LogSrcType.PC,
                    true, "CreateSubPanelVM");
            }
        }
                
        private async void CreateProgressStatusSidePanelVM(ProjectProgressSidePanelViewModel projectProgressSidePanelVM)
        {
            try
            {
                // The progress panel offers only the meter-unit company filter.
                var categoryFilterList = new List<ManagementCategoryFilterViewModel>() {
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByMeterUnitCompany),
                    };
                ProgressStatusSidePanelVM = projectProgressSidePanelVM ??
                    new ProjectProgressSidePanelViewModel(categoryFilterList, this);
                ProgressStatusSidePanelVM.InitiaizeVM("CreateProjectProgressSidePanelVM");
                // Linking the panel to the overall view model happens only after InitiaizeVM
                // succeeds; an exception before this line leaves SidePanelVM as it was.
                ProjectProgressOverallVM.SidePanelVM = ProgressStatusSidePanelVM;
            }
            catch (Exception ddd)
            {
                LogUtil.AddLog($"{ddd.GetType()}\r\n{ddd.Message}\r\n{ddd.StackTrace}", LogType.ERROR, LogSrcType.PC,
                    true, "CreateProjectProgressSidePanelVM");
            }
        }

        private async void CreateProjectManagementSidePanelVM(ProjectManagementSidePanelViewModel projectManagementSidePanelVM)
        {
            try
            {
                var categoryFilterList = new List<ManagementCategoryFilterViewModel>() {
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByProject),
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCompany),
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCommunicationType),
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByProtocol),
                    };
                ProjectManagementSidePanelVM = projectManagementSidePanelVM ??
                    new ProjectManagementSidePanelViewModel(categoryFilterList, this);
                ProjectManagementSidePanelVM.InitiaizeVM("CreateProjectManagementSidePanelVM");
                ProjectManagementOverallVM.SidePanelVM = ProjectManagementSidePanelVM;
                // SelectedCategory is read after InitiaizeVM, so it takes the panel's filter as it
                // stands once initialization is done.
                ProjectManagementOverallVM.SelectedCategory = ProjectManagementOverallVM.SidePanelVM.SelectedCategoryFilter;
            }
            catch (Exception ddd)
            {
                LogUtil.AddLog($"{ddd.GetType()}\r\n{ddd.Message}\r\n{ddd.StackTrace}", LogType.ERROR, LogSrcType.PC,
                    true, "CreateProjectManagementSidePanelVM");
            }
        }

        private async void CreateVulnerableClassManagementSidePanelVM(VulnerableClassManagementSidePanelViewModel vulnerableClassManagementSidePanelVM)
        {
            try
            {
                // The filters are listed in the order the panel receives them: project, admin
                // area, meter reader, block, company.
                var categoryFilterList = new List<ManagementCategoryFilterViewModel>() {
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByProject),
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByAdminArea),
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByMeterMan),
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByBlock),
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCompany),
                    };
                VulnerableClassManagementSidePanelVM = vulnerableClassManagementSidePanelVM ??
                    new VulnerableClassManagementSidePanelViewModel(categoryFilterList, this);
                VulnerableClassManagementSidePanelVM.InitiaizeVM("CreateVulnerableClassManagementSidePanelVM");
                VulnerableClassOverallVM.SidePanelVM = VulnerableClassManagementSidePanelVM;
            }
            catch (Exception ddd)
            {
                LogUtil.AddLog($"{ddd.GetType()}\r\n{ddd.Message}\r\n{ddd.StackTrace}", LogType.ERROR, LogSrcType.PC,
                    true, "CreateVulnerableClassManagementSidePanelVM");
            }
        }

        private async void CreateRemoteUniitManagementSidePanelVM(RemoteUniitManagementSidePanelViewModel remoteUniitManagementSidePanelVM)
        {
            try
            {
                var categoryFilterList = new List<ManagementCategoryFilterViewModel>() {
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCompany),
                        new ManagementCategoryFilterViewModel(ManagementCategoryFillter.ByCommunicationType),
                    };
                // TargetFilterVM is set only on a newly built panel; a supplied instance keeps
                // whatever it already has.
                RemoteUniitManagementSidePanelVM = remoteUniitManagementSidePanelVM ??
                    new RemoteUniitManagementSidePanelViewModel(categoryFilterList, this)
                    {
                        TargetFilterVM = HierarchicalCustomerInfoVM
                    };
                RemoteUniitManagementSidePanelVM.InitiaizeVM("CreateRemoteUniitManagementSidePanelVM");
                RemoteUnitOverallVM.SidePanelVM = RemoteUniitManagementSidePanelVM;
            }
            catch (Exception ddd)
            {
                LogUtil.AddLog($"{ddd.GetType()}\r\n{ddd.Message}\r\n{ddd.StackTrace}", LogType.ERROR, LogSrcType.PC,
                    true, "CreateRemoteUniitManagementSidePanelVM");
            }
        }

        private async void CreateSystemMessagesViewModel(ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItem> sysMessageVM)
        {
            try
            {
                // The delegates make each item show its Title and group under the display name of
                // its Category.
                SystemMessagesVM = sysMessageVM ?? new ItemsControlViewModel<QueryFilterByDateTimeBeginEndWithSystemNoticeDtoViewModel, SystemMessageItem>(
                                this)
                {
                    GetItemDisplayNameDelegate = item => item.Title,
                    GetItemCategoryDelegate = item => item.Category.GetDisplayAttributeInfo(DisplayAttrType.NAME),
                };
                // The system messages view model is not attached to any overall view model; it is
                // only stored and initialized.
                SystemMessagesVM.InitiaizeVM("CreateSystemMessagesViewModel");
            }
            catch (Exception ddd)
            {
                LogUtil.AddLog($"{ddd.GetType()}\r\n{ddd.Message}\r\n{ddd.StackTrace}", LogType.ERROR, LogSrcType.PC,
                    true, "CreateSystemMessagesViewModel");
            }
        }
    }
}
