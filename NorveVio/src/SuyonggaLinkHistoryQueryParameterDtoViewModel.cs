/*
 * Query parameters for the meter-customer link history screen. The constructor creates a
 * QueryFilterBySuyonggaLinkHistoryViewModel for the given customer site. The command setters push
 * each newly assigned query or Excel export command into that filter.
 */
using FensaTia;
using LanvoRix;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace NorveVio
{
    public class SuyonggaLinkHistoryQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region 속성

        public ViewModelMain MainVM { get; init; }

        QueryFilterBySuyonggaLinkHistoryViewModel _queryFilterVM;
        public QueryFilterBySuyonggaLinkHistoryViewModel QueryFilterVM
        {
            get { return _queryFilterVM; }
            set
            {
                SetProperty(ref _queryFilterVM, value);
            }
        }

        ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get { return _queryCommand; }
            set
            {
                // Relies on QueryFilterVM being non-null, which the constructor provides. The
                // command is forwarded only when SetProperty reports a change.
                if (SetProperty(ref _queryCommand, value))
                {
                    QueryFilterVM.QueryCommand = _queryCommand;
                }
            }
        }

        ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get { return _excelExportCommand; }
            set
            {
                if (SetProperty(ref _excelExportCommand, value))
                {
                    // Same forwarding rule as QueryCommand. The filter keeps whatever command was
                    // last assigned here.
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        #endregion //속성

        #region 생성자/소멸자

        public SuyonggaLinkHistoryQueryParameterDtoViewModel(ServerCode customerSite, ViewModelBase parentViewModel = default) : base(parentViewModel)
        {
            WhoAmI = "계량기수용가연결관리 - 연결이력 조회 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;

            // customerSite is used only here and is not stored on this view model.
            QueryFilterVM = new(customerSite, this);
        }

        #endregion //생성자/소멸자

        #region 메서드

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = default, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion //메서드
    }
}
