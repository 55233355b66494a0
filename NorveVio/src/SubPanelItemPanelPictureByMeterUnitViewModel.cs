/*
 * Shows the on-site pictures of a meter. It reuses the picture list, selection command and
 * disposal of SubPanelItemPanelPictureViewModel and changes only its identity and a picture limit
 * of six. Selecting data opens the MenuType.IMAGE_VIEW menu with the current picture collection,
 * but only when that collection holds pictures.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;
using LanvoRix;
using FensaTia;

namespace NorveVio
{
	/// <summary>
	/// 서브패널 항목패널 사진 계량기 ViewModel
	/// </summary>
	public class SubPanelItemPanelPictureByMeterUnitViewModel : SubPanelItemPanelPictureViewModel
	{
		#region Constructor
		public SubPanelItemPanelPictureByMeterUnitViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI							= "부가정보 서브패널 항목 사진 정보(계량기) VM";

			Title							= FensaTia.Localization.Res.common_PictureOnSiteByMeteringUnit;

			// Six here, compared with five for the remote-unit picture panel. The base constructor
			// leaves the limit at the int default of 0.
			PictureCountLimit				= 6;
		}
		#endregion

		#region Command Methods

		protected override bool CanDataSelect(object obj)
		{
			// Without pictures, selection is disabled, so the image view is never asked to show an
			// empty or null list.
			if (PictureList.IsNullOrEmpty()) return false;

			return true;
		}

		protected override async void OnDataSelect(object obj)
		{
			base.OnDataSelect(obj);

			// The local holds a reference to the same collection, so later changes to
			// PictureList's items remain visible through it.
			ObservableCollection<ImageSource> pictureList = PictureList;

			await SubPanelVM.MainVM.RequestMenu(MenuType.IMAGE_VIEW, null, false, null, MenuType.NONE, pictureList);
		}
		#endregion

		#region Core Methods (Initiatize, Load, Reset)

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

		#region Destroy & Dispose Methods
		public override void Destroyed()
		{
			base.Dispose();

			base.Destroyed();
		}

		/// <summary>
		/// The picture list is cleared and released in the base override, which this call reaches
		/// through base.Dispose(disposing).
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!disposedValue)
			{

			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
