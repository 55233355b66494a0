using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브 패널 항목 패널 단말기 기본정보 ViewModel
	/// </summary>
	public class SubPanelItemPanelCompanyByRemoteUnitViewModel : SubPanelItemPanelCompanyViewModel
	{
		#region Member Variables
		private string _suyonggaNumber;
		#endregion

		#region Constructor
		/// <summary>
		/// Every override in this class only calls the base, so the company panel's behaviour is
		/// kept and only WhoAmI and Title change.
		/// </summary>
		public SubPanelItemPanelCompanyByRemoteUnitViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI										= "서브 패널 항목 패널 단말기업체 기본정보 VM";

			// Replaces the title set by the base constructor, which runs first.
			Title										= "사업 정보";
		}
		#endregion

		#region Properties Methods

		/// <summary>
		/// 수용가 번호
		/// </summary>
		public string SuyonggaNumber
		{
			get => _suyonggaNumber;
			set => SetProperty(ref _suyonggaNumber, value);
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
