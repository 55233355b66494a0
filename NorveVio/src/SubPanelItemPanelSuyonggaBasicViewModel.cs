using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브 패널 항목 패널 수용가 기본정보 ViewModel
	/// </summary>
	public class SubPanelItemPanelSuyonggaBasicViewModel : SubPanelItemPanelViewModel
	{
		#region Member Variables
		private SuyonggaInfoDtoViewModel _suyonggaInfo;
		#endregion

		#region Constructor
		/// <summary>
		/// This panel holds the account record itself rather than copying its fields into separate
		/// properties.
		/// </summary>
		public SubPanelItemPanelSuyonggaBasicViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI										= "서브 패널 항목 패널 수용가 기본정보 VM";

			Title										= FensaTia.Localization.Res.common_SuyonggaInfo;
		}
		#endregion

		#region Properties Methods

		/// <summary>
		/// 수용가 기본정보
		/// </summary>
		public SuyonggaInfoDtoViewModel SuyonggaInfo
		{
			// Replacing the record raises change notification once, and bindings then read its
			// fields again.
			get => _suyonggaInfo;
			set => SetProperty(ref _suyonggaInfo, value);
		}
		#endregion

		#region Core Methods(Initiatize, Load, Reset)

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
		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") { return base.LoadAsync(loadParam, caller); }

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
