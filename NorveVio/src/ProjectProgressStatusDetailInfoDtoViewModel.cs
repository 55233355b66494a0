using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 지자체/사업/복합 진행상황 데이터 연계 응답 VM DTO 입니다.
    /// </summary>
    public class ProjectProgressStatusDetailInfoDtoViewModel : ServiceBaseViewModel
    {
        #region 필드

        /// <summary>
        /// ItemCode and ItemName have no initializer, so they are null until assigned. Every other
        /// field starts at its type's default.
        /// </summary>
        private ItemType _itemType;

        private int _itemId;

        private string _itemCode;

        private string _itemName;

        private int _totalSuyonggaCount;

        private int _targetSuyonggaCount;

        /// <summary>
        /// Each ratio is stored exactly as set. Changing TotalSuyonggaCount or any other count does
        /// not update a ratio, so whoever fills the DTO keeps counts and ratios in step.
        /// </summary>
        private double _targetSuyonggaRatio;

        private int _noneTargetSuyonggaCount;

        private double _noneTargetSuyonggaRatio;

        /// <summary>
        /// Nothing here checks that TargetSuyonggaCount plus NoneTargetSuyonggaCount fits within
        /// TotalSuyonggaCount, or that InstalledSuyonggaCount fits within either.
        /// </summary>
        private int _installedSuyonggaCount;

        private double _installedSuyonggaRatio;
        #endregion

        #region 생성자
        /// <summary>
        /// 지자체/사업/복합 진행상황 데이터 연계 응답 VM DTO 생성자입니다.
        /// </summary>
        /// <param name="parentViewModel"></param>
        public ProjectProgressStatusDetailInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
        }
        #endregion

        #region 속성
        /// <summary>
        /// 항목 유형
        /// </summary>
        public ItemType ItemType
        {
            get => _itemType;
            // Assign through the property, not the field, so every change goes through
            // SetProperty.
            set => SetProperty(ref _itemType, value);
        }

        /// <summary>
        /// 항목 ID
        /// </summary>
		public int ItemId
        {
            get => _itemId;
            set => SetProperty(ref _itemId, value);
        }

        /// <summary>
        /// 항목 코드
        /// </summary>
        public string ItemCode
        {
            get => _itemCode;
            set => SetProperty(ref _itemCode, value);
        }

        /// <summary>
        /// 항목명
        /// </summary>
        public string ItemName
        {
            get => _itemName;
            set => SetProperty(ref _itemName, value);
        }

        /// <summary>
        /// 총 수용가수
        /// </summary>
        public int TotalSuyonggaCount
        {
            get => _totalSuyonggaCount;
            set => SetProperty(ref _totalSuyonggaCount, value);
        }

        /// <summary>
        /// 대상 수용가수
        /// </summary>
        public int TargetSuyonggaCount
        {
            get => _targetSuyonggaCount;
            set => SetProperty(ref _targetSuyonggaCount, value);
        }

        /// <summary>
        /// 대상 수용가 비율
        /// </summary>
        public double TargetSuyonggaRatio
        {
            get => _targetSuyonggaRatio;
            set => SetProperty(ref _targetSuyonggaRatio, value);
        }

        /// <summary>
        /// 대상 외 수용가수
        /// </summary>
        public int NoneTargetSuyonggaCount
        {
            get => _noneTargetSuyonggaCount;
            set => SetProperty(ref _noneTargetSuyonggaCount, value);
        }

        /// <summary>
        /// 대상 외 수용가 비율
        /// </summary>
        public double NoneTargetSuyonggaRatio
        {
            get => _noneTargetSuyonggaRatio;
            set => SetProperty(ref _noneTargetSuyonggaRatio, value);
        }

        /// <summary>
        /// 대상+대상외 설치된 수용가수
        /// </summary>
        public int InstalledSuyonggaCount
        {
            get => _installedSuyonggaCount;
            set => SetProperty(ref _installedSuyonggaCount, value);
        }

        /// <summary>
        /// 대상+대상외 설치된 수용가 비율
        /// </summary>
        public double InstalledSuyonggaRatio
        {
            get => _installedSuyonggaRatio;
            set => SetProperty(ref _installedSuyonggaRatio, value);
        }
        #endregion

        #region 메서드
        /// <summary>
		/// 뷰모델을 초기화합니다.
		/// </summary>
		/// <remarks>
		/// 서비스 호출 인터페이스로 호출된 함수의 이름을 확인하려면 <see cref="CallerMemberNameAttribute"/> 특성 형식을 지정합니다.
		/// </remarks>
		/// <param name="caller">필수 항목은 입력하지 않습니다. 이 값은 서비스 호출 함수에서 자동으로 제공됩니다.</param>
		public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Forward caller explicitly so the base sees the original calling member, not
            // "InitiaizeVM".
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// 비동기 방식으로 필수 리소스를 불러옵니다. 
        /// </summary>
        /// <remarks>
        /// 서비스 호출 인터페이스로 호출된 함수의 이름을 확인하려면 <see cref="CallerMemberNameAttribute"/> 특성을 사용합니다.
        /// </remarks>
        /// <param name="loadParam">필수 항목은 입력하지 않습니다. 이 값은 서비스 호출 함수에서 자동으로 제공됩니다.</param>
        /// <param name="caller">필수 항목은 입력하지 않습니다. 이 값은 서비스 호출 함수에서 자동으로 제공됩니다.</param>
        /// <returns>리소스 로드 작업에 대한 핸들을 반환합니다.</returns>
        public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // Returns the base task without awaiting it. loadParam passes through unchanged, null
            // included.
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 현 VM 리소스를 소거합니다.
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs before base.Destroyed, so the base teardown sees an already disposed
            // object.
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 리소스 후처리 함수입니다.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // This class has no resources of its own, so forwarding keeps the base cleanup
            // running.
            base.Dispose(disposing);
        }
        #endregion

    }
}
