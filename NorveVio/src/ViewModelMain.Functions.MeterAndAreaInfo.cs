
/*
 * Loads reference data and pushes the results into view-model state, using awaited
 * FundamentalDataQuery* calls. RefreshMeterCaliberInfo and RefreshCommChargeInfo replace flat
 * lists. The other three methods rebuild the children of division nodes under
 * HierarchicalCustomerInfoVM: they group the query rows by DivisionId and match each group to the
 * division node with the same Payload.DivisionId. Every method returns the query's RunResult, and
 * when something goes wrong it attaches a composed ErrorLog and writes a FATAL log entry.
 * Exceptions raised by the queries or by the tree updates are caught and turned into a failed
 * RunResult. The tree methods expect the division nodes to exist before they run.
 */
using LanvoRix;

using FensaTia;

using FensaTia.Localization;


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Grpc.Core;

using static FensaTia.Localization.Res;


using DorleZo;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Windows;
using System.Threading.Tasks;

namespace NorveVio;
public sealed partial class ViewModelMain 
{
    /// <summary>
    /// Queries caliber rows for the given type, which is MeterGuBigType.전체 when omitted. On success
    /// it replaces MeterCaliberInfoList with the rows ordered by MeterCaliberNumber ascending; on
    /// failure the list is left as it was.
    /// </summary>
    public async Task<RunResult> RefreshMeterCaliberInfo(MeterGuBigType meterCaliberType = MeterGuBigType.전체)
    {
        RunResult runResult;
        string? result = null;
        try
        {
            var dataQueryResult = await FundamentalDataQueryMeterCaliberInfo(meterCaliberType);
            runResult = dataQueryResult.QueryResult;

            if (runResult.IsSuccess)
            {
                var sortedItems = dataQueryResult.ResultData.OrderBy(i => i.MeterCaliberNumber);
                MeterCaliberInfoList = sortedItems.ToList();
            }
            else
            {
                // The failure text stacks the query's own ErrorLog, then the result code with its
                // displayed error code, then the reason, each on its own line. The same text is
                // logged and stored on the returned result, so the caller receives it too.
                result = $"{dataQueryResult.ErrorLog}"
                + $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                LogUtil.AddLog(result, LogType.FATAL);
                runResult.ErrorLog = result;
            }

            return runResult;
        }
        catch (Exception ex)
        {
            // An exception yields a new failed result whose reason holds the exception type and
            // message, while ErrorLog keeps only the message.
            result = ex.Message;
            LogUtil.AddLog(result, LogType.FATAL);
            return new(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = result };
        }
    }
    /// <summary>
    /// Follows the same flow as RefreshMeterCaliberInfo, but takes no filter argument.
    /// </summary>
    public async Task<RunResult> RefreshCommChargeInfo()
    {
        RunResult runResult;
        string? result = null;
        try
        {
            var dataQueryResult = await FundamentalDataQueryCommChargeInfo();
            runResult = dataQueryResult.QueryResult;

            if (runResult.IsSuccess)
            {
                // No ordering is applied here, so CommChargeModelInfoList keeps the order the
                // query returned.
                var sortedItems = dataQueryResult.ResultData;
                CommChargeModelInfoList = sortedItems.ToList();
            }
            else
            {
                result = $"{dataQueryResult.ErrorLog}"
                + $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                LogUtil.AddLog(result, LogType.FATAL);
                runResult.ErrorLog = result;
            }

            return runResult;
        }
        catch (Exception ex)
        {
            result = ex.Message;
            LogUtil.AddLog(result, LogType.FATAL);
            return new(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = result };
        }
    }
    /// <summary>
    /// Rebuilds the meter-reader branch of the customer tree and the flat MeterManInfoList, passing
    /// divisionId and isSuyClosureExcept to the query unchanged. Problems found after a successful
    /// query (no division nodes, no rows, unmatched division IDs) are only recorded in ErrorLog and
    /// logged. The returned result still reports the query's success.
    /// </summary>
    public async Task<RunResult> RefreshMeterManInfo(int divisionId, bool isSuyClosureExcept = true)
    {
        RunResult runResult;
        string? runResultErrorLog = null;
        try
        {
            var dataQueryResult = await FundamentalDataQueryMeterManInfo(divisionId, isSuyClosureExcept);
            runResult = dataQueryResult.QueryResult;

            if (runResult.IsSuccess)
            {
                // The children of CustomerByMeterManNode are cast to division view models. A child
                // of any other type makes the cast throw during enumeration, which lands in the
                // catch block.
                var divisionByMeterManList = HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
                if (divisionByMeterManList.IsNullOrEmpty())
                {
                    runResultErrorLog = "검침원 사업소 노드 없음!";
                    // Jumps past the rebuild to the shared logging step at EndMethod, leaving both
                    // the tree and MeterManInfoList untouched.
                    goto EndMethod;
                }

                var resultItems = dataQueryResult.ResultData;

                //먼저 초기화 처리
                foreach (var each in divisionByMeterManList)
                {
                    // Clearing every division first means no stale meter reader survives a
                    // refresh, including when the query returns no rows or a division receives no
                    // group.
                    each.ChildrenNodeItems?.Clear();
                }

                if (resultItems.IsNullOrEmpty())
                {
                    runResultErrorLog = "검침원 없음";
                    // An empty result also empties the flat list, unlike the missing-node case
                    // above.
                    MeterManInfoList = Enumerable.Empty<MeterManInfoDtoViewModel>();
                    goto EndMethod;
                }

                // The flat list is ordered by display name across the whole result, independent of
                // the per-division grouping below.
                var sortedItems = resultItems.OrderBy(i => i.MeterManDisplayName);
                MeterManInfoList = sortedItems.ToList();

                //그룹핑 하여 사업소별로 추가
                var grouppedByDivisions = resultItems.GroupBy(i => i.DivisionId);
                foreach (var group in grouppedByDivisions)
                {
                    // If several division nodes share the same DivisionId, only the first one
                    // receives the group.
                    var eachDivision = divisionByMeterManList
                        .Where(i => i.Payload.DivisionId == group.Key)
                        .FirstOrDefault();
                    if (eachDivision != null)
                    {
                        var eachMeterManList = group.ToList()
                            .OrderBy(i => i.MeterManDisplayName)
                            .Select(i => new TreeViewItemByMeterManInfoViewModel(
                                            i, eachDivision, i.MeterManDisplayName));

                        if (eachMeterManList.IsNullOrEmpty() is false)
                        {
                            // DeferRefresh holds view updates until the using block ends, so
                            // adding many children triggers one refresh. Clearing SortDescriptions
                            // leaves the children in the display-name order built above rather
                            // than under a view-level sort.
                            using (eachDivision.ItemCollectionView.DeferRefresh())
                            {
                                eachDivision.ItemCollectionView.SortDescriptions.Clear();
                                eachDivision.ChildrenNodeItems.AddRange2(eachMeterManList);
                            }
                        }
                    }
                    else
                    {
                        // Each unmatched group adds one line, and the first line has no leading
                        // line break. For example, groups 5 and 7 without a node give
                        // "…DivisionId=5", a line break, then "…DivisionId=7". The rows of such a
                        // group are not placed anywhere.
                        if (string.IsNullOrWhiteSpace(runResultErrorLog))
                        {
                            runResultErrorLog = $"사업소ID 불일치 검침원 그룹 발생: DivisionId={group.Key}";
                        }
                        else
                        {
                            runResultErrorLog += $"\r\n사업소ID 불일치 검침원 그룹 발생: DivisionId={group.Key}";
                        }
                        continue;
                    }
                }

            // Reached both by falling through and by goto. It writes the accumulated messages to
            // the result and to the FATAL log only if any were recorded.
            EndMethod:
                if (string.IsNullOrWhiteSpace(runResultErrorLog) is false)
                {
                    runResult.ErrorLog = runResultErrorLog;
                    LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
                }
            }
            else
            {
                // The query itself failed, so nothing in the tree or in MeterManInfoList is
                // changed.
                runResultErrorLog = $"{dataQueryResult.ErrorLog}"
                + $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
                runResult.ErrorLog = runResultErrorLog;
            }

            return runResult;
        }
        catch (Exception ex)
        {
            runResultErrorLog = ex.Message;
            LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
            return new(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = runResultErrorLog };
        }
    }
    /// <summary>
    /// Rebuilds the block branch in two levels: 소블록 rows become children of division nodes, and
    /// 소소블록 rows become children of those blocks. No flat list is kept for blocks. As with meter
    /// readers, problems after the query go to ErrorLog without changing the success flag.
    /// </summary>
    public async Task<RunResult> RefreshBlockInfo(int divisionId)
    {
        RunResult runResult;
        string? runResultErrorLog = null;
        try
        {
            // Only this first query decides the returned result; the second query below can fail
            // without making the method fail.
            var dataQueryResult = await FundamentalDataQueryBlockInfo(divisionId, BlockType.소블록);
            runResult = dataQueryResult.QueryResult;

            if (runResult.IsSuccess)
            {
                var divisionByBlockList = HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
                if (divisionByBlockList.IsNullOrEmpty())
                {
                    runResultErrorLog = "블록 사업소 노드 없음!";
                    goto EndMethod;
                }

                var resultItems = dataQueryResult.ResultData;

                //먼저 초기화 처리
                foreach (var each in divisionByBlockList)
                {
                    each.ChildrenNodeItems?.Clear();
                }

                // With no 소블록 rows, the second query is not run and every division node in this
                // branch stays empty.
                if (resultItems.IsNullOrEmpty())
                {
                    runResultErrorLog = "블록 노드 없음";
                    goto EndMethod;
                }

                IEnumerable<BlockInfoDtoViewModel>? resultItemsBySSmallBlock = null;
                // A failed or empty second query still lets the division-level blocks be built;
                // those blocks then get no children.
                var dataQueryResultSSmallBlock = await FundamentalDataQueryBlockInfo(divisionId, BlockType.소소블록);
                if (dataQueryResultSSmallBlock.QueryResult.IsSuccess)
                {
                    resultItemsBySSmallBlock = dataQueryResultSSmallBlock.ResultData;
                    if (resultItemsBySSmallBlock.IsNullOrEmpty())
                    {
                        runResultErrorLog = "소소블록 노드 없음";
                    }
                }
                else
                {
                    // The failure text is logged here. Because it stays in runResultErrorLog, it
                    // is logged again at EndMethod together with any mismatch lines appended
                    // later.
                    var sSmallBlockQueryResult = dataQueryResultSSmallBlock.QueryResult;
                    runResultErrorLog = $"{dataQueryResultSSmallBlock.ErrorLog}"
                    + $"\r\n- {sSmallBlockQueryResult.ResultCode}({common_ErrorCode}: {sSmallBlockQueryResult.ResultErrorCodeDisplay})\r\n- {sSmallBlockQueryResult.Reason}";
                    LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
                }

                //그룹핑 하여 사업소별로 추가
                var grouppedByDivisions = resultItems.GroupBy(i => i.DivisionId);
                foreach (var group in grouppedByDivisions)
                {
                    var eachDivision = divisionByBlockList
                        .Where(i => i.Payload.DivisionId == group.Key)
                        .FirstOrDefault();
                    if (eachDivision != null)
                    {
                        //2025-11-06: group 추가 항목을 먼저 로컬에 생성해 두어 블록을 만들 때의 Dto에 연결이 batter
                        var eachBlockList = group.ToList()
                             .Select(i => new TreeViewItemByBlockInfoViewModel(
                                             i, eachDivision, i.BlockDisplayName, false, true))
                             .OrderBy(i => i.DisplayName).ToList();

                        // Children are attached to the instances held in eachBlockList. These are
                        // the same instances added to the division afterwards, so the two levels
                        // stay linked.
                        foreach (var eachBlock in eachBlockList)
                        {
                            //그룹이 있으면 항목 리프레시
                            if (eachBlock.ChildrenNodeItems != null)
                            {
                                eachBlock.ChildrenNodeItems.Clear();
                                if (resultItemsBySSmallBlock.IsNullOrEmpty() is false)
                                {
                                    // A sub-block belongs to a block only when both DivisionId and
                                    // Block1Code match. A sub-block whose Block1Code matches no
                                    // block in its division is never placed.
                                    var eachSSmallBlockList = resultItemsBySSmallBlock
                                            .Where(i => i.DivisionId == group.Key)
                                            .Where(i => i.Block1Code == eachBlock.Payload.Block1Code)
                                            .Select(i => new TreeViewItemByBlockInfoViewModel(
                                                            i, eachBlock, i.BlockDisplayName, false, true))
                                            .OrderBy(i => i.DisplayName).ToList();

                                    // Uses the same deferred insert without a view sort as the
                                    // division level, keeping the DisplayName order.
                                    using (eachBlock.ItemCollectionView.DeferRefresh())
                                    {
                                        eachBlock.ItemCollectionView.SortDescriptions.Clear();
                                        eachBlock.ChildrenNodeItems.AddRange2(eachSSmallBlockList);
                                    }
                                }
                            }
                        }

                        // Blocks are added only after their sub-blocks are filled, ordered by
                        // DisplayName.
                        using (eachDivision.ItemCollectionView.DeferRefresh())
                        {
                            eachDivision.ItemCollectionView.SortDescriptions.Clear();
                            eachDivision.ChildrenNodeItems.AddRange2(eachBlockList);
                        }
                    }
                    else
                    {
                        // Unmatched division groups are reported as in RefreshMeterManInfo. If a
                        // 소소블록 message is already recorded, even the first mismatch line is
                        // appended after a line break.
                        if (string.IsNullOrWhiteSpace(runResultErrorLog))
                        {
                            runResultErrorLog = $"사업소ID 불일치 블록 그룹 발생: DivisionId={group.Key}";
                        }
                        else
                        {
                            runResultErrorLog += $"\r\n사업소ID 불일치 블록 그룹 발생: DivisionId={group.Key}";
                        }
                        continue;
                    }
                }

            // Collects every message from the missing-node, empty-row, second-query and mismatch
            // cases into ErrorLog and the log.
            EndMethod:
                if (string.IsNullOrWhiteSpace(runResultErrorLog) is false)
                {
                    runResult.ErrorLog = runResultErrorLog;
                    LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
                }
            }
            else
            {
                runResultErrorLog = $"{dataQueryResult.ErrorLog}"
                + $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
                runResult.ErrorLog = runResultErrorLog;
            }

            return runResult;
        }
        catch (Exception ex)
        {
            runResultErrorLog = ex.Message;
            LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
            return new(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = runResultErrorLog };
        }
    }
    /// <summary>
    /// Rebuilds the 시군구 branch of the tree for the division: rows are grouped by DivisionId and
    /// added under matching division nodes, ordered by Name. Only the tree changes; no flat list is
    /// kept.
    /// </summary>
    public async Task<RunResult> RefreshSiGunGuCode(int divisionId)
    {
        RunResult runResult;
        string? runResultErrorLog = null;
        try
        {
            var dataQueryResultSiGunGuCode = await FundamentalDataQuerySiGunGuCode(divisionId);
            runResult = dataQueryResultSiGunGuCode.QueryResult;

            if (runResult.IsSuccess)
            {
                // A missing or empty set of division nodes skips the rebuild entirely and is
                // reported at EndMethod.
                var divisionBySiGunGuList = HierarchicalCustomerInfoVM.CustomerBySiGunGuNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
                if (divisionBySiGunGuList.IsNullOrEmpty())
                {
                    runResultErrorLog = "시군구 사업소 노드 없음!";
                    goto EndMethod;
                }

                var resultItemsSiGunGuCode = dataQueryResultSiGunGuCode.ResultData;

                //먼저 초기화 처리
                foreach (var each in divisionBySiGunGuList)
                {
                    // Clearing before the empty check means an empty result leaves every division
                    // in this branch without children.
                    each.ChildrenNodeItems?.Clear();
                }

                if (resultItemsSiGunGuCode.IsNullOrEmpty())
                {
                    runResultErrorLog = "시군구 정보 없음";
                    goto EndMethod;
                }

                //그룹핑 하여 사업소별로 추가
                var groupedByDivisions = resultItemsSiGunGuCode.GroupBy(i => i.DivisionId);
                foreach (var group in groupedByDivisions)
                {
                    var eachDivision = divisionBySiGunGuList
                        .Where(i => i.Payload.DivisionId == group.Key)
                        .FirstOrDefault();
                    if (eachDivision != null)
                    {
                        // Rows are ordered by Name before the nodes are created. After
                        // SortDescriptions is cleared below, the view keeps that order.
                        var eachSiGunGuList = group.ToList()
                        .OrderBy(i => i.Name)
                        .Select(i => new TreeViewItemBySiGunGuInfoViewModel(
                                        i, eachDivision, i.Name, false, true));

                        using (eachDivision.ItemCollectionView.DeferRefresh())
                        {
                            eachDivision.ItemCollectionView.SortDescriptions.Clear();
                            eachDivision.ChildrenNodeItems.AddRange2(eachSiGunGuList);
                        }

                    }
                    else
                    {
                        // Unmatched divisions are reported the same way as in the other tree
                        // methods, one line per group.
                        if (string.IsNullOrWhiteSpace(runResultErrorLog))
                        {
                            runResultErrorLog = $"사업소ID 불일치 시군구 그룹 발생: DivisionId={group.Key}";
                        }
                        else
                        {
                            runResultErrorLog += $"\r\n사업소ID 불일치 시군구 그룹 발생: DivisionId={group.Key}";
                        }
                        continue;
                    }
                }

            // Logs and stores the collected messages only when at least one was recorded.
            EndMethod:
                if (string.IsNullOrWhiteSpace(runResultErrorLog) is false)
                {
                    runResult.ErrorLog = runResultErrorLog;
                    LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
                }
            }
            else
            {
                // The query failed, so the tree is left as it was and only the error text is
                // returned and logged.
                runResultErrorLog = $"{dataQueryResultSiGunGuCode.ErrorLog}"
                + $"\r\n- {runResult.ResultCode}({common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
                runResult.ErrorLog = runResultErrorLog;
            }

            return runResult;
        }
        catch (Exception ex)
        {
            runResultErrorLog = ex.Message;
            LogUtil.AddLog(runResultErrorLog, LogType.FATAL);
            return new(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = runResultErrorLog };
        }
    }
}
