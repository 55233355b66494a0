/*
 * Holds filter state for a query screen: a day-of-month range, a meter period, an interest-group
 * multi-selection and a target project whose company nodes fill CompanyList. Each section keeps a
 * title, its options, the current choice and a dirty flag that marks the filter as applied.
 * Setters chain into one another: choosing a value updates a dirty flag. The interest-group and
 * meter-period flags pass their section title to UpdateFilterItemStatus unless
 * IsDirtyUpdateImplicitly is set. The interest-group and project setters also rebuild display
 * lists, counts and joined text from the items whose IsSelected is true.
 */
using LanvoRix;
using FensaTia;
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http.Headers;
using System.Printing;
using System.Resources;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static System.Net.WebRequestMethods;
using static System.Runtime.InteropServices.JavaScript.JSType;


namespace NorveVio
{
    public partial class QueryFilterBaseDtoViewModel : ServiceBaseViewModel
    {

        #region 체크박스 그룹

        /// <summary>
        /// Plain bound flag; setting it does not touch the day range or any dirty flag in this
        /// file.
        /// </summary>
        public bool UseChargeBaseDayFixed
        {
            get { return _useChargeBaseDayFixed; }
            set { SetProperty(ref _useChargeBaseDayFixed, value); }
        }
        #endregion


        #region 사용자 요금 기준일
        public string ChargeBaseDayTitle
        {
            get { return _chargeBaseDayTitle; }
            set { SetProperty(ref _chargeBaseDayTitle, value); }
        }

        //사용자 요금 기준일 리스트
        public IEnumerable<int> ChargeBaseDayRange
        {
            // Replacing the range does not re-clamp ChargeBaseDayStart or ChargeBaseDayEnd; those
            // clamp only to the fixed 1 to 31 bounds below.
            get { return _chargeBaseDayRange; }
            set { SetProperty(ref _chargeBaseDayRange, value); }
        }

        //사용자 요금 기준일 시작값
        public int ChargeBaseDayStart
        {
            get { return _chargeBaseDayStart; }
            set
            {
                // Out-of-range input is clamped, not rejected: 0 or -5 stores 1, 40 stores 31, 15
                // stores 15. Start is never compared with End, so Start 20 with End 10 is accepted
                // as is.
                if (value < 1)
                {
                    SetProperty(ref _chargeBaseDayStart, 1);
                }
                else if (value > 31)
                {
                    SetProperty(ref _chargeBaseDayStart, 31);
                }
                else
                {
                    SetProperty(ref _chargeBaseDayStart, value);
                }
            }
        }
        //사용자 요금 기준일 종료값
        public int ChargeBaseDayEnd
        {
            get { return _chargeBaseDayEnd; }
            set
            {
                // Same 1 to 31 clamping as ChargeBaseDayStart, applied independently of it.
                if (value < 1)
                {
                    SetProperty(ref _chargeBaseDayEnd, 1);
                }
                else if (value > 31)
                {
                    SetProperty(ref _chargeBaseDayEnd, 31);
                }
                else
                {
                    SetProperty(ref _chargeBaseDayEnd, value);
                }
            }
        }
        #endregion


        #region 계량기 주기 정보
        public string MeterPeriodTitle
        {
            get { return _meterPeriodTitle; }
            set { SetProperty(ref _meterPeriodTitle, value); }
        }

        /// <summary>
        /// Options offered for MeterPeriod; replacing the list does not reset the current
        /// MeterPeriod or its dirty flag.
        /// </summary>
        public IEnumerable<GumchimPeriod> MeterPeriodList
        {
            get { return _meterPeriodList; }
            set { SetProperty(ref _meterPeriodList, value); }
        }

        public bool IsDirtyByMeterPeriod
        {
            get { return _isDirtyByMeterPeriod; }
            set
            {
                // Work runs only when SetProperty reports a change, so the filter item status is
                // reported once per transition, not on every assignment.
                if (SetProperty(ref _isDirtyByMeterPeriod, value))
                {
                    // appliedStatus simply mirrors the new flag value.
                    bool appliedStatus = false;
                    if (_isDirtyByMeterPeriod)
                    {
                        appliedStatus = true;
                    }
                    else
                    {
                        appliedStatus = false;
                    }
                    // When IsDirtyUpdateImplicitly is true the flag is still stored, but the
                    // filter item for MeterPeriodTitle is not updated.
                    if (!IsDirtyUpdateImplicitly) UpdateFilterItemStatus(appliedStatus, MeterPeriodTitle);
                }
            }
        }


