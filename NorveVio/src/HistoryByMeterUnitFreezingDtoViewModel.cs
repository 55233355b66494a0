using FensaTia;
using System;
using System.Threading.Tasks;

namespace NorveVio
{
    /// <summary>
    /// 계량기 동파이력 정보 DTO VM
    /// </summary>
    public class HistoryByMeterUnitFreezingDtoViewModel : ServiceBaseViewModel
    {

        #region Fields
        /// <summary>
        /// 유지보수 키
        /// </summary> 
        private string? _maintenanceKey;
        /// <summary>
        /// 건물타입
        /// </summary> 
        private string? _buildType;
        /// <summary>
        /// 동파파열사유
        /// </summary> 
        private string? _frozenBurstReason;
        /// <summary>
        /// 보온조치유형
        /// </summary> 
        private string? _lggingType;
        /// <summary>
        /// 계량기 형식
        /// </summary> 
        private string? _icedBeforeMeterType;
        /// <summary>
        /// 계량기 형식
        /// </summary> 
        private string? _icedAfterMeterType;
        /// <summary>
        /// 건물타입 명칭
        /// </summary> 
        private string? _buildTypeName;
        /// <summary>
        /// 동파파열사유 명칭
        /// </summary> 
        private string? _frozenBurstReasonName;
        /// <summary>
        /// 보온조치유형 명칭
        /// </summary> 
        private string? _laggingTypeName;
        /// <summary>
        /// 계량기 형식 명칭
        /// </summary> 
        private string? _icedBeforeMeterTypeName;
        /// <summary>
        /// 계량기 형식 명칭
        /// </summary> 
        private string? _icedAfterMeterTypeName;
        #endregion

        #region Constructor
        /// <summary>
        /// 계량기 동파이력 정보  DTO VM
        /// </summary>
        /// <param name="parentViewModel"></param>
        public HistoryByMeterUnitFreezingDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI labels this instance with a readable name for the base class.
            WhoAmI = "계량기 동파이력 정보 DTO VM";
        }
        #endregion

        #region Properties

        /// <summary>
        /// 유지보수 키
        /// </summary> 
        public string? MaintenanceKey
        {
            get => _maintenanceKey;
            set => SetProperty(ref _maintenanceKey, value);
        }

        /// <summary>
        /// 건물타입
        /// </summary> 
        public string? BuildType
        {
            get => _buildType;
            set => SetProperty(ref _buildType, value);
        }

        /// <summary>
        /// 동파파열사유
        /// </summary> 
        public string? FrozenBurstReason
        {
            get => _frozenBurstReason;
            set => SetProperty(ref _frozenBurstReason, value);
        }

        /// <summary>
        /// 보온조치유형
        /// </summary> 
        public string? LaggingType
        {
            // The property is named LaggingType, while its backing field is spelled _lggingType.
            // Keep both names in mind when searching for the field.
            get => _lggingType;
            set => SetProperty(ref _lggingType, value);
        }

        /// <summary>
        /// 계량기 형식
        /// </summary> 
        public string? IcedBeforeMeterType
        {
            // The before and after meter types are separate code fields. Their display names are
            // held in the matching Name properties and are never derived from these codes here.
            get => _icedBeforeMeterType;
            set => SetProperty(ref _icedBeforeMeterType, value);
        }

        /// <summary>
        /// 계량기 형식
        /// </summary> 
        public string? IcedAfterMeterType
        {
            get => _icedAfterMeterType;
            set => SetProperty(ref _icedAfterMeterType, value);
        }

        /// <summary>
        /// 건물타입 명칭
        /// </summary> 
        public string? BuildTypeName
        {
            // The name properties are set independently of their code properties, so the two can
            // disagree if a caller updates only one of them.
            get => _buildTypeName;
            set => SetProperty(ref _buildTypeName, value);
        }

        /// <summary>
        /// 동파파열사유 명칭
        /// </summary> 
        public string? FrozenBurstReasonName
        {
            get => _frozenBurstReasonName;
            set => SetProperty(ref _frozenBurstReasonName, value);
        }

        /// <summary>
        /// 보온조치유형 명칭
        /// </summary> 
        public string? LaggingTypeName
        {
            get => _laggingTypeName;
            set => SetProperty(ref _laggingTypeName, value);
        }

        /// <summary>
        /// 계량기 형식 명칭
        /// </summary> 
        public string? IcedBeforeMeterTypeName
        {
            get => _icedBeforeMeterTypeName;
            set => SetProperty(ref _icedBeforeMeterTypeName, value);
        }

        /// <summary>
        /// 계량기 형식 명칭
        /// </summary> 
        public string? IcedAfterMeterTypeName
        {
            get => _icedAfterMeterTypeName;
            set => SetProperty(ref _icedAfterMeterTypeName, value);
        }
        #endregion

        #region Methods Overrides

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }
        /// <summary>
        /// Disposes this instance before the base teardown runs, so the resources held here are
        /// released first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();
            base.Destroyed();
        }
        #endregion

        #region IDisposable Support
        /// <summary>
        /// This class holds nothing extra to release, so it defers entirely to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
