/*
 * Resolves which project and company the photo-output query runs for, fills the shared
 * QueryParameterVM with that pair, and keeps it in step with the project and company tree
 * selections. LoadAsync takes a (projectId, projectCompanyMapId) tuple or builds one from the
 * first project that has a payload. It then picks the matching project and company nodes, stamps
 * the ids onto the period filter item, runs QueryAsync, and reports any LogStr. The two selection
 * handlers only rewrite the ids in QueryParameterVM and the company selection. They run no query
 * themselves.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodViewModel : DialogViewModel
    {
        /// <summary>
        /// The base load runs first, so the project tree in TargetProjectList can be read by the
        /// steps below.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // Calls coming from OnCompanySelectionChanged are logged at DEBUG level and every
            // other caller at INFO.
            LogUtil.AddLog($"{caller} / loadParam={loadParam}", caller.Contains("OnCompanySelectionChanged") == false ? LogType.INFO : LogType.DEBUG);

            // With no parameter, the default is the first project that has a payload, paired with
            // its first company. If that company or its payload is missing, the map id becomes 0.
            // If no project qualifies, loadParam stays null and no query runs.
            if (loadParam == null)
            {
                var firstProject = TargetProjectList.FirstOrDefault(i => i.Payload is not null);
                if (firstProject != null)
                {
                    CompanyList = firstProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
                    var firstCompany = CompanyList.FirstOrDefault();
                    var firstProjectCompanyMapId = firstCompany?.Payload?.ProjectCompanyMapId ?? 0;
                    loadParam = (firstProject.Payload.ProjectId, firstProjectCompanyMapId);
                }
            }

            // Only a tuple of two ints passes this check. Any other parameter skips the selection
            // and the query but still reaches the LogStr check below.
            if (loadParam is (int selectedProjectId, int selectedProjectCompanyMapId))
            {
                QueryParameterVM.SelectedProjectId = selectedProjectId;
                SelectedTargetProject = TargetProjectList.Where(i => i.Payload is not null).FirstOrDefault(i => i.Payload.ProjectId == selectedProjectId);
                // An unknown project id falls back to the first project with a payload. The query
                // id is rewritten to match that project, or to 0 when there is none.
                if (SelectedTargetProject == null)
                {
                    SelectedTargetProject = TargetProjectList.FirstOrDefault(i => i.Payload is not null);
                    QueryParameterVM.SelectedProjectId = SelectedTargetProject?.Payload?.ProjectId ?? 0;
                }

                CompanyList = SelectedTargetProject?.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList() ?? new List<TreeViewItemByProjectCompanyInfoViewModel>();
                // The requested map id is kept even if no company in the list matches it.
                QueryParameterVM.SelectedProjectCompanyMapId = selectedProjectCompanyMapId;

                // A map id of 0 selects the first list entry, whatever kind of node it is. A
                // nonzero id that matches no company leaves SelectedCompany null.
                if (selectedProjectCompanyMapId == 0)
                {
                    SelectedCompany = CompanyList.FirstOrDefault();
                }
                else
                {
                    SelectedCompany = CompanyList.Where(i => i.Payload is not null).FirstOrDefault(i => i.Payload.ProjectCompanyMapId == selectedProjectCompanyMapId);
                }

                var reportPeriodQueryItems = QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD);

                // Matches on the group's display name rather than the enum value, so any group
                // that shares that display name counts.
                var reportPeriodQueryTargetItems = QueryParameterVM.QueryFilterVM.QueryFilterItems.Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.수용가.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                // The query needs both the period group and the target group. If either is empty,
                // an exception is thrown before any query runs.
                if (reportPeriodQueryItems.IsNullOrEmpty() || reportPeriodQueryTargetItems.IsNullOrEmpty())
                {
                    throw new ArgumentNullException("기간, 수용가,계량기,원격단말기  NULL");
                }

                // Only the first period filter item receives the project and company ids.
                var vm = reportPeriodQueryItems.FirstOrDefault();
                vm.ProjectId = QueryParameterVM.SelectedProjectId;
                vm.ProjectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                await QueryAsync(QueryParameterVM);
            }

            // This check runs whether or not a query was made. A non-blank LogStr is logged as an
            // error and shown as an alert over Overlay.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        /// <summary>
        /// Exceptions are caught and logged here, so a failure in a selection change never escapes
        /// this async void handler.
        /// </summary>
        private async void OnProjectSelectionChanged(object? obj)
        {
            try
            {
                if (!CanProjectSelectionChanged(obj))
                {
                    return;
                }

                LogUtil.AddLog($"사업선택 변경: obj={obj} ");

                if (obj is TreeViewItemByProjectInfoViewModel selProject)
                {
                    if (SelectedTargetProject == selProject)
                    {
                        LogUtil.AddLog($"SelectedTargetProject == selProject");
                    }

                    // A dummy or select-all node clears the project id to 0. Company-role users
                    // instead get the first real project; if there is none, the handler returns
                    // with the id left at 0.
                    if (selProject.IsDummy || selProject.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectId = 0;

                        if (UserInfo.AsCompanyRole)
                        {
                            var firstProject = TargetProjectList.Where(i => i.Payload != null && i.IsDummy == false && i.IsSelectAllDummy == false).FirstOrDefault();
                            if (firstProject == null)
                            {
                                return;
                            }

                            QueryParameterVM.SelectedProjectId = firstProject.Payload.ProjectId;
                        }
                    }
                    else
                    {
                        QueryParameterVM.SelectedProjectId = selProject.Payload.ProjectId;

                        CompanyList = SelectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                        // When the company list is empty, the map id is set to 0 and the company
                        // selection is cleared.
                        if (CompanyList.IsNullOrEmpty())
                        {
                            QueryParameterVM.SelectedProjectCompanyMapId = 0;
                            SelectedCompany = null;
                        }
                        else
                        {
                            var firstCompany = CompanyList.FirstOrDefault();
                            QueryParameterVM.SelectedProjectCompanyMapId = firstCompany?.Payload?.ProjectCompanyMapId ?? 0;
                            SelectedCompany = firstCompany;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }


        /// <summary>
        /// The same guard, logging and catch-all pattern as the project handler, applied to the
        /// company id.
        /// </summary>
        private async void OnCompanySelectionChanged(object obj)
        {
            try
            {
                if (CanCompanySelectionChanged(obj) == false)
                {
                    return;
                }

                if (obj is TreeViewItemByProjectCompanyInfoViewModel selProjectCompany)
                {
                    LogUtil.AddLog($"업체선택 변경: obj={obj} / selCompanyName={selProjectCompany?.Payload?.AggregatedCompanyName} / selProjectCompanyMapId={selProjectCompany?.Payload?.ProjectCompanyMapId} ");

                    // A dummy or select-all company resets the map id to 0. Company-role users are
                    // moved to the first real company in CompanyList, or left at 0 if CompanyList
                    // has none.
                    if (selProjectCompany.IsDummy || selProjectCompany.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = 0;

                        if (UserInfo.AsCompanyRole)
                        {
                            var firstCompany = CompanyList.Where(i => i.Payload != null && i.IsDummy == false && i.IsSelectAllDummy == false).FirstOrDefault();
                            if (firstCompany == null)
                            {
                                return;
                            }

                            QueryParameterVM.SelectedProjectCompanyMapId = firstCompany.Payload.ProjectCompanyMapId;
                        }
                    }
                    else
                    {
                        // A real company node supplies its own map id directly. SelectedCompany is
                        // not changed here.
                        QueryParameterVM.SelectedProjectCompanyMapId = selProjectCompany.Payload.ProjectCompanyMapId;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        // CreateDataGridColumnFilterListViewModel(): the copy built is CreateDataGridColumnFilterListViewModel(filterTarget) in PhotoOutputByPeriodViewModel.FileSaveAndListEvents.cs
    }
}
