/*
 * Holds the parameters for the detail view of one monthly usage link history entry. The
 * constructor only creates an empty filter panel. The due date, charge send date, send worker id,
 * charge base day and send status are plain properties that callers fill in. Query and export
 * commands are forwarded to the panel when assigned, and disposal releases it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;

namespace NorveVio
{

    public class TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        public TaxMonthUsageLinkHistoryDetailQueryParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "월과금사용량연계이력  상세내역 조회  파라미터 필터  DTO VM";
            // MainVM is init-only and refers to the shared ViewModelMain.Instance.
            MainVM = ViewModelMain.Instance;

            // 필터 
            QueryFilterVM = new QueryFilterViewModel(this);
            var today = UtilExtensions.StartOfDay(DateTime.Now);
        }
        public ViewModelMain MainVM { get; init; }

        private TargetFilterType _targetFilter = TargetFilterType.ALL;
        public TargetFilterType TargetFilter
        {
            get => _targetFilter; set => SetProperty(ref _targetFilter, value);
        }

        private IEnumerable<int> _targetIdList = Enumerable.Empty<int>();
        public IEnumerable<int> TargetIdList
        {
            get => _targetIdList; set => SetProperty(ref _targetIdList, value);
        }

        private QueryFilterViewModel _queryFilterVM;
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM; set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// Holds default(DateTime), which is DateTime.MinValue, until a caller assigns it.
        /// </summary>
        private DateTime _dueDate;
        public DateTime DueDate
        {
            get => _dueDate; set => SetProperty(ref _dueDate, value);
        }

        /// <summary>
        /// Like DueDate, this stays DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _chargeSendDate;
        public DateTime ChargeSendDate
        {
            get => _chargeSendDate; set => SetProperty(ref _chargeSendDate, value);
        }

        /// <summary>
        /// Stays 0 until a caller assigns a worker id.
        /// </summary>
        private int _sendWorkerId;
        public int SendWorkerId
        {
            get => _sendWorkerId; set => SetProperty(ref _sendWorkerId, value);
        }

        /// <summary>
        /// Also 0 until set, and no range check is made here.
        /// </summary>
        private int _chargeBaseDay;
        public int ChargeBaseDay
        {
            get => _chargeBaseDay; set => SetProperty(ref _chargeBaseDay, value);
        }

        /// <summary>
        /// Starts at the enum's default, which is the member whose underlying value is zero, if
        /// such a member exists.
        /// </summary>
        private TaxGumChimSendStatus _taxMeteringSendStatus;
        public TaxGumChimSendStatus TaxMeteringSendStatus
        {
            get => _taxMeteringSendStatus; set => SetProperty(ref _taxMeteringSendStatus, value);
        }

        private ICommand _excelExportCommand;
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // When QueryFilterVM is null, the command is kept only in this field.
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
        #region 오버라이드 ******************************************

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        /// <summary>
        /// Because the panel is released first, the base teardown runs with QueryFilterVM already
        /// null.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard means the panel is disposed at most once. The base call
            // below is not guarded.
            if (!disposedValue)
            {
                if (disposing)
                {
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
