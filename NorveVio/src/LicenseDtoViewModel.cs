using LanvoRix;
using FensaTia;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 계정 기반 라이선스 상태 정보
    /// </summary>
    public class LicenseAccountStatusDtoViewModel : ServiceBaseViewModel
    {
        #region cTor

        /// <summary>
        /// License usage for one customer site, counted per account type.
        /// </summary>
        public LicenseAccountStatusDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "계정 기준 라이선스 정보 DTO VM";
        }
        #endregion
        #region Property
        private ServerCode _customerSite;

        /// <summary>
        /// 고객사 사이트
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set
            {
                // The site name is refreshed only when the site really changes, so setting the
                // same value again keeps any CustomerSiteName set by hand.
                if (SetProperty(ref _customerSite, value))
                {
                    // The name shown comes from the display attribute on the ServerCode value, so
                    // renaming a site means editing that attribute, not this class.
                    this.CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                }
            }
        }

        private string _customerSiteName;

        /// <summary>
        /// 고객사 사이트 명
        /// </summary>
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set { SetProperty(ref _customerSiteName, value); }
        }

        private LicenseAccountType _licenseAccountType;

        /// <summary>
        /// 라이선스 계정 종류 : 없으면 Holding Type임
        /// </summary>
        public LicenseAccountType LicenseAccountType
        {
            get { return _licenseAccountType; }
            set { SetProperty(ref _licenseAccountType, value); }
        }

        private int _availableCount;

        /// <summary>
        /// 가용 건수 : 고객사별 등록된 총 건수
        /// </summary>
        public int AvailableCount
        {
            get { return _availableCount; }
            set { SetProperty(ref _availableCount, value); }
        }

        private int _usingCount;

        /// <summary>
        /// 사용중 건수 : 현재 각각의 라이선스 종류별로 사용중인 건수
        /// </summary>
        public int UsingCount
        {
            get { return _usingCount; }
            set { SetProperty(ref _usingCount, value); }
        }

        /// <summary>
        /// Stored as given, not computed here; e.g. 100 available and 80 in use should arrive as
        /// 20, but nothing here checks that.
        /// </summary>
        private int _diffCount;

        /// <summary>
        /// 차이 건수 : 가용건수 - 사용중 건수
        /// </summary>
        public int DiffCount
        {
            get { return _diffCount; }
            set { SetProperty(ref _diffCount, value); }
        }

        /// <summary>
        /// Nullable so a site with no figure can show an empty cell instead of 0.
        /// </summary>
        private double? _usageRate;

        /// <summary>
        /// 사용률
        /// </summary>
        public double? UsageRate
        {
            get { return _usageRate; }
            set { SetProperty(ref _usageRate, value); }
        }

        #endregion
        #region Method

        /// <summary>
        /// VM 초기 설정
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// VM 로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// VM 회수 지점
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so this instance's cleanup comes first and the
            // base teardown comes last.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // No extra resources are held here yet; new cleanup belongs inside this check so it
            // runs only once.
            if (!disposedValue)
            {
            }

            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// 단말기 기반 라이선스 상태 정보
    /// </summary>
    public class LicenseDeviceStatusDtoViewModel : ServiceBaseViewModel
    {
        #region cTor

        /// <summary>
        /// License and device usage for one customer site, with license and device counts kept side
        /// by side.
        /// </summary>
        public LicenseDeviceStatusDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "단말기 기준 라이선스 정보 DTO VM";
        }
        #endregion
        #region Property
        private ServerCode _customerSite;

        /// <summary>
        /// 고객사 사이트
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set
            {
                // Same rule as in LicenseAccountStatusDtoViewModel: the name follows only a real
                // change of site.
                if (SetProperty(ref _customerSite, value))
                {
                    this.CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                }
            }
        }

        private string _customerSiteName;

        /// <summary>
        /// 고객사 사이트 명
        /// </summary>
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set { SetProperty(ref _customerSiteName, value); }
        }

        private int _availableLicenseCount;

        /// <summary>
        /// 라이선스 가용 건수 : 고객사별 등록된 총 라이선스 건수
        /// </summary>
        public int AvailableLicenseCount
        {
            get { return _availableLicenseCount; }
            set { SetProperty(ref _availableLicenseCount, value); }
        }

        private int _availableDeviceCount;

        /// <summary>
        /// 단말기 가용 건수 : 고객사별 등록된 총 단말기 건수
        /// </summary>
        public int AvailableDeviceCount
        {
            get { return _availableDeviceCount; }
            set { SetProperty(ref _availableDeviceCount, value); }
        }

        private int _usingLicenseCount;

        /// <summary>
        /// 라이선스 사용중 건수 : 현재 각각의 라이선스 종류별로 사용중인 건수
        /// </summary>
        public int UsingLicenseCount
        {
            get { return _usingLicenseCount; }
            set { SetProperty(ref _usingLicenseCount, value); }
        }

        private int _usingDeviceCount;

        /// <summary>
        /// 단말기 사용중 건수
        /// </summary>
        public int UsingDeviceCount
        {
            get { return _usingDeviceCount; }
            set { SetProperty(ref _usingDeviceCount, value); }
        }

        private int _diffLicenseCount;

        /// <summary>
        /// 라이선스 차이 건수 : 라이선스 가용건수 - 라이선스 사용중 건수
        /// </summary>
        public int DiffLicenseCount
        {
            get { return _diffLicenseCount; }
            set { SetProperty(ref _diffLicenseCount, value); }
        }

        /// <summary>
        /// Stored as given, like DiffLicenseCount, and not computed from the device counts here.
        /// </summary>
        private int _diffDeviceCount;

        /// <summary>
        /// 단말기 차이 건수
        /// </summary>
        public int DiffDeviceCount
        {
            get { return _diffDeviceCount; }
            set { SetProperty(ref _diffDeviceCount, value); }
        }

        private double? _usageRate;

        /// <summary>
        /// 사용률
        /// </summary>
        public double? UsageRate
        {
            get { return _usageRate; }
            set { SetProperty(ref _usageRate, value); }
        }

        #endregion
        #region Method

        /// <summary>
        /// VM 초기 설정
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// VM 로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// VM 회수 지점
        /// </summary>
        public override void Destroyed()
        {
            // Same teardown order as the account status class: own Dispose first, then
            // base.Destroyed.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }

            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// 라이선스 보유 현황 정보 Dto
    /// </summary>
    public class LicenseHoldingStatusDtoViewModel : ServiceBaseViewModel
    {
        #region cTor
        /// <summary>
        /// Number of licenses a customer site holds, split by how each was obtained.
        /// </summary>
        public LicenseHoldingStatusDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "라이선스 보유현황 정보 DTO VM";
        }
        #endregion
        #region Property
        private ServerCode _customerSite;

        /// <summary>
        /// 고객사 사이트
        /// </summary>
        public ServerCode CustomerSite
        {
            get { return _customerSite; }
            set
            {
                // As in the other license classes, the site name is set from the display attribute
                // only on a real change.
                if (SetProperty(ref _customerSite, value))
                {
                    this.CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                }
            }
        }

        private string _customerSiteName;

        /// <summary>
        /// 고객사 사이트 명
        /// </summary>
        public string CustomerSiteName
        {
            get { return _customerSiteName; }
            set { SetProperty(ref _customerSiteName, value); }
        }

        /// <summary>
        /// Stored as given; nothing here checks that it matches the sum of the project, maintenance
        /// and free counts.
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// 전체 건수
        /// </summary>
        public int TotalCount
        {
            get { return _totalCount; }
            set { SetProperty(ref _totalCount, value); }
        }

        private int _projectCount;

        /// <summary>
        /// 프로젝트 건수 : 라이선스가 일정 기간에만 사용되도록 제한된 프로젝트
        /// </summary>
        public int ProjectCount
        {
            get { return _projectCount; }
            set { SetProperty(ref _projectCount, value); }
        }

        private int _maintenanceCount;

        /// <summary>
        /// 유지보수 및 갱신 건수 : 라이선스가 특정 기간 동안 사용 가능한 유지보수 계약 등
        /// </summary>
        public int MaintenanceCount
        {
            get { return _maintenanceCount; }
            set { SetProperty(ref _maintenanceCount, value); }
        }

        private int _freePeriodCount;

        /// <summary>
        /// 무상 건수 : 라이선스가 제조사로부터 무상으로 지급된 장비 등
        /// </summary>
        public int FreePeriodCount
        {
            get { return _freePeriodCount; }
            set { SetProperty(ref _freePeriodCount, value); }
        }
        #endregion
        #region Method

        /// <summary>
        /// VM 초기 설정
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// VM 로드
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// VM 회수 지점
        /// </summary>
        public override void Destroyed()
        {
            // Same teardown order: own Dispose before base.Destroyed.
            Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
            }

            base.Dispose(disposing);
        }
        #endregion
    }

}
