using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브패널 항목패널 구역 ViewModel
	/// </summary>
	public class SubPanelItemPanelDistrictViewModel : SubPanelItemPanelViewModel
	{
		#region Member Variables
		private SuyonggaInfoDtoViewModel _suyonggaInfo;
		#endregion

		#region Constructor
		/// <summary>
		/// Like the charge panel, this panel displays district data from the whole account record.
		/// </summary>
		public SubPanelItemPanelDistrictViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI										= "부가정보 서브패널 항목 구역 정보 VM";

			Title										= FensaTia.Localization.Res.common_DistrictInfo;
		}
		#endregion

		#region Properties Methods

		/// <summary>
		/// 수용가 정보
		/// </summary>
		public SuyonggaInfoDtoViewModel SuyonggaInfo
		{
			// Replacing the record raises change notification once for the whole object.
			get => _suyonggaInfo;
			set => SetProperty(ref _suyonggaInfo, value);
		}
		#endregion

		#region Core Methaods(Initiaize, Load, Reset)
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
		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "") {  return base.LoadAsync(loadParam, caller); }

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
