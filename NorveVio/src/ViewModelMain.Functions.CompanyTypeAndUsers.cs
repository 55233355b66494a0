/*
 * Refreshes the main view model's cached company-type and user data from two query methods and
 * rebuilds parts of a hierarchical customer tree. RefreshCompanyByTypeInfo caches company-type
 * rows and sorted distinct ISP, comm and protocol type lists, then replaces the children of
 * matching company nodes under the comm-type and protocol-type branches. RefreshUserList runs two
 * user queries: one without a division argument fills UserInfoList and a per-company dictionary,
 * then one with divisionId fills UserInfoByDivisionList and rebuilds user nodes under matching
 * division nodes. RefreshUserListAll runs a single divisionId query into UserInfoList and the
 * per-company dictionary and leaves the tree alone. Each method returns the query's RunResult,
 * attaches and logs an ErrorLog for failures, empty data or missing tree nodes, and turns
 * exceptions into a failed RunResult instead of throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Runtime;
using System.Runtime.Intrinsics.Arm;
using System.Runtime.Versioning;
using System.Security.Policy;
using System.Threading.Tasks;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using FensaTia;
using JalbeNex;
using DorleZo;
using FensaTia.Localization;
using CommunityToolkit.Mvvm.Messaging;
using DevExpress.Xpf.Map;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region 데이터 조회

        /// <summary>
        /// 유틸리티 : 전체 업체(by Type) 새로고침
        /// </summary>
        /// <returns></returns>
        public async Task<RunResult> RefreshCompanyByTypeInfo()
        {
            // runResult is replaced by the query's own result object, so ErrorLog values set
            // further down are set on that returned object.
            RunResult runResult = null; 
            // errorLog collects messages; a later message is appended after "\r\n" when text
            // already exists, so both missing-node cases can end up in one log entry.
            string errorLog = null;
            try
            {
                // 공급사, 통신종류, 프로토콜 타입 데이터 조회
                var companyByTypeInfoResult = await FundamentalDataQueryCompanyByTypeInfo(false);
                // Only the success branch touches the cached lists or the tree; on failure
                // AllCompanyTypeInfoList and the type lists keep their previous values.
                runResult = companyByTypeInfoResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var companyListByType = companyByTypeInfoResult.ResultData;
                    AllCompanyTypeInfoList = companyListByType;
                    // GroupBy is deferred, so this grouping is evaluated again by each of the two
                    // loops below, both over the same result list.
                    var companyGroupByCompanyId = companyListByType.GroupBy(i=>i.CompanyId);
                    
                    var companyIdList = companyListByType.Select(i => i.CompanyId).Distinct();
                    // Each list is distinct and sorted with Order(), the type's default comparer,
                    // not by display name.
                    IspTypeList = companyListByType.Select(i => i.IspType).Distinct().Order().ToList();
                    CommTypeList = companyListByType.Select(i => i.CommType).Distinct().Order().ToList();
                    ProtocolTypeList = companyListByType.Select(i => i.ProtocolType).Distinct().Order().ToList();

                    // 기관 분류별 : 업체 노드 정보
                    if (HierarchicalCustomerInfoVM.CustomerByCommTypeNode != null)
                    {
                        // Cast is lazy; a child that is not a TreeViewItemByCompanyInfoViewModel
                        // throws only when enumerated, and the outer catch then returns a failed
                        // RunResult.
                        var companyNodeListByType = 
                                HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.Cast<TreeViewItemByCompanyInfoViewModel>();
                        // A null CustomerByCommTypeNode skips this branch with no message, while a
                        // branch with no company children adds a message instead of building
                        // anything.
                        if (!companyNodeListByType.IsNullOrEmpty())
                        {
                            foreach (var eachCompanyListByCompanyTypeInfo in companyGroupByCompanyId)
                            {
                                // Companies that have rows but no tree node are skipped silently,
                                // and nodes with no rows keep their old children because only
                                // matched nodes are cleared.
                                var eachCompanyTypeInfoNode = companyNodeListByType
                                        .Where(i => i.Payload.CompanyId == eachCompanyListByCompanyTypeInfo.Key)
                                        .FirstOrDefault();
                                if (eachCompanyTypeInfoNode != null)
                                {
                                    // Clearing first means a repeated refresh replaces the
                                    // ISP-comm children instead of duplicating them.
                                    eachCompanyTypeInfoNode.ChildrenNodeItems.Clear();
                                    
                                    // ISP 타입 - 통신 종류 : 업체 하위 데이터 정보
                                    var companyListByIspCommType = eachCompanyListByCompanyTypeInfo
                                            .DistinctBy(i => new{i.IspCommType,i.ProtocolType});
                                    // Maps each IspCommType to the CompanyTypeIds of its distinct
                                    // protocol rows; the example above gives A → [5, 7] and B →
                                    // [8].
                                    var ispCommTypeList = new Dictionary<IspCommType,List<int>>();
                                    foreach (var eachCompany in companyListByIspCommType)
                                    {
                                        if(!ispCommTypeList.ContainsKey(eachCompany.IspCommType))
                                            ispCommTypeList.Add(eachCompany.IspCommType,new());
                                        ispCommTypeList[eachCompany.IspCommType]
                                            .Add(eachCompany.CompanyTypeId);
                                    }
                                    // One child node per IspCommType, whose payload is the first
                                    // row of the group with that type.
                                    var companyInfoListByIspCommTypeOnly = eachCompanyListByCompanyTypeInfo
                                        .DistinctBy(i=>i.IspCommType);
                                    if (!companyInfoListByIspCommTypeOnly.IsNullOrEmpty())
                                    {
                                        var childrenItemList = new List<TreeViewItemByIspCommTypeInfoViewModel>();
                                        foreach (var eachCompanyInfoByIspCommTypeOnly in companyInfoListByIspCommTypeOnly)
                                        {
                                            var treeViewItemByIspCommTypeInfoViewModel =
                                                new TreeViewItemByIspCommTypeInfoViewModel(
                                                    eachCompanyInfoByIspCommTypeOnly
                                                    , eachCompanyTypeInfoNode
                                                    , eachCompanyInfoByIspCommTypeOnly.IspCommType.GetDisplayAttributeInfo(
                                                        DisplayAttrType.NAME));
                                            // Every IspCommType in this group was added to the
                                            // dictionary above, so each node gets its id list; the
                                            // list reference from the dictionary is assigned
                                            // directly.
                                            if (ispCommTypeList.ContainsKey(eachCompanyInfoByIspCommTypeOnly.IspCommType))
                                                treeViewItemByIspCommTypeInfoViewModel.ExtraSubItemIdList
                                                        = ispCommTypeList[eachCompanyInfoByIspCommTypeOnly.IspCommType];
                                            childrenItemList.Add(treeViewItemByIspCommTypeInfoViewModel);
                                        }

                                        // Sorting by DisplayName makes the children follow their
                                        // shown names rather than the order of the rows.
                                        childrenItemList = childrenItemList
                                                .OrderBy(i => i.DisplayName)
                                                .ToList();
                                        if (!childrenItemList.IsNullOrEmpty())
                                        {
                                            // DeferRefresh holds back the collection view's
                                            // refresh until the using block disposes, so the sort
                                            // reset and the added children cause a single refresh;
                                            // with SortDescriptions cleared the view shows the
                                            // DisplayName order built above.
                                            using (var deferRefresh = eachCompanyTypeInfoNode.ItemCollectionView.DeferRefresh())
                                            {
                                                eachCompanyTypeInfoNode.ItemCollectionView.SortDescriptions.Clear();
                                                eachCompanyTypeInfoNode.ChildrenNodeItems.AddRange2(childrenItemList);    
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Appends this message rather than overwriting any earlier one; the
                            // same pattern is used for the protocol branch.
                            if (string.IsNullOrWhiteSpace(errorLog)) errorLog = "통신 대상 업체 노드 없음!";
                            else errorLog += "\r\n통신 대상 업체 노드 없음!";
                        }
                    }
                    
                    // 프로토콜 종류별 : 업체 노드 정보
                    if (HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode != null)
                    {
                        // Mirrors the comm-type branch, but each company gets one child per
                        // distinct ProtocolType and no extra id list.
                        var companyNodeListByType
                                = HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.Cast<TreeViewItemByCompanyInfoViewModel>();
                        if (!companyNodeListByType.IsNullOrEmpty())
                        {
                            foreach (var eachCompanyListByCompanyTypeInfo in companyGroupByCompanyId)
                            {
                                {
                                    var eachCompanyTypeInfoNode = companyNodeListByType
                                            .Where(i => i.Payload.CompanyId == eachCompanyListByCompanyTypeInfo.Key)
                                            .FirstOrDefault();
                                    if (eachCompanyTypeInfoNode != null)
                                    {
                                        eachCompanyTypeInfoNode.ChildrenNodeItems.Clear();

                                        // 프로토콜 종류 : 업체 하위 데이터 정보
                                        var childrenItemList
                                            = eachCompanyListByCompanyTypeInfo
                                                    .DistinctBy(i => i.ProtocolType)
                                                    .Select(i => new TreeViewItemByProtocolTypeInfoViewModel(i, eachCompanyTypeInfoNode
                                                        , i.ProtocolType.GetDisplayAttributeInfo(
                                                            DisplayAttrType.NAME)
                                                            )).OrderBy(i => i.DisplayName).ToList();
                                        if (!childrenItemList.IsNullOrEmpty())
                                        {
                                            using (var deferRefresh = eachCompanyTypeInfoNode.ItemCollectionView.DeferRefresh())
                                            {
                                                eachCompanyTypeInfoNode.ItemCollectionView.SortDescriptions.Clear();
                                                eachCompanyTypeInfoNode.ChildrenNodeItems.AddRange2(childrenItemList);
                                            }
                                        }
                                    }
                                }
    
                            }    
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(errorLog)) errorLog = "프로토콜 대상 업체 노드 없음!";
                            else errorLog += "\r\n프로토콜 대상 업체 노드 없음!";
                        }
                    }
                    
                    // Missing-node messages leave IsSuccess unchanged; they are only attached to
                    // the successful result and logged.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        runResult.ErrorLog = errorLog;
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                    }
                }
                else
                {
                    // The failure message joins the query's ErrorLog, the result code with the
                    // localized error-code label and its display value, and the reason, in that
                    // order.
                    errorLog = $"{companyByTypeInfoResult.ErrorLog}\r\n"
                             + $"- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})"
                             + $"\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception exception)
            {
                // Only the message is logged, while the returned failed RunResult is built from
                // the exception type and message.
                errorLog = exception.Message;
                LogUtil.AddLog(errorLog, LogType.ERROR);
                return new RunResult(false, $"{exception.GetType()}\r\n{exception.Message}")
                { ErrorLog = errorLog };
            }
        }
        
        
        /// <summary>
        /// 부서(사용자) 정보 새로고침 (부서별)
        /// </summary>
        /// <param name="divisionId"></param>
        /// <returns></returns>
        public async Task<RunResult> RefreshUserList(int divisionId = 0)
        {
            RunResult runResult = null;
            string errorLog = null;
            try
            {
                // 전체 사용자 리스트
                var userListInfoResult = await ConfigDataQueryUserList(Enumerable.Empty<DeviceType>());
                runResult = userListInfoResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var userInfoListAll = userListInfoResult.ResultData;
                    // Empty data resets both caches so users from an earlier refresh do not
                    // linger, records a message and still goes on to the division query.
                    if (userInfoListAll.IsNullOrEmpty())
                    {
                        UserInfoList = Enumerable.Empty<UserItemInfo>();
                        UserInfoListDictByCompany = new ();
                        errorLog = "전체 사용자 정보 없음";
                    }
                    else
                    {
                        // ToList materializes the name-sorted list, so later reads and the
                        // grouping below work on a fixed sequence.
                        UserInfoList = userInfoListAll.OrderBy(i=>i.UserName).ToList();
                        // GroupBy keeps source order inside each group, so every company's users
                        // stay sorted by name; users Kim(1), Lee(2), Park(1) give {1: [Kim, Park],
                        // 2: [Lee]}.
                        UserInfoListDictByCompany = UserInfoList.GroupBy(i=>i.CompanyID)
                                .ToDictionary(g=>g.Key,g=>g.ToList() as IEnumerable<UserItemInfo>);
                    }

                    // errorLog keeps this text after logging, so messages from the division step
                    // are appended to it.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        runResult.ErrorLog = errorLog;
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                    }
                }
                else
                {
                    errorLog = $"{userListInfoResult.ErrorLog}\r\n"
                               + $"- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})"
                               + $"\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    runResult.ErrorLog = errorLog;
                    // When the first query fails, the method returns at once, and the division
                    // list and tree are left as they were.
                    return runResult;
                }
                
                // 지자체(사업소) 사용자 리스트
                userListInfoResult = await ConfigDataQueryUserList(Enumerable.Empty<DeviceType>(), divisionId);
                runResult = userListInfoResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var userInfoListByDivision = userListInfoResult.ResultData;
                    if (userInfoListByDivision.IsNullOrEmpty())
                    {
                        // Empty division data resets UserInfoByDivisionList but leaves existing
                        // user nodes in the tree untouched.
                        UserInfoByDivisionList = Enumerable.Empty<UserItemInfo>();
                        if (!string.IsNullOrWhiteSpace(errorLog)) errorLog += "\r\n지자체(사업소) 사용자 정보 없음";
                        else errorLog = "지자체(사업소) 사용자 정보 없음";
                    }
                    else
                    {
                        UserInfoByDivisionList = userInfoListByDivision.OrderBy(i=>i.UserName).ToList();
                        // A null CustomerByUserNode skips the tree rebuild with no message, though
                        // the division list above is still updated.
                        if (HierarchicalCustomerInfoVM.CustomerByUserNode != null)
                        {
                            var customerByUserNodes = HierarchicalCustomerInfoVM.CustomerByUserNode.ChildrenNodeItems
                                    .Cast<TreeViewItemByDivisionInfoViewModel>();
                            if (!customerByUserNodes.IsNullOrEmpty())
                            {
                                // Users are grouped by DivisionID and each group is matched to the
                                // division node whose Payload.DivisionId equals the key.
                                foreach (var eachGroupByDivision in userInfoListByDivision.GroupBy(i=>i.DivisionID))
                                {
                                    var eachDivision = customerByUserNodes
                                                                .Where(i => i.Payload.DivisionId == eachGroupByDivision.Key)
                                                                .FirstOrDefault();
                                    if (eachDivision != null)
                                    {
                                        // Both the value assigned to Payload.UserList and
                                        // userNodeByDivision are deferred queries; the group is
                                        // sorted each time either is enumerated, and the user view
                                        // models are created when AddRange enumerates them.
                                        var userListByDivisionOrdered = eachGroupByDivision.OrderBy(i=>i.UserName)
                                                                                        .Select(i => i);
                                        eachDivision.Payload.UserList = userListByDivisionOrdered;
                                        var userNodeByDivision = userListByDivisionOrdered
                                                                .Select(i => new TreeViewItemByUserInfoViewModel(i , eachDivision
                                                                                                                , i.UserName));
                                        // Children are cleared before appending, so running this
                                        // again on the same division replaces the user nodes.
                                        // Groups with no matching division node are skipped.
                                        eachDivision.ChildrenNodeItems.Clear();
                                        eachDivision.ChildrenNodeItems.AddRange(userNodeByDivision);
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the user branch exists but has no division
                                // children; no user nodes are built.
                                if (!string.IsNullOrWhiteSpace(errorLog)) errorLog += "\r\n사용자 사업소 노드 없음!";
                                else errorLog = "사용자 사업소 노드 없음!";
                            }
                        }
                    }
                }
                else
                {
                    // A failing division query appends its details to any message from the first
                    // step and returns the failing result.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                        errorLog += $"\r\n{userListInfoResult.ErrorLog}"
                                      + $"\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})"
                                      + $"\r\n- {runResult.Reason}";
                    else errorLog = $"{userListInfoResult.ErrorLog}\r\n"
                                         + $"- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})"
                                         + $"\r\n- {runResult.Reason}";
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                    runResult.ErrorLog = errorLog;
                    return runResult;
                }
                // On success the division query's result is returned; messages gathered in
                // errorLog during the division step are not logged on this path.
                return runResult;
            }
            catch (Exception exception)
            {
                errorLog = exception.Message;
                LogUtil.AddLog(errorLog, LogType.ERROR);
                return new RunResult(false, $"{exception.GetType()}\r\n{exception.Message}")
                        { ErrorLog = errorLog };
            }
        }


        /// <summary>
        /// 부서(사용자) 정보 새로고침 전체 (부서별)
        /// </summary>
        /// <param name="divisionId"></param>
        /// <returns></returns>
        public async Task<RunResult> RefreshUserListAll(int divisionId = 0)
        {
            RunResult runResult = null;
            string errorLog = null;
            try
            {
                // 지자체(사업소) 사용자 리스트
                var userListInfoResult = 
                        await ConfigDataQueryUserList(Enumerable.Empty<DeviceType>(), divisionId);
                runResult = userListInfoResult.QueryResult;
                if (runResult.IsSuccess)
                {
                    var userInfoListAll = userListInfoResult.ResultData;
                    // Empty data resets both caches to empty values and records a message on a
                    // result that stays successful.
                    if (userInfoListAll.IsNullOrEmpty())
                    {
                        UserInfoList = Enumerable.Empty<UserItemInfo>();
                        UserInfoListDictByCompany = new ();
                        errorLog = "전체 사용자 정보 없음";
                    }
                    else
                    {
                        // Same name sort and per-company grouping as in RefreshUserList, so
                        // callers of either method see caches in the same shape.
                        UserInfoList = userInfoListAll.OrderBy(i=>i.UserName).ToList();
                        UserInfoListDictByCompany = UserInfoList.GroupBy(i=>i.CompanyID)
                                .ToDictionary(g=>g.Key,g=>g.ToList() as IEnumerable<UserItemInfo>);
                    }

                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        runResult.ErrorLog = errorLog;
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                    }
                }
                else
                {
                    // The failure message uses the same layout as the other query failures, and
                    // the caches keep their previous contents.
                    errorLog = $"{userListInfoResult.ErrorLog}\r\n"
                               + $"- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})"
                               + $"\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    runResult.ErrorLog = errorLog;
                }
                return runResult;
            }
            catch (Exception exception)
            {
                // Exceptions are logged by message and returned as a failed RunResult, so callers
                // never see them thrown.
                errorLog = exception.Message;
                LogUtil.AddLog(errorLog, LogType.ERROR);
                return new RunResult(false, $"{exception.GetType()}\r\n{exception.Message}")
                        { ErrorLog = errorLog };
            }
        }


        // RefreshUserListByDivision(): the copy built is in ViewModelMain.Functions.SidePanelViewModels.cs
           #endregion 데이터 조회
        
    }
}
