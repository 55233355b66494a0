/*
 * Keeps the bindable filter choices for a query target section: a filter type, a month range,
 * company identifiers and a bookmark switch, each set through SetProperty. Its lifecycle overrides
 * pass straight to the base class, except that InitMessaging also points the view model at the
 * shared MessagingManager instance.
 */
using FensaTia;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 조회대상구간필터  VM 클래스
    /// </summary>
    public class QueryTargetFilterViewModel : ServiceBaseViewModel
    {
        private bool _useSuyonggaBookmark;
        /// <summary>
        /// 수용가북마크 사용 여부
        /// </summary>
        public bool UseSuyonggaBookmark
        {
            get => _useSuyonggaBookmark;
            set => SetProperty(ref _useSuyonggaBookmark, value);
        }

        /// <summary>
        /// Starts with a fixed filter type, so the filter holds a valid value before anything is
        /// selected.
        /// </summary>
        private LanvoRix.TargetFilterType _targetFilterType = LanvoRix.TargetFilterType.사업_단말기업체;
        /// <summary>
        /// 필터 타입
        /// </summary>
        public LanvoRix.TargetFilterType TargetFilterType
        {
            get => _targetFilterType;
            set => SetProperty(ref  _targetFilterType, value);
        }


        /// <summary>
        /// Only assigning a whole new sequence notifies the view; the range is not observed element
        /// by element.
        /// </summary>
        private IEnumerable<int> _monthRange;
        /// <summary>
        /// 조회월  범위 문자열
        /// </summary>
        public IEnumerable<int> MonthRange
        {
            get => _monthRange;
            set => SetProperty(ref _monthRange, value);
        }
        /// <summary>
        /// The three company identifiers stay at zero until assigned.
        /// </summary>
        private int _companyId;
        /// <summary>
        /// 회사 코드
        /// </summary>
        public int CompanyId
        {
            get => _companyId;
            set => SetProperty(ref _companyId, value);
        }
        private string _companyName;
        /// <summary>
        /// 회사명
        /// </summary>
        public string CompanyName
        {
            get => _companyName;
            set => SetProperty(ref _companyName, value);
        }
        private int _buildCompanyId;
        /// <summary>
        /// 시공사 코드
        /// </summary>
        public int BuildCompanyId
        {
            get => _buildCompanyId;
            set => SetProperty(ref _buildCompanyId, value);
        }
        private int _manufacturerCompanyId;
        /// <summary>
        /// 제조사 코드
        /// </summary>
        public int ManufacturerCompanyId
        {
            get => _manufacturerCompanyId;
            set => SetProperty(ref _manufacturerCompanyId, value);
        }

        public QueryTargetFilterViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            base.WhoAmI = "조회대상구간필터  VM";
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Runs after the base call, so the shared MessagingManager instance replaces any
            // messaging service that the base initialization may have set. Swapping these two
            // lines would let a base assignment overwrite it.
            base.MessagingService = FensaTia.MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            base.Destroyed();
        }
    }
}
