/*
 * Holds the query parameters for a search screen and wires them into a QueryFilterViewModel built
 * in the constructor. The constructor creates that filter container and adds a single date-range
 * filter that also carries user and file name. It makes that filter current and turns off further
 * filters. Commands assigned to this object are pushed into the container, so views bound to the
 * container see them. Disposal releases the container and clears the reference.
 */
using LanvoRix;
using FensaTia.Localization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class InstallChangeManagementByBatchUploadQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public InstallChangeManagementByBatchUploadQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치변경 요청관리 교체목록 일괄등록 업로드 이력 조회  파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
            // Created first, because every later step in this constructor reads QueryFilterItems
            // or sets CurrentQueryFilterItem on it.
            QueryFilterVM = new(this);

            var today = DateTime.Now.StartOfDay();

            var queryFilterDtoVM = new QueryFilterByDateTimeBeginEndWithUserAndFileNameDtoViewModel(this);
            // The group title comes from the localized resources, so it follows the current UI
            // culture.
            queryFilterDtoVM.QueryFilterGroupTitle = Res.common_QueryFilter;
            QueryFilterVM.QueryFilterItems.Add(queryFilterDtoVM);

            QueryFilterVM.CurrentQueryFilterItem = queryFilterDtoVM;
            // Only one item is added here, so the container is told there are no other filters to
            // offer.
            QueryFilterVM.HasMoreFilters = false;
        }

        public ViewModelMain MainVM { get; init; }

        TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter
        {
            get => _targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }

        IEnumerable<int> _targetIdList = [];
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList;
            set => SetProperty(ref _targetIdList, value);
        }

        QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        System.Windows.Input.ICommand _excelExportCommand;
        public System.Windows.Input.ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwarded only when the value actually changes and the container still exists.
                // After disposal QueryFilterVM is null, so the assignment stays local. A container
                // assigned later does not receive a command that was set earlier.
                if (SetProperty(ref _excelExportCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        System.Windows.Input.ICommand _queryCommand;
        public System.Windows.Input.ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value))
                {
                    if (QueryFilterVM != null)
                        QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }




        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Passing caller on explicitly keeps the outer caller's name, instead of letting
            // CallerMemberName fill in this override's name.
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #region IDisposable Support

        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    QueryFilterVM?.Dispose();
                    // Clearing the reference lets a repeated pass through this method, or through
                    // a base override, skip the container it already disposed.
                    QueryFilterVM = null;
                }

            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
