using LanvoRix;
using FensaTia;
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// One item of a sub panel. It shows a title, a count, link and function buttons, and attached
/// files, and it can copy text to the clipboard. The Can/OnExcute methods are virtual so subclasses
/// can supply the real behaviour. The versions here only log.
/// </summary>
public class SubPanelItemPanelViewModel : ViewModelBase
{
    private SubPanelViewModel _subPanelVM;

    private string _title;
    private string _subTitle;
    private int _itemsCount;
    private bool _isMenuLinkEnabled;
    private MenuType _targetMenuType;
    private object _targetMenuLoadParam;

    private bool _isDataSelectEnabled;

    private bool _isSubTitleEnabled;
    private bool _isFunctionLinkEnabled;
    private string _functionLinkTitle = "연계 기능";
    private bool _isFunctionLink2Enabled;
    private string _FunctionLink2Title = "연계 기능 2";
    private bool _isSingleContentOnly;

    private IEnumerable<FileInfoViewModel> _attatchedFileList;
    private FileInfoViewModel _attatchedFileSelected;

    private HistoryBySuyonggaMaintenanceDtoViewModel _historyBySuyonggaMaintenanceRemoteUnit;
    private HistoryBySuyonggaMaintenanceDtoViewModel _historyBySuyonggaMaintenanceMeterUnit;

    private ICommand _menuLinkCommand;
    private ICommand _functionLinkCommand;
    private object _functionLinkCommandParam;
    private ICommand _functionLink2Command;
    private object _functionLink2CommandParam;
    private ICommand _showAttatchedFilesCommand;
    private object _showAttatchedFilesCommandParam;
    private ICommand _dataSelectCommand;
    private RelayCommand<object> _clipboardCopyCommand;

    private bool _isVisible = true;
    /// <summary>
    /// The width takes one of three values: 40 when only the data select button is shown, 180 with
    /// one link button, and 260 with both. 260 is the default.
    /// </summary>
    private double _panelItemWidth = 260d;

    public SubPanelItemPanelViewModel(ViewModelBase parentViewModel = null)
        : base(parentViewModel)
    {
        WhoAmI = "서브 패널 항목 패널 VM";

        // SubPanelViewModel 속성들을 초기화.
        if (parentViewModel is SubPanelViewModel subPanelVM)
        {
            SubPanelVM = subPanelVM;
        }
        else
        {
            throw new ArgumentException("parentViewModel is not of type SubPanelViewModel");
        }
    }

    /// <summary>
    /// 이 뷰모델을 소유한 부모 뷰모델.
    /// </summary>
    public SubPanelViewModel SubPanelVM
    {
        get { return _subPanelVM; }
        set { SetProperty(ref _subPanelVM, value); }
    }


    /// <summary>
    /// UI에 표시할 항목의 제목.
    /// </summary>
    public string Title
    {
        get { return _title; }
        set { SetProperty(ref _title, value); }
    }

    /// <summary>
    /// UI에 표시할 항목의 부제목.
    /// </summary>
    public string SubTitle
    {
        get { return _subTitle; }
        set { SetProperty(ref _subTitle, value); }
    }

    /// <summary>
    /// 항목의 개수.
    /// </summary>
    public int ItemsCount
    {
        get { return _itemsCount; }
        set { SetProperty(ref _itemsCount, value); }
    }

    /// <summary>
    /// 메뉴 링크 버튼 활성화 여부.
    /// </summary>
    public bool IsMenuLinkEnabled
    {
        get { return _isMenuLinkEnabled; }
        set { SetProperty(ref _isMenuLinkEnabled, value); }
    }

    /// <summary>
    /// 메뉴 링크 시, 이동할 메뉴의 타입.
    /// </summary>
    public MenuType TargetMenuType
    {
        get { return _targetMenuType; }
        set { SetProperty(ref _targetMenuType, value); }
    }

    /// <summary>
    /// 메뉴 링크 시, 넘겨줄 파라미터.
    /// </summary>
    public object TargetMenuLoadParam
    {
        get { return _targetMenuLoadParam; }
        set { SetProperty(ref _targetMenuLoadParam, value); }
    }

    /// <summary>
    /// 데이터 선택 버튼 활성화 여부.
    /// </summary>
    public bool IsDataSelectEnabled
    {
        get { return _isDataSelectEnabled; }
        set { if (SetProperty(ref _isDataSelectEnabled, value)) (_dataSelectCommand as IRelayCommand)?.NotifyCanExecuteChanged(); }
    }

    /// <summary>
    /// 부제목 표시 여부.
    /// </summary>
    public bool IsSubTitleEnabled
    {
        get { return _isSubTitleEnabled; }
        set { SetProperty(ref _isSubTitleEnabled, value); }
    }

    /// <summary>
    /// 부가 기능 링크 버튼 활성화 여부.
    /// </summary>
    public bool IsFunctionLinkEnabled
    {
        get { return _isFunctionLinkEnabled; }
        set { SetProperty(ref _isFunctionLinkEnabled, value); }
    }

