/*
 * Reloads the users of two kinds of device company and shows them both as a flat list and as user
 * leaves in a three-level tree (project, then company, then user) held by
 * HierarchicalCustomerInfoVM. Each method awaits ConfigDataQueryUserList for its own device-type
 * list, stores the users sorted by UserName in its own list property, and rebuilds only the
 * company nodes whose BuildCompanyId equals a user's CompanyID. Missing project nodes or empty
 * data do not turn a successful query into a failure; they only add text to the returned
 * RunResult's ErrorLog and to the error log. A failed query or any thrown exception is logged, and
 * an exception is returned as a new failed RunResult, so callers never see an exception.
 */
#pragma warning disable IDE1006 // Naming Styles

namespace NorveVio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using CommunityToolkit.Mvvm.Input;

    using LanvoRix;
    using FensaTia;
    using FensaTia.Localization;
    using DorleZo;
    using ObvoTo;
    using System.Windows.Media.Media3D;
    using System.Windows.Forms;
    using System.Collections;
    using System.Windows.Shapes;
    using Path = System.IO.Path;
    using System.Reflection.PortableExecutable;
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region Device - 사용자 정보
        /// <summary>
        /// Returns the RunResult object from the query itself. IsSuccess reflects only the query,
        /// so a caller must also check ErrorLog to learn that the tree or the data was empty.
        /// </summary>
        public async Task<RunResult> RefreshUserListByRemoteUnitCompany()
        {
            string errText = null;
            RunResult result = null;

            try
            {
                // The list also holds the combined 계량기_단말기 type, so a user of such a company is
                // loaded here and also by RefreshUserListByMeterUnitCompany.
                var queryResult = await ConfigDataQueryUserList(
                    deviceTypeList: new List<DeviceType> { 
                        DeviceType.단말기, 
                        DeviceType.계량기_단말기 
                    });
                result = queryResult.QueryResult;

                if (result.IsSuccess)
                {
                    // The null-conditional chain gives null when the node or its children are
                    // absent, and IsNullOrEmpty below treats that the same as an empty sequence.
                    IEnumerable<TreeViewItemByProjectInfoViewModel> projectUserNodeItems
                        = HierarchicalCustomerInfoVM.CustomerByCompanyUserNode?.ChildrenNodeItems
                            ?.Cast<TreeViewItemByProjectInfoViewModel>();
                    // A missing project node is not fatal: the list property is still refreshed
                    // and only the tree step is skipped, and this message is kept so the
                    // empty-data message can be appended to it.
                    if (projectUserNodeItems.IsNullOrEmpty())
                    {
                        errText = "단말기 업체 사용자용 사업 노드 없음!";
                    }

                    IEnumerable<UserItemInfo> tempList = queryResult.ResultData;
                    // Both null and empty data take this branch, which resets the list and removes
                    // every user leaf under every company of every project.
                    if (tempList.IsNullOrEmpty())
                    {
                        // 리스트 정보 초기화 
                        UserInfoByRemoteUnitCompanyList = Enumerable.Empty<UserItemInfo>();

                        // 트리뷰 초기화
                        if (!projectUserNodeItems.IsNullOrEmpty())
                        {
                            foreach (var eachPrj in projectUserNodeItems)
                            {
                                IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> companyNodeItems 
                                    = eachPrj.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!companyNodeItems.IsNullOrEmpty())
                                {
                                    foreach (var eachCompany in companyNodeItems)
                                    {
                                        eachCompany?.ChildrenNodeItems?.Clear();
                                    }
                                }
                            }
                        }

                        // Example: with no project nodes and no users, errText ends up as the node
                        // message and the data message on two lines joined by CRLF.
                        if (string.IsNullOrWhiteSpace(errText))
                        {
                            errText = "단말기 업체 사용자 정보 없음";
                        }
                        else
                        {
                            errText += "\r\n단말기 업체 사용자 정보 없음";
                        }
                    }
                    else
                    {
                        // ToList materialises the sorted result, so later reads of the property,
                        // such as the Count in the log below, do not re-run the sort.
                        UserInfoByRemoteUnitCompanyList = tempList.OrderBy(i => i.UserName).ToList();

                        // 트리뷰 초기화 
                        if (!projectUserNodeItems.IsNullOrEmpty())
                        {
                            // GroupBy is deferred, so the grouping is evaluated again each time
                            // the foreach below enumerates it for a project.
                            var groupByCompanyID = tempList.GroupBy(i => i.CompanyID);
                            foreach (var eachPrj in projectUserNodeItems)
                            {
                                var companyNodeItems = eachPrj.ChildrenNodeItems;
                                var companyNodes = companyNodeItems
                                        ?.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!companyNodes.IsNullOrEmpty())
                                {
                                    // Only groups with a matching company node in this project are
                                    // rebuilt. Users whose CompanyID has no node there stay in the
                                    // list property but get no tree leaf in that project.
                                    foreach (var g in groupByCompanyID)
                                    {
                                        // FirstOrDefault means that if two company nodes in one
                                        // project share a BuildCompanyId, only the first one
                                        // receives the users.
                                        var eachCompany = companyNodes.Where(i => i.Payload.BuildCompanyId == g.Key).FirstOrDefault();
                                        if (eachCompany != null)
                                        {
                                            // Clearing first keeps a repeated refresh from adding
                                            // the same users twice under the company.
                                            eachCompany.ChildrenNodeItems.Clear();

                                            var tempSubList = g.OrderBy(i => i.UserName).Select(i => i);
                                            var projInfo = eachCompany.Payload;
                                            // Each leaf takes the user item, its company node as
                                            // parent and UserName as its label. The user order
                                            // comes from the UserName sort on the group.
                                            var childNodes = tempSubList.Select(i =>
                                                new TreeViewItemByUserInfoViewModel(
                                                        i, eachCompany, i.UserName,
                                                        false, false, false, false)
                                            );
                                            // AddRange enumerates the lazy Select, so the leaf
                                            // view models are created here, one per user in the
                                            // group.
                                            eachCompany.ChildrenNodeItems.AddRange(childNodes);
                                        }
                                    }
                                }
                            }
                        }

                        // The tree count flattens projects into companies and then into users.
                        // Example: 3 users under one company that appears in 2 projects logs 3 for
                        // the list but 6 for the tree.
                        LogUtil.AddLog(
                            $"{nameof(UserInfoByRemoteUnitCompanyList)}" +
                            $"={UserInfoByRemoteUnitCompanyList.Count()}" +
                            $" / {nameof(HierarchicalCustomerInfoVM)}.{nameof(HierarchicalCustomerInfoVM.CustomerByCompanyUserNode)}" +
                            $"={HierarchicalCustomerInfoVM.CustomerByCompanyUserNode?.ChildrenNodeItems?.SelectMany(i => i.ChildrenNodeItems)?.SelectMany(i => i.ChildrenNodeItems)?.Count()}"
                        );
                    }

                    // errText is set in this branch only by the missing-node or empty-data cases,
                    // so a fully successful refresh writes no error entry.
                    if (!string.IsNullOrWhiteSpace(errText))
                    {
                        result.ErrorLog = errText;
                        LogUtil.AddLog(errText, LogType.ERROR);
                    }
                }
                else
                {
                    // The verbatim string makes a three-line message: the query's own ErrorLog,
                    // the result code with the localized error-code label and display value, and
                    // the reason.
                    errText = $@"{queryResult.ErrorLog}
- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})
- {result.Reason}";
                    LogUtil.AddLog(errText, LogType.ERROR);

                    result.ErrorLog = errText;
                }

                return result;
            }
            catch (Exception ex)
            {
                // Only the message goes to ErrorLog and the log, while the RunResult's text also
                // carries the exception's type name.
                errText = ex.Message;
                LogUtil.AddLog(errText, LogType.ERROR);

                result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                {
                    ErrorLog = errText
                };

                return result;
            }
        }

        /// <summary>
        /// Mirrors RefreshUserListByRemoteUnitCompany step for step. It differs only in the device
        /// types queried, the list property it fills, the tree node it rebuilds and its message
        /// texts.
        /// </summary>
        public async Task<RunResult> RefreshUserListByMeterUnitCompany()
        {
            string errText = null;
            RunResult result = null;

            try
            {
                // The combined 계량기_단말기 type is queried here as well, so the same user can appear
                // in both company trees.
                var queryResult = await ConfigDataQueryUserList(
                    deviceTypeList: new List<DeviceType> { 
                        DeviceType.계량기, 
                        DeviceType.계량기_단말기 
                    });
                result = queryResult.QueryResult;

                if (result.IsSuccess)
                {
                    IEnumerable<TreeViewItemByProjectInfoViewModel> projectUserNodeItems
                        = HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode?.ChildrenNodeItems
                            ?.Cast<TreeViewItemByProjectInfoViewModel>();
                    if (projectUserNodeItems.IsNullOrEmpty())
                    {
                        errText = "계량기 업체 사용자용 사업 노드 없음!";
                    }

                    IEnumerable<UserItemInfo> tempList = queryResult.ResultData;
                    // An empty or null result clears the meter list and every user leaf under the
                    // meter-company tree.
                    if (tempList.IsNullOrEmpty())
                    {
                        // 리스트 정보 초기화 
                        UserInfoByMeterUnitCompanyList = Enumerable.Empty<UserItemInfo>();

                        // 트리뷰 초기화
                        if (!projectUserNodeItems.IsNullOrEmpty())
                        {
                            foreach (var eachPrj in projectUserNodeItems)
                            {
                                IEnumerable<TreeViewItemByProjectCompanyInfoViewModel> companyNodeItems
                                    = eachPrj.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!companyNodeItems.IsNullOrEmpty())
                                {
                                    foreach (var eachCompany in companyNodeItems)
                                    {
                                        eachCompany?.ChildrenNodeItems?.Clear();
                                    }
                                }
                            }
                        }

                        if (string.IsNullOrWhiteSpace(errText))
                        {
                            errText = "계량기 업체 사용자 정보 없음";
                        }
                        else
                        {
                            errText += "\r\n계량기 업체 사용자 정보 없음";
                        }
                    }
                    else
                    {
                        UserInfoByMeterUnitCompanyList = tempList.OrderBy(i => i.UserName).ToList();

                        // 트리뷰 초기화
                        if (!projectUserNodeItems.IsNullOrEmpty())
                        {
                            // The grouping is by the users' CompanyID and is matched against
                            // BuildCompanyId on each company node's Payload, the same rule the
                            // other method uses.
                            var groupByCompanyID = tempList.GroupBy(i => i.CompanyID);
                            foreach (var eachPrj in projectUserNodeItems)
                            {
                                var companyNodeItems = eachPrj.ChildrenNodeItems;
                                var companyNodes = companyNodeItems
                                        ?.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (!companyNodes.IsNullOrEmpty())
                                {
                                    foreach (var g in groupByCompanyID)
                                    {
                                        var eachCompany = companyNodes.Where(i => i.Payload.BuildCompanyId == g.Key).FirstOrDefault();
                                        if (eachCompany != null)
                                        {
                                            // Clearing before AddRange replaces the company's
                                            // users instead of appending them.
                                            eachCompany.ChildrenNodeItems.Clear();

                                            var tempSubList = g.OrderBy(i => i.UserName).Select(i => i);
                                            var projInfo = eachCompany.Payload;
                                            var childNodes = tempSubList.Select(i =>
                                                new TreeViewItemByUserInfoViewModel(
                                                        i, eachCompany, i.UserName,
                                                        false, false, false, false)
                                            );
                                            eachCompany.ChildrenNodeItems.AddRange(childNodes);
                                        }
                                    }
                                }
                            }
                        }

                        // Counts third-level leaves across all projects, so a user listed under
                        // several projects is counted once per project.
                        LogUtil.AddLog(
                            $"{nameof(UserInfoByMeterUnitCompanyList)}" +
                            $"={UserInfoByMeterUnitCompanyList.Count()}" +
                            $" / {nameof(HierarchicalCustomerInfoVM)}.{nameof(HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode)}" +
                            $"={HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode?.ChildrenNodeItems?.SelectMany(i => i.ChildrenNodeItems)?.SelectMany(i => i.ChildrenNodeItems)?.Count()}"
                        );
                    }

                    // A success with missing nodes or no data still returns IsSuccess true, with
                    // the explanation in ErrorLog.
                    if (!string.IsNullOrWhiteSpace(errText))
                    {
                        result.ErrorLog = errText;
                        LogUtil.AddLog(errText, LogType.ERROR);
                    }
                }
                else
                {
                    errText = $@"{queryResult.ErrorLog}
- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})
- {result.Reason}";
                    LogUtil.AddLog(errText, LogType.ERROR);

                    result.ErrorLog = errText;
                }

                return result;
            }
            catch (Exception ex)
            {
                errText = ex.Message;
                LogUtil.AddLog(errText, LogType.ERROR);

                // A new RunResult replaces the query result, which may never have been assigned if
                // the await itself threw.
                result = new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                {
                    ErrorLog = errText
                };

                return result;
            }
        }
        #endregion
    }
}