        public GumchimPeriod MeterPeriod
        {
            get { return _meterPeriod; }
            set
            {
                if (SetProperty(ref _meterPeriod, value))
                {
                    // Only the 전체 value counts as no filter. Switching between two other periods
                    // keeps the flag true, so no second status report is made.
                    if (_meterPeriod == GumchimPeriod.전체)
                    {
                        IsDirtyByMeterPeriod = false;
                    }
                    else
                    {
                        IsDirtyByMeterPeriod = true;
                    }
                }
            }
        }
        #endregion


        #region 관심그룹

        /// <summary>
        /// Written only by the IsDirtyBySelectedInterestGroup setter: InterestGroupTitle while the
        /// filter is applied, null otherwise.
        /// </summary>
        public string IsDirtyBySelectedInterestGroupDisplayName
        {
            get { return _isDirtyBySelectedInterestGroupDisplayName; }
            set { SetProperty(ref _isDirtyBySelectedInterestGroupDisplayName, value); }
        }

        public string InterestGroupTitle
        {
            get { return _interestGroupGroupTitle; }
            set { SetProperty(ref _interestGroupGroupTitle, value); }
        }

        /// <summary>
        /// Source items for SelectedInterestGroupList; their IsSelected flags, not
        /// SelectedInterestGroup, decide which groups count as chosen.
        /// </summary>
        public ObservableCollection<BookMarkGroupViewModel> InterestGroupList
        {
            get { return _interestGroupGroupList; }
            set { SetProperty(ref _interestGroupGroupList, value); }
        }

        /// <summary>
        /// ViewModel에서 Selected 상태 바인딩용 프로퍼티(읽기 전용)
        /// </summary>
        public IEnumerable<BookMarkGroupViewModel> SelectedInterestGroupList
        {
            get
            {
                // Lazy query, re-evaluated on every enumeration, so Count() and the display names
                // each see IsSelected as it is at that moment.
                return InterestGroupList.Where(i => i.IsSelected);
            }

        }


        public BookMarkGroupViewModel SelectedInterestGroup
        {
            get { return _selectedInterestGroup; }
            set
            {


                // Choosing the "-----" entry acts as a reset: every group's IsSelected is cleared
                // and the filter is marked not applied.
                if (SetProperty(ref _selectedInterestGroup, value) && _selectedInterestGroup != null)
                {
                    if (_selectedInterestGroup.BookmarkGroupName == "-----")
                    {
                        InterestGroupList.ForEach(i => i.IsSelected = false);
                        IsDirtyBySelectedInterestGroup = false;
                    }

                }

                // The rebuild below runs even when SetProperty reports no change, so assigning the
                // same group again still refreshes the display values. The list is cleared first
                // so entries do not pile up.
                SelectedInterestGroupListDisplayNameList.Clear();

                if (SelectedInterestGroupList != null)
                {

                    // Null items are skipped here. The query is lazy and is enumerated again by
                    // AddRange and AggregatedPrint.
                    var displayObj = SelectedInterestGroupList.Where(i => i != null).Select(i => i.BookmarkGroupName);


                    // The display list starts with CommTypeTitle, then each selected group's
                    // BookmarkGroupName. Example: A and B selected gives [CommTypeTitle, "A",
                    // "B"], count 2, dirty true.
                    SelectedInterestGroupListDisplayNameList.Add(CommTypeTitle);
                    SelectedInterestGroupListDisplayNameList.AddRange(displayObj);

                    SelectedInterestGroupListDisplayName = displayObj.AggregatedPrint();
                    SelectedInterestGroupListCount = SelectedInterestGroupList.Count();


                    // Decides the final dirty state from the current IsSelected flags. After the
                    // "-----" reset above, nothing is selected, so this sets it false again.
                    if (!SelectedInterestGroupList.IsNullOrEmpty())
                    {
                        IsDirtyBySelectedInterestGroup = true;
                    }
                    else
                    {
                        IsDirtyBySelectedInterestGroup = false;
                    }
                }
                else
                {
                    SelectedInterestGroupListDisplayName = null;
                    SelectedInterestGroupListCount = 0;
                    IsDirtyBySelectedInterestGroup = false;
                }

            }
        }

