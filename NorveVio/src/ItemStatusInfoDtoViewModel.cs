using LanvoRix;
using FensaTia;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    /// <summary>
    /// 지자체/사업별/복합별 진행상황 데이터 연계 응답 VM DTO 입니다.
    /// </summary>
	public class ItemStatusInfoDtoViewModel : ServiceBaseViewModel
	{
        #region 필드


        /// <summary>
        /// Code and Name have no initializer, so they stay null until assigned. The other fields
        /// start at their type's default.
        /// </summary>
        private ItemType _itemType;

        private int _itemId;

        private string _code;
        private string _name;

        private int _count1;

        private int _count2;

        /// <summary>
        /// Ratio1 and Ratio2 are stored as given. Nothing here derives them from Count1 or Count2,
        /// so whoever fills the DTO keeps each ratio in step with its count.
        /// </summary>
        private double _ratio1;

        private double _ratio2;

        private bool _isNew;
        #endregion

        #region 생성자
        /// <summary>
        /// 지자체/사업별/복합별 진행상황 데이터 연계 응답 VM DTO 생성자입니다.
        /// </summary>
        /// <param name="parentViewModel"></param>
        public ItemStatusInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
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
        public string Code
        {
            get => _code;
            set => SetProperty(ref _code, value);
        }

        /// <summary>
        ///  항목 이름
        /// </summary>
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        /// <summary>
        /// 전체 수 (합계)
        /// </summary>
        public int Count1
        {
            get => _count1;
            set => SetProperty(ref _count1, value);
        }

        /// <summary>
        /// 대상 수 (대상+대상외)
        /// </summary>
        public int Count2
        {
            get => _count2;
            set => SetProperty(ref _count2, value);
        }

        /// <summary>
        /// 전체수 대비 비율
        /// </summary>
        public double Ratio1
        {
            get => _ratio1;
            set => SetProperty(ref _ratio1, value);
        }

        /// <summary>
        /// 대상수 대비 비율
        /// </summary>
        public double Ratio2
        {
            get => _ratio2;
            set => SetProperty(ref _ratio2, value);
        }

        /// <summary>
        /// 자신의 새로운 자식 항목을 가지고 있는지 여부
        /// </summary>
        public bool IsNew
        {
            get => _isNew;
            set => SetProperty(ref _isNew, value);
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
            // Pass caller on explicitly. Otherwise the attribute would fill in "InitiaizeVM" for
            // the base.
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
            // The base task is returned unawaited, with loadParam passed through unchanged, null
            // included.
            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// 현 VM 리소스를 소거합니다.
        /// </summary>
        public override void Destroyed()
        {
            // Dispose runs first, then base.Destroyed.
            this.Dispose();
            base.Destroyed();
        }

        /// <summary>
        /// 리소스 후처리 함수입니다.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // This class has nothing of its own to release, so forwarding keeps the base cleanup
            // running.
            base.Dispose(disposing);
        }
        #endregion

    }
}
