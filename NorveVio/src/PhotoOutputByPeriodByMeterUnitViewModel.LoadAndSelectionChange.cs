/*
 * Loads the period-based photo output query for a chosen project and company, and keeps the query
 * ids in step when the user changes either selection. LoadAsync takes a (project id, company map
 * id) pair from its argument, or builds one from the first project and its first company. It
 * writes the pair into QueryParameterVM, selects the matching tree items, copies the ids onto the
 * period filter item and runs QueryAsync. The two selection handlers only update the ids in
 * QueryParameterVM. Dummy or select-all entries set an id to 0; company-role users instead get the
 * first real entry.
 */
using LanvoRix;
using DorleZo;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    public partial class PhotoOutputByPeriodByMeterUnitViewModel : DialogViewModel
    {
        /// <summary>
        /// The base load runs first. A default pair is built only when no parameter is passed. A
        /// parameter of any other shape skips selection and the query, but still reaches the LogStr
        /// check at the end.
        /// </summary>
        public override async Task LoadAsync(
            object? loadParam = null,
            [CallerMemberName] string caller = null!)
        {
            await base.LoadAsync(loadParam, caller);

            // Example: with no parameter, a first project with id 7 and a first company that has
            // no payload, loadParam becomes (7, 0).
            if (null == loadParam)
            {
                TreeViewItemByProjectInfoViewModel? firstProject
                    = TargetProjectList.FirstOrDefault();

                // If TargetProjectList is empty, loadParam stays null, the tuple test below fails
                // and no query runs.
                if (null != firstProject)
                {
                    CompanyList = firstProject.ChildrenNodeItems
                        .Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();
                    var firstCompany = CompanyList.FirstOrDefault();
                    int firstProjectId = firstProject.Payload.ProjectId;
                    int firstProjectCompanyMapId = firstCompany?.Payload?.ProjectCompanyMapId ?? 0;
                    loadParam = (firstProjectId, firstProjectCompanyMapId);
                }
            }

            // Only a two-element tuple whose items are both boxed ints passes. (7L, 3) fails
            // because its first item is a long.
            if (
                loadParam is ITuple tuple &&
                tuple.Length == 2 &&
                tuple[0] is int selectedProjectId &&
                tuple[1] is int selectedProjectCompanyMapId
                )
            {
                QueryParameterVM.SelectedProjectId = selectedProjectId;
                // Items with a null Payload are filtered out before the id comparison dereferences
                // Payload.
                SelectedTargetProject = TargetProjectList.Where(i => null != i.Payload)
                    .FirstOrDefault(i => i.Payload.ProjectId == selectedProjectId);
                // If the requested project is not found, the first project is used instead. The
                // requested company map id is still applied below.
                if (null == SelectedTargetProject)
                {
                    SelectedTargetProject = TargetProjectList.FirstOrDefault();
                    // If TargetProjectList is empty, SelectedTargetProject stays null, the project id
                    // becomes 0 and the company list is empty.
                    QueryParameterVM.SelectedProjectId = SelectedTargetProject?.Payload?.ProjectId ?? 0;
                }

                CompanyList = SelectedTargetProject?.ChildrenNodeItems
                    .Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList() ?? Enumerable.Empty<TreeViewItemByProjectCompanyInfoViewModel>();

                // The id is stored as passed, even when no CompanyList item matches it. In that
                // case SelectedCompany is null while the id stays nonzero.
                QueryParameterVM.SelectedProjectCompanyMapId = selectedProjectCompanyMapId;
                // A map id of 0 selects the first company in the list.
                if (0 == selectedProjectCompanyMapId)
                {
                    SelectedCompany = CompanyList.FirstOrDefault();
                }
                else
                {
                    SelectedCompany = CompanyList.Where(i => null != i.Payload)
                        .FirstOrDefault(i => i.Payload.ProjectCompanyMapId == selectedProjectCompanyMapId);
                }


                // The same filter group is looked up twice, once by enum value and once by display
                // name. Both lookups must find items.
                var qryFilterItems_11 = QueryParameterVM.QueryFilterVM.QueryFilterItems
                    .Where(i => i.QueryFilterGroup == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD_ON_METER_UNIT);
                var qryFilterItems_12 = QueryParameterVM.QueryFilterVM.QueryFilterItems
                    .Where(i => i.QueryFilterGroup.GetDisplayAttributeInfo(DisplayAttrType.NAME) == QueryFilterGroupType.DATETIME_BEGIN_END_WITH_PHOTO_OUTPUT_BY_PERIOD_ON_METER_UNIT.GetDisplayAttributeInfo(DisplayAttrType.NAME));

                if (
                    qryFilterItems_11.IsNullOrEmpty() ||
                    qryFilterItems_12.IsNullOrEmpty()
                    )
                {
                    // This exception leaves LoadAsync without running QueryAsync.
                    throw new ArgumentNullException("기간, 수용가,계량기,원격단말기  NULL");
                }

                // The emptiness check above ensures at least one item exists, so the
                // null-forgiving operator holds here.
                var qryFilterVM = qryFilterItems_11.FirstOrDefault()!;

                // The ids are copied onto the filter item before the query so that QueryAsync sees
                // the current selection.
                qryFilterVM.ProjectId = QueryParameterVM.SelectedProjectId;
                qryFilterVM.ProjectCompanyMapId = QueryParameterVM.SelectedProjectCompanyMapId;

                await QueryAsync(QueryParameterVM);
            }

            // Any message gathered in LogStr is both logged as an error and shown as an alert, on
            // every path.
            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR);
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        // CreateDataGridColumnFilterListViewModel(): the copy built is in PhotoOutputByPeriodByMeterUnitViewModel.FileSaveAndListEvents.cs (returns the list its caller assigns)




        async void OnCompanySelectionChanged(object obj)
        {
            try
            {
                // The guard decides whether the change is handled at all.
                if (false == CanCompanySelectionChanged(obj))
                    return;

                // The as-cast gives null for other types; the type test below keeps that case out.
                var selCompany = obj as TreeViewItemByProjectCompanyInfoViewModel;

                if (obj is TreeViewItemByProjectCompanyInfoViewModel)
                {
                    LogUtil.AddLog($"업체선택 변경: obj={obj} / selCompanyName={selCompany?.Payload?.AggregatedCompanyName} / selProjectCompanyMapId={selCompany?.Payload?.ProjectCompanyMapId} ");

                    // A dummy or select-all entry sets the map id to 0. Company-role users get the
                    // first real company instead; if there is none, the method returns with the id
                    // left at 0.
                    if (selCompany.IsDummy || selCompany.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectCompanyMapId = 0;

                        if (UserInfo.AsCompanyRole)
                        {
                            var searchItem = CompanyList.Where(i => null != i.Payload && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();
                            if (null == searchItem)
                                return;
                            QueryParameterVM.SelectedProjectCompanyMapId = searchItem.Payload.ProjectCompanyMapId;
                        }
                    }
                    else
                    {
                        // A real company entry supplies its own map id. SelectedCompany is not
                        // assigned here.
                        QueryParameterVM.SelectedProjectCompanyMapId = selCompany.Payload.ProjectCompanyMapId;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged here instead of escaping this async void handler.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        async void OnProjectSelectionChanged(object obj)
        {
            try
            {
                if (false == CanProjectSelectionChanged(obj))
                    return;
                LogUtil.AddLog($"사업선택 변경: obj={obj} ");

                if (obj is TreeViewItemByProjectInfoViewModel selProject)
                {
                    // The equality check only logs; processing continues either way.
                    if (SelectedTargetProject == selProject)
                    {
                        LogUtil.AddLog("SelectedTargetProject == selProject");
                    }

                    // Dummy and select-all projects follow the same rule as companies: 0, or the
                    // first real project for company-role users.
                    if (selProject.IsDummy || selProject.IsSelectAllDummy)
                    {
                        QueryParameterVM.SelectedProjectId = 0;

                        if (UserInfo.AsCompanyRole)
                        {
                            var searchItem = TargetProjectList.Where(i => null != i.Payload && !i.IsDummy && !i.IsSelectAllDummy).FirstOrDefault();
                            if (null == searchItem)
                                return;
                            QueryParameterVM.SelectedProjectId = searchItem.Payload.ProjectId;
                        }
                    }
                    else
                    {
                        QueryParameterVM.SelectedProjectId = selProject.Payload.ProjectId;
                        // CompanyList is rebuilt from the children of SelectedTargetProject.
                        CompanyList = SelectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>().ToList();

                        // An empty list clears the company selection and sets the map id to 0.
                        // Otherwise the first company is selected, and a first company without a
                        // payload gives 0.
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

    }
}