        /// <summary>
        /// Filled by the selection setters; replacing it through this setter does not change which
        /// groups are selected.
        /// </summary>
        public List<string> SelectedInterestGroupListDisplayNameList
        {
            get { return _selectedInterestGroupListDisplayNameList; }
            set { SetProperty(ref _selectedInterestGroupListDisplayNameList, value); }
        }

        public string SelectedInterestGroupListDisplayName
        {
            get { return _selectedInterestGroupListDisplayName; }
            set { SetProperty(ref _selectedInterestGroupListDisplayName, value); }
        }

        /// <summary>
        /// Count of groups with IsSelected at the last rebuild; setting it directly does not change
        /// the selection.
        /// </summary>
        public int SelectedInterestGroupListCount
        {
            get { return _selectedInterestGroupListCount; }
            set { SetProperty(ref _selectedInterestGroupListCount, value); }
        }


        public bool IsDirtyBySelectedInterestGroup
        {
            get { return _isDirtyBySelectedInterestGroup; }
            set
            {
                // On a real change, sets the display name to the section title or null and reports
                // the applied state, unless IsDirtyUpdateImplicitly suppresses the report.
                if (SetProperty(ref _isDirtyBySelectedInterestGroup, value))
                {
                    bool appliedStatus = false;
                    if (_isDirtyBySelectedInterestGroup)
                    {
                        IsDirtyBySelectedInterestGroupDisplayName = InterestGroupTitle;
                        appliedStatus = true;
                    }
                    else
                    {
                        IsDirtyBySelectedInterestGroupDisplayName = null;
                        appliedStatus = false;
                    }
                    if (!IsDirtyUpdateImplicitly) UpdateFilterItemStatus(appliedStatus, InterestGroupTitle);
                }
            }
        }


        public bool IsDirtyUpdateBySelectedInterestGroup
        {
            get { return _isDirtyUpdateBySelectedInterestGroup; }
            set
            {
                // Acts only on a transition to true; setting false just stores the flag. To
                // trigger another refresh it must be set false and then true again.
                if (SetProperty(ref _isDirtyUpdateBySelectedInterestGroup, value))
                {

                    if (_isDirtyUpdateBySelectedInterestGroup)
                    {
                        if (!SelectedInterestGroupList.IsNullOrEmpty())
                        {
                            var firstOne = SelectedInterestGroupList.Where(i => i.IsSelected).FirstOrDefault();

                            if (firstOne != null)
                            {
                                // Going through the SelectedInterestGroup setter rebuilds the
                                // display values once already. If firstOne is already the current
                                // group, that setter still rebuilds, since its rebuild is outside
                                // the change check.
                                SelectedInterestGroup = firstOne;
                            }
                        }

                        SelectedInterestGroupListDisplayNameList.Clear();

                        if (SelectedInterestGroupList != null)
                        {

                            // Same rebuild as in the SelectedInterestGroup setter, except that
                            // null items are not filtered out here.
                            var displayObj = SelectedInterestGroupList.Select(i => i.BookmarkGroupName);


                            SelectedInterestGroupListDisplayNameList.Add(CommTypeTitle);
                            SelectedInterestGroupListDisplayNameList.AddRange(displayObj);

                            SelectedInterestGroupListDisplayName = displayObj.AggregatedPrint();
                            SelectedInterestGroupListCount = SelectedInterestGroupList.Count();


                            if (!SelectedInterestGroupList.IsNullOrEmpty())
                            {
                                IsDirtyBySelectedInterestGroup = true;
                            }
                            else
                            {
                                IsDirtyBySelectedInterestGroup = false;
                            }
                        }
                        else
                        {
                            SelectedInterestGroupListDisplayName = null;
                            SelectedInterestGroupListCount = 0;
                            IsDirtyBySelectedInterestGroup = false;
                        }
                    }
                }
            }
        }



        #endregion


        #region 대상 프로젝트

        public string TargetProjectTitle
        {
            get { return _targetProjectTitle; }
            set { SetProperty(ref _targetProjectTitle, value); }
        }

        /// <summary>
        /// Project nodes whose ChildrenNodeItems are cast to company nodes when CompanyList is
        /// rebuilt; their IsSelected flags drive SelectedTargetProjectList.
        /// </summary>
        public ObservableCollection<TreeViewItemByProjectInfoViewModel> TargetProjectList
        {
            get { return _targetProjectList; }
            set { SetProperty(ref _targetProjectList, value); }
        }

