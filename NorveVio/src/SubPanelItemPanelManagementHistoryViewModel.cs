using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브패널 항목패널 관리이력 ViewModel
	/// </summary>
	public class SubPanelItemPanelManagementHistoryViewModel : SubPanelItemPanelViewModel
	{
		#region Member Variables
		private ObservableCollection<HistoryDataItem> _historyItems;
		#endregion

		#region Constructor
		/// <summary>
		/// The list is created here, so HistoryItems is never null after construction unless it is
		/// reassigned.
		/// </summary>
		public SubPanelItemPanelManagementHistoryViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI										= "부가정보 서브패널 항목 패널 관리이력 기본 VM";

			Title										= FensaTia.Localization.Res.common_ManagementHistory;

			// Bindings see an empty list until items are added; adding to this collection updates
			// the view without resetting the property.
			HistoryItems								= new ObservableCollection<HistoryDataItem>();
		}
		#endregion

		#region Properties Methods

		/// <summary>
		/// 관리 이력 정보
		/// </summary>
		public ObservableCollection<HistoryDataItem> HistoryItems
		{
			get => _historyItems;
			set => SetProperty(ref _historyItems, value);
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
		public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
		{
			return base.LoadAsync(loadParam, caller);

		}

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
