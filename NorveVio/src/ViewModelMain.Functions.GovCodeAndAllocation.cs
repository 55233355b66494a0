#region USING

//***** SYSTEM *****
using System;
using System.Linq;
using System.Text.Encodings;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using System.Transactions;
using System.Windows;

//***** LOCAL *****
using LanvoRix;
using EldaVio;
using FensaTia;
using PellaRen;
using JalbeNex;

using MelvaNex;
using FenteTro;
using ObvoTo;
using BelraRia;
using FensaTia.Localization;

#endregion // USING


namespace NorveVio
{
    public sealed partial class ViewModelMain
    {

        #region FUNCTIONS

        /// <summary>
        /// Rebuilds the district levels under each division node of both the admin and legal
        /// district trees from a fresh query, and returns the query's RunResult with any collected
        /// ErrorLog attached. The three arguments go unchanged to FundamentalDataQueryLogGovCode.
        /// Any exception is caught and turned into a failed RunResult, so callers never see it
        /// thrown.
        /// </summary>
        public async Task<RunResult> RefreshLogGovCode(int divisionId, string upLocGovCode = "", LocGovType locGovType = LocGovType.전체)
        {
            // runResult is taken from the query; errorLog gathers messages from the tree build and
            // is written to the result only when it is non-blank.
            RunResult? runResult = null;
            string? errorLog = null;

            try
            {

                var dataQuery01 = await FundamentalDataQueryLogGovCode(divisionId, upLocGovCode, locGovType);
                runResult = dataQuery01.QueryResult;

                // The trees are touched only when the query succeeds; on failure the existing
                // nodes are left as they were.
                if (runResult.IsSuccess)
                {

                    // Cast is lazy, so each later enumeration reads the current ChildrenNodeItems.
                    // A child of another type throws InvalidCastException, which the catch below
                    // turns into a failed result.
                    var districtNodesByAdmin  = this.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();

                    var districtNodesByLegal  = this.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();



                    // One message is chosen by which of the two trees has no division nodes. In
                    // each of these three cases no tree is cleared or rebuilt.
                    if (districtNodesByAdmin.IsNullOrEmpty() && districtNodesByLegal.IsNullOrEmpty())
                    {
                        errorLog = "행정구역(법정동/행정동) 사업소 노드 없음!";
                    }
                    else if (districtNodesByAdmin.IsNullOrEmpty())
                    {
                        errorLog = "행정구역(행정동) 사업소 노드 없음!";
                    }
                    else if (districtNodesByLegal.IsNullOrEmpty())
                    {
                        errorLog = "행정구역(법정동) 사업소 노드 없음!";
                    }
                    else
                    {
                        var logGovCodes = dataQuery01.ResultData;

                        // Every division's children are cleared before matching, so a division
                        // with no group in the result ends up empty rather than keeping stale
                        // districts.
                        foreach(var eachDivisionAsAdmin in districtNodesByAdmin)
                        {
                            eachDivisionAsAdmin.ChildrenNodeItems?.Clear();
                        }

                        foreach (var eachDivisionAsLegal in districtNodesByLegal)
                        {
                            eachDivisionAsLegal.ChildrenNodeItems?.Clear();
                        }



                        // With an empty result both trees stay cleared, and the message is
                        // recorded while runResult still reports success.
                        if (logGovCodes.IsNullOrEmpty())
                        {
                            errorLog = "행정구역 노드 없음";
                        }
                        else
                        {



                            // Grouping by DivisionId lets each group be matched to one division
                            // node per tree. For example, codes for divisions 1 and 2 give two
                            // groups, and each group is looked up in both trees.
                            var logGovCodesByDivision = logGovCodes.GroupBy(i => i.DivisionId);

                            foreach (var g in logGovCodesByDivision)
                            {
                                {

                                    // FirstOrDefault takes the first node with this DivisionId, so
                                    // if two nodes share an id, only the first receives districts.
                                    var eachDivisionAsAdmin  = districtNodesByAdmin.Where(i => i.Payload.DivisionId == g.Key).FirstOrDefault();

                                    if (eachDivisionAsAdmin != null)
                                    {

                                        // The first level under a division holds the group's 시군구코드
                                        // records, sorted by LocGovName.
                                        var distrListByAdmin = g
                                            .Where(i => i.LocGovType == LocGovType.시군구코드)
                                            .OrderBy(i => i.LocGovName)
                                            .ToList();

                                        if (!distrListByAdmin.IsNullOrEmpty())
                                        {

                                            var distrNodesByAdmin = distrListByAdmin.Select(i => new TreeViewItemByDistrictInfoViewModel(i, eachDivisionAsAdmin, i.LocGovName));

                                            // DeferRefresh holds back the view's refresh until the
                                            // using block ends, so the batch causes one refresh.
                                            // Clearing SortDescriptions keeps the view in the
                                            // LocGovName order produced by OrderBy.
                                            using (var disp = eachDivisionAsAdmin.ItemCollectionView.DeferRefresh())
                                            {
                                                eachDivisionAsAdmin.ItemCollectionView.SortDescriptions?.Clear();
                                                eachDivisionAsAdmin.ChildrenNodeItems.AddRange2(distrNodesByAdmin);
                                            }


                                            // Walks the district nodes just added, each of which
                                            // becomes the parent of its own second-level nodes.
                                            foreach (var distr in eachDivisionAsAdmin.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>())
                                            {
                                                // A district whose ChildrenNodeItems is null gets no
                                                // second-level nodes.
                                                if (distr.ChildrenNodeItems != null)
                                                {
                                                    distr.ChildrenNodeItems.Clear();

                                                    // A second-level record is placed only when its
                                                    // UpLocGovCode equals this district's LocGovCode.
                                                    // For example, a district with LocGovCode "A"
                                                    // receives the 행정동코드 records whose UpLocGovCode is
                                                    // "A". A record whose parent code matches no
                                                    // district in the group is not shown.
                                                    var umd = g
                                                        .Where(i => i.LocGovType == LocGovType.행정동코드 && i.UpLocGovCode == distr.Payload.LocGovCode)
                                                        .OrderBy(i => i.LocGovName)
                                                        .ToList();

                                                    if (!umd.IsNullOrEmpty())
                                                    {

                                                        var umdNodes  = umd.Select(i => new TreeViewItemByDistrictInfoViewModel(i, distr, i.LocGovName));

                                                        using (var disp = distr.ItemCollectionView.DeferRefresh())
                                                        {
                                                            distr.ItemCollectionView.SortDescriptions?.Clear();
                                                            distr.ChildrenNodeItems.AddRange2(umdNodes);
                                                        }
                                                    }

                                                }

                                            }


                                        }

                                    }
                                    else
                                    {

                                        // The first message starts errorLog and later ones are
                                        // appended on new lines, so one refresh reports every
                                        // unmatched DivisionId. Processing then goes on to the
                                        // legal tree and the remaining groups.
                                        if (string.IsNullOrWhiteSpace(errorLog))
                                        {
                                            errorLog = $"사업소ID 불일치 행정동 그룹 발생: DivisionId={g.Key}";
                                        }
                                        else
                                        {
                                            errorLog += $"\r\n사업소ID 불일치 행정동 그룹 발생: DivisionId={g.Key}";
                                        }

                                    }



                                    // The legal tree is built independently, so a group with no
                                    // match in the admin tree can still fill the legal tree.
                                    var eachDivisionAsLegal  = districtNodesByLegal.Where(i => i.Payload.DivisionId == g.Key).FirstOrDefault();

                                    if (eachDivisionAsLegal != null)
                                    {
                                        // The legal tree's first level also uses 시군구코드 records;
                                        // only the second level differs.
                                        var nmd = g
                                            .Where(i => i.LocGovType == LocGovType.시군구코드)
                                            .OrderBy(i => i.LocGovName)
                                            .ToList();

                                        if (!nmd.IsNullOrEmpty())
                                        {

                                            var nmdNodes = nmd.Select(i => new TreeViewItemByDistrictInfoViewModel(i, eachDivisionAsLegal, i.LocGovName));

                                            using (var disp = eachDivisionAsLegal.ItemCollectionView.DeferRefresh())
                                            {
                                                eachDivisionAsLegal.ItemCollectionView.SortDescriptions?.Clear();
                                                eachDivisionAsLegal.ChildrenNodeItems.AddRange2(nmdNodes);
                                            }


                                            foreach (var distr in eachDivisionAsLegal.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>())
                                            {
                                                if (distr.ChildrenNodeItems != null)
                                                {
                                                    distr.ChildrenNodeItems.Clear();

                                                    // Same parent-code matching as the admin tree, but
                                                    // with 법정동코드 records.
                                                    var dmd = g
                                                        .Where(i => i.LocGovType == LocGovType.법정동코드 && i.UpLocGovCode == distr.Payload.LocGovCode)
                                                        .OrderBy(i => i.LocGovName)
                                                        .ToList();

                                                    if (!dmd.IsNullOrEmpty())
                                                    {

                                                        var dmdNodes = dmd.Select(i => new TreeViewItemByDistrictInfoViewModel(i, distr, i.LocGovName));

                                                        using (var disp = distr.ItemCollectionView.DeferRefresh())
                                                        {
                                                            distr.ItemCollectionView.SortDescriptions?.Clear();
                                                            distr.ChildrenNodeItems.AddRange2(dmdNodes);
                                                        }
                                                    }

                                                }

                                            }


                                        }

                                    }
                                    else
                                    {

                                        // Unmatched legal-tree groups add to the same accumulated
                                        // errorLog.
                                        if (string.IsNullOrWhiteSpace(errorLog))
                                        {
                                            errorLog = $"사업소ID 불일치 법정동 그룹 발생: DivisionId={g.Key}";
                                        }
                                        else
                                        {
                                            errorLog += $"\r\n사업소ID 불일치 법정동 그룹 발생: DivisionId={g.Key}";
                                        }

                                    }
                                }

                            }

                        }
                    }

                    // Tree-build messages are attached and logged, but IsSuccess keeps the query's
                    // value, so a caller has to check ErrorLog to see partial problems.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        runResult.ErrorLog = errorLog;
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                    }

                }
                else
                {
                    // The failure text joins the query's own ErrorLog, the result code with the
                    // localized error-code label and its display text, and the reason, each on its
                    // own line.
                    errorLog = $"{dataQuery01.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    runResult.ErrorLog = errorLog;
                }



                // Returns the query's own RunResult object, carrying any ErrorLog set above.
                return runResult;



            }
            catch (Exception ex)
            {
                // Only the message goes to ErrorLog and the log, while Reason also carries the
                // exception type.
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.ERROR);
                return new RunResult()
                {
                    IsSuccess = false,
                    Reason = $"{ex.GetType()}\r\n{ex.Message}",
                    ErrorLog = errorLog,
                };
            }

        }


        /// <summary>
        /// Reloads ProjectCompanyInfoList from the allocation query and returns that query's
        /// RunResult. Errors are handled the same way as in RefreshLogGovCode: exceptions become a
        /// failed result and messages are logged.
        /// </summary>
        public async Task<RunResult> RefreshProjectCompanyAllocationInfo()
        {

            RunResult? runResult = null;
            string? errorLog = null;

            try
            {

                // The query result supplies both the RunResult returned below and the data
                // assigned to the list.
                var dataQuery01 = await FundamentalDataQueryProjectCompanyAllocationInfo();
                runResult = dataQuery01.QueryResult;

                if (runResult.IsSuccess)
                {

                    var projectCompanyInfo  = dataQuery01.ResultData;

                    // A null or empty result sets the list to an empty sequence rather than null,
                    // so consumers can still enumerate it. A message is recorded while IsSuccess
                    // stays as the query set it.
                    if (projectCompanyInfo.IsNullOrEmpty())
                    {
                        errorLog = "사업/업체 매핑 정보 없음";

                        ProjectCompanyInfoList = Enumerable.Empty<ProjectCompanyInfoDtoViewModel>();

                    }
                    else
                    {
                        // Orders the list by ContractDate so the newest contracts come first.
                        projectCompanyInfo = projectCompanyInfo.OrderByDescending(i => i.ContractDate);

                        ProjectCompanyInfoList = projectCompanyInfo;

                    }

                    // The message is attached to the result and logged, while the outcome keeps
                    // the query's IsSuccess value.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        runResult.ErrorLog = errorLog;
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                    }

                }
                else
                {
                    // Same failure text layout as in RefreshLogGovCode. ProjectCompanyInfoList is
                    // not changed on this path.
                    errorLog = $"{dataQuery01.ErrorLog}\r\n- {runResult.ResultCode}({Res.common_ErrorCode}: {runResult.ResultErrorCodeDisplay})\r\n- {runResult.Reason}";
                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    runResult.ErrorLog = errorLog;
                }



                return runResult;



            }
            catch (Exception ex)
            {
                // The exception message goes to the log and ErrorLog, and Reason also names the
                // exception type.
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.ERROR);
                return new RunResult()
                {
                    IsSuccess = false,
                    Reason = $"{ex.GetType()}\r\n{ex.Message}",
                    ErrorLog = errorLog,
                };
            }
        }


        #endregion // FUNCTIONS

    }
}
