/*
 * Groups the data for one remote-unit contract expiry entry: the unit's upload details, the
 * carrier charge plan, company information, the contract end date and a line count. Each property
 * simply stores its value through SetProperty, and the overrides pass initialization and loading
 * to ServiceBaseViewModel unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Controls;
using static LanvoRix.Util;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 요금약정만료 정보 DTO VM
    /// </summary>
    public class RemoteUnitContractExpirationInfoDtoViewModel : ServiceBaseViewModel
    {
        #region [Constructors]

        public RemoteUnitContractExpirationInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 요금약정만료 정보 DTO VM";
        }

        #endregion [Constructors]

        #region [Properties]

        private RemoteUnitUploadInfoDtoViewModel _rmUnitUploadInfo;
        /// <summary> 원격단말기 구축 상세 정보 </summary>
        public RemoteUnitUploadInfoDtoViewModel RmUnitUploadInfo
        {
            get { return _rmUnitUploadInfo; }
            set { SetProperty(ref _rmUnitUploadInfo, value); }
        }

        private CommChargeInfoDtoViewModel _commCharge;
        /// <summary> 통신사 요금제 </summary>
        public CommChargeInfoDtoViewModel CommCharge
        {
            get { return _commCharge; }
            set { SetProperty(ref _commCharge, value); }
        }

        /// <summary>
        /// Despite its name, this holds a CompanyInfoDtoViewModel instance, not a type value.
        /// </summary>
        private CompanyInfoDtoViewModel _companyType;
        /// <summary> 업종별 회사 정보  </summary>
        public CompanyInfoDtoViewModel CompanyType
        {
            get { return _companyType; }
            set { SetProperty(ref _companyType, value); }
        }

        /// <summary>
        /// Until it is assigned, this holds DateTime's default value, DateTime.MinValue.
        /// </summary>
        private DateTime _contractEndDt;
        /// <summary> 약정만료일 </summary>
        public DateTime ContractEndDt
        {
            get { return _contractEndDt; }
            set { SetProperty(ref _contractEndDt, value); }
        }

        /// <summary>
        /// Defaults to 0. It is not derived from the other properties here, so it is only as
        /// current as its last assignment.
        /// </summary>
        private int _rmCount;
        /// <summary> 원격단말기 회선 수 </summary>
        public int RmCount
        {
            get { return _rmCount; }
            set { SetProperty(ref _rmCount, value); }
        }

        #endregion [Properties]

        #region [Methods]
        /// <summary>
        /// 뷰모델 초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // caller is forwarded explicitly so the base sees the member that called this
            // override.
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// 비동기 로드 
        /// </summary>
        /// <param name="loadParam">로드 파라메터</param>
        public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Returns the base task as is, so awaiting this awaits the base load.
            return base.LoadAsync(loadParam, caller);
        }
        #endregion [Methods]
    }
}
