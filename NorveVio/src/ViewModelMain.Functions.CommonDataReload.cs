/*
 * Reloads the shared reference data that the main view model keeps, and builds the column-chooser
 * list for a data grid. CommonBaseDataReload runs RefreshCommonData and then RefreshQueryFilter,
 * in that order. RefreshCommonData awaits a fixed chain of refresh calls one after another. A
 * failing step does not stop the chain: its ErrorLog is added to one combined message.
 * RefreshDivisionInfo and RefreshMeterUnitModelInfo follow one pattern: run a query, rebuild the
 * shared tree nodes or model list on success, and on failure attach a composed error text to the
 * query result.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using BelraRia;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using AlraVio;
using DorleZo;
using NorveVio.Views;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Spreadsheet;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows;
using System.Windows.Annotations;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Interop;
using Grid = System.Windows.Controls.Grid;
using Window = System.Windows.Window;
using FensaTia.Localization;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region MEMBERS


        /// <summary>
        /// DataGrid ColumnFilter ListViewModel 생성
        /// </summary>
        /// <param name="filterTarget"></param>
        /// <returns></returns>
        public ItemsControlViewModel<object, DataColumnItem> CreateDataGridColumnFilterListViewModel(DataGridColumnFilterTarget filterTarget)
        {
            ItemsControlViewModel<object, DataColumnItem>? listVM = null;
            try
            {
                listVM = new ItemsControlViewModel<object, DataColumnItem>(null);
                // The list view model is owned by this main view model. Each entry shows its
                // ColumnName as its label and is grouped by its ColumnGroup.
                listVM = new ItemsControlViewModel<object, DataColumnItem>(this)
                {
                    GetItemDisplayNameDelegate = (item) =>
                    {
                        return item.ColumnName;
                    },
                    GetItemCategoryDelegate = (item) =>
                    {
                        return item.ColumnGroup;
                    },
                };
                // The filter returns false only when IsFixedSelected equals true. Every other
                // column passes the filter.
                listVM.Filter = (item) =>
                {
                    if (item.IsFixedSelected == true) return false;
                    return true;
                };
                // Initialization runs after the delegates and the filter are set and before any
                // data is loaded.
                listVM.InitiaizeVM();
                listVM.ItemCheckedChanged += (sender, e) =>
                {
                };


                // The `is var` pattern always matches, so it only binds the saved list for the
                // target. A null or empty list skips loading and returns a list view model with no
                // items. If the lookup itself throws, the catch below returns an empty list view
                // model.
                if (AppConfig.DataGridColumnFilteListDict[filterTarget] is var datalist && datalist.IsNullOrEmpty() == false)
                {
                    listVM.LoadData(datalist);
                    // Each loaded item is checked against every saved entry with the same
                    // ColumnType, which costs items × entries comparisons (3 items and 3 entries
                    // give 9). If two saved entries share a ColumnType, the later one decides the
                    // selection.
                    foreach (var toBeChangedItem in listVM.Items)
                    {
                        foreach (var item in datalist)
                        {
                            if (item.ColumnType == toBeChangedItem.Payload.ColumnType)
                            {
                                // A chained assignment: the saved IsSelected is written to the
                                // list item first, and that value is then copied to the item's
                                // payload, so the two flags agree.
                                toBeChangedItem.Payload.IsSelected = toBeChangedItem.IsSelected = item.IsSelected;
                            }
                        }
                    }
                }
                else
                {
                    LogUtil.AddLog("DataGridColumnFilterList is NULL or EMPTY");
                }



                return listVM;
            }
            catch (Exception ex)
            {
                // The log gets the exception type, message and stack trace.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // The fallback view model has no owner and no display, category or filter
                // delegates, so callers get an empty list instead of an exception.
                return new ItemsControlViewModel<object, DataColumnItem>(null);
            }
        }

        /// <summary>
        /// 공통기초데이터 재로드
        /// </summary>
        /// <param name="queryDataType"></param>
        private async Task<RunResult> CommonBaseDataReload(CommonBaseDataType queryDataType = CommonBaseDataType.ALL)
        {
            RunResult result = new RunResult(true);
            try
            {
                // If AppConfig is null, userInfo is null. RefreshCommonData accepts that and later
                // falls back to -1 for the interest-group user id.
                UserItemInfo? userInfo = AppConfig?.UserInfo;

                // The thread id and IsBackground flag are logged to show which thread ran the
                // reload.
                LogUtil.AddLog($"CommonBaseDataReload: queryDataType={queryDataType} / UserInfo: {userInfo} / CustomerInfoVM: {CustomerInfoVM?.CustomerSite} / (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                // Common data is refreshed before the query filter, and both use the same
                // CustomerInfoVM. Neither awaited result is checked, so this method returns its
                // initial success result unless one of the calls throws.
                await this.RefreshCommonData(QueryDivisionId, userInfo, CustomerInfoVM);

                await RefreshQueryFilter(CustomerInfoVM);

                return result;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
                // The returned failure holds the exception type and message. The stack trace goes
                // only to the log.
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// AAA 공통기초데이터 로드
        /// </summary>
        /// <param name="divisionId"></param>
        /// <param name="userInfo"></param>
        /// <param name="customerInfo"></param>
        /// <returns></returns>
        public async Task<RunResult> RefreshCommonData(int divisionId, UserItemInfo? userInfo, CustomerInfoViewModel? customerInfo)
        {
            // The result stays at success unless an exception escapes. Step failures only fill its
            // ErrorLog.
            RunResult result = new RunResult(true);
            // Holds the failure text of every failed step, joined by CRLF in call order.
            string? msgErrorLog = null;

            try
            {
                LogUtil.AddLog($"RefreshCommonData: divisionId={divisionId} / UserInfo: {userInfo} / CustomerInfoVM: {customerInfo} " +
                    $"/ (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");

                //계량기 모델
                {
                    // Each braced block below awaits one refresh and, if it fails, appends that
                    // step's ErrorLog. The first failure sets the text and later ones add "\r\n"
                    // plus their own, so failures "A" then "B" give "A\r\nB". If an earlier log is
                    // null or whitespace, the next failure replaces it instead of appending.
                    var refreshResult = await this.RefreshMeterUnitModelInfo();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //계량기구경
                {
                    // Meter calibers are requested for the 전체 value of MeterGuBigType.
                    var refreshResult = await this.RefreshMeterCaliberInfo(MeterGuBigType.전체);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //통신부구경
                {
                    var refreshResult = await this.RefreshCommChargeInfo();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //AMI 계기관리자
                {
                    // The meter-manager refresh gets the division id and a true flag.
                    var refreshResult = await this.RefreshMeterManInfo(divisionId, true);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //블럭
                {
                    // Blocks, si-gun-gu codes and legal-dong codes are each loaded for the given
                    // division id.
                    var refreshResult = await this.RefreshBlockInfo(divisionId);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //시군구코드
                {
                    var refreshResult = await this.RefreshSiGunGuCode(divisionId);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //법정동코드
                {
                    var refreshResult = await this.RefreshLogGovCode(divisionId);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //프로젝트공사사
                {
                    // Project/company allocation is refreshed before projects and companies.
                    var refreshResult = await this.RefreshProjectCompanyAllocationInfo();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //프로젝트
                {
                    // Projects are requested for ProjectType.전체.
                    var refreshResult = await this.RefreshProjectInfo(ProjectType.전체);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //사
                {
                    // A collection expression passes five DeviceType values to the company
                    // refresh.
                    var refreshResult = await this.RefreshCompanyInfo([DeviceType.계량기, DeviceType.계량기_단말기, DeviceType.미지정, DeviceType.단말기, DeviceType.운영SW]);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //사 By Type
                {
                    var refreshResult = await this.RefreshCompanyByTypeInfo();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }
                //사용자 목록 by All
                {
                    // The full user list is loaded with argument 0, and after it the list for this
                    // division.
                    var refreshResult = await this.RefreshUserListAll(0);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }
                //사용자 목록
                {
                    var refreshResult = await this.RefreshUserListByDivision(divisionId);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //RemoteUnit Company List
                {
                    // Remote-unit and meter-unit company user lists are refreshed in turn.
                    var refreshResult = await this.RefreshUserListByRemoteUnitCompany();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //MeterUnit Company List
                {
                    var refreshResult = await this.RefreshUserListByMeterUnitCompany();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //공통코드 전체
                {
                    // Common codes are requested with CommonIndex.ALL, an empty string and
                    // CommonCodeInnerType.ALL.
                    var refreshResult = await this.RefreshCommonCode(CommonIndex.ALL, "", CommonCodeInnerType.ALL);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //관심그룹
                {
                    // With no user info, -1 is passed as the user sequence id.
                    var refreshResult = await this.RefreshInterestGroup(userInfo?.UserSeqId ?? -1);
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //기기정보
                {
                    // Device info is refreshed, then the drawing layers, then their layer
                    // attributes.
                    var refreshResult = await this.RefreshDeviceInfo();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //만관리도면 - Layer
                {
                    var refreshResult = await this.RefreshLayerInfo();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                //만관리도면 - Layer_att
                {
                    var refreshResult = await this.RefreshLayerAttInfo();
                    if (refreshResult.IsSuccess == false)
                    {
                        if (string.IsNullOrWhiteSpace(msgErrorLog))
                        {
                            msgErrorLog = refreshResult.ErrorLog!;
                        }
                        else
                        {
                            msgErrorLog += $"\r\n{refreshResult.ErrorLog!}";
                        }
                    }
                }

                // The combined text is logged once and put on the result. The result still reports
                // success, so callers must read ErrorLog to find partial failures.
                if (string.IsNullOrWhiteSpace(msgErrorLog) == false)
                {
                    result.ErrorLog = msgErrorLog;
                    LogUtil.AddLog(msgErrorLog);
                }

                return result;
            }
            catch (Exception ex)
            {
                // An exception stops the remaining steps. Its message is appended to the failures
                // collected so far.
                if (string.IsNullOrWhiteSpace(msgErrorLog))
                {
                    msgErrorLog = ex.Message;
                }
                else
                {
                    msgErrorLog += $"\r\n{ex.Message}";
                }
                LogUtil.AddLog(msgErrorLog);
                // The result message holds the exception type and message, and ErrorLog holds
                // every failure text gathered up to the exception.
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                {
                    ErrorLog = msgErrorLog
                };
            }
        }

        /// <summary>
        /// 사업소계통정보
        /// </summary>
        /// <param name="targetCode"></param>
        /// <returns></returns>
        public async Task<RunResult> RefreshDivisionInfo(string targetCode)
        {
            RunResult? queryResult = null;
            string? msgErrorLog = null;
            try
            {
                // The division query returns a query status, the division rows and its own error
                // log.
                var dbgResult = await this.FundamentalDataQueryDivisionInfo(targetCode, false);
                queryResult = dbgResult.QueryResult;
                if (queryResult.IsSuccess)
                {
                    var enumList = dbgResult.ResultData;
                    // An empty division list returns a failed result before any tree node is
                    // cleared, so the existing children stay in place.
                    if (enumList.IsNullOrEmpty())
                    {
                        msgErrorLog = $"사업소 노드 없음!";
                        return new RunResult(false, $"{Res.common_DivisionInfoQuery} {Res.common_Success}:{msgErrorLog}")
                        {
                            ErrorLog = msgErrorLog
                        };
                    }

                    // A customer-side user without ALL authority keeps only rows whose DivisionId
                    // equals their own DivisionID. The Where stays lazy, so each Select below runs
                    // the filter again.
                    if (this.AppConfig.AuthorityTarget == AuthorityTarget.고객사)
                    {
                        if (this.AppConfig.AuthorityType != LanvoRix.AuthorityType.ALL)
                        {
                            enumList = enumList.Where(i => i.DivisionId == this.AppConfig.UserInfo.DivisionID);
                        }
                    }

                    //계통_관리자별
                    var enumList2 = enumList.Select(i => new TreeViewItemByDivisionInfoViewModel(i, this.HierarchicalCustomerInfoVM.CustomerByMeterManNode, i.DivisionName)).ToList();
                    // Each of the six grouping nodes is rebuilt the same way. New division items
                    // are made with that node as parent and DivisionName as label, the node's
                    // children are cleared, and the new items are added. Each node gets its own
                    // item instances because every item is built with its own parent.
                    this.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.Clear();
                    // If the authority filter leaves no rows, the node stays cleared and empty.
                    // For example, three divisions with one matching DivisionID give each node one
                    // child.
                    if (!enumList2.IsNullOrEmpty())
                    {
                        this.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.AddRange(enumList2);
                    }

                    // This block fills the block grouping node.
                    enumList2 = enumList.Select(i => new TreeViewItemByDivisionInfoViewModel(i, this.HierarchicalCustomerInfoVM.CustomerByBlockNode, i.DivisionName)).ToList();
                    this.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.Clear();
                    if (!enumList2.IsNullOrEmpty())
                    {
                        this.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.AddRange(enumList2);
                    }

                    //행정구별
                    enumList2 = enumList.Select(i => new TreeViewItemByDivisionInfoViewModel(i, this.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode, i.DivisionName)).ToList();
                    this.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.Clear();
                    if (!enumList2.IsNullOrEmpty())
                    {
                        this.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.AddRange(enumList2);
                    }

                    //법정구별
                    enumList2 = enumList.Select(i => new TreeViewItemByDivisionInfoViewModel(i, this.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode, i.DivisionName)).ToList();
                    this.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.Clear();
                    if (!enumList2.IsNullOrEmpty())
                    {
                        this.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.AddRange(enumList2);
                    }

                    //사용자별
                    enumList2 = enumList.Select(i => new TreeViewItemByDivisionInfoViewModel(i, this.HierarchicalCustomerInfoVM.CustomerByUserNode, i.DivisionName)).ToList();
                    this.HierarchicalCustomerInfoVM.CustomerByUserNode.ChildrenNodeItems.Clear();
                    if (!enumList2.IsNullOrEmpty())
                    {
                        this.HierarchicalCustomerInfoVM.CustomerByUserNode.ChildrenNodeItems.AddRange(enumList2);
                    }

                    //시군구별
                    enumList2 = enumList.Select(i => new TreeViewItemByDivisionInfoViewModel(i, this.HierarchicalCustomerInfoVM.CustomerBySiGunGuNode, i.DivisionName)).ToList();
                    this.HierarchicalCustomerInfoVM.CustomerBySiGunGuNode.ChildrenNodeItems.Clear();
                    if (!enumList2.IsNullOrEmpty())
                    {
                        this.HierarchicalCustomerInfoVM.CustomerBySiGunGuNode.ChildrenNodeItems.AddRange(enumList2);
                    }
                }
                else
                {
                    // The failure text puts the query's own log first, then "- code(label: display
                    // code)", then "- reason", each on its own line. It is logged and written back
                    // to the returned query result, and the tree nodes are left unchanged.
                    msgErrorLog = $"{dbgResult.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                    LogUtil.AddLog(msgErrorLog);
                    queryResult.ErrorLog = msgErrorLog;
                }

                // The query result is returned as is, so a success here carries the query's own
                // status.
                return queryResult;
            }
            catch (Exception ex)
            {
                msgErrorLog = ex.Message;
                LogUtil.AddLog(msgErrorLog);
                // The result message holds the exception type and message, and ErrorLog holds only
                // the message.
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                {
                    ErrorLog = msgErrorLog
                };
            }
        }

        /// <summary>
        /// AAA 계량기 모델정보 업데이트
        /// </summary>
        /// <returns></returns>
        public async Task<RunResult> RefreshMeterUnitModelInfo()
        {
            RunResult? queryResult = null;
            string? msgErrorLog = null;
            try
            {
                // The meter model query is run with a false flag.
                var dbgResult = await this.FundamentalDataQueryMeterUnitModelInfo(false);

                queryResult = dbgResult.QueryResult;
                if (queryResult.IsSuccess)
                {
                    // Models are sorted by ModelName in ascending order. If ResultData is null,
                    // the LINQ call throws and the catch returns a failure.
                    var enumList = dbgResult.ResultData.OrderBy(i => i.ModelName);

                    // ToList runs the sort and replaces the whole MeterUnitModelInfoList at once,
                    // instead of editing the old list.
                    MeterUnitModelInfoList = enumList.ToList();
                }
                else
                {
                    // The failure text has the same format as the division query's, and the old
                    // model list is kept.
                    msgErrorLog = $"{dbgResult.ErrorLog}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                    LogUtil.AddLog(msgErrorLog);
                    queryResult.ErrorLog = msgErrorLog;
                }

                return queryResult;
            }
            catch (Exception ex)
            {
                // An exception becomes a failed result whose ErrorLog holds only the exception
                // message.
                msgErrorLog = ex.Message;
                LogUtil.AddLog(msgErrorLog);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                {
                    ErrorLog = msgErrorLog
                };
            }
        }

        #endregion
    }
}
