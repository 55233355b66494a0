/*
 * Rebuilds the drop-down filter lists for the remote-unit and meter-unit query screens from the
 * customer tree held in HierarchicalCustomerInfoVM and from code and model lists already loaded on
 * this view model. Each method creates its filter view model only on first call, then for every
 * section clears the bound list, puts a "-----" dummy entry first and appends the real entries.
 * Worker lists are gathered by walking project, company and user nodes, and narrowed to the
 * signed-in user's company when AsCompanyRole is set. Any exception stops the refresh, is logged,
 * and comes back as a failed RunResult, so sections already rebuilt keep their new contents.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using DevExpress.Xpf.Map;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Metrics;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Threading.Tasks.Dataflow;
using System.Web;
using System.Windows;
using Colors = System.Windows.Media.Colors;
using SystemColors = System.Windows.SystemColors;

namespace NorveVio
{
    /// <summary>
    /// "주 창"
    /// </summary>
    public sealed partial class ViewModelMain
    {
        #region Methods
        /// <summary>
        /// 고객 계정의 조회조건 변경시 원격단말기에서 사용하는 조회필터 갱신
        /// </summary>
        /// <param name="customerInfo">속할 고객</param>
        public async Task<RunResult> RefreshQueryFilterByRemoteUnit(CustomerInfoViewModel customerInfo)
        {
            // The success result made here is returned unchanged at the end; only the catch block
            // produces a failure result.
            RunResult rr = new(true);
            String errLog = null;

            try
            {
                UserItemInfo userInfo = AppConfig.UserInfo;

                // The filter view model is built once and then reused, so the customer site, site
                // name and role are copied only on the first call; later calls with another
                // customerInfo leave those three values as they were.
                if (QueryFilterByRemoteUnitVM is null)
                {
                    QueryFilterByRemoteUnitVM = new(parentViewModel: this);
                    QueryFilterByRemoteUnitVM.CustomerSite = customerInfo.CustomerSite;
                    QueryFilterByRemoteUnitVM.CustomerSiteName = customerInfo.CustomerSiteName;
                    QueryFilterByRemoteUnitVM.AsCompanyRole = userInfo.AsCompanyRole;
                }

                // 사업장 리스트
                {
                    // The dummy has a null payload and isDummy set, and sits at index 0 so the
                    // combo box can show "no project chosen".
                    TreeViewItemByProjectInfoViewModel addElements = new(payload: null, parentNode: null, displayName: "-----", isExpanded: false, isDummy: true);
                    QueryFilterByRemoteUnitVM.TargetProjectList.Clear();
                    QueryFilterByRemoteUnitVM.TargetProjectList.Add(addElements);

                    // Projects come straight from the company node's children and are ordered
                    // newest contract first, so a project with a later ContractDate appears above
                    // one with an earlier date.
                    var tmpData = HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>()?.OrderByDescending(i => i.Payload.ContractDate);
                    if (tmpData.IsNullOrEmpty() is false)
                    {
                        QueryFilterByRemoteUnitVM.TargetProjectList.AddRange(tmpData);
                        // The selection is reset to the dummy only when real projects exist; with
                        // none, the list holds just the dummy and the previous selection is not
                        // touched.
                        QueryFilterByRemoteUnitVM.SelectedTargetProject = addElements;
                    }
                    else
                    {
                        LogUtil.AddLog("원격단말기 조회필터 초기화: 사업정보 없음!더미만 추가!");
                    }
                }

                // 통신사 타입 리스트
                {
                    // Communication-type nodes sit one level below the grouping nodes, so
                    // SelectMany flattens them; Cast throws if any child is another node type,
                    // which lands in the catch block.
                    var tmpData = HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByIspCommTypeInfoViewModel>().Distinct();
                    // Nodes under different groups can carry the same IspCommType; DistinctBy
                    // keeps the first node met for each type, so two groups each holding type A
                    // yield one entry.
                    tmpData = tmpData?.DistinctBy(i => i.Payload.IspCommType);
                    if (tmpData.IsNullOrEmpty() is false)
                    {
                        // Sorting uses the text returned for the enum's NAME display attribute,
                        // not the enum's numeric value.
                        tmpData = tmpData.OrderBy(i => i.Payload.IspCommType.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                        // The Source property gets the real entries without the dummy, while
                        // IspCommTypeList below gets the dummy plus the same entries for binding.
                        QueryFilterByRemoteUnitVM.IspCommTypeListSource = tmpData.ToList();

                        TreeViewItemByIspCommTypeInfoViewModel addElements = new(payload: null, parentNode: null, displayName: "-----", isExpanded: false, isDummy: true);
                        QueryFilterByRemoteUnitVM.IspCommTypeList.Clear();
                        QueryFilterByRemoteUnitVM.IspCommTypeList.Add(addElements);
                        QueryFilterByRemoteUnitVM.IspCommTypeList.AddRange(tmpData);
                        // FirstOrDefault here is always the dummy, because the list was just
                        // cleared and the dummy added first.
                        QueryFilterByRemoteUnitVM.SelectedIspCommType = QueryFilterByRemoteUnitVM.IspCommTypeList.FirstOrDefault();
                    }
                    else
                    {
                        // When no types are found the earlier list, source and selection are left
                        // exactly as a previous call set them.
                        LogUtil.AddLog("원격단말기 조회필터 초기화: 통신타입 없음!");
                    }
                }

                // 프로토콜 리스트
                {
                    // Same flatten, dedupe-by-type and sort steps as the communication types,
                    // keyed on ProtocolType.
                    var tmpData = HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByProtocolTypeInfoViewModel>().Distinct();
                    tmpData = tmpData?.DistinctBy(i => i.Payload.ProtocolType);
                    if (tmpData.IsNullOrEmpty() is false)
                    {
                        tmpData = tmpData.OrderBy(i => i.Payload.ProtocolType.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                        QueryFilterByRemoteUnitVM.ProtocolTypeListSource = tmpData.ToList();

                        TreeViewItemByProtocolTypeInfoViewModel addElements = new(payload: null, parentNode: null, displayName: "-----", isExpanded: false, isDummy: true);
                        QueryFilterByRemoteUnitVM.ProtocolTypeList.Clear();
                        QueryFilterByRemoteUnitVM.ProtocolTypeList.Add(addElements);
                        QueryFilterByRemoteUnitVM.ProtocolTypeList.AddRange(tmpData);
                        // As above, this selects the dummy at index 0.
                        QueryFilterByRemoteUnitVM.SelectedProtocolType = QueryFilterByRemoteUnitVM.ProtocolTypeList.FirstOrDefault();
                    }
                    else
                    {
                        LogUtil.AddLog("원격단말기 조회필터 초기화: 프로토콜 없음!");
                    }
                }

                // 단말기작업자 리스트
                {
                    // Unlike the project dummy, this dummy gets an empty payload object rather
                    // than null.
                    TreeViewItemByUserInfoViewModel addElements = new(payload: new(), parentNode: null, displayName: "-----", isExpanded: false, isDummy: true);
                    QueryFilterByRemoteUnitVM.RemoteUnitWorkerList.Clear();
                    QueryFilterByRemoteUnitVM.RemoteUnitWorkerList.Add(addElements);
                    // The bound worker list holds only the dummy; the real workers go into
                    // RemoteUnitWorkerListSource further down.
                    QueryFilterByRemoteUnitVM.SelectedRemoteUnitWorker = QueryFilterByRemoteUnitVM.RemoteUnitWorkerList.FirstOrDefault();

                    // With no company-user node the source is left as it was, and only the dummy
                    // list is reset.
                    if (HierarchicalCustomerInfoVM.CustomerByCompanyUserNode is not null)
                    {
                        var tmpData = HierarchicalCustomerInfoVM.CustomerByCompanyUserNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>();
                        if (tmpData.IsNullOrEmpty() is false)
                        {
                            List<TreeViewItemByUserInfoViewModel> userWorkerList = new();

                            // The tree is three levels deep: project nodes hold company nodes,
                            // which hold user nodes; each cast throws if a child is of another
                            // type.
                            foreach (var row in tmpData)
                            {
                                var companyList = row.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (companyList.IsNullOrEmpty() is false)
                                {
                                    foreach (var rowCompany in companyList)
                                    {
                                        var workerList = rowCompany.ChildrenNodeItems.Cast<TreeViewItemByUserInfoViewModel>();
                                        if (workerList.IsNullOrEmpty() is false)
                                        {
                                            // A company-role user sees only workers whose
                                            // CompanyID equals their own; other users get every
                                            // worker under every company.
                                            if (userInfo.AsCompanyRole)
                                            {
                                                workerList = workerList.Where(i => i.Payload.CompanyID == userInfo.CompanyID).ToList();
                                            }
                                            userWorkerList.AddRange(workerList);
                                        }
                                    }
                                }
                            }

                            // The same user can be appended once per company node under which it
                            // appears, since no dedupe is done before sorting by UserName.
                            QueryFilterByRemoteUnitVM.RemoteUnitWorkerListSource = userWorkerList.OrderBy(i => i.Payload.UserName);
                        }
                    }
                }

                // 단말기비고 유형 리스트
                {
                    // The source is assigned the same list object as
                    // CommonCodeByRemoteUnitRemarkList, not a copy made here.
                    QueryFilterByRemoteUnitVM.RemoteUnitRemarkTypeListSource = CommonCodeByRemoteUnitRemarkList;

                    // The dummy uses MstType.직접입력 and CommonIndex.NONE, so it can be
                    // told apart from a real common code by its fields as well as by IsDummy.
                    CommonCodeInfoDtoViewModel addElements = new() { MstType = MstType.직접입력, MstIndex = CommonIndex.NONE, MstName = "-----", MstDisplayName = "-----", IsDummy = true };
                    QueryFilterByRemoteUnitVM.RemoteUnitRemarkTypeList.Clear();
                    QueryFilterByRemoteUnitVM.RemoteUnitRemarkTypeList.Add(addElements);
                    // A null or empty code list leaves only the dummy, which is still selected
                    // below.
                    if (CommonCodeByRemoteUnitRemarkList.IsNullOrEmpty() is false)
                    {
                        QueryFilterByRemoteUnitVM.RemoteUnitRemarkTypeList.AddRange(CommonCodeByRemoteUnitRemarkList);
                    }
                    QueryFilterByRemoteUnitVM.SelectedRemoteUnitRemarkType = QueryFilterByRemoteUnitVM.RemoteUnitRemarkTypeList.FirstOrDefault();
                }

                // 단말기 요금제 리스트
                {
                    // The charge source also refers to CommChargeModelInfoList itself.
                    QueryFilterByRemoteUnitVM.CommChargeInfoListSource = CommChargeModelInfoList;

                    // This dummy sets only ContractName; no IsDummy flag is assigned in this
                    // initializer.
                    CommChargeInfoDtoViewModel addElements = new() { ContractName = "-----" };
                    QueryFilterByRemoteUnitVM.CommChargeInfoList.Clear();
                    QueryFilterByRemoteUnitVM.CommChargeInfoList.Add(addElements);
                    if (CommChargeModelInfoList.IsNullOrEmpty() is false)
                    {
                        QueryFilterByRemoteUnitVM.CommChargeInfoList.AddRange(CommChargeModelInfoList);
                    }
                    // Selects the "-----" entry, which is always first after the clear.
                    QueryFilterByRemoteUnitVM.SelectedCommChargeInfo = QueryFilterByRemoteUnitVM.CommChargeInfoList.FirstOrDefault();
                }

                return rr;
            }
            catch (Exception ex)
            {
                // Only the exception message is kept in ErrorLog; the reason text adds the
                // exception type on its own line before the message.
                errLog = ex.Message;

                LogUtil.AddLog(errLog);
                // Lists rebuilt before the throw keep their new contents, and lists after it keep
                // whatever the prior call left.
                return new(false, reason: $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errLog };
            }
        }

        /// <summary>
        /// 고객 계정의 조회조건 변경시 계량기에서 사용하는 조회필터 갱신
        /// </summary>
        /// <param name="customerInfo">속할 고객</param>
        public async Task<RunResult> RefreshQueryFilterByMeterUnit(CustomerInfoViewModel customerInfo)
        {
            // As in the remote-unit method, this result is returned only when every section
            // finishes.
            RunResult rr = new(true);
            String errLog = null;

            try
            {
                UserItemInfo userInfo = AppConfig.UserInfo;

                if (QueryFilterByMeterUnitVM is null)
                {
                    // The meter filter view model takes the whole customerInfo at construction; on
                    // later calls it is reused and customerInfo is not passed again.
                    QueryFilterByMeterUnitVM = new(customerInfo, this);
                    QueryFilterByMeterUnitVM.AsCompanyRole = userInfo.AsCompanyRole;
                }

                // 사업장 리스트
                {
                    // The meter screen reads its projects from a separate company node, again
                    // ordered latest ContractDate first.
                    var tmpData = HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>()?.OrderByDescending(i => i.Payload.ContractDate);

                    TreeViewItemByProjectInfoViewModel addElements = new(payload: null, parentNode: null, displayName: "-----", isExpanded: false, isDummy: true);
                    QueryFilterByMeterUnitVM.TargetProjectList.Clear();
                    QueryFilterByMeterUnitVM.TargetProjectList.Add(addElements);
                    // The dummy is always added, but the selection is set to it only when real
                    // projects exist.
                    if (tmpData.IsNullOrEmpty() is false)
                    {
                        QueryFilterByMeterUnitVM.TargetProjectList.AddRange(tmpData);
                        QueryFilterByMeterUnitVM.SelectedTargetProject = addElements;
                    }
                }

                // 계량기유형 리스트
                {
                    // Each common-code section below repeats one pattern: clear, add a
                    // MstType.직접입력 dummy, append the loaded code list if it has entries, then
                    // select index 0.
                    CommonCodeInfoDtoViewModel addElements = new() { MstType = MstType.직접입력, MstIndex = CommonIndex.NONE, MstName = "-----", MstDisplayName = "-----", IsDummy = true };
                    QueryFilterByMeterUnitVM.MeterUnitTypeList.Clear();
                    QueryFilterByMeterUnitVM.MeterUnitTypeList.Add(addElements);

                    var tmpData = CommonCodeByMeterUnitTypeCodeList;
                    if (tmpData.IsNullOrEmpty() is false)
                    {
                        QueryFilterByMeterUnitVM.MeterUnitTypeList.AddRange(tmpData);
                    }
                    // Always the dummy, since it is the first item after the clear.
                    QueryFilterByMeterUnitVM.SelectedMeterUnitType = QueryFilterByMeterUnitVM.MeterUnitTypeList.FirstOrDefault();
                }

                // 계량기구분 리스트
                {
                    CommonCodeInfoDtoViewModel addElements = new() { MstType = MstType.직접입력, MstIndex = CommonIndex.NONE, MstName = "-----", MstDisplayName = "-----", IsDummy = true };
                    QueryFilterByMeterUnitVM.MeterCategoryList.Clear();
                    QueryFilterByMeterUnitVM.MeterCategoryList.Add(addElements);

                    var tmpData = CommonCodeByMeterUnitKindCodeList;
                    if (tmpData.IsNullOrEmpty() is false)
                    {
                        QueryFilterByMeterUnitVM.MeterCategoryList.AddRange(tmpData);
                    }
                    QueryFilterByMeterUnitVM.SelectedMeterCategory = QueryFilterByMeterUnitVM.MeterCategoryList.FirstOrDefault();
                }

                // 계량기구경 리스트
                {
                    // Caliber entries come from MeterCaliberInfoList; the dummy is told apart by
                    // IsDummy and its "-----" name.
                    MeterCaliberInfoDtoViewModel addElements = new() { MeterCaliberName = "-----", IsDummy = true };
                    QueryFilterByMeterUnitVM.CaliberTypeList.Clear();
                    QueryFilterByMeterUnitVM.CaliberTypeList.Add(addElements);
                    if (MeterCaliberInfoList.IsNullOrEmpty() is false)
                    {
                        QueryFilterByMeterUnitVM.CaliberTypeList.AddRange(MeterCaliberInfoList);
                    }
                    QueryFilterByMeterUnitVM.SelectedCaliberType = QueryFilterByMeterUnitVM.CaliberTypeList.FirstOrDefault();
                }

                // 계량기 교정 리스트
                {
                    // FaucetStatusList is filled from CommonCodeByCalibrationCodeList, and
                    // SelectedFaucetStatus is reset to the dummy.
                    CommonCodeInfoDtoViewModel addElements = new() { MstType = MstType.직접입력, MstIndex = CommonIndex.NONE, MstName = "-----", MstDisplayName = "-----", IsDummy = true };
                    QueryFilterByMeterUnitVM.FaucetStatusList.Clear();
                    QueryFilterByMeterUnitVM.FaucetStatusList.Add(addElements);
                    var tmpData = CommonCodeByCalibrationCodeList;
                    if (tmpData.IsNullOrEmpty() is false)
                    {
                        QueryFilterByMeterUnitVM.FaucetStatusList.AddRange(tmpData);
                    }
                    QueryFilterByMeterUnitVM.SelectedFaucetStatus = QueryFilterByMeterUnitVM.FaucetStatusList.FirstOrDefault();
                }

                // 계량기업종 리스트
                {
                    CommonCodeInfoDtoViewModel addElements = new() { MstType = MstType.직접입력, MstIndex = CommonIndex.NONE, MstName = "-----", MstDisplayName = "-----", IsDummy = true };
                    QueryFilterByMeterUnitVM.BusinessSectorList.Clear();
                    QueryFilterByMeterUnitVM.BusinessSectorList.Add(addElements);
                    // Business sector codes come from CommonCodeByBusinessSectorCodeList; an empty
                    // or null list leaves just the dummy.
                    var tmpData = CommonCodeByBusinessSectorCodeList;
                    if (tmpData.IsNullOrEmpty() is false)
                    {
                        QueryFilterByMeterUnitVM.BusinessSectorList.AddRange(tmpData);
                    }
                    QueryFilterByMeterUnitVM.SelectedBusinessSector = QueryFilterByMeterUnitVM.BusinessSectorList.FirstOrDefault();
                }

                // 계량기제조사 리스트
                {
                    // The manufacturer list is built from MeterUnitModelInfoList, so each entry is
                    // a model record shown by ModelName.
                    MeterUnitModelInfoDtoViewModel addElements = new() { ModelName = "-----", IsDummy = true };
                    QueryFilterByMeterUnitVM.MeterUnitCompanyList.Clear();
                    QueryFilterByMeterUnitVM.MeterUnitCompanyList.Add(addElements);
                    if (MeterUnitModelInfoList.IsNullOrEmpty() is false)
                    {
                        QueryFilterByMeterUnitVM.MeterUnitCompanyList.AddRange(MeterUnitModelInfoList);
                    }
                    QueryFilterByMeterUnitVM.SelectedMeterUnitCompany = QueryFilterByMeterUnitVM.MeterUnitCompanyList.FirstOrDefault();
                }

                // 계량기작업자 리스트
                {
                    // As with remote units, the bound list is only the dummy and the real workers
                    // go into the Source property.
                    TreeViewItemByUserInfoViewModel addElements = new(payload: new(), parentNode: null, displayName: "-----", isExpanded: false, isDummy: true);
                    QueryFilterByMeterUnitVM.MeterUnitWorkerList.Clear();
                    QueryFilterByMeterUnitVM.MeterUnitWorkerList.Add(addElements);
                    QueryFilterByMeterUnitVM.SelectedMeterUnitWorker = QueryFilterByMeterUnitVM.MeterUnitWorkerList.FirstOrDefault();

                    // This walk reads the meter-unit user node rather than the remote-unit one,
                    // with the same project, company and user nesting.
                    if (HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode is not null)
                    {
                        var tmpData = HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitUserNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>();
                        if (tmpData.IsNullOrEmpty() is false)
                        {
                            List<TreeViewItemByUserInfoViewModel> userWorkerList = new();

                            foreach (var row in tmpData)
                            {
                                var companyList = row.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();
                                if (companyList.IsNullOrEmpty() is false)
                                {
                                    foreach (var rowCompany in companyList)
                                    {
                                        var workerList = rowCompany.ChildrenNodeItems.Cast<TreeViewItemByUserInfoViewModel>();
                                        if (workerList.IsNullOrEmpty() is false)
                                        {
                                            if (userInfo.AsCompanyRole)
                                            {
                                                // ToList runs the CompanyID filter at once for the
                                                // current company node, so only matching workers are
                                                // appended.
                                                workerList = workerList.Where(i => i.Payload.CompanyID == userInfo.CompanyID).ToList();
                                            }
                                            userWorkerList.AddRange(workerList);
                                        }
                                    }
                                }
                            }

                            // Workers are kept in tree order here, with no sorting, and a user
                            // under several company nodes appears once per node.
                            QueryFilterByMeterUnitVM.MeterUnitWorkerListSource = userWorkerList;
                        }
                    }
                }

                return rr;
            }
            catch (Exception ex)
            {
                errLog = ex.Message;

                LogUtil.AddLog(errLog);
                // Same failure shape as the remote-unit method: the type and message go into the
                // reason, and the message alone goes into ErrorLog.
                return new(false, reason: $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errLog };
            }
        }
        #endregion
    }
}
