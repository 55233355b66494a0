/*
 * Loads the company list for the given device types and uses it to refresh the company data held
 * in the main view model's customer tree. Companies are de-duplicated by CompanyId, sorted by name
 * and split into two manufacturer lists by DeviceType; DeviceType.계량기_단말기 entries go into both.
 * Project-company nodes in three tree branches have their payloads refreshed from the matching
 * manufacturer, and ids with no match are collected into one log text. The CommType and
 * ProtocolType nodes are then rebuilt from the remote-unit list, narrowed for company-role users
 * to their own project companies. Every outcome, including a thrown exception, comes back as a
 * RunResult.
 */
using LanvoRix;

using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;

using ObvoTo;

using DorleZo;

using FenteTro;

using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

using static FensaTia.Localization.Res;


namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        public async Task<RunResult> RefreshCompanyInfo(IEnumerable<DeviceType> deviceTypeList)
        {
            // Replaced by the query's own result object, so ErrorLog set below goes onto the
            // instance the query returned.
            RunResult   result      = null;
            // Collects messages one per line; it is copied onto the result and logged only if it
            // ends up non-blank.
            string      errorLog    = null;
            try
            {
                #region 전체 회사 목록 갱신,  각 장치별 제조사(제조사여부로 구분) 구하기

                #region 전체회사 목록 구하고 각 장치별 제조사(제조사여부로 구분) 구하기

                // The returned object carries QueryResult, ResultData and ErrorLog; only ErrorLog
                // is used on the failure path.
                var companyListRet = await FundamentalDataQueryCompanyInfo(deviceTypeList);
                result = companyListRet.QueryResult;
                if (result.IsSuccess == true)
                {
                    var companyList = companyListRet.ResultData;
                    // With no companies, AllCompanyList becomes empty and no tree node is touched;
                    // the result stays successful but carries this message as its ErrorLog.
                    if (companyList.IsNullOrEmpty() == true)
                    {
                        errorLog = "업체 정보 없음";
                        AllCompanyList = Enumerable.Empty<CompanyInfoDtoViewModel>();

                    }
                    else
                    {
                        //로그인 사용자 정보
                        var userInfo = AppConfig.UserInfo;
                        //전체업체 목록
                        AllCompanyList = companyList.DistinctBy(i => i.CompanyId).OrderBy(i => i.CompanyName).ToList();

                        //단말기 제조사 목록
                        var manufacturerRemoteUnitList = AllCompanyList.Where(i => i.DeviceType == DeviceType.단말기 || i.DeviceType == DeviceType.계량기_단말기);
                        //계량기 제조사 목록
                        var manufacturerMeterUnitList = AllCompanyList.Where(i => i.DeviceType == DeviceType.계량기 || i.DeviceType == DeviceType.계량기_단말기);

                        // Because AllCompanyList keeps only the first row per CompanyId, a company
                        // returned as both a DeviceType.단말기 row and a DeviceType.계량기 row, in that
                        // order, ends up only in this list. The query behind
                        // manufacturerRemoteUnitList stays deferred and is re-run over
                        // AllCompanyList in each lookup below.
                        ManufacturerCompanyByRemoteUnitList  = manufacturerRemoteUnitList.ToList();

                        #region 사업별 회사 항목 최신 회사정보 갱신
                        //사업-단말기업체-통신프로토콜타입
                        if (HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode is not null)
                        {
                            // Cast throws when a child is not a
                            // TreeViewItemByProjectInfoViewModel; the catch block then returns a
                            // failed result, and payloads already refreshed before the throw keep
                            // their new values.
                            var projectInfo_List = HierarchicalCustomerInfoVM.CustomerByCompanyCommTypeAndProtocolTypeNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>();
                            // Same test as IsNullOrEmpty() == false: go on only when there is at
                            // least one project node.
                            if (!projectInfo_List.IsNullOrEmpty() == true)
                            {
                                foreach (var projectInfo in projectInfo_List)
                                {
                                    var projectCompany_List = projectInfo.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();

                                    if (projectCompany_List.IsNullOrEmpty() == false)
                                    {
                                        foreach (var company in projectCompany_List)
                                        {
                                            // AllCompanyList is distinct by CompanyId, so this
                                            // yields at most one company.
                                            var matchCompany = manufacturerRemoteUnitList.Where(i => i.CompanyId == company.Payload.BuildCompanyId);
                                            if (matchCompany.Any())
                                            {
                                                // The node object stays in place; only its payload
                                                // is handed the refreshed company, so the tree keeps
                                                // its shape and selection.
                                                company.Payload.From(matchCompany.FirstOrDefault());

                                            }
                                            else
                                            {
                                                // The first miss sets the text and later misses are
                                                // appended after a line break, so ids 3 and 9 both
                                                // missing give two lines, each naming its branch and
                                                // id.
                                                if (string.IsNullOrWhiteSpace(errorLog))
                                                {
                                                    errorLog = $"사업-단말기업체-통신프로토콜타입: matchCompany not found! BuildCompanyId={company.Payload.BuildCompanyId}";
                                                }
                                                else
                                                {
                                                    errorLog += $"\r\n사업-단말기업체-통신프로토콜타입: matchCompany not found! BuildCompanyId={company.Payload.BuildCompanyId}";
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }


                        //사업-단말기업체-사용자
                        if (HierarchicalCustomerInfoVM.CustomerByCompanyUserNode is not null)
                        {
                            // Same refresh as the branch above, for the user node; it also matches
                            // against the remote-unit manufacturers.
                            var projectInfo_List = HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>();

                            if (!projectInfo_List.IsNullOrEmpty() == true)
                            {
                                foreach (var projectInfo in projectInfo_List)
                                {
                                    var projectCompany_List = projectInfo.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                    if (projectCompany_List.IsNullOrEmpty() == false)
                                    {
                                        foreach (var company in projectCompany_List)
                                        {
                                            // A company that is only in the meter-unit list is
                                            // reported as not found here.
                                            var matchCompany = manufacturerRemoteUnitList.Where(i => i.CompanyId == company.Payload.BuildCompanyId);
                                            if (matchCompany.Any())
                                            {
                                                company.Payload.From(matchCompany.FirstOrDefault());
                                            }
                                            else
                                            {
                                                if (string.IsNullOrWhiteSpace(errorLog))
                                                {
                                                    errorLog = $"사업-단말기업체-사용자: matchCompany not found! BuildCompanyId={company.Payload.BuildCompanyId}";
                                                }
                                                else
                                                {
                                                    errorLog += $"\r\n사업-단말기업체-사용자: matchCompany not found! BuildCompanyId={company.Payload.BuildCompanyId}";
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }


                        // This branch matches against meter-unit manufacturers, so a node whose
                        // company has DeviceType.단말기 alone is logged as missing.
                        ManufacturerCompanyByMeterUnitList      = manufacturerMeterUnitList.ToList();
                        //사업-계량기업체-사용자
                        if (HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode is not null)
                        {
                            var projectInfo_List = HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>();

                            if (!projectInfo_List.IsNullOrEmpty() == true)
                            {
                                foreach (var projectInfo in projectInfo_List)
                                {
                                    var projectCompany_List = projectInfo.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();

                                    if (projectCompany_List.IsNullOrEmpty() == false)
                                    {
                                        foreach (var company in projectCompany_List)
                                        {
                                            var matchCompany = manufacturerMeterUnitList.Where(i => i.CompanyId == company.Payload.BuildCompanyId);
                                            if (matchCompany.Any())
                                            {
                                                // As above, the payload is refreshed in place and
                                                // the node is not replaced.
                                                company.Payload.From(matchCompany.FirstOrDefault());

                                            }
                                            else
                                            {
                                                if (string.IsNullOrWhiteSpace(errorLog))
                                                {
                                                    errorLog = $"사업-계량기업체-사용자: matchCompany not found! BuildCompanyId={company.Payload.BuildCompanyId}";
                                                }
                                                else
                                                {
                                                    errorLog += $"\r\n사업-계량기업체-사용자: matchCompany not found! BuildCompanyId={company.Payload.BuildCompanyId}";
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        #endregion

                        #region 사업-회사 항목 목록 갱신 (회사정보 구분 별로 Tree 중복 노드 표기)
                        //사업: 회사정보 구분 단일 선택시에만 회사노드에 중복해서 표기됨

                        var myCompanyIdList = ProjectCompanyInfoList?.Select(i => i.BuildCompanyId).Distinct();

                        //통신구분으로 표기
                        if (HierarchicalCustomerInfoVM.CustomerByCommTypeNode is not null)
                        {
                            // Builds new node objects with this node as parent and CompanyName as
                            // display name; myCompanyIdList is null when ProjectCompanyInfoList is
                            // null.
                            var customerCompanyNodeList = manufacturerRemoteUnitList.Select(i => new TreeViewItemByCompanyInfoViewModel(i, HierarchicalCustomerInfoVM.CustomerByCommTypeNode, i.CompanyName));
                            // Company-role users see only companies that appear as BuildCompanyId
                            // in their own project company list; other users see every remote-unit
                            // manufacturer.
                            if (userInfo.AsCompanyRole == true)
                            {
                                if (!myCompanyIdList.IsNullOrEmpty() == true)
                                {
                                    customerCompanyNodeList = customerCompanyNodeList.Where(i => myCompanyIdList.Contains(i.Payload.CompanyId));
                                }
                                else
                                {
                                    // A company-role user with no project companies gets an empty
                                    // node rather than the full list.
                                    customerCompanyNodeList = Enumerable.Empty<TreeViewItemByCompanyInfoViewModel>();

                                }
                            }

                            // Old children are removed even when nothing is added back, so an
                            // empty filtered list leaves the node empty.
                            HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.Clear();
                            if (!customerCompanyNodeList.IsNullOrEmpty() == true)
                            {
                                // ToList fixes the set of node instances that get added; the
                                // Select above would create new instances each time it is
                                // enumerated.
                                var customerCompanyNodeList2 = customerCompanyNodeList.OrderBy(i => i.DisplayName).ToList();

                                // DeferRefresh holds back the view's refresh until the using block
                                // ends, so the view refreshes once after the whole range is added.
                                using (HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ItemCollectionView.DeferRefresh())
                                {
                                    HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.AddRange2(customerCompanyNodeList2);
                                }
                            }
                        }


                        //프로토콜 구분으로 표기
                        if (HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode is not null)
                        {
                            // Same rebuild as the CommType node, with this node as the parent of
                            // the new company nodes.
                            var customerCompanyNodeList = manufacturerRemoteUnitList.Select(i => new TreeViewItemByCompanyInfoViewModel(i, HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode, i.CompanyName));
                            if (userInfo.AsCompanyRole == true)
                            {
                                if (!myCompanyIdList.IsNullOrEmpty() == true)
                                {
                                    // Filters with the same myCompanyIdList, so both nodes show
                                    // the same companies.
                                    customerCompanyNodeList = customerCompanyNodeList.Where(i => myCompanyIdList.Contains(i.Payload.CompanyId));
                                }
                                else
                                {
                                    customerCompanyNodeList = Enumerable.Empty<TreeViewItemByCompanyInfoViewModel>();

                                }
                            }

                            HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.Clear();
                            if (!customerCompanyNodeList.IsNullOrEmpty() == true)
                            {
                                var customerCompanyNodeList2 = customerCompanyNodeList.OrderBy(i => i.DisplayName).ToList();


                                // As above, one view refresh for the whole added range.
                                using (HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ItemCollectionView.DeferRefresh())
                                {
                                    HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.AddRange2(customerCompanyNodeList2);
                                }
                            }
                        }

                        #endregion

                        #endregion

                    }

                    // Match misses and the empty-list message do not change IsSuccess; they only
                    // travel with the successful result as ErrorLog and go to the log.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        result.ErrorLog = errorLog;
                        LogUtil.AddLog(errorLog);

                    }
                }
                else
                {
                    // Joins the query's ErrorLog with the result code, its localized label and
                    // display code, and the reason, on separate lines prefixed with a dash.
                    errorLog = $"{companyListRet.ErrorLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                    LogUtil.AddLog(errorLog);
                    // On this path AllCompanyList, the manufacturer lists and the tree keep their
                    // previous contents.
                    result.ErrorLog = errorLog;
                }

                #endregion

                // The same RunResult instance the query returned, possibly with ErrorLog filled
                // in.
                return result;
            }
            catch (Exception ex)
            {
                // Only the message is logged; the type name goes into the returned result's text
                // instead.
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog);

                // A new failed result replaces the query's result, so its code and reason are not
                // returned here.
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                {
                    ErrorLog = errorLog
                };
            }
        }
    }
}
