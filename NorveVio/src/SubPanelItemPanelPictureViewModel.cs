/*
 * Base sub-panel item for pictures. It owns an observable list of ImageSource objects that starts
 * out empty and a picture count limit that subclasses set. When the list has items, the
 * data-select command passes the list to the main view model's MenuType.IMAGE_VIEW menu. Destroyed
 * disposes the instance before the base teardown, and disposal clears and drops the list once.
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
	/// 서브패널 항목패널 사진 ViewModel
	/// </summary>
	public class SubPanelItemPanelPictureViewModel : SubPanelItemPanelViewModel
	{
		#region Member Variables
		private ObservableCollection<ImageSource> _pictureList;

		/// <summary>
		/// Stays at 0 here. The meter subclass sets it to 6 and the remote-unit subclass to 5.
		/// </summary>
		private int _pictureCountLimit;
		#endregion

		#region Constructor
		public SubPanelItemPanelPictureViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
		{
			WhoAmI								= "부가정보 서브패널 항목 사진 정보 VM";

			Title								= FensaTia.Localization.Res.common_Picture;

			// Starting with an empty collection, not null, lets bindings and the selection check
			// run before any picture is added.
			PictureList							= new ObservableCollection<ImageSource>();
		}
		#endregion

		#region Properties Methods

		/// <summary>
		/// 사진정보
		/// </summary>
		public ObservableCollection<ImageSource> PictureList
		{
			get => _pictureList;
			set => SetProperty(ref _pictureList, value);
		}

		/// <summary>
		/// 사진 제한 갯수
		/// </summary>
		public int PictureCountLimit
		{
			get => _pictureCountLimit;
			set => SetProperty(ref _pictureCountLimit, value);
		}
		#endregion

		#region Command Methods

		protected override bool CanDataSelect(object obj)
		{
			// Returns false both before pictures arrive and after disposal has set the list to
			// null.
			if (PictureList.IsNullOrEmpty()) return false;

			return true;
		}

		protected override async void OnDataSelect(object obj)
		{
			base.OnDataSelect(obj);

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
			// Dispose runs before the base teardown, so the picture list is already cleared by the
			// time Destroyed continues.
			base.Dispose();

			base.Destroyed();
		}

		protected override void Dispose(bool disposing)
		{
			// The disposedValue guard means a second dispose skips the list cleanup and goes
			// straight to the base.
			if (!disposedValue)
			{
				if (disposing)
				{
					// Clearing first empties the collection for any other holder of the same
					// instance, including the image view it was passed to. Only after that does
					// the property drop its reference.
					PictureList?.Clear();

					PictureList								= null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion
	}
}
