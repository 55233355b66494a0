/*
 * Holds the parameters for a query: a list of SuyonggaTotalInfoDtoViewModel items and the
 * Excel-export and query commands, each stored through the inherited SetProperty. The constructor
 * sets the WhoAmI label and takes the ViewModelMain singleton into MainVM. InitiaizeVM and
 * LoadAsync add nothing to the base class behaviour.
 */
using FensaTia;
using LanvoRix;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Threading.Tasks;


namespace NorveVio
{
    /// <summary>
    /// 위치지도 파라미터 필터 Dto VM
    /// </summary>
    public class LocationMapQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public LocationMapQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "위치지도 파라미터 필터 DTO VM";


            // MainVM is init-only, so the singleton reference taken here stays fixed for this
            // object's lifetime.
            MainVM = ViewModelMain.Instance;
        }

        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// The list starts empty, so reading SuyonggaTotalInfoList gives an empty list rather than
        /// null until one is assigned.
        /// </summary>
        private List<SuyonggaTotalInfoDtoViewModel> _suyonggaTotalInfoList = [];

        public List<SuyonggaTotalInfoDtoViewModel> SuyonggaTotalInfoList
        {
            get { return _suyonggaTotalInfoList; }

            set
            {
                SetProperty(ref _suyonggaTotalInfoList, value);
            }
        }



        #region 엑셀, 조회 커맨드 - ExcelExportCommand, QueryCommand
        /// <summary>
        /// Excel export command
        /// </summary>
        private ICommand _excelExportCommand;

        /// <summary>
        /// The command is only stored here; this class neither invokes it nor passes it on, so
        /// bindings must read it from this property.
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get { return _excelExportCommand; }

            set
            {
                SetProperty(ref _excelExportCommand, value);
            }
        }


        /// <summary>
        /// Query command
        /// </summary>
        private ICommand _queryCommand;

        public ICommand QueryCommand
        {
            get { return _queryCommand; }

            set
            {
                SetProperty(ref _queryCommand, value);
            }
        }

        #endregion

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Load Asynchronous
        /// </summary>
        /// <param name="loadParam"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // No loading happens at this level; the base task is returned as is, along with the
            // caller name captured by CallerMemberName.
            return base.LoadAsync(loadParam, caller);
        }

    }
}
