/*
 * Extends the overall install-change parameter view model with a date-range-and-reason filter and
 * a prohibit status. The base constructor has already created QueryFilterVM, so this constructor
 * only appends to it. It adds the reason filter and makes it current, then adds the suyongga
 * filter from the main view model. Its own command properties hide the base ones of the same name.
 */
using LanvoRix;
using FensaTia.Localization;
using System.Runtime.ExceptionServices;

namespace NorveVio
{
    public class ProjectProhibitListManagementQueryParameterDtoViewModel : InstallChangeManagementByOverallQueryParameterDtoViewModel
    {
        public ProjectProhibitListManagementQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "설치관리 - 원격사업 지정금지 목록 조회 파라미터 필터 DTO VM";

            var today = DateTime.Now.StartOfDay();

            var queryFilterDtoVM = new QueryFilterByDateTimeBeginEndWithReasonDtoViewModel(this);

            // QueryFilterVM is non-null here because the base constructor runs first and creates
            // it.
            QueryFilterVM.QueryFilterItems.Add(queryFilterDtoVM);

            QueryFilterVM.CurrentQueryFilterItem = queryFilterDtoVM;

            QueryFilterVM.QueryFilterItems.Add(MainVM.QueryFilterBySuyonggaInfoVM);
        }

        /// <summary>
        /// Starts at 원격사업지정금지 rather than at the enum's zero value.
        /// </summary>
        RmProhibitFlag _projectProhibitStatus = RmProhibitFlag.원격사업지정금지;
        public RmProhibitFlag ProjectProhibitStatus
        {
            get => _projectProhibitStatus;
            set
            {
                SetProperty(ref _projectProhibitStatus, value);
            }
        }

        System.Windows.Input.ICommand _excelExportCommand;
        /// <summary>
        /// Hides the base property of the same name. A set through this type stores into this
        /// class's field and forwards to QueryFilterVM, while the base field keeps its own value.
        /// </summary>
        public System.Windows.Input.ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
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


        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

    }
}
