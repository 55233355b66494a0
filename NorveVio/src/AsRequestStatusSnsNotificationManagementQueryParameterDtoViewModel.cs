using FensaTia;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using LanvoRix;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// AS접수현황SNS알림관리기본 조회 파라미터 필터  DTO VM
    /// </summary>
    public class AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel : ServiceBaseViewModel
    {
        #region [Member Variables]

        /// <summary>
        /// 조회(필터) 필터 VM
        /// </summary>
        private QueryFilterViewModel _queryFilterVM;

        /// <summary>
        /// 선택된 수용가
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _selectedSuyongga;

        /// <summary>
        /// 선택된 수용가의 체크된 항목 목록
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _checkedSuyonggaList = Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();

        /// <summary>
        /// 선택된 업체
        /// </summary>
        private CompanyInfoDtoViewModel _selectedCompany;

        /// <summary>
        /// 선택된 업체의 체크된 항목 목록
        /// </summary>
        private IEnumerable<CompanyInfoDtoViewModel> _checkedCompanyList = Enumerable.Empty<CompanyInfoDtoViewModel>();

        /// <summary>
        /// 엑셀 내보내기 명령
        /// </summary>
        private ICommand _excelExportCommand;

        /// <summary>
        /// 필터에 대한 조회 명령
        /// </summary>
        private ICommand _queryCommand;

        #endregion

        #region [Constructors]

        /// <summary>
        /// AS접수현황SNS알림관리기본 조회 파라미터 필터
        /// </summary>
        /// <param name="parentViewModel"></param>
        public AsRequestStatusSnsNotificationManagementQueryParameterDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "AS접수현황SNS알림관리기본 조회 파라미터 필터  DTO VM";

            {
                MainVM = ViewModelMain.Instance;
                // Selections start as empty instances, not null, so bindings to their members have
                // an object to read before anything is chosen.
                SelectedSuyongga = new(this);
                SelectedCompany = new(this);
            }

            {
                QueryFilterVM = new(this);
            }

            {
                var qfv = new QueryFilterByDateTimeBeginEndWithAsRequestStatusSnsNotiDtoViewModel(this)
                {
                    CustomerSite = this.MainVM.CustomerSite,
                };

                {

                    // A dummy "-----" entry goes first so the district list is never empty. It is
                    // also the default selection, even when MainVM supplies no codes.
                    var siunggu = new CommonCodeInfoDtoViewModel()
                    {
                        MstType = MstType.직접입력,
                        MstIndex = CommonIndex.NONE,
                        MstName = "-----",
                        MstDisplayName = "-----",
                        IsDummy = true,
                    };
                    qfv.SiGunGuList.Add(siunggu);

                    if (!MainVM.CommonCodeBySuyonggaSiGunGuCodeList.IsNullOrEmpty())
                    {
                        qfv.SiGunGuList.AddRange(MainVM.CommonCodeBySuyonggaSiGunGuCodeList);
                    }

                    // FirstOrDefault always returns the dummy entry here, because it was added
                    // first.
                    qfv.SelectedSiGunGu = qfv.SiGunGuList.FirstOrDefault();
                }

                {
                    // Each source is deduplicated by CompanyId first, so one company appears at
                    // most once per device list. The name ordering here is later replaced by the
                    // ordering below.
                    var mfcForRemoteUnitList = MainVM.ManufacturerCompanyByRemoteUnitList.DistinctBy(i => i.CompanyId).OrderBy(i => i.CompanyName);
                    var mfcForMeterUnitList = MainVM.ManufacturerCompanyByMeterUnitList.DistinctBy(i => i.CompanyId).OrderBy(i => i.CompanyName);

                    // Union compares whole objects, so the same company coming from both lists can
                    // survive it. The later DistinctBy keeps the first occurrence, which is the
                    // remote-unit entry. For example, remote {id 1} and meter {id 1, id 2} give
                    // ids 1 and 2, with id 1 taken from the remote list. The result is ordered by
                    // DeviceType descending, then by name.
                    var mfcCompanyList = mfcForRemoteUnitList
                        .Union(mfcForMeterUnitList)
                        .DistinctBy(i => i.CompanyId)
                        .OrderByDescending(i => i.DeviceType)
                        .ThenBy(i => i.CompanyName)
                        .ToList();

                    // As with districts, a dummy "-----" company leads the list and becomes the
                    // default selection.
                    var mfc = new CompanyInfoDtoViewModel()
                    {
                        CompanyName = "-----",
                        IsDummy = true,
                    };
                    qfv.CommonCompanyList.Add(mfc);

                    if (!mfcCompanyList.IsNullOrEmpty())
                    {
                        qfv.CommonCompanyList.AddRange(mfcCompanyList);
                    }

                    qfv.CommonCompanySelected = qfv.CommonCompanyList.FirstOrDefault();
                }

                // The date range on this screen is labelled as the sending period.
                qfv.DateTitle = "전송기간";

                QueryFilterVM.QueryFilterItems.Add(qfv);
                // The combined date, district and manufacturer item is the only filter item, so it
                // is also made the current one.
                QueryFilterVM.CurrentQueryFilterItem = qfv;
            }
        }

        #endregion

        #region [Properties]

        /// <summary>
        /// 부모 뷰모델
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 조회(필터) 필터 VM
        /// </summary>
        public QueryFilterViewModel QueryFilterVM
        {
            get => _queryFilterVM;
            set => SetProperty(ref _queryFilterVM, value);
        }

        /// <summary>
        /// 선택된 수용가
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SelectedSuyongga
        {
            get => _selectedSuyongga;
            set => SetProperty(ref _selectedSuyongga, value);
        }

        /// <summary>
        /// 선택된 수용가의 체크된 항목 목록
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> CheckedSuyonggaList
        {
            get => _checkedSuyonggaList;
            set => SetProperty(ref _checkedSuyonggaList, value);
        }

        /// <summary>
        /// 선택된 업체
        /// </summary>
        public CompanyInfoDtoViewModel SelectedCompany
        {
            get => _selectedCompany;
            set => SetProperty(ref _selectedCompany, value);
        }

        /// <summary>
        /// 선택된 업체의 체크된 항목 목록
        /// </summary>
        public IEnumerable<CompanyInfoDtoViewModel> CheckedCompanyList
        {
            get => _checkedCompanyList;
            set => SetProperty(ref _checkedCompanyList, value);
        }

        /// <summary>
        /// 엑셀 내보내기 명령
        /// </summary>
        public ICommand ExcelExportCommand
        {
            get => _excelExportCommand;
            set
            {
                // As on the target screen, commands reach the container only while it exists and
                // only when the value changed.
                if (SetProperty(ref _excelExportCommand, value) && QueryFilterVM != null)
                {
                    QueryFilterVM.ExcelExportCommand = _excelExportCommand;
                }
            }
        }

        /// <summary>
        /// 필터에 대한 조회 명령
        /// </summary>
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

        #endregion

        #region [Methods]

        /// <summary>
        /// ViewModel 이 생성된 후 최초 1회 수행됨
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 호출자매개변수 데이터를 사용하여 비동기 작업을 수행합니다.
        /// </summary>
        /// <param name="loadParam">외부에서 로드함수에 전달 요청된 매개변수 object 타입</param>
        /// <param name="caller">호출자</param>
        /// <remarks>
        /// <seealso cref="FensaTia.ServiceBaseViewModel.LoadAsync"/>
        /// </remarks>
        /// <returns>
        /// A <see cref="Task"/> that represents the asynchronous operation.
        /// </returns>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 파기되었을 때 수행됨
        /// </summary>
        public override void Destroyed()
        {
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 리소스를 확보 및 해제, 재설정과 관련된 응용 프로그램 정의 작업을 수행합니다.
        /// </summary>
        /// <param name="disposing">
        /// - true 인 경우 관리되는 리소스 및 관리되지 않는 리소스를 모두 해제합니다. <br />
        /// - false 인 경우 관리되지 않는 리소스만 해제합니다.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            //파기되지 않았으면
            if (!disposedValue)
            {
                //삭제여부가 true 이면
                if (disposing)
                {
                    // Only the filter container is disposed here. The selected and checked
                    // suyongga and company objects are left as they are.
                    QueryFilterVM?.Dispose();
                    QueryFilterVM = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
