using LanvoRix;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 라이센스 정보 DTO VM
    /// </summary>
    public class LicenseInfoDtoViewModel: ServiceBaseViewModel, ICloneable
    {
        private ServerCode _customerSite;
        private string _customerSiteName;

        private int _rowNo;
        private string _bizYear;
        private string _projectName;
        private string _projectItem;

        private string _projectItemName;
        private LicenseItemType _projectItemType;
        private int? _projectQuantity;

        private string _completionMonth;

        private string _maintenanceItem;
        private string _maintenanceItemName;
        private LicenseItemType _maintenanceItemType;
        private bool _isFreePeriod;
        private int? _maintenanceQuantity;
        private string _goodsIdentNo;
        private string _goodsIdentNoQueryLinkAddress;

        private string _maintenanceStartMonth;
        private string _maintenanceEndMonth;

        private string? _note;

        /// <summary>
        ///  라이센스 정보 DTO VM 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public LicenseInfoDtoViewModel(ViewModelBase? parentViewModel = null): base(parentViewModel)
        {
            WhoAmI = "라이선스 정보 DTO VM";
        }

        /// <summary>
        /// 고객사
        /// </summary>
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                // Only a real change refreshes CustomerSiteName, so the display name always
                // follows the last distinct site; setting CustomerSiteName directly afterwards is
                // overwritten by the next site change.
                if (SetProperty(ref _customerSite, value))
                {
                    CustomerSiteName = _customerSite.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                }
            }
        }

        /// <summary>
        /// 고객사 명
        /// </summary>
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }


        /// <summary>
        /// 순번
        /// </summary>
        public int RowNo
        {
            get => _rowNo;
            set => SetProperty(ref _rowNo, value);
        }

        /// <summary>
        /// 사업년도
        /// </summary>
        public string BizYear
        {
            get => _bizYear;
            set => SetProperty(ref _bizYear, value);
        }

        /// <summary>
        /// 사업명
        /// </summary>
        public string ProjectName
        {
            get => _projectName;
            set => SetProperty(ref _projectName, value);
        }

        /// <summary>
        /// 사업품목
        /// </summary>
        public string ProjectItem
        {
            get => _projectItem;
            set => SetProperty(ref _projectItem, value);
        }

        /// <summary>
        /// 사업품목 명
        /// </summary>
        public string ProjectItemName
        {
            get => _projectItemName;
            set => SetProperty(ref _projectItemName, value);
        }

        /// <summary>
        /// 사업품목 타입
        /// </summary>
  		public LicenseItemType ProjectItemType
        {
            get => _projectItemType;
            set => SetProperty(ref _projectItemType, value);
        }

        /// <summary>
        /// 사업품목 수량
        /// </summary>
        public int? ProjectQuantity
        {
            get => _projectQuantity;
            set => SetProperty(ref _projectQuantity, value);
        }

        /// <summary>
        /// 사업완료월
        /// </summary>
        public string CompletionMonth
        {
            get => _completionMonth;
            set => SetProperty(ref _completionMonth, value);
        }

        /// <summary>
        /// 유지관리품목
        /// </summary>
        public string MaintenanceItem
        {
            get => _maintenanceItem;
            set => SetProperty(ref _maintenanceItem, value);
        }

        /// <summary>
        /// 유지관리품목 명
        /// </summary>
        public string MaintenanceItemName
        {
            get => _maintenanceItemName;
            set => SetProperty(ref _maintenanceItemName, value);
        }

        /// <summary>
        /// 유지관리품목 타입
        /// </summary>
        public LicenseItemType MaintenanceItemType
        {
            get => _maintenanceItemType;
            set => SetProperty(ref _maintenanceItemType, value);
        }
        /// <summary>
        /// 무상기간 여부
        /// </summary>
        public bool IsFreePeriod
        {
            get => _isFreePeriod;
            set => SetProperty(ref _isFreePeriod, value);
        }

        /// <summary>
        /// 유지관리 수량
        /// </summary>
        public int? MaintenanceQuantity
        {
            get => _maintenanceQuantity;
            set => SetProperty(ref _maintenanceQuantity, value);
        }

        /// <summary>
        /// 물품식별번호
        /// </summary>
        public string GoodsIdentNo
        {
            get => _goodsIdentNo;
            set => SetProperty(ref _goodsIdentNo, value);
        }

        /// <summary>
        /// 물품식별번호 조회 링크 주소
        /// </summary>
        public string? GoodsIdentNoQueryLinkAddress
        {
            // The property is nullable while the field is not; null is a legal value here and
            // HasGoodsIdentNoQueryLink treats it as absent.
            get => _goodsIdentNoQueryLinkAddress;
            set => SetProperty(ref _goodsIdentNoQueryLinkAddress, value);
        }

        /// <summary>
        /// 물품식별번호 조회 링크 주소 있음 여부
        /// </summary>
        public bool HasGoodsIdentNoQueryLink
            => !string.IsNullOrWhiteSpace(GoodsIdentNoQueryLinkAddress);

        /// <summary>
        /// 유지관리 시작월
        /// </summary>
        public string MaintenanceStartMonth
        {
            get => _maintenanceStartMonth;
            set => SetProperty(ref _maintenanceStartMonth, value);
        }

        /// <summary>
        /// 유지관리 종료월
        /// </summary>
        public string MaintenanceEndMonth
        {
            get => _maintenanceEndMonth;
            set => SetProperty(ref _maintenanceEndMonth, value);
        }

        /// <summary>
        /// 유지보수 라이센스 구분 수량
        /// - 무상기간이면 사업품목 수량
        /// - 유상이면 유지관리 수량
        /// </summary>
        public int? MaintenanceLicenseQuantity => IsFreePeriod ? ProjectQuantity : MaintenanceQuantity;

        /// <summary>
        /// 비고
        /// </summary>
        public string? Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        /// <summary>
        /// VM 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Load
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override System.Threading.Tasks.Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Destroy
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before the base teardown so this type's cleanup sees a live base
            // object.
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
                if (disposing)
                {
                   
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// ShallowCop
        /// 얕은(Shallow) 복제
        /// </summary>
        /// <returns></returns>
        protected virtual LicenseInfoDtoViewModel ShallowCopy()
        {
            // Reference fields stay shared with the source; use DeepCopy when the copy will be
            // edited independently.
            return (LicenseInfoDtoViewModel)MemberwiseClone();
        }

        /// <summary>
        /// DeepCopy
        /// </summary>
        /// <returns></returns>
        public virtual LicenseInfoDtoViewModel DeepCopy()
        {
            // 얕은 복사 수행
            LicenseInfoDtoViewModel copy = (LicenseInfoDtoViewModel)this.MemberwiseClone();

            // 깊은 복사가 필요한 객체들 복사
            copy.ResetCloneState();
            // Null user info stays null in the copy rather than failing.
            copy.SaveUserInfo = this.SaveUserInfo?.DeepCopy();
            copy.ModifyUserInfo = this.ModifyUserInfo?.DeepCopy();

            return copy;
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return this.DeepCopy(); // 깊은 복사 반환
        }
    }
}