    /// <summary>
    /// 부가 기능 버튼의 제목
    /// </summary>
    public string FunctionLinkTitle
    {
        get { return _functionLinkTitle; }
        set { SetProperty(ref _functionLinkTitle, value); }
    }

    /// <summary>
    /// 부가 기능 두번째 버튼 활성화 여부.
    /// </summary>
    public bool IsFunctionLink2Enabled
    {
        get { return _isFunctionLink2Enabled; }
        set { SetProperty(ref _isFunctionLink2Enabled, value); }
    }

    /// <summary>
    /// 부가 기능 버튼 2의 제목
    /// </summary>
    public string FunctionLink2Title
    {
        get { return _FunctionLink2Title; }
        set { SetProperty(ref _FunctionLink2Title, value); }
    }

    /// <summary>
    /// 제목 1개만 하단에 표시 여부.
    /// </summary>
    public bool IsSingleContentOnly
    {
        get { return _isSingleContentOnly; }
        set { SetProperty(ref _isSingleContentOnly, value); }
    }

    /// <summary>
    /// 첨부파일 리스트.
    /// </summary>
    public IEnumerable<FileInfoViewModel> AttatchedFileList
    {
        get { return _attatchedFileList; }
        set { SetProperty(ref _attatchedFileList, value); }
    }

    /// <summary>
    /// 첨부파일 리스트에서 선택된 첨부파일 정보.
    /// </summary>
    public FileInfoViewModel AttatchedFileSelected
    {
        get { return _attatchedFileSelected; }
        set { SetProperty(ref _attatchedFileSelected, value); }
    }

    /// <summary>
    /// 원격부유가 수행된 이력 목록.
    /// </summary>
    public HistoryBySuyonggaMaintenanceDtoViewModel HistoryBySuyonggaMaintenanceRemoteUnit
    {
        get { return _historyBySuyonggaMaintenanceRemoteUnit; }
        set { SetProperty(ref _historyBySuyonggaMaintenanceRemoteUnit, value); }
    }

    /// <summary>
    /// 원격부유 수행이력 목록.
    /// </summary>
    public HistoryBySuyonggaMaintenanceDtoViewModel HistoryBySuyonggaMaintenanceMeterUnit
    {
        get { return _historyBySuyonggaMaintenanceMeterUnit; }
        set { SetProperty(ref _historyBySuyonggaMaintenanceMeterUnit, value); }
    }

    /// <summary>
    /// 메뉴 링크 버튼에 사용할 커맨드.
    /// </summary>
    public ICommand MenuLinkCommand
    {
        get { return _menuLinkCommand; }
        set { SetProperty(ref _menuLinkCommand, value); }
    }

    /// <summary>
    /// 부가기능 버튼에 사용할 커맨드.
    /// </summary>
    public ICommand FunctionLinkCommand
    {
        get { return _functionLinkCommand; }
        set { SetProperty(ref _functionLinkCommand, value); }
    }

    /// <summary>
    /// FunctionLinkCommand에 전송할 파라미터.
    /// </summary>
    public object FunctionLinkCommandParam
    {
        get { return _functionLinkCommandParam; }
        set { SetProperty(ref _functionLinkCommandParam, value); }
    }

    /// <summary>
    /// 부가기능버튼 2에 사용할 커맨드.
    /// </summary>
    public ICommand FunctionLink2Command
    {
        get { return _functionLink2Command; }
        set { SetProperty(ref _functionLink2Command, value); }
    }

    /// <summary>
    /// FunctionLink2Command에 전송할 파라미터.
    /// </summary>
    public object FunctionLink2CommandParam
    {
        get { return _functionLink2CommandParam; }
        set { SetProperty(ref _functionLink2CommandParam, value); }
    }

    /// <summary>
    /// 파일이 추가된 경우, 이를 확인할 수 있는 창을 표시하기 위해 사용하는 커맨드.
    /// 파일 정보는 ModernPanelArea 구성요소의 속성을 통해 전달됨
    /// </summary>
    public ICommand ShowAttatchedFilesCommand
    {
        get { return _showAttatchedFilesCommand; }
        set { SetProperty(ref _showAttatchedFilesCommand, value); }
    }

    /// <summary>
    /// ShowAttatchedFilesCommand 호출시 사용할 파라미터.
    /// 현재는 사용하지 않음.
    /// </summary>
    public object ShowAttatchedFilesCommandParam
    {
        get { return _showAttatchedFilesCommandParam; }
        set { SetProperty(ref _showAttatchedFilesCommandParam, value); }
    }
 
    /// <summary>
    /// CanDataSelect follows IsDataSelectEnabled. Setting that flag raises the command's
    /// CanExecuteChanged, so the button refreshes.
    /// </summary>
    public ICommand DataSelectCommand =>
        _dataSelectCommand ??= new RelayCommand<object>(OnDataSelect, CanDataSelect);

    /// <summary>
    /// 제목/내용 텍스트를 클립보드에 복사하는 커맨드.
    /// </summary>
    public ICommand ClipboardCopyCommand =>
        _clipboardCopyCommand ??= new RelayCommand<object>(OnClipboardCopy, CanClipboardCopy);

