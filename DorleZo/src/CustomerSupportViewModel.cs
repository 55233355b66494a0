/*
 * Backs a customer support dialog that shows a contact number and three query buttons, each with a
 * visibility flag that also decides whether its command may run. The commands are built in
 * InitiaizeVM, not in the constructor, so they stay null until that call. Each execute handler
 * checks its flag again and writes a log entry, and only the remote support handler does more than
 * log.
 */
using System.Windows;
using System.Windows.Input;
using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.Input;

namespace DorleZo;

public class CustomerSupportViewModel : DialogViewModel
{
	private string _contactPhoneNumber = "";
	public string ContactPhoneNumber
	{
		get => _contactPhoneNumber;
		set => SetProperty(ref _contactPhoneNumber, value);
	}

    bool _isVisibleContactPhoneNumber = true;
	public bool IsVisibleContactPhoneNumber
	{
		get => _isVisibleContactPhoneNumber;
		set => SetProperty(ref _isVisibleContactPhoneNumber, value);
	}


    bool _isVisibleKakaoTalkQuery = true;
	public bool IsVisibleKakaoTalkQuery
	{
		get => _isVisibleKakaoTalkQuery;
		set => SetProperty(ref _isVisibleKakaoTalkQuery, value);
	}

    bool _isVisibleCaptureQuery = true;
	public bool IsVisibleCaptureQuery
	{
		get => _isVisibleCaptureQuery;
		set => SetProperty(ref _isVisibleCaptureQuery, value);
	}

    bool _isVisibleTechSupportQuery = true;
	public bool IsVisibleTechSupportQuery
	{
		get => _isVisibleTechSupportQuery;
		set => SetProperty(ref _isVisibleTechSupportQuery, value);
	}

    string _techSupportAccessUrl;
    public string TechSupportAccessUrl
    {
        get => _techSupportAccessUrl;
        set => SetProperty(ref _techSupportAccessUrl, value);
    }


    public CustomerSupportViewModel(ViewModelBase parent = null) : base(parent: parent)
	{
		ContactPhoneNumber = "070-0000-0000";
	}


	#region CaptionCommand
	private ICommand _kakaoTalkQueryCommand = null;
	public ICommand KakaoTalkQueryCommand
	{
		get => _kakaoTalkQueryCommand;
		set => SetProperty(ref _kakaoTalkQueryCommand, value);
	}

	private ICommand _captureQueryCommand = null;
	public ICommand CaptureQueryCommand
	{
		get => _captureQueryCommand;
		set => SetProperty(ref _captureQueryCommand, value);
	}

	private ICommand _techSupportQueryCommand = null;
	public ICommand TechSupportQueryCommand
	{
		get => _techSupportQueryCommand;
		set => SetProperty(ref _techSupportQueryCommand, value);
	}


	/// <summary>
	/// Each Can* method returns its visibility flag, so hiding a button also makes its command
	/// report that it cannot execute.
	/// </summary>
	private bool CanKakaoTalkQuery(object obj)
	{
		return IsVisibleKakaoTalkQuery;
	}

	private void OnKakaoTalkQuery(object obj)
	{
		try
		{
			// Execute can be called directly without asking CanExecute first, so the flag is
			// checked again here and a hidden query does nothing.
			if (CanKakaoTalkQuery(obj) == false) return;

			LogUtil.AddLog($"카카오톡 문의 버튼 클릭");
		}
		catch (Exception ex)
		{
			// Any exception is logged with its type, message and stack trace and then swallowed,
			// so a failing click never reaches the caller.
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
		}
	}

	private bool CanCaptureQuery(object obj)
	{
		return IsVisibleCaptureQuery;
	}

	private void OnCaptureQuery(object obj)
	{
		try
		{
			if (CanCaptureQuery(obj) == false) return;

			LogUtil.AddLog($"캡쳐 문의 버튼 클릭");
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
		}
	}

	private bool CanTechSupportQuery(object obj)
	{
		return IsVisibleTechSupportQuery;
	}

	private void OnTechSupportQuery(object obj)
	{
		try
		{
			if (CanTechSupportQuery(obj) == false) return;

			LogUtil.AddLog($"원격지원 버튼 클릭");
			// Only this handler acts beyond logging: it opens a fixed address through
			// Util.OpenUrl.
			Util.OpenUrl(url: @"http://remote-support.example/app");
		}
		catch (Exception ex)
		{
			LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
		}
	}
	#endregion

	public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);

		// Assigning through the command properties raises change notifications, so buttons bound
		// before this call pick up the new commands.
		KakaoTalkQueryCommand = new RelayCommand<object>(OnKakaoTalkQuery, CanKakaoTalkQuery);
		CaptureQueryCommand = new RelayCommand<object>(OnCaptureQuery, CanCaptureQuery);
        TechSupportQueryCommand = new RelayCommand<object>(OnTechSupportQuery, CanTechSupportQuery);
    }

	public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		return base.LoadAsync(loadParam, caller);
	}
}
