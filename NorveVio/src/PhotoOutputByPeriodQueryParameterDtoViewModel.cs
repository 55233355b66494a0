/*
 * Holds the query parameters for a search screen, with a filter container set up in the
 * constructor. The container gets a date-range filter that is built here and made current. The
 * suyongga filter item taken from the main view model follows it in the list. Project ids and an
 * all-search flag sit alongside as plain bindable values. Command setters push their values into
 * the container, and disposal releases the container and clears the reference.
 */
using LanvoRix;
using FensaTia.Localization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class PhotoOutputByPeriodQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public PhotoOutputByPeriodQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "기간별사진출력 조회  파라미터 필터  DTO VM (설치관리)";

            MainVM = ViewModelMain.Instance;
            // Must exist before the items below are added, since every following line goes through
            // it.
            QueryFilterVM = new(this);

            var queryFilterDtoVM = new QueryFilterByDateTimeBeginEndWithPhotoOutputByPeriodDtoViewModel(this);
            QueryFilterVM.QueryFilterItems.Add(queryFilterDtoVM);

            // The date-range filter is both first in the list and current. The suyongga item
            // appended next is available but not selected.
            QueryFilterVM.CurrentQueryFilterItem = queryFilterDtoVM;

            // Taken from the main view model instance rather than created here.
            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        }

        public ViewModelMain MainVM { get; init; }

        TargetFilterType _targetFilter = TargetFilterType.미지정;
        /// <summary>
        /// Starts at 미지정 until a caller narrows the target.
        /// </summary>
        public TargetFilterType TargetFilter
        {
            get => _targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }

        /// <summary>
        /// Starts as an empty sequence rather than null, so it can be enumerated without a check.
        /// </summary>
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

        int _selectedProjectId;
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set => SetProperty(ref _selectedProjectId, value);
        }

        int _selectedProjectCompanyMapId;
        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set => SetProperty(ref _selectedProjectCompanyMapId, value);
        }

        bool _isAllSearch;
        /// <summary>
        /// A plain flag; nothing in this class reads it or changes other parameters when it is set.
        /// </summary>
        public bool IsAllSearch
        {
            get => _isAllSearch;
            set => SetProperty(ref _isAllSearch, value);
        }

        System.Windows.Input.ICommand _excelExportCommand;
        public System.Windows.Input.ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwarded only on an actual change and while QueryFilterVM is non-null. A
                // container assigned later does not receive a command that was set earlier.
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
                    // Setting the property to null afterwards lets any repeated pass skip the
                    // already disposed container.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }

            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
