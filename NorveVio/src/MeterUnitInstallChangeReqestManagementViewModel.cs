/*
 * Runs a meter install-change request screen that owns three child view models (transfer, cancel
 * and batch register) and one shared query parameter object, which it passes down when a sub-menu
 * is picked. The constructor creates the query parameter before the children, then fills the
 * project list from the main view model's customer tree and selects the first project. LoadAsync
 * adopts an incoming query parameter, reselects the matching project, and sets FromMenuType and
 * then SelectedMenuType. That last setter starts the chosen child's load. Several setters copy
 * their value into QueryParameter and a child, so both must exist whenever those setters run.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio;

public class MeterUnitInstallChangeReqestManagementViewModel : BaseOverallViewModel
{
	#region 1. VM
	public ViewModelMain     MainVM { get; init; }
	#endregion
	#region 2. User 정보
	public UserItemInfo      UserInfo { get; set; }
    #endregion
    #region 3. VM 프로퍼티 바인딩용
    MeterUnitInstallChangeReqestManagementByInstallTransferViewModel _installTranferVM;
    public MeterUnitInstallChangeReqestManagementByInstallTransferViewModel     InstallTranferVM
    {
        get => _installTranferVM;
        set => SetProperty(ref _installTranferVM, value);
    }

    MeterUnitInstallChangeReqestManagementByInstallCancelViewModel _installCancelVM;
    public MeterUnitInstallChangeReqestManagementByInstallCancelViewModel     InstallCancelVM
    {
        get => _installCancelVM;
        set => SetProperty(ref _installCancelVM, value);
    }

    MeterUnitInstallChangeReqestManagementByBatchRegisterViewModel _batchRegisterVM;
    public MeterUnitInstallChangeReqestManagementByBatchRegisterViewModel     BatchRegisterVM
    {
        get => _batchRegisterVM;
        set => SetProperty(ref _batchRegisterVM, value);
    }
	#endregion
	#region 4. 조회 조건
	MeterUnitInstallChangeManagementQueryParameterDtoViewModel _queryParameter;
	public MeterUnitInstallChangeManagementQueryParameterDtoViewModel QueryParameter
	{
		get => _queryParameter;
		set => SetProperty(ref _queryParameter, value);
	}

	#endregion
	#region 5. 고객사-프로젝트 목록
	/// <summary>
	/// Starts as an empty sequence, so the IsNullOrEmpty check in LoadAsync sees an empty list
	/// rather than null until Dispose clears it.
	/// </summary>
	IEnumerable<ProjectInfoDtoViewModel> _projectList = Enumerable.Empty<ProjectInfoDtoViewModel>();
	public IEnumerable<ProjectInfoDtoViewModel> ProjectList
	{
		get => _projectList;
		set => SetProperty(ref _projectList, value);
	}
	#endregion
	#region 6. 고객사-프로젝트 선택
	ProjectInfoDtoViewModel _selectedProject;
	public ProjectInfoDtoViewModel     SelectedProject
	{
		get => _selectedProject;
		set
		{
			// SetProperty returns true only when the value changes, so assigning the same project
			// again leaves QueryParameter.ProjectId as it is.
			if(SetProperty(ref _selectedProject, value))
			{
				// A null project maps to ProjectId 0, and LoadAsync reads 0 as no project chosen.
				if(_selectedProject == null) QueryParameter.ProjectId = 0;
				else QueryParameter.ProjectId = _selectedProject.ProjectId;
			}
		}
	}
	#endregion
	#region 7. 설치완료 자동인증선택
	bool _isAutoAuthSelectedByTransfer;
	public bool	IsAutoAuthSelectedByTransfer
	{
		get => _isAutoAuthSelectedByTransfer;
		set
		{
			if(SetProperty(ref _isAutoAuthSelectedByTransfer, value))
			{
				// Reads QueryParameter and InstallTranferVM without a null check, so this setter
				// depends on both being set, which holds from the constructor until Dispose.
				QueryParameter.IsAutoAuthSelectedByTransfer = value;
				InstallTranferVM.IsAutoAuthSelected         = value;
			}
		}
	}
	#endregion
	#region 8. 설치취소 자동인증선택
	bool _isAutoAuthSelectedByCancel;
	public bool	IsAutoAuthSelectedByCancel
	{
		get => _isAutoAuthSelectedByCancel;
		set
		{
			if(SetProperty(ref _isAutoAuthSelectedByCancel, value))
			{
				QueryParameter.IsAutoAuthSelectedByCancel = value;
				InstallCancelVM.IsAutoAuthSelected        = value;
			}
		}
	}
	#endregion
	#region 9. 일괄등록 자동인증선택
	bool _isAutoAuthSelectedByBatchRegister;
	public bool	IsAutoAuthSelectedByBatchRegister
	{
		get => _isAutoAuthSelectedByBatchRegister;
		set
		{
			if(SetProperty(ref _isAutoAuthSelectedByBatchRegister, value))
			{
				QueryParameter.IsAutoAuthSelectedByBatchRegister = value;
				BatchRegisterVM.IsAutoAuthSelected               = value;
			}
		}
	}
	#endregion
	#region 10. 출발지 메뉴 타입
	MenuType _fromMenuType;
	public MenuType FromMenuType
	{
		get => _fromMenuType;
		set
		{
			if(SetProperty(ref _fromMenuType, value))
			{
				QueryParameter.FromMenuType = value;
			}
		}
	}
	#endregion
	#region 11. 선택 메뉴 타입: SmartPurchaseBatchRegisterMenuItem(설치이전등록) | SmartPurchaseInstallBatchRegisterMenuItem(설치취소등록) | SmartPurchaseVendorBatchRegisterMenuItem(일괄등록)
	MenuType _selectedMenuType;
	public MenuType		SelectedMenuType
	{
		get => _selectedMenuType;
		set
		{
			if(SetProperty(ref _selectedMenuType, value))
			{
				QueryParameter.SelectedMenuType = value;

				// Each case stamps TaskType on the shared QueryParameter and hands that same
				// object to the child's LoadAsync. The setter starts the load and returns without
				// waiting for it. Any other menu type only updates
				// QueryParameter.SelectedMenuType, and a null child skips the case without
				// touching TaskType.
				switch(_selectedMenuType)
				{
					case MenuType.계량기_설치변경요청관리_설치이전:
						if(InstallTranferVM==null) break;
						QueryParameter.TaskType = MeterTaskType.작업이전;
						InstallTranferVM.LoadAsync(QueryParameter, nameof(SelectedMenuType));
						break;
					case MenuType.계량기_설치변경요청관리_설치취소:
						if(InstallCancelVM==null) break;
						QueryParameter.TaskType = MeterTaskType.작업취소;
						InstallCancelVM.LoadAsync(QueryParameter, nameof(SelectedMenuType));
						break;
					case MenuType.계량기_설치변경요청관리_교체목록일괄등록:
						if(BatchRegisterVM==null) break;
						QueryParameter.TaskType = MeterTaskType.일괄등록;
						BatchRegisterVM.LoadAsync(QueryParameter, nameof(SelectedMenuType));
						break;
				}
			}
		}
	}
	#endregion
	#region 12. 출발지 수용가 정보
	SuyonggaTotalInfoDtoViewModel _fromTargetSuyonggaInfo;
	public SuyonggaTotalInfoDtoViewModel		FromTargetSuyonggaInfo
	{
		get => _fromTargetSuyonggaInfo;
		set => SetProperty(ref _fromTargetSuyonggaInfo, value);
	}
	#endregion
	#region 13. 선택 변경 커맨드: 설치이전등록, 설치취소등록, 일괄등록 버튼
	RelayCommand<object> _selectionChangedCommand;
	/// <summary>
	/// The command is created on first access and then reused.
	/// </summary>
	public ICommand SelectionChangedCommand => _selectionChangedCommand ??= new RelayCommand<object>(OnSelectionChanged);
	#endregion


	#region 생성자
	public MeterUnitInstallChangeReqestManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
	{
		WhoAmI = "계량기 설치변경요청관리 VM";
		MainVM = ViewModelMain.Instance;
        UserInfo = MainVM.AppConfig.UserInfo;

		TitleText = "계량기 설치변경 요청관리";
		// QueryParameter must exist before SelectedProject is set below, because that setter
		// writes QueryParameter.ProjectId.
		QueryParameter = new MeterUnitInstallChangeManagementQueryParameterDtoViewModel(this);
		InstallTranferVM = new MeterUnitInstallChangeReqestManagementByInstallTransferViewModel(this);
		InstallCancelVM  = new MeterUnitInstallChangeReqestManagementByInstallCancelViewModel(this);
		BatchRegisterVM  = new MeterUnitInstallChangeReqestManagementByBatchRegisterViewModel(this);
		if(MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode != null)
		{
			// Cast throws if any child node is not a TreeViewItemByProjectInfoViewModel.
			var cList = MainVM.HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>();
			if(! cList.IsNullOrEmpty())
			{
				ProjectList = cList.Select(i=>i.Payload).ToList();     // 고객사-프로젝트 목록
				// For example, with three projects whose ids are 5, 8 and 9, project 5 is selected
				// and QueryParameter.ProjectId becomes 5.
				SelectedProject = ProjectList.FirstOrDefault();     // 고객사-프로젝트 최초 선택
			}
		}
    }
	#endregion


	#region 이벤트 핸들러 메서드
	public override bool CanManualView(object obj)
	{
		return base.CanManualView(obj);
	}
	public override void OnManualView(object obj)
	{
		base.OnManualView(obj);
		// Opens the web manual menu, using ManualLinkUrl as the load parameter.
		Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
    }

    /// <summary>
    /// async void with no awaits, so any exception from the SelectedMenuType setter, including the
    /// synchronous start of a child load, is caught and logged here.
    /// </summary>
    async void OnSelectionChanged(object obj)
    {
        try
        {
            LogUtil.AddLog($"설치이전/취소/일괄등록 선택: obj={obj}");

            // Arguments that are not a MenuType are logged and otherwise ignored.
            if(obj is MenuType type) SelectedMenuType = type;
        }
        catch(Exception exp)
        {
            LogUtil.AddLog($"{exp.GetType()}\r\n{exp.Message}\r\n{exp.StackTrace}", LogType.ERROR);
        }
    }
	#endregion


	#region 오버라이드
	public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		base.InitiaizeVM(caller);
	}
	public override async Task LoadAsync(object loadParam=null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		await base.LoadAsync(loadParam, caller);
		LogUtil.AddLog($"CurrentTotalMenuItem = {MainVM.CurrentTotalMenuItem} / LastAccessMenuItem = {MainVM.LastAccessMenuItem}");

        #region 메뉴 로딩
        if(loadParam is MeterUnitInstallChangeManagementQueryParameterDtoViewModel queryParam)
		{
			// Replaces the constructor's parameter object, so the setters below write into the
			// object the caller passed in.
			QueryParameter = queryParam;

			// For example, ProjectId 8 with project 8 in the list selects it. If 8 is absent,
			// SelectedProject keeps its earlier value while QueryParameter.ProjectId stays 8.
			if(!ProjectList.IsNullOrEmpty() && queryParam != null && queryParam.ProjectId != 0)
			{
				var selectedProject = ProjectList.Where(i=>i.ProjectId == queryParam.ProjectId);
				if(!selectedProject.IsNullOrEmpty()) SelectedProject = selectedProject.First();
			}
			QueryParameter.ProjectList      = ProjectList;
			QueryParameter.SelectedProject  = this.SelectedProject;
			FromMenuType                    = queryParam.FromMenuType;
			// Set last so the child load it triggers sees the project list, selection and
			// FromMenuType already filled in. If the value equals the current one, no reload
			// happens.
			SelectedMenuType                = queryParam.SelectedMenuType;
        }
        else
        {
            LogStr = $"loadParam type mismatch: {loadParam}";
        }
        #endregion

        // Any non-empty LogStr, including the type-mismatch message above, is logged as an error
        // and shown as an alert.
        if(!string.IsNullOrWhiteSpace(LogStr))
        {
            LogUtil.AddLog(LogStr, LogType.ERROR);
		    DialogManager.Alert(Overlay, LogStr);
        }
	}
	public override async Task ReLoadAsync(object loadParam=null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		await base.ReLoadAsync(LoadParam, caller);
	}
	public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
	{
		base.InitMessaging(caller);
		this.MessagingService = MessagingManager.Instance;
	}
	public override void Destroyed()
	{
		// Releases this view model's resources before the base class runs its own teardown.
		Dispose();
		base.Destroyed();
	}
	protected override void OnCloseRequested()
	{
		base.OnCloseRequested();
	}
	protected override void Dispose(bool disposing)
	{
        // disposedValue guards against releasing the children twice.
        if(!disposedValue)
        {
			if(disposing)
			{
				// 3.2. 관리되는 리소스(managed 리소스를 해제합니다.)
				// Selected
				SelectedProject = null;

				// Lists
				ProjectList = null;

				// ViewModels
				InstallTranferVM?.Dispose();
				// Each child is disposed and then cleared, and the auto-auth setters would fail
				// from this point on.
				InstallTranferVM                = null;
				InstallCancelVM?.Dispose();
				InstallCancelVM                 = null;
				BatchRegisterVM?.Dispose();
				BatchRegisterVM                 = null;
				// QueryParameter is released last, after every setter that writes into it has run.
				QueryParameter?.Dispose();
				QueryParameter                  = null;
			}
        }
        // Runs whether or not this instance was already disposed, so the base class applies its
        // own guard.
        base.Dispose(disposing);
	}
	#endregion
}
