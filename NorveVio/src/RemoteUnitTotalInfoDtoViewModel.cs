/*
 * Gathers the separate pieces of one remote unit's combined view, which are several child view
 * models plus a registration count, into one bindable object. Each property is stored through
 * SetProperty, so a view is notified when a child is replaced as a whole. Nothing here subscribes
 * to the children, so a change made inside a child does not raise a notification on this object.
 * The lifecycle overrides only forward to the base with the original caller name.
 */
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;

namespace NorveVio
{
    /// <summary>
    /// 원격단말기 종합 정보 뷰 모델
    /// </summary>
    public class RemoteUnitTotalInfoDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 원격단말기 종합 정보 VM
        /// </summary>
        public RemoteUnitTotalInfoDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "단말기 종합 정보 DTO VM";
        }


        /// <summary> 원격단말기 정보 </summary>
        private RemoteUnitInfoDtoViewModel? _remoteUnitInfo;
        /// <summary>
        /// The unit record is nullable and starts null, so bindings and callers must allow for no
        /// unit being loaded yet.
        /// </summary>
        public RemoteUnitInfoDtoViewModel? RemoteUnitInfo { get => _remoteUnitInfo; set => SetProperty(ref _remoteUnitInfo, value); }

        /// <summary> 통신요금 정보 </summary>
        private CommChargeInfoDtoViewModel? _commChargeInfo;
        public CommChargeInfoDtoViewModel? CommChargeInfo { get => _commChargeInfo; set => SetProperty(ref _commChargeInfo, value); }

        /// <summary> 해지된 원격단말기에 대한 이력 정보 </summary>
        private HistoryByRmUnitTerminatedDtoViewModel? _terminatedRmUnitDataInfo;
        public HistoryByRmUnitTerminatedDtoViewModel? TerminatedRmUnitDataInfo { get => _terminatedRmUnitDataInfo; set => SetProperty(ref _terminatedRmUnitDataInfo, value); }

        /// <summary> 기업 정보</summary>
        private CompanyInfoDtoViewModel? _companyInfoDtoInfo;
        public CompanyInfoDtoViewModel? CompanyInfoDtoInfo { get => _companyInfoDtoInfo; set => SetProperty(ref _companyInfoDtoInfo, value); }

        /// <summary> 사업자(영업) 조회 </summary>
        private CompanyInfoDtoViewModel? _companyTypeDtoInfo;
        /// <summary>
        /// This property has the same type as CompanyInfoDtoViewModel above but is a separate
        /// reference, so assigning one leaves the other unchanged.
        /// </summary>
        public CompanyInfoDtoViewModel? CompanyTypeDtoInfo { get => _companyTypeDtoInfo; set => SetProperty(ref _companyTypeDtoInfo, value); }


        /// <summary> 원격단말기 업로드 </summary>
        private RemoteUnitUploadInfoDtoViewModel _remoteUnitUploadInfo;
        /// <summary>
        /// Unlike the other children, this one is declared non-nullable but has no initializer, so
        /// it still reads null until something assigns it.
        /// </summary>
        public RemoteUnitUploadInfoDtoViewModel RemoteUnitUploadInfo { get => _remoteUnitUploadInfo; set => SetProperty(ref _remoteUnitUploadInfo, value); }

        /// <summary> 미식별수신정보 관리</summary>
        private RemoteUnitUnidentifiedReceiveDataDtoViewModel? _remoteUnitUnidentifiedReceiveDataDtoVM;
        public RemoteUnitUnidentifiedReceiveDataDtoViewModel? RemoteUnitUnidentifiedReceiveDataDtoVM { get => _remoteUnitUnidentifiedReceiveDataDtoVM; set => SetProperty(ref _remoteUnitUnidentifiedReceiveDataDtoVM, value); }

        /// <summary> 등록수(원격단말기 통계) </summary>
        private int _registerCount;
        /// <summary>
        /// The count starts at zero and is not derived from the children; it only changes when it
        /// is set.
        /// </summary>
        public int RegisterCount { get => _registerCount; set => SetProperty(ref _registerCount, value); }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Forwarding caller passes the original calling member's name to the base rather than this
        /// override's name.
        /// </summary>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
    }
}
