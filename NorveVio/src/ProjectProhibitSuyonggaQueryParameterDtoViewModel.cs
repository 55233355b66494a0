/*
 * Holds the parameters for a search-and-edit screen about suyongga records and their prohibit
 * status. The constructor creates QueryFilterVM but adds no filter items and picks no current
 * item, so whatever owns this object must fill the container. The other members are bindable
 * values that outside code fills and reads: selected menu, selected record and record list,
 * status, reason and edit mode. Command setters forward to the container, and disposal releases
 * the container and clears the reference.
 */
using LanvoRix;
using FensaTia.Localization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    public class ProjectProhibitSuyonggaQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public ProjectProhibitSuyonggaQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격사업지정금지 기본 조회 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;
            // No items are added and CurrentQueryFilterItem is not assigned here, so
            // QueryFilterItems starts empty.
            QueryFilterVM = new(this);
        }

        public ViewModelMain MainVM { get; init; }

        TargetFilterType _targetFilter = TargetFilterType.미지정;
        public TargetFilterType TargetFilter
        {
            get => _targetFilter;
            set => SetProperty(ref _targetFilter, value);
        }

        /// <summary>
        /// Starts as an empty sequence rather than null.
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

        /// <summary>
        /// Starts at 원격사업_지정금지_목록관리 until a caller picks another menu.
        /// </summary>
        MenuType _selectedMenuType = MenuType.원격사업_지정금지_목록관리;
        public MenuType SelectedMenuType
        {
            get => _selectedMenuType;
            set => SetProperty(ref _selectedMenuType, value);
        }

        SuyonggaTotalInfoDtoViewModel _selectedSuyonggaInfo;
        public SuyonggaTotalInfoDtoViewModel SelectedSuyonggaInfo
        {
            get => _selectedSuyonggaInfo;
            set => SetProperty(ref _selectedSuyonggaInfo, value);
        }

        /// <summary>
        /// Has no initializer, so it is null until assigned, unlike TargetIdList, which starts
        /// empty.
        /// </summary>
        IEnumerable<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList;
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
        {
            get => _suyonggaTotalInfoList;
            set => SetProperty(ref _suyonggaTotalInfoList, value);
        }

        /// <summary>
        /// Has no initializer, so it starts at the enum's zero value. EditMode below does the same.
        /// </summary>
        RmProhibitFlag _projectProhibitStatus;
        public RmProhibitFlag ProjectProhibitStatus
        {
            get => _projectProhibitStatus;
            set => SetProperty(ref _projectProhibitStatus, value);
        }

        /// <summary>
        /// Null until assigned. Nothing in this class checks it.
        /// </summary>
        string _reason;
        public string Reason
        {
            get => _reason;
            set => SetProperty(ref _reason, value);
        }

        EditModeType _editMode;
        public EditModeType EditMode
        {
            get => _editMode;
            set
            {
                SetProperty(ref _editMode, value);
            }
        }

        System.Windows.Input.ICommand _excelExportCommand;
        public System.Windows.Input.ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // Forwarded only on an actual change and while QueryFilterVM is non-null. After
                // disposal the command is kept here only.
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
                    // Nulling the property after disposing it means a repeated pass does not
                    // dispose the container twice.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }

            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
