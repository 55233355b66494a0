/*
 * Holds one daily communication-status alarm history record for binding: the customer-unit info,
 * the status type, its check-item message and related company info. Every property stores its
 * value through the base SetProperty, and no value is derived from another. The two method
 * overrides only forward to the base class.
 */
using LanvoRix;
using FensaTia;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 일일 통신현황 알람 이력 정보  DTO VM
    /// </summary>
    public class HisDailyCommStatusAlarmDtoViewModel : ServiceBaseViewModel
    {
        #region Fields

        /// <summary>
        /// 수용가 단위 정보
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel? _suyonggaTotalInfoDtoVM;
        /// <summary>
        /// 일일 통신현황 타입
        /// </summary>
        private CommStatusType _commStatusType;
        /// <summary>
        /// 일일 통신현황 점검항목 메세지
        /// </summary>
        private string? _commStatusMsg;
        /// <summary>
        /// Nullable nested company info; it stays null until a caller assigns it, since nothing in
        /// this class fills it.
        /// </summary>
        private CompanyInfoDtoViewModel? _companyInfoDtoInfo;
        #endregion

        #region Constructor
        public HisDailyCommStatusAlarmDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "일일 통신현황 알람 이력 정보  DTO VM";
        }
        #endregion

        /// <summary>
        /// 수용가 단위 정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel? SuyonggaTotalInfoDtoVM
        {
            get => _suyonggaTotalInfoDtoVM;
            set => SetProperty(ref _suyonggaTotalInfoDtoVM, value);
        }
        /// <summary>
        /// 일일 통신현황 타입
        /// </summary>
        public CommStatusType CommStatusType
        {
            get => _commStatusType;
            set => SetProperty(ref _commStatusType, value);
        }
        /// <summary>
        /// 일일 통신현황 점검항목 메세지
        /// </summary>
        public string? CommStatusMsg
        {
            get => _commStatusMsg;
            set => SetProperty(ref _commStatusMsg, value);
        }

        public CompanyInfoDtoViewModel? CompanyInfoDtoInfo
        {
            get => _companyInfoDtoInfo;
            set => SetProperty(ref _companyInfoDtoInfo, value);
        }

        #region Methods

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passing caller explicitly keeps the name captured at the original call site; without
            // it the base would receive "InitiaizeVM" instead.
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Returns the base task directly rather than awaiting it, so any fault surfaces when
            // the caller awaits the result.
            return base.LoadAsync(loadParam, caller);
        }
        #endregion
    }
}
