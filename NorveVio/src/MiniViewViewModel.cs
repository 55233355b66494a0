/*
 * A view model for a small window that hands its close, log-out and mini-view actions over to the
 * shared main view model. On load, it finds its own window and places it on screen. Each command
 * is created once, and its handler forwards to the matching command on MainVM with a null
 * argument, logging any exception instead of rethrowing it. LoadAsync runs the base load before
 * the window is looked up and positioned. LogStr is cleared before and after loading, so an alert
 * shows only for text set during that load.
 */
using FensaTia;
using DorleZo;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using LanvoRix;

namespace NorveVio;
public class MiniViewViewModel : DialogViewModel
{
	private MainWindowMiniView _miniViewWnd;
	private ICommand _closeCommand;
	private ICommand _logOutCommand;
	private ICommand _miniViewCommand;

	/// <summary>
	/// Reads the singleton ViewModelMain.Instance and its AppConfig.UserInfo, so both must already
	/// exist when a mini view is constructed.
	/// </summary>
	public MiniViewViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
	{
		base.WhoAmI = "미니뷰 VM";
		MainVM = ViewModelMain.Instance;
		UserInfo = MainVM.AppConfig.UserInfo;

		base.TitleText = "미니뷰";
	}

	public ViewModelMain MainVM { get; init; }

	public UserItemInfo UserInfo { get; set; }

	public MainWindowMiniView MiniViewWnd { get => _miniViewWnd; set => SetProperty(ref _miniViewWnd, value); }

	#region Command
	/// <summary>
	/// The ??= builds each command on its first read and returns that same instance afterwards; the
	/// can-execute checks all return true, so the commands are always enabled.
	/// </summary>
	public ICommand CloseCommand => _closeCommand ??= new RelayCommand<object>(OnExcuteCloseCommand, CanExcuteCloseCommand);
	public ICommand LogOutCommand => _logOutCommand ??= new AsyncRelayCommand<object>(OnExcuteLogOutCommand, CanExcuteLogOutCommand);
	public ICommand MiniViewCommand => _miniViewCommand ??= new RelayCommand<object>(OnExcuteMiniViewCommand, CanExcuteMiniViewCommand);

	private bool CanExcuteCloseCommand(object obj)
	{
		return true;
	}

	private void OnExcuteCloseCommand(object obj)
	{
		try
		{
			// Execute on a RelayCommand does not consult CanExecute by itself, so the check is
			// repeated here; the ?. below skips the call when MainVM has no close command.
			if (!CanExcuteCloseCommand(obj)) return;

			MainVM.CloseCommand?.Execute(null);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
		}
	}

	private bool CanExcuteLogOutCommand(object obj)
	{
		return true;
	}

	/// <summary>
	/// Nothing here is awaited, because ICommand.Execute returns void, so the task this method
	/// returns completes as soon as the forward call returns.
	/// </summary>
	private async Task OnExcuteLogOutCommand(object obj)
	{
		try
		{
			if (!CanExcuteLogOutCommand(obj)) return;

			MainVM.LogOutCommand?.Execute(null);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
		}
	}

	private bool CanExcuteMiniViewCommand(object obj)
	{
		return true;
	}

	private void OnExcuteMiniViewCommand(object obj)
	{
		try
		{
			if (!CanExcuteMiniViewCommand(obj)) return;

			MainVM.MiniViewCommand?.Execute(null);
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
		}
	}

	#endregion Command

	#region override
	/// <summary>
	/// 매뉴얼 커맨드 사용여부
	/// </summary>
	/// <param name="obj"></param>
	/// <returns></returns>
	public override bool CanManualView(object obj)
	{
		return base.CanManualView(obj);
	}

	/// <summary>
	/// 메뉴얼 다이얼로그 커맨드 내 처리 실행할 내용
	/// </summary>
	/// <param name="obj"></param>
	public override void OnManualView(object obj)
	{
		base.OnManualView(obj);
		// After the base handling, asks the overlay for the web manual menu at ManualLinkUrl, with
		// MenuType.NONE as the second menu type.
		IOverlayExtension.RequestMenu(this.Overlay, MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
	}

	/// <summary>
	/// Ok 커맨드 내 처리 실행할 내용
	/// </summary>
	/// <param name="obj"></param>
	public override async void Ok(object obj)
	{
		try
		{
			LogUtil.AddLog($" {OkContents}");
			var curUserItem = UserInfo;
			var curDate = DateTime.Now;
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
		}
		finally
		{
			// The finally runs even when logging throws, so LogStr is reset and IsBusy is cleared
			// on every path.
			LogStr = "";
			IsBusy = false;
		}
	}

	/// <summary>
	/// Cancel 커맨드 내 처리 실행할 내용
	/// </summary>
	/// <param name="obj"></param>
	public override void Cancel(object obj)
	{
		base.Cancel(obj);
	}

	/// <summary>
	/// ViewModel에서 사용하는 변수 초기화
	/// </summary>
	public override void InitiaizeVM([CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	/// <summary>
	/// ViewModel에서 조회 처리 실행할 내용
	/// </summary>
	/// <param name="loadParam"></param>
	/// <param name="caller"></param>
	/// <returns></returns>
	public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		await base.LoadAsync(loadParam, caller);
		try
		{
			LogStr = null;
			// If the lookup yields no MainWindowMiniView, the as cast gives null and the
			// positioning and Topmost steps are skipped without an error.
			MiniViewWnd = NewWindow.GetWindowFromViewModel(this) as MainWindowMiniView;
			if (MiniViewWnd != null)
			{
				// Passes 354 and 160 to the screen alignment helper, then keeps the window above
				// other windows.
				UtilUI.AlignToScreenRB(MiniViewWnd, 354, 160);
				MiniViewWnd.Topmost = true;
			}
			if (!string.IsNullOrWhiteSpace(LogStr))
			{
				LogUtil.AddLog(LogStr);
				DialogManager.Alert(Overlay, LogStr, null, false, false);
			}
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
		}
		finally
		{
			LogStr = null;
		}
	}

	/// <summary>
	/// ViewModel에서 재조회 처리 실행할 내용
	/// </summary>
	/// <param name="loadParam"></param>
	/// <param name="caller"></param>
	/// <returns></returns>
	public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
	{
		await base.ReLoadAsync(LoadParam, caller);
	}

	/// <summary>
	/// 메세지 처리 등록
	/// </summary>
	public override void InitMessaging([CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);

		// After the base registration, points MessagingService at the shared MessagingManager
		// singleton.
		MessagingService = MessagingManager.Instance;
	}

	/// <summary>
	/// 소멸
	/// </summary>
	public override void Destroyed()
	{
		base.Destroyed();
	}
	#endregion override
}
