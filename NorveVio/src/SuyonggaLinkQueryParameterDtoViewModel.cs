/*
 * Query parameters for the customer link search screen. It holds two filter view models of the
 * same type, QueryFilterByTempVM and QueryFilterByRealVM, both created for the given customer site
 * with this as parent. A search mode defaults to ALL. Assigning a query or Excel export command
 * passes it to both filters, so either filter runs the same command.
 */
using FensaTia;
using LanvoRix;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace NorveVio
{
    public class SuyonggaLinkQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region 속성

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Starts at ALL. Nothing in this class reads the mode or reacts to changes.
        /// </summary>
        SuyonggaLinkSearchMode _queryTypeBy = SuyonggaLinkSearchMode.ALL;
        public SuyonggaLinkSearchMode QueryTypeBy
        {
            get { return _queryTypeBy; }
            set
            {
                SetProperty(ref _queryTypeBy, value);
            }
        }

        QueryFilterBySuyonggaLinkViewModel _queryFilterByTempVM;
        public QueryFilterBySuyonggaLinkViewModel QueryFilterByTempVM
        {
            get { return _queryFilterByTempVM; }
            set
            {
                SetProperty(ref _queryFilterByTempVM, value);
            }
        }

        QueryFilterBySuyonggaLinkViewModel _queryFilterByRealVM;
        public QueryFilterBySuyonggaLinkViewModel QueryFilterByRealVM
        {
            get { return _queryFilterByRealVM; }
            set
            {
                SetProperty(ref _queryFilterByRealVM, value);
            }
        }

        ICommand _queryCommand;
        public ICommand QueryCommand
        {
            get { return _queryCommand; }
            set
            {
                // Both filters must be non-null here, which the constructor provides. They receive
                // the command in Temp-then-Real order, and only on a real change.
                if (SetProperty(ref _queryCommand, value))
                {
                    QueryFilterByTempVM.QueryCommand = _queryCommand;
                    QueryFilterByRealVM.QueryCommand = _queryCommand;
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
                    // Mirrors QueryCommand: both filters get the same export command instance.
                    QueryFilterByTempVM.ExcelExportCommand = _excelExportCommand;
                    QueryFilterByRealVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        #endregion //속성

        #region 생성자/소멸자

        public SuyonggaLinkQueryParameterDtoViewModel(ServerCode customerSite, ViewModelBase parentViewModel = default) : base(parentViewModel)
        {
            WhoAmI = "계량기수용가연결관리 - 수용가연결 조회 파라미터 필터  DTO VM";

            MainVM = ViewModelMain.Instance;

            // Two separate instances built with identical arguments. Apart from the commands
            // pushed to both, this class passes no state between them.
            QueryFilterByTempVM = new(customerSite, this);
            QueryFilterByRealVM = new(customerSite, this);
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
