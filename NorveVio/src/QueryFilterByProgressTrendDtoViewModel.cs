/*
 * Query filter for the work progress trend screen. The constructor copies the project list from
 * the main window's remote-unit filter, leaving out dummy and select-all dummy entries. It
 * preselects the project with the latest start date and sets a default 30-day date window. Its
 * overrides pass through to the base.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using System.Collections.ObjectModel;

namespace NorveVio
{
    public class QueryFilterByProgressTrendDtoViewModel : QueryFilterBaseDtoViewModel
    {
        public QueryFilterByProgressTrendDtoViewModel(/* [Not Include AutoGen 설정] */ ViewModelBase? parentViewModel = null) : base(2020, 2035, 1, 12, true, parentViewModel)
        {
            WhoAmI = "작업진행트렌드화면 목록용  조회필터 DTO  VM";

            MainVM = ViewModelMain.Instance;

            QueryFilterGroup = QueryFilterGroupType.작업진행트렌드화면;


            //---------------------------------------------------------------------------------------
            DateTime dtNow = DateTime.Now;

            ExcludeDummyCompany = true;
            {
                // Only real projects are offered. The new ObservableCollection is a separate list,
                // so adding or removing entries here does not change the main filter's list.
                var exTopProject = MainVM.QueryFilterByRemoteUnitVM.TargetProjectList.Where(i => !i.IsDummy && !i.IsSelectAllDummy);
                TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(exTopProject);
                // The most recently started project is chosen by default; the selection is null if
                // no project is left after the dummy entries are removed.
                SelectedTargetProject = TargetProjectList.OrderByDescending(c => c.Payload.StartDate).FirstOrDefault();
            }

            DayRangeMax = 62;
            // Default window: midnight 30 days ago through the end of today, about 31 days, well
            // inside the 62-day DayRangeMax.
            InitDateTimeStart = dtNow.Date - TimeSpan.FromDays(30);
            InitDateTimeEnd = dtNow.EndOfDay();
            StartDate = InitDateTimeStart;
            EndDate = InitDateTimeEnd;
        }

        #region REGION - ReadOnly Property 모음
        public ViewModelMain MainVM { get; init; }
        #endregion // END REGION - ReadOnly Property 모음
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

    }//end of QueryFilterByProgressTrendDtoViewModel
}
