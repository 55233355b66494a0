/*
 * Holds one project's install-status summary for binding: the project info, its total contract and
 * terminal counts, and a child build-status view model. The constructor creates that child with
 * this instance as parent and assigns it through the BuildStatusInfo property. The property setter
 * then copies each of six plain label view models into its matching ForMod label. It also sets
 * each ForMod label to show its ratio as an integer with unit text 전, a ratio of zero and
 * IsIncreased cleared to null. The initialize and load overrides only forward to the base class.
 */
using FensaTia;
using DorleZo;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// DTO : 사업별설치현황요약  DTO
    /// </summary>
    public class InstallStatusSummaryByProjectDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public InstallStatusSummaryByProjectDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "사업별수용가등록관리 - 사업별 설치현황 요약 정보  DTO VM";

            // Assigned through the property, not the backing field, so the setter's label setup
            // already runs for this first instance. Any later replacement repeats that setup for
            // the new instance.
            BuildStatusInfo = new BuildStatusInfoDtoViewModel(this);
        }
        /// <summary>
        /// 사업 정보
        /// </summary>
        private ProjectInfoDtoViewModel _projectInfo;

        /// <summary>
        /// 사업 정보
        /// </summary>
        public ProjectInfoDtoViewModel ProjectInfo { get => _projectInfo; set => SetProperty(ref _projectInfo, value); }


        /// <summary>
        /// 사업에 담긴 전체 계약수량
        /// </summary>
        private int _contractCount;

        /// <summary>
        /// 사업에 담긴 전체 계약수량
        /// </summary>
        public int ContractCount { get => _contractCount; set => SetProperty(ref _contractCount, value); }


        /// <summary>
        /// 사업에 담긴 전체 단말기수량
        /// </summary>
        private int _remoteUnitCount;

        /// <summary>
        /// 사업에 담긴 전체 단말기수량
        /// </summary>
        public int RemoteUnitCount { get => _remoteUnitCount; set => SetProperty(ref _remoteUnitCount, value); }


        /// <summary>
        /// 수용가 설치 상태 VM
        /// </summary>
        private BuildStatusInfoDtoViewModel _buildStatusInfo;

        /// <summary>
        /// 수용가 설치 상태 VM
        /// </summary>
        public BuildStatusInfoDtoViewModel BuildStatusInfo
        {
            get => _buildStatusInfo;
            set
            {
                // Label setup runs only when SetProperty returns true and the stored value is not
                // null. Assigning null stores null and touches no labels.
                if (SetProperty(ref _buildStatusInfo, value) && _buildStatusInfo is not null)
                {
                    // Each plain label getter builds a new item on every read, so each ForMod label
                    // takes its own item and the settings below leave the plain label untouched.
                    if (_buildStatusInfo.RegisteredCountLabelVM is not null)
                    {
                        // Each ForMod label first receives whatever its plain label getter
                        // returns, and the four settings that follow act on that received object.
                        // The same four settings are applied in each of the six blocks.
                        _buildStatusInfo.RegisteredCountForModLabelVM = _buildStatusInfo.RegisteredCountLabelVM;
                        // Marks the ratio as a whole number, so the zero below is shown without a
                        // fractional part.
                        _buildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;
                        _buildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                        _buildStatusInfo.RegisteredCountForModLabelVM.Ratio = 0.0d;
                        // Null rather than false, so the label carries neither an increase nor a
                        // decrease flag.
                        _buildStatusInfo.RegisteredCountForModLabelVM.IsIncreased = null;
                    }

                    // Each block checks its own plain label. A null label skips only that block,
                    // and the remaining blocks still run in this fixed order.
                    if (_buildStatusInfo.ReplaceReadyLabelVM is not null)
                    {
                        _buildStatusInfo.ReplaceReadyForModLabelVM = _buildStatusInfo.ReplaceReadyLabelVM;
                        _buildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                        _buildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";
                        _buildStatusInfo.ReplaceReadyForModLabelVM.Ratio = 0.0d;
                        _buildStatusInfo.ReplaceReadyForModLabelVM.IsIncreased = null;
                    }

                    // Same pattern as above for the install-possible pair.
                    if (_buildStatusInfo.InstallPossibleLabelVM is not null)
                    {
                        _buildStatusInfo.InstallPossibleForModLabelVM = _buildStatusInfo.InstallPossibleLabelVM;
                        _buildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                        _buildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";
                        _buildStatusInfo.InstallPossibleForModLabelVM.Ratio = 0.0d;
                        _buildStatusInfo.InstallPossibleForModLabelVM.IsIncreased = null;
                    }

                    if (_buildStatusInfo.InstallHoldLabelVM is not null)
                    {
                        _buildStatusInfo.InstallHoldForModLabelVM = _buildStatusInfo.InstallHoldLabelVM;
                        _buildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                        _buildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";
                        _buildStatusInfo.InstallHoldForModLabelVM.Ratio = 0.0d;
                        _buildStatusInfo.InstallHoldForModLabelVM.IsIncreased = null;
                    }

                    // Same pattern for the installed pair. A label type missing any of these four
                    // properties would stop this setter from compiling.
                    if (_buildStatusInfo.InstalledLabelVM is not null)
                    {
                        _buildStatusInfo.InstalledForModLabelVM = _buildStatusInfo.InstalledLabelVM;
                        _buildStatusInfo.InstalledForModLabelVM.IsRatioNumericInteger = true;
                        _buildStatusInfo.InstalledForModLabelVM.RatioUnit = "전";
                        _buildStatusInfo.InstalledForModLabelVM.Ratio = 0.0d;
                        _buildStatusInfo.InstalledForModLabelVM.IsIncreased = null;
                    }

                    // Last of the six pairs. Adding a new status label requires its own block
                    // here, or its ForMod counterpart is never filled.
                    if (_buildStatusInfo.CheckingLabelVM is not null)
                    {
                        _buildStatusInfo.CheckingForModLabelVM = _buildStatusInfo.CheckingLabelVM;
                        _buildStatusInfo.CheckingForModLabelVM.IsRatioNumericInteger = true;
                        _buildStatusInfo.CheckingForModLabelVM.RatioUnit = "전";
                        _buildStatusInfo.CheckingForModLabelVM.Ratio = 0.0d;
                        _buildStatusInfo.CheckingForModLabelVM.IsIncreased = null;
                    }


                }
            }
        }

        /// <summary>
        /// DataContext를 위한 ViewModel초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Adds nothing to the base initialization. Any DTO-specific setup would go after this
            // call, so the base state is ready first.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// ViewModelBase -> ServiceViewModelBase 순서로 호출됨
        /// ViewModel 및 화면에 Bind 되는 데이터 로딩
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Loading is wholly delegated to the base class. Nothing here fills the project info,
            // the counts or the build status; they hold only what callers assign.
            await base.LoadAsync(loadParam, caller);
        }

    }


}