        /// <summary>
        /// Read only while SelectedTargetProject rebuilds CompanyList. When true, no "-----"
        /// placeholder is added. Changing it alone does not rebuild the list.
        /// </summary>
        public bool ExcludeDummyCompany { get { return _excludeDummyCompany; } set { SetProperty(ref _excludeDummyCompany, value); } }

        public TreeViewItemByProjectInfoViewModel SelectedTargetProject
        {
            get
            {
                return _selectedTargetProject;
            }
            set
            {
                // On a change, CompanyList is rebuilt for one of three cases: no project (empty
                // list, no company), a dummy project (all companies from every project, with all
                // checks cleared) or a real project (that project's companies only).
                if (SetProperty(ref _selectedTargetProject, value))
                {
                    CompanyList.Clear();

                    if (_selectedTargetProject != null)
                    {
                        // Two "-----" placeholder company nodes that differ only in two
                        // constructor flags. dummy1 leads the list in the all-projects case,
                        // dummy2 in the single-project case.
                        var dummy1 = new TreeViewItemByProjectCompanyInfoViewModel(null, null, "-----", false, false, true, false, null);
                        var dummy2 = new TreeViewItemByProjectCompanyInfoViewModel(null, null, "-----", false, false, false, true, null);

                        if (_selectedTargetProject.IsDummy)
                        {

                            if (!TargetProjectList.IsNullOrEmpty())
                            {

                                // A dummy project resets the tree: every project and each of its
                                // company children is unchecked before the companies are gathered.
                                foreach (var i in TargetProjectList)
                                {
                                    i.IsSelected = false;

                                    var projects = i.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();

                                    if (!projects.IsNullOrEmpty())
                                    {
                                        projects.ForEach(i => i.IsSelected = false);
                                    }

                                }


                                // Companies are pooled across all projects. Example: projects with
                                // companies {1,2}, {2} and {3} give 4 nodes. DistinctBy keeps the
                                // first node per CompanyId, giving 3, and the log line below shows
                                // 4 and 3.
                                var companies = TargetProjectList.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByProjectCompanyInfoViewModel>();


                                if (!companies.IsNullOrEmpty())
                                {
                                    // In debug mode only, every pooled company's name and id is
                                    // logged before de-duplication.
                                    if (IsDebugMode)
                                    {
                                        LogUtil.AddLog(companies.Select(i => new { CompanyName = i.Payload.CompanyName, CompanyId = i.Payload.CompanyId }).AggregatedPrint(true, "\r\n"));
                                    }

                                    var distinctCompanies = companies.DistinctBy(i => i.Payload.CompanyId);

                                    LogUtil.AddLog($"All Company Count = {companies.Count()} / Distinct Company Count = {distinctCompanies.Count()}");

                                    // In the company role, the node matching the logged-in user's
                                    // CompanyID is checked and preferred as SelectedCompany. If
                                    // none matches, the fallback is the first company or the
                                    // placeholder, depending on ExcludeDummyCompany.
                                    if (AsCompanyRole)
                                    {
                                        var defaultCompany = distinctCompanies.Where(i => i.Payload.CompanyId == ViewModelMain.Instance.AppConfig.UserInfo.CompanyID).FirstOrDefault();

                                        if (defaultCompany != null) defaultCompany.IsSelected = true;

                                        if (ExcludeDummyCompany)
                                        {
                                            CompanyList.AddRange(distinctCompanies);
                                            // First() cannot fail here: this branch runs only when
                                            // companies is non-empty, so distinctCompanies has at
                                            // least one entry.
                                            SelectedCompany = defaultCompany ?? CompanyList.First();
                                        }
                                        else
                                        {

                                            CompanyList.Add(dummy1);
                                            CompanyList.AddRange(distinctCompanies);
                                            SelectedCompany = defaultCompany ?? dummy1;
                                        }
                                    }
                                    else
                                    {
                                        if (ExcludeDummyCompany)
                                        {
                                            CompanyList.AddRange(distinctCompanies);
                                            SelectedCompany = CompanyList.First();
                                        }
                                        else
                                        {
                                            CompanyList.Add(dummy1);
                                            CompanyList.AddRange(distinctCompanies);
                                            SelectedCompany = dummy1;
                                        }
                                    }
                                }
                            }
                            // Provisional; the rebuild after this block recomputes the dirty flag
                            // from checked projects, and since all were just unchecked it ends
                            // false.
                            IsDirtyBySelectedTargetProject = false;
                        }
                        else
                        {
                            // Provisional as well: the final value below depends on checked
                            // project nodes, not on this selection. A project chosen with no node
                            // checked ends up not dirty.
                            IsDirtyBySelectedTargetProject = true;

                            var companies = _selectedTargetProject.ChildrenNodeItems.Cast<TreeViewItemByProjectCompanyInfoViewModel>();

                            if (!companies.IsNullOrEmpty())
                            {
                                var distinctCompanies = companies.DistinctBy(i => i.Payload.CompanyId);

                                // Same de-duplication as the dummy branch, but limited to the
                                // chosen project's own children.
                                LogUtil.AddLog($"AsCompanyRole Company Count = {companies.Count()} / Distinct Company Count = {distinctCompanies.Count()}");

                                if (AsCompanyRole)
                                {

                                    var defaultCompany = distinctCompanies.Where(i => i.Payload.CompanyId == ViewModelMain.Instance.AppConfig.UserInfo.CompanyID).FirstOrDefault();

                                    if (defaultCompany != null) defaultCompany.IsSelected = true;

                                    if (ExcludeDummyCompany)
                                    {
                                        CompanyList.AddRange(distinctCompanies);
                                        SelectedCompany = defaultCompany ?? CompanyList.First();
                                    }
                                    else
                                    {

                                        CompanyList.Add(dummy2);
                                        CompanyList.AddRange(distinctCompanies);
                                        SelectedCompany = defaultCompany ?? dummy2;
                                    }

                                }
                                else
                                {
                                    if (ExcludeDummyCompany)
                                    {
                                        CompanyList.AddRange(distinctCompanies);
                                        SelectedCompany = CompanyList.First();
                                    }
                                    else
                                    {
                                        CompanyList.Add(dummy2);
                                        CompanyList.AddRange(distinctCompanies);
                                        SelectedCompany = dummy2;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no project, CompanyList stays empty after the Clear above and
                        // SelectedCompany is reset.
                        IsDirtyBySelectedTargetProject = false;
                        SelectedCompany = null;
                    }



                    // Rebuilt from checked project nodes: CommTypeTitle first, then each
                    // ProjectName. The count and dirty flag follow the same rule as the
                    // interest-group section.
                    SelectedTargetProjectListDisplayNameList.Clear();

                    if (SelectedTargetProjectList != null)
                    {

                        var displayObj = SelectedTargetProjectList.Select(i => i.ProjectName);


                        SelectedTargetProjectListDisplayNameList.Add(CommTypeTitle);
                        SelectedTargetProjectListDisplayNameList.AddRange(displayObj);

                        SelectedTargetProjectListDisplayName = displayObj.AggregatedPrint();
                        SelectedTargetProjectListCount = SelectedTargetProjectList.Count();


                        if (!SelectedTargetProjectList.IsNullOrEmpty())
                        {
                            IsDirtyBySelectedTargetProject = true;
                        }
                        else
                        {
                            IsDirtyBySelectedTargetProject = false;
                        }
                    }
                    else
                    {
                        SelectedTargetProjectListDisplayName = null;
                        SelectedTargetProjectListCount = 0;
                        IsDirtyBySelectedTargetProject = false;
                    }

                }
            }
        }

        public IEnumerable<ProjectInfoDtoViewModel> SelectedTargetProjectList
        {
            get
            {
                // Lazy projection from checked tree nodes to their Payload, re-evaluated on each
                // use.
                return TargetProjectList.Where(i => i.IsSelected).Select(i => i.Payload);
            }

        }

        public IEnumerable<int> SelectedTargetProjectIdList
        {
            get
            {
                // Checked projects win. With none checked, falls back to the single
                // SelectedTargetProject id. Example: nothing checked and a Payload with ProjectId
                // 7 gives [7]. Otherwise the result is the empty projection. The field is
                // recomputed on every get, not used as a cache.
                if (SelectedTargetProjectList.IsNullOrEmpty())
                {
                    if ((SelectedTargetProject != null) && (SelectedTargetProject.Payload != null))
                    {
                        _selectedTargetProjectIdList = new List<int>() { SelectedTargetProject.Payload.ProjectId };
                    }
                    else
                    {
                        _selectedTargetProjectIdList = SelectedTargetProjectList.Select(i => i.ProjectId);
                    }
                }
                else
                {
                    _selectedTargetProjectIdList = SelectedTargetProjectList.Select(i => i.ProjectId);
                }
                return _selectedTargetProjectIdList;
            }
        }


        #endregion


    }
}
