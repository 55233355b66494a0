/*
 * Holds the bindable state and commands for a login dialog. Each property stores its value in a
 * backing field through the base SetProperty. Each command is created on first read and cached in
 * its field. Setting CustomerInfo keeps the main view model's site in step, turns VPN off for the
 * 시연, 로컬, NONE and ALL sites, and refreshes whether login may run. The toggle commands select
 * notice messages on MainVM and keep IsAllSystemMessageItemSelected in line with them. CanLogin
 * blocks login while busy or while the chosen site's server is not accessible.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NorveVio
{
    /// <summary>
    /// UI
    /// </summary>
    public partial class LoginViewModel : DialogViewModel
    {
        private ServerCode _lastServerCode;

		private string _lastUserId;

		private string _userId;
		private string _userPassword;
		private string _userPasswordConfirm;

		private string _loginToken;

		private bool _rememberMe;
		private bool _isUserIdFocused;
		private bool _isPasswordFocused;

		private ImageSource _loginBackground;

		/// <summary>
		/// 로그인 잠금해제시간
		/// </summary>
		private TimeSpan _loginLockReleaseTimeSpan;

		private string _loginGuideMessage;
		private string _loginResultMessage;
		private string _vpnGuideMessage;

		private bool _isLoginSuccess;
		private bool _isJobSuccess;
		private bool _isVpnConnected;

		private ProductInfoViewModel _productInfo;

		private CustomerInfoViewModel _customerInfo;
		private bool _isCustomerInfoChanging;
		private CustomerInfoViewModel _customerInfoByDEBUG;

		private IEnumerable<CustomerInfoViewModel> _customerInfoList;

		private CustomerSupportViewModel _customerSupportInfo;

		private bool _isAllSystemMessageItemSelected;

		/// <summary>
		/// '원격지원' QR이미지
		/// </summary>
		private DrawingImage _qrCodeImage;

		/// <summary>
		/// '운영요령' 프로그램_PC용 (MAIN우측 등록) 여기서는 MAIN우측 참조
		/// </summary>
		private ManualConfigInfo _loginManualConfigByPc;
		/// <summary>
		/// '운영요령' 프로그램_MOBILE용 (MAIN우측 등록) 여기서는 MAIN우측 참조
		/// </summary>
		private ManualConfigInfo _loginManualConfigByMobile;

		/// <summary>
		/// These stay null until the matching command property is first read. _loginCommand is
		/// typed as RelayCommand&lt;Window&gt; rather than ICommand so the CustomerInfo setter can
		/// call NotifyCanExecuteChanged on it.
		/// </summary>
		private RelayCommand<Window> _loginCommand;
		private RelayCommand<object> _authenticationRetryCommand;
		private RelayCommand<object> _closeCommand;
		private RelayCommand<object> _minimizeCommand;
		private RelayCommand<object> _fileOpenCommand;
		private RelayCommand<object> _fileDownloadCommand;
		private RelayCommand<object> _copyConnectionInfoCommand;
		private RelayCommand<object> _homepageLinkCommand;
		private ICommand _openReleaseNoteCommand;
		private RelayCommand<object> _remoteSupportCommand;

		private RelayCommand<object> _selectAllItemsToggleCommand;
		private RelayCommand<object> _selectItemToggleCommand;
		/// <summary>
		/// 'Manual' URL Web링크 버튼
		/// </summary>
		private ICommand _showManualByWebCommand;

		/// <summary>
		/// CONST
		/// </summary>
		public LoginViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // Taken from the shared instance before anything else runs, because the CustomerInfo
            // setter, OnManualView and the notice toggles all read MainVM without a null check.
            MainVM = ViewModelMain.Instance;

            // Set through the property, so a change notification is raised and the checkbox starts
            // checked.
            RememberMe = true;
		}

        /// <summary>
        /// PROPS <see cref="ViewModelMain"/> <see cref="App.CreateViewModelMain"/>
        /// </summary>
        public ViewModelMain MainVM { get; set; }

		public ServerCode LastServerCode
		{
			get => _lastServerCode;
			set => SetProperty(ref _lastServerCode, value);
		}

		public string LastUserId
		{
			get => _lastUserId;
			set => SetProperty(ref _lastUserId, value);
		}

		/// <summary>
		/// The attribute does not stop shorter values here; the setter stores whatever it is given,
		/// and only validation code that reads the attribute enforces the two-character minimum.
		/// </summary>
		[System.ComponentModel.DataAnnotations.MinLength(2)]
        public string UserId
        {
			get => _userId;
			set => SetProperty(ref _userId, value);
		}
		/// <summary>
		/// As with UserId, the eight-character minimum is attribute metadata only and is not
		/// checked by this setter.
		/// </summary>
		[System.ComponentModel.DataAnnotations.MinLength(8)]
		public string UserPassword
        {
			get => _userPassword;
			set => SetProperty(ref _userPassword, value);
		}
		[System.ComponentModel.DataAnnotations.MinLength(8)]
		public string UserPasswordConfirm
		{
			get => _userPasswordConfirm;
			set => SetProperty(ref _userPasswordConfirm, value);
		}

		public string LoginToken
		{
			get => _loginToken;
			set => SetProperty(ref _loginToken, value);
		}

		public bool RememberMe
		{
			get => _rememberMe;
			set => SetProperty(ref _rememberMe, value);
		}
		public bool IsUserIdFocused
		{
			get => _isUserIdFocused;
			set => SetProperty(ref _isUserIdFocused, value);
		}
		public bool IsPasswordFocused
		{
			get => _isPasswordFocused;
			set => SetProperty(ref _isPasswordFocused, value);
		}

		public ImageSource LoginBackground
        {
            get => _loginBackground;
            set => SetProperty(ref _loginBackground, value);
        }

        /// <summary>
        /// 로그인 잠금해제시간
        /// </summary>
        public TimeSpan LoginLockReleaseTimeSpan
        {
	        get => _loginLockReleaseTimeSpan;
			set => SetProperty(ref _loginLockReleaseTimeSpan, value);
		}

		public string LoginGuideMessage
        {
			get => _loginGuideMessage;
			set => SetProperty(ref _loginGuideMessage, value);
		}
		public string LoginResultMessage
        {
			get => _loginResultMessage;
			set => SetProperty(ref _loginResultMessage, value);
		}
		public string VpnGuideMessage
        {
			get => _vpnGuideMessage;
			set => SetProperty(ref _vpnGuideMessage, value);
		}

		public bool IsLoginSuccess
        {
			get => _isLoginSuccess;
			set => SetProperty(ref _isLoginSuccess, value);
		}
		public bool IsJobSuccess
        {
			get => _isJobSuccess;
			set => SetProperty(ref _isJobSuccess, value);
		}
		public bool IsVpnConnected
        {
			get => _isVpnConnected;
			set => SetProperty(ref _isVpnConnected, value);
		}

		public ProductInfoViewModel ProductInfo
		{
			get => _productInfo;
			set => SetProperty(ref _productInfo, value);
		}

		public CustomerInfoViewModel CustomerInfo
        {
			get => _customerInfo;
			set
			{
				// Raised before the new value is stored, so bindings can see the change in
				// progress; this setter never sets it back to false.
				IsCustomerInfoChanging = true;
				SetProperty(ref _customerInfo, value);
				// A null site resets the main view model's site to ServerCode.NONE, so the
				// main view never keeps the previous site.
				if (_customerInfo is null)
				{
					MainVM.CustomerSite = ServerCode.NONE;
				}
				else if (_customerInfo.CustomerSite == ServerCode.시연 //901개발 / DD개발 / O외부 / DEV:MAIN & MOBILE
					|| _customerInfo.CustomerSite == ServerCode.로컬 //902개발 / DO개발 / O외부 / DEV:MAIN & MOBILE
					|| _customerInfo.CustomerSite == ServerCode.NONE
					|| _customerInfo.CustomerSite == ServerCode.ALL //999운영개발 / U개발 / I내부 / DEV:COL & PC
					)
				{ _customerInfo.IsUseVpn = false;
				}
				// The handler gets the adjusted object. For example, an entry whose site is ALL
				// and whose IsUseVpn was true arrives with IsUseVpn already false.
				OnCustomerInfoChanged(_customerInfo);
				// CanLogin reads CustomerInfo.IsServerAccessible, so the login button must
				// re-query after every site change. The null-conditional skips this when
				// LoginCommand has never been read, since no command exists yet to notify.
				_loginCommand?.NotifyCanExecuteChanged();
			}
		}

		public bool IsCustomerInfoChanging
		{
			get => _isCustomerInfoChanging;
			set => SetProperty(ref _isCustomerInfoChanging, value);
		}

		public CustomerInfoViewModel CustomerInfoByDEBUG
		{
			get => _customerInfoByDEBUG;
			set => SetProperty(ref _customerInfoByDEBUG, value);
		}

		public IEnumerable<CustomerInfoViewModel> CustomerInfoList
        {
			get => _customerInfoList;
			set => SetProperty(ref _customerInfoList, value);
		}

		public CustomerSupportViewModel CustomerSupportInfo
		{
			get => _customerSupportInfo;
			set => SetProperty(ref _customerSupportInfo, value);
		}

		public bool IsAllSystemMessageItemSelected
		{
			get => _isAllSystemMessageItemSelected;
			set => SetProperty(ref _isAllSystemMessageItemSelected, value);
		}

		/// <summary>
		/// '원격지원' QR이미지
		/// </summary>
		public DrawingImage QRCodeImage
        {
			get => _qrCodeImage;
			set => SetProperty(ref _qrCodeImage, value);
		}

		/// <summary>
		/// '운영요령' 프로그램_PC용 (MAIN우측 등록) 여기서는 MAIN우측 참조
		/// </summary>
		public ManualConfigInfo LoginManualConfigByPc
        {
			get => _loginManualConfigByPc;
			set => SetProperty(ref _loginManualConfigByPc, value);
		}
		/// <summary>
		/// '운영요령' 프로그램_MOBILE용 (MAIN우측 등록) 여기서는 MAIN우측 참조
		/// </summary>
		public ManualConfigInfo LoginManualConfigByMobile
        {
			get => _loginManualConfigByMobile;
			set => SetProperty(ref _loginManualConfigByMobile, value);
		}

		/// <summary>
		/// Login runs OnLogin with the Window passed from the view, and only when CanLogin returns
		/// true.
		/// </summary>
		public ICommand LoginCommand => _loginCommand ?? (_loginCommand = new RelayCommand<Window>(OnLogin, CanLogin));
        public ICommand AuthenticationRetryCommand => _authenticationRetryCommand ?? (_authenticationRetryCommand = new RelayCommand<object>(OnAuthenticationRetry, CanAuthenticationRetry));
		public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand<object>(OnClose, CanClose));
        public ICommand MinimizeCommand => _minimizeCommand ?? (_minimizeCommand = new RelayCommand<object>(OnMinimize, CanMinimize));
		public ICommand FileOpenCommand => _fileOpenCommand ?? (_fileOpenCommand = new RelayCommand<object>(OnFileOpen, CanFileOpen));
        public ICommand FileDownloadCommand => _fileDownloadCommand ?? (_fileDownloadCommand = new RelayCommand<object>(OnFileDownload, CanFileDownload));
		public ICommand CopyConnectionInfoCommand => _copyConnectionInfoCommand ?? (_copyConnectionInfoCommand = new RelayCommand<object>(OnCopyConnectionInfo, CanCopyConnectionInfo));
		/// <summary>
		/// No CanExecute delegate is given, so this command, like RemoteSupportCommand, is always
		/// enabled.
		/// </summary>
		public ICommand HomepageLinkCommand => _homepageLinkCommand ?? (_homepageLinkCommand = new RelayCommand<object>(OnHomepageLink));
		public ICommand OpenReleaseNoteCommand => _openReleaseNoteCommand ?? (_openReleaseNoteCommand = new RelayCommand<object>(OnExcuteOpenReleaseNoteCommand, CanExcuteOpenReleaseNoteCommand));
		public ICommand RemoteSupportCommand => _remoteSupportCommand ?? (_remoteSupportCommand = new RelayCommand<object>(OnRemoteSupport));

		public ICommand SelectAllItemsToggleCommand => _selectAllItemsToggleCommand ?? (_selectAllItemsToggleCommand = new RelayCommand<object>(OnSelectAllItemsToggle, CanSelectAllItemsToggle));
		public ICommand SelectItemToggleCommand => _selectItemToggleCommand ?? (_selectItemToggleCommand = new RelayCommand<object>(OnSelectItemToggle, CanSelectItemToggle));

		/// <summary>
		/// 'Manual' URL Web링크 버튼
		/// </summary>
		public ICommand ShowManualByWebCommand => _showManualByWebCommand ?? (_showManualByWebCommand = new RelayCommand<object>(OnExcuteShowManualByWebCommand, CanExcuteShowManualByWebCommand));

		public override bool CanManualView(object obj)
        {
	        return base.CanManualView(obj);
        }

		/// <summary>
		/// Runs the base behaviour first, then asks the main view model to open the MANUAL_WEB menu
		/// with ManualLinkUrl as its load parameter.
		/// </summary>
		public override void OnManualView(object obj)
		{
	        base.OnManualView(obj);

			MainVM.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

		/// <summary>
		/// Always true, so the guard in OnSelectAllItemsToggle never returns early.
		/// </summary>
		private bool CanSelectAllItemsToggle(object obj) => true;

		private void OnSelectAllItemsToggle(object obj)
		{
			try
			{
				if (!CanSelectAllItemsToggle(obj)) return;

				// The argument must be a boxed bool. A null or non-bool argument throws, and the
				// catch below logs the exception, so no item changes.
				var isChecked = (bool)obj;
				// Sets every item, disabled ones included, unlike the single-item toggle, which
				// skips disabled items.
				MainVM.NoticeMessagesVM.Items.ForEach(i => i.IsSelected = isChecked);
				IsAllSystemMessageItemSelected = isChecked;
			}
			catch (Exception ex)
			{
				// Writes the exception type, message and stack trace on separate lines, then
				// carries on without rethrowing, so the UI keeps running after a bad argument.
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		private bool CanSelectItemToggle(object obj)
		{
			// A null or empty notice list disables the per-item toggle. This also ensures the All
			// check in OnSelectItemToggle never runs on an empty list, where it would return true.
			if (MainVM.NoticeMessagesVM.Items.IsNullOrEmpty()) return false;

			return true;
		}

		private void OnSelectItemToggle(object obj)
		{
			try
			{
				if (!CanSelectItemToggle(obj)) return;

				// The command parameter must be a SelectableItemViewModel. Any other type throws
				// and is logged by the catch below.
				var item = (SelectableItemViewModel)obj;
				// Clicking a disabled item does nothing, and the select-all flag is left as it
				// was.
				if (item.IsEnabled)
				{
					item.IsSelected = !item.IsSelected;
					// Recomputed from the whole list after each flip. For example, with three
					// items of which two are selected, selecting the third makes the flag true,
					// and clearing any one makes it false.
					IsAllSystemMessageItemSelected = MainVM.NoticeMessagesVM.Items.All(i => i.IsSelected);
				}
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
			}
		}

		/// <summary>
		/// With no site chosen, only IsBusy decides. With a site chosen, its server must also be
		/// accessible.
		/// </summary>
		private bool CanLogin(Window obj)
        {
			// PERFORM
	        if (CustomerInfo is not null)
			{
		        if (!CustomerInfo.IsServerAccessible)
		        {
					return false;
				}
			}

	        // IsBusy comes from the base view model. While it is true, login stays disabled
	        // whatever the site state.
	        if (IsBusy)
	        {
                return false;
	        }

            return true;
        }
    }
}
