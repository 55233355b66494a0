/*
 * Hosts two child view models in one dialog: a link tab and a link-history tab, both created in
 * the constructor with this dialog as their parent. Switching tabs swaps the manual settings
 * (enabled flag and URL) to the selected tab's menu entry, resets that tab's query filter and
 * reloads. LoadAsync passes only the selected tab's part of a composite query parameter to its
 * child and records that the child was loaded. Disposal drops both child references before the
 * base class disposes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Buffers;
using System.Drawing.Printing;
using System.Windows;

namespace NorveVio;
public class SuyonggaLinkManagementViewModel : DialogViewModel
{
	#region SubVMItems
	/// <summary>
	/// Child view models and their per-tab loaded flags; each flag is cleared by
	/// ResetVMLoadedStatus and set in LoadAsync.
	/// </summary>
	private SuyonggaLinkViewModel? _suyonggaLinkVM;
	private bool _isLoadedSuyonggaLinkVM;
	private SuyonggaLinkHistoryViewModel? _suyonggaLinkHistoryVM;
	private bool _isLoadedSuyonggaLinkHistoryVM;
	#endregion

	public SuyonggaLinkManagementViewModel(FensaTia.ViewModelBase? parentViewModel = null) : base(parentViewModel)
	{
		WhoAmI = "계량기수용가연결관리  VM";
		MainVM = ViewModelMain.Instance;
		UserInfo = MainVM.AppConfig.UserInfo;

		TitleText = "계량기 수용가 연결관리";

		// Both children are built up front, so the null checks in the tab setter pass unless
		// Dispose has already cleared them.
		SuyonggaLinkVM = new SuyonggaLinkViewModel(this);
		SuyonggaLinkHistoryVM = new SuyonggaLinkHistoryViewModel(this);
	}

	public ViewModelMain MainVM { get; init; }

	public LanvoRix.UserItemInfo UserInfo { get; set; }

	#region Tab management
	private bool _isSuyonggaLinkTabSelected = true;
	public bool IsSuyonggaLinkTabSelected
	{
		get { return _isSuyonggaLinkTabSelected; }
		set
		{
			// SetProperty returns false when the value is unchanged, so reselecting the current
			// tab does nothing.
			if (SetProperty(ref _isSuyonggaLinkTabSelected, value))
			{
				if (_isSuyonggaLinkTabSelected) //수용가연결 Tab
				{
					// A menu type missing from the dictionary falls back to a default
					// ManualConfigInfo, so the reads below never dereference null.
					var manualConfig = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(LanvoRix.MenuType.계량기수용가연결관리_수용가연결) ?? new ManualConfigInfo();
					IsManualLinkEnabled = manualConfig.IsManualLinkEnabled;
					ManualLinkUrl = manualConfig.ManualLinkUrl;

					if (SuyonggaLinkVM is not null && SuyonggaLinkVM.QueryParameterVM is not null) //불필요한 SP_5000 실행 방지
					{
						SuyonggaLinkVM.QueryParameterVM.QueryFilterByTempVM.ResetFilter(QueryFilterGroupType.NONE, false);
						SuyonggaLinkVM.QueryParameterVM.QueryFilterByTempVM.ResetFilter(QueryFilterGroupType.NONE, false);
					}
				}
				else //수용가연결변경이력 Tab
				{
					var manualConfig = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(LanvoRix.MenuType.계량기수용가연결관리_수용가연결이력) ?? new ManualConfigInfo();
					IsManualLinkEnabled = manualConfig.IsManualLinkEnabled;
					ManualLinkUrl = manualConfig.ManualLinkUrl;

					if (SuyonggaLinkHistoryVM is not null && SuyonggaLinkHistoryVM.QueryParameterVM is not null) //불필요한 SP_5000 실행 방지
					{
						SuyonggaLinkHistoryVM.QueryParameterVM.QueryFilterVM.ResetFilter(QueryFilterGroupType.NONE, false);
					}
				}
				ReLoadAsync();
			}
		}
	}
	#endregion

	#region 수용가연결
	/// <summary>
	/// 수용가연결 ViewModel
	/// </summary>
	public SuyonggaLinkViewModel? SuyonggaLinkVM
	{
		get { return _suyonggaLinkVM; }
		set
		{
			_ = SetProperty(ref _suyonggaLinkVM, value);
		}
	}

	/// <summary>
	/// 수용가연결 Load 완료 여부
	/// </summary>
	public bool IsLoadedSuyonggaLinkVM
	{
		get { return _isLoadedSuyonggaLinkVM; }
		set { SetProperty(ref _isLoadedSuyonggaLinkVM, value); }
	}
	#endregion

	#region 수용가연결변경이력
	/// <summary>
	/// 수용가연결변경이력 ViewModel
	/// </summary>
	public SuyonggaLinkHistoryViewModel? SuyonggaLinkHistoryVM
	{
		get { return _suyonggaLinkHistoryVM; }
		set
		{
			_ = SetProperty(ref _suyonggaLinkHistoryVM, value);
		}
	}

	/// <summary>
	/// 수용가연결변경이력 Load 완료 여부
	/// </summary>
	public bool IsLoadedSuyonggaLinkHistoryVM
	{
		get { return _isLoadedSuyonggaLinkHistoryVM; }
		set { SetProperty(ref _isLoadedSuyonggaLinkHistoryVM, value); }
	}
	#endregion 

	#region IViewModel
	public override bool CanManualView(object? obj) => base.CanManualView(obj);

	public override void OnManualView(object? obj)
	{
		base.OnManualView(obj);

		// ManualLinkUrl was set for whichever tab was last selected or loaded, so the manual
		// opened matches the active tab.
		Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
	}

	public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}

	public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		if (!IsLoaded)
		{
			// Flags are cleared only before the first load; later loads keep the record of which
			// tabs have already been loaded.
			ResetVMLoadedStatus(); //IsLoaded == false 일때는 여기서 초기화
		}

		// A null parameter or one of any other type yields null, which skips both child loads but
		// still logs and runs the base load.
		SuyonggaLinkManagementQueryParameterDtoViewModel? param = loadParam as SuyonggaLinkManagementQueryParameterDtoViewModel;

		if (param is not null)
		{
			if (IsSuyonggaLinkTabSelected) //수용가연결 Tab
			{
				//수용가연결
				ManualConfigInfo manualConfig = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(MenuType.계량기수용가연결관리_수용가연결) ?? new ManualConfigInfo();
				IsManualLinkEnabled = manualConfig.IsManualLinkEnabled;
				ManualLinkUrl = manualConfig.ManualLinkUrl;

				// Only the selected tab's child receives its sub-parameter; the other tab keeps
				// its loaded flag unchanged.
				SuyonggaLinkVM?.LoadAsync(param.SuyonggaLinkQueryParamVM);
				IsLoadedSuyonggaLinkVM = true;
			}
			else //수용가연결변경이력 Tab
			{
				//수용가연결변경이력
				ManualConfigInfo manualConfig = MainVM.MenuTypeManualConfigDict.GetValueOrDefault(MenuType.계량기수용가연결관리_수용가연결이력) ?? new ManualConfigInfo();
				IsManualLinkEnabled = manualConfig.IsManualLinkEnabled;
				ManualLinkUrl = manualConfig.ManualLinkUrl;

				SuyonggaLinkHistoryVM?.LoadAsync(param.SuyonggaLinkHistoryQueryParamVM);
				IsLoadedSuyonggaLinkHistoryVM = true;
			}
		}

		// Any text accumulated in LogStr is written as an error entry before the base load runs.
		if (!string.IsNullOrWhiteSpace(LogStr))
		{
			LogUtil.AddLog(LogStr, LanvoRix.LogType.ERROR);
		}

		await base.LoadAsync(loadParam, caller);
	}

	public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		await base.ReLoadAsync(LoadParam, caller);
	}

	public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);
		// Assigned after the base call, so this shared messaging instance is the one left in
		// place.
		MessagingService = FensaTia.MessagingManager.Instance;
	}
	#endregion

	protected override void OnCloseRequested()
	{
		base.OnCloseRequested();
	}

	#region For BackgroundManager
	public override void Destroyed()
	{
		// Disposal runs first, so both children are released before the base teardown.
		Dispose();

		base.Destroyed();
	}

	protected override void Dispose(bool disposing)
	{
		// The disposedValue guard releases the children only once, while base.Dispose is still
		// called on every invocation.
		if (disposedValue == false)
		{
			if (disposing)
			{
				SuyonggaLinkVM = null;
				SuyonggaLinkHistoryVM = null;
			}
		}
		base.Dispose(disposing);
	}
	#endregion

	/// <summary>
	/// Clears both flags so that neither tab counts as loaded until LoadAsync loads it again.
	/// </summary>
	private void ResetVMLoadedStatus()
	{
		IsLoadedSuyonggaLinkVM = false;
		IsLoadedSuyonggaLinkHistoryVM = false;
	}
}
