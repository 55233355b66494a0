/*
 * Builds the query parameters for the metering SNS notification screen. The constructor creates a
 * fresh filter panel holding one date-range item. It seeds that item's region list with a dummy
 * entry followed by the main view model's region codes, then makes the item the current filter.
 * Assigned query and export commands are pushed down to that panel, and disposal releases the
 * panel and clears the reference.
 */
using LanvoRix;
using FensaTia;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    public class MeteringSnsNotificationManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public MeteringSnsNotificationManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "검침값SNS알림관리기본 조회 파라미터 필터  DTO VM";

            // 마스터
            MainVM = ViewModelMain.Instance;

            // Starts with a new view model parented to this one, so bindings to SelectedSuyongga
            // have an object before any selection is made.
            SelectedSuyongga = new SuyonggaTotalInfoDtoViewModel(this);

            // 필터 
            QueryFilterVM = new QueryFilterViewModel(this);
            var queryFilter = new QueryFilterByDateTimeBeginEndWithMeteringSnsNotiDtoViewModel(this);

            // MainVM must be assigned before this point, because CustomerSite and the region codes
            // are both read from it.
            queryFilter.CustomerSite = MainVM.CustomerSite;
            // Dummy region entry flagged IsDummy and created without a parent. It is added ahead
            // of the real region codes.
            var siGunGuAllCommonCodeInfoDtoVM = new CommonCodeInfoDtoViewModel(null)
            {
                MstType = MstType.직접입력,
                MstIndex = CommonIndex.CityCD,
                MstName = "-----",
                MstDisplayName = "-----",
                IsDummy = true
            };
            queryFilter.SiGunGuList.Add(siGunGuAllCommonCodeInfoDtoVM);
            queryFilter.SiGunGuList.AddRange(MainVM.CommonCodeBySuyonggaSiGunGuCodeList);
            // Selects the first entry, which is the dummy when the list held nothing before the
            // dummy was added.
            queryFilter.SelectedSiGunGu = queryFilter.SiGunGuList.FirstOrDefault();
            queryFilter.DateTitle = "전송시작/종료일";
            QueryFilterVM.QueryFilterItems.Add(queryFilter);
            QueryFilterVM.CurrentQueryFilterItem = queryFilter;
        }

        public ViewModelMain MainVM { get; init; }

        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set => SetProperty(ref _selectedSuyongga, value);
        }
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _checkedSuyonggaList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> CheckedSuyonggaList
        {
            get => _checkedSuyonggaList;
            set => SetProperty(ref _checkedSuyonggaList, value);
        }

        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // A command assigned while QueryFilterVM is null is stored here but not forwarded,
                // and setting QueryFilterVM later does not forward it either, so the panel has to
                // exist first.
                if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        private ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get => _queryCommand;
            set
            {
                if (SetProperty(ref _queryCommand, value) && QueryFilterVM != null)
                {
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
        /// <summary>
        /// Runs disposal first, so the filter panel is released before the base Destroyed logic
        /// runs.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard keeps a repeated call from disposing the filter panel twice.
            // base.Dispose still runs on each call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    QueryFilterVM?.Dispose();
                    // Once the property is cleared, any later command assignment is kept only
                    // locally and is not forwarded.
                    QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
