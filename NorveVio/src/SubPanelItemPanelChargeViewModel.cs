using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브패널 항목패널 검침 ViewModel
	/// </summary>
	public class SubPanelItemPanelChargeViewModel : SubPanelItemPanelViewModel
	{
		#region Member Variables
		private SuyonggaInfoDtoViewModel _suyonggaInfo;
		#endregion

		#region Constructor
		/// <summary>
		/// The panel holds the account record itself rather than copying its fields into separate
		/// properties.
		/// </summary>
		public SubPanelItemPanelChargeViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI										= "부가정보 서브패널 항목 검침 정보 VM";

			Title										= "검침 정보";
		}
		#endregion

		#region Properties Methods

		/// <summary>
		/// 검침 정보
		/// </summary>
		public SuyonggaInfoDtoViewModel SuyonggaInfo
		{
			// The whole record is swapped at once, so bindings to SuyonggaInfo refresh together
			// when a new account is set.
			get => _suyonggaInfo;
			set => SetProperty(ref _suyonggaInfo, value);
		}
		#endregion

		#region Core Methods(Initiaize, Load, Reset)
		/// <summary>
		/// 초기화
		/// </summary>
		/// <param name="caller"></param>
		public override void InitiaizeVM([CallerMemberName] string caller = "")
		{
			base.InitiaizeVM(caller);
		}

		/// <summary>
		/// 로딩처리 실행하는 메소드
		/// </summary>
		/// <param name="loadParam">로딩에 필요한 여부 인자</param>
		/// <param name="caller"></param>
		/// <returns></returns>
		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = ""){ return base.LoadAsync(loadParam, caller); }

		/// <summary>
		/// VM 리셋 
		/// </summary>
		/// <param name="caller"></param>
		public override void ResetVM([CallerMemberName] string caller = "")
		{
			base.ResetVM(caller);
		}
		#endregion
	}
}
