/*
 * Backs a debug dialog that lists each MenuType value as a menu item and can run one through
 * Overlay.RequestMenu. InitiaizeVM fills MenuItemList by executing MenuBuildCommand, which reads
 * the display name, group name and description attributes of every enum value. The constructor
 * takes the column filter list from the parent only when that parent is a ViewModelMain. LoadAsync
 * awaits the base load and then runs a short timed progress loop. Each command handler logs its
 * parameter and sends its own exceptions to the error log.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Controls;
using System.Windows.Input;

namespace NorveVio;

/// <summary>
/// 디버그 창
/// </summary>
public class DebugViewModel : DialogViewModel
{
    /// <summary>
    /// 디바그 ViewModel용 생성자
    /// </summary>
    public DebugViewModel(ViewModelBase? parent = null) : base(parent)
    {
        // A parent of any other type, or no parent, leaves MainVM null, and the null-conditional
        // on the next line then leaves the filter list null too.
        MainVM = parent as ViewModelMain;
        DataGridColumnFilterListVM = MainVM?.DataGridColumnFilterListVM;
    }

    /// <summary>
    /// Set from the constructor; init allows only construction or an object initializer to assign
    /// it.
    /// </summary>
    public ViewModelMain? MainVM { get; init; }

    #region Property

    private string? _debugName;

    /// <summary>
    /// 디버그 이름
    /// </summary>
    public string? DebugName
    {
        get => _debugName;
        set => SetProperty(ref _debugName, value);
    }

    private string? _debugDisplayMessage;

    /// <summary>
    /// 디버그 메시지
    /// </summary>
    public string? DebugDisplayMessage
    {
        get => _debugDisplayMessage;
        set => SetProperty(ref _debugDisplayMessage, value);
    }

    private IEnumerable<BaseFunctionMenuItemViewModel<MenuType>>? _menuItemList;

    /// <summary>
    /// 메뉴 리스트
    /// </summary>
    public IEnumerable<BaseFunctionMenuItemViewModel<MenuType>>? MenuItemList
    {
        get => _menuItemList;
        set => SetProperty(ref _menuItemList, value);
    }

    private ItemsControlViewModel<object, DataColumnItem>? _dataGridColumnFilterListVM;

    /// <summary>
    /// 필터 리스트 viewModel 
    /// </summary>
    public ItemsControlViewModel<object, DataColumnItem>? DataGridColumnFilterListVM
    {
        get => _dataGridColumnFilterListVM;
        set => SetProperty(ref _dataGridColumnFilterListVM, value);
    }
    #endregion

    #region RelayCommand

    #region DebugCommand

    private RelayCommand<object>? _debugCommand;
    public ICommand DebugCommand => _debugCommand ??= new RelayCommand<object>(OnExcuteDebugCommand, CanExecuteDebugCommand);

    private bool CanExecuteDebugCommand(object? obj)
    {
        return true;
    }

    private void OnExcuteDebugCommand(object? obj)
    {
        if (!CanExecuteDebugCommand(obj))
            return;
        LogUtil.AddLog($"obj={obj}");
    }

    #endregion

    #region MenuBuildCommand

    private RelayCommand<object>? _menuBuildCommand;
    /// <summary>
    /// 메뉴 생성 Command
    /// </summary>
    public ICommand MenuBuildCommand => _menuBuildCommand ??= new RelayCommand<object>(OnMenuBuild, CanMenuBuild);

    private bool CanMenuBuild(object? obj)
    {
        return true;
    }

    /// <summary>
    /// 메뉴 아이템 생성
    /// </summary>
    /// <param name="obj"></param>
    private void OnMenuBuild(object? obj)
    {
        try
        {
            if (!CanMenuBuild(obj))
                return;
            LogUtil.AddLog($"obj={obj}");
            // Enum.GetValues returns the values sorted by their underlying numbers, so the items
            // follow that order rather than declaration order.
            Array menus = Enum.GetValues(typeof(MenuType));
            List<BaseFunctionMenuItemViewModel<MenuType>> items = [];
            BaseFunctionMenuItemViewModel<MenuType>? item = null;
            foreach (MenuType i in menus)
            {
                var title = i.GetDisplayAttributeInfo(DisplayAttrType.NAME);
                var section = i.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);
                var comment = i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION);
                // Both flags are false and the remaining slots are null; only the enum value and
                // its three display strings are supplied.
                item = new(i, false, false, title, section, comment, null, null, null, null, null);
                items.Add(item);
            }
            // A new list replaces the previous one as a whole, so building again discards the
            // earlier items instead of appending to them.
            MenuItemList = items;
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #region MenuRunCommand

    private RelayCommand<object>? _menuRunCommand;
    /// <summary>
    /// 메뉴 실행 Command
    /// </summary>
    public ICommand MenuRunCommand => _menuRunCommand ??= new RelayCommand<object>(OnMenuRun, CanMenuRun);

    private bool CanMenuRun(object? obj)
    {
        return true;
    }

    /// <summary>
    /// 메뉴 실행
    /// </summary>
    /// <param name="obj"></param>
    private void OnMenuRun(object? obj)
    {
        try
        {
            if (!CanMenuRun(obj))
                return;
            LogUtil.AddLog($"obj={obj}");

            // Only a MenuType parameter is forwarded; any other object, including null, is logged
            // and then ignored.
            if (obj is MenuType menu)
            {
                // The returned value is discarded, so the catch below only covers exceptions
                // thrown before RequestMenu returns.
                _ = Overlay.RequestMenu(menu);
            }
        }
        catch (Exception ex)
        {
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
        }
    }

    #endregion

    #endregion

    #region Methods
    public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
        // The caller name becomes the command parameter, so it only shows up in the log line of
        // OnMenuBuild; the menu list is built here, during initialization.
        MenuBuildCommand.Execute(caller);
    }

    /// <summary>
    /// 디버그 화면 데이터 로드
    /// </summary>
    /// <param name="loadParam"></param>
    /// <param name="caller"></param>
    /// <returns></returns>
    public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
    {
        await base.LoadAsync(loadParam, caller);
        // Reports "0", "1", "2" and "3" at 200 ms intervals, about 800 ms in total, with
        // DebugDisplayMessage passed as the message for the progress run; a null progress skips
        // the reports but keeps the delays.
        await RunActionInProgressAsync(async (progress) =>
        {
            int i = 0;
            while (i < 4)
            {
                progress?.Report($"{i}");
                await Task.Delay(200);
                i++;
            }
        }, DebugDisplayMessage, false);
    }
    #endregion
}