    /// <summary>
    /// 상단 패널 아이템을 표시할 수 있는지 확인.
    /// </summary>
    public bool IsVisible
    {
        get { return _isVisible; }
        set { SetProperty(ref _isVisible, value); }
    }

    /// <summary>
    /// 상단 패널의 폭 설정.
    /// 데이터 선택 버튼만 표시되는 경우 40
    /// 링크 버튼이 1개만 표시되는 경우 180
    /// 둘 다 표시되는 경우 260으로 폭을 설정하여 화면을 구성함.
    /// 디폴트 처리되는 폭은 260임.
    /// </summary>
    public double PanelItemWidth
    {
        get { return _panelItemWidth; }
        set { SetProperty(ref _panelItemWidth, value); }
    }


    /// <summary>
    /// 메뉴 링크 기능 실제 동작 검증 메소드
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    protected virtual bool CanExcuteMenuLinkCommand(object obj)
    {
        return true;
    }

    /// <summary>
    /// 메뉴 링크 기능 실제 동작
    /// </summary>
    /// <param name="obj"></param>
    protected virtual void OnExcuteMenuLinkCommand(object obj)
    {
        try
        {
            // The check is repeated because Execute can be called directly without consulting
            // CanExecute first.
            if (!CanExcuteMenuLinkCommand(obj))
                return;

            LogUtil.AddLog(" 메뉴 링크 호출");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 부가기능 버튼 실제 동작 검증 메소드
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    protected virtual bool CanExcuteFunctionLinkCommand(object obj)
    {
        return true;
    }

    /// <summary>
    /// 부가기능 버튼 실제 동작
    /// </summary>
    /// <param name="obj"></param>
    protected virtual void OnExcuteFunctionLinkCommand(object obj)
    {
        try
        {
            if (!CanExcuteFunctionLinkCommand(obj))
                return;

            LogUtil.AddLog(" 부가기능 호출");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 데이터 선택 기능 실제 동작 검증 메소드
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    protected virtual bool CanDataSelect(object obj)
    {
        // The data select action is available only while IsDataSelectEnabled is true.
        if (!IsDataSelectEnabled)
            return false;

        return true;
    }

    /// <summary>
    /// 데이터 선택 기능 실제 동작
    /// </summary>
    /// <param name="obj"></param>
    protected virtual void OnDataSelect(object obj)
    {
        try
        {
            // The check is repeated so a direct Execute call still respects IsDataSelectEnabled.
            if (!CanDataSelect(obj))
                return;

            LogUtil.AddLog(" 데이터 선택 기능 호출");
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    /// <summary>
    /// 클립보드 복사 가능 여부 검증 메소드
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanClipboardCopy(object obj)
    {
        if (obj is not string text)
            return false;

        if (string.IsNullOrWhiteSpace(text))
            return false;

        return true;
    }

    /// <summary>
    /// 클립보드 복사 기능 실제 동작
    /// </summary>
    /// <param name="obj"></param>
    private void OnClipboardCopy(object obj)
    {
        if (!CanClipboardCopy(obj))
            return;

        // Logs the thread id and whether it is a background thread, as context for the clipboard
        // call that follows.
        LogUtil.AddLog($"ThreadId={Thread.CurrentThread.ManagedThreadId} / IsBackground={Thread.CurrentThread.IsBackground}", LogType.DEBUG);

        // This second test gives the pattern variable text a definite value in this scope.
        if (obj is not string text)
            return;

        if (string.IsNullOrWhiteSpace(text))
            return;

        UtilUI.SetClipboardText(text);
    }

    /// <inheritdoc cref="ViewModelBase"/>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <inheritdoc cref="ViewModelBase"/>
    public override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);

    }

    /// <inheritdoc cref="ViewModelBase"/>
    public override void ResetVM([CallerMemberName] string caller = "")
    {
       base.ResetVM(caller);

    }

    // 리소스를 해제하려면 Destroyed 메서드를 재정의 하세요.
    /// <inheritdoc cref="ViewModelBase"/>
    public override void Destroyed()
    {
        base.Destroyed();

    }

    #region IDisposable Support
    /// <inheritdoc cref="ViewModelBase"/>
    protected override void Dispose(bool disposing)
    {
        // disposedValue keeps the managed cleanup from running more than once when Dispose is
        // called repeatedly.
        if (!disposedValue)
        {
            if (disposing)
            {
                // 관리형 상태(관리형 개체)를 삭제합니다.
                AttatchedFileSelected?.Dispose();
                AttatchedFileSelected = null;
                HistoryBySuyonggaMaintenanceRemoteUnit?.Dispose();
                HistoryBySuyonggaMaintenanceRemoteUnit = null;
                HistoryBySuyonggaMaintenanceMeterUnit?.Dispose();
                HistoryBySuyonggaMaintenanceMeterUnit = null;
                AttatchedFileList = null;

                // Disposing this item also disposes the owning SubPanelViewModel it was created
                // with. Shared owners should be aware of this.
                SubPanelVM?.Dispose();
                SubPanelVM = null;
            }
        }
        // The base Dispose is always called, even on a repeated call.
        base.Dispose(disposing);
    }

    #endregion
}
