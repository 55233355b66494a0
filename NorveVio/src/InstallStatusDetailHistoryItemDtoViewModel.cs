namespace NorveVio;

/// <summary>
/// 설치현황상세내역  항목  DTO VM
/// </summary>
public class InstallStatusDetailHistoryItemDtoViewModel : ServiceBaseViewModel
{
    /// <summary>
    /// 설치현황상세내역  항목  DTO VM 생성자
    /// </summary>
    public InstallStatusDetailHistoryItemDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
    {
        // Like the list DTO, this item starts with a null filter and null SuyonggaTotalInfo until
        // they are assigned.
        this.WhoAmI = VmName;
    }


    #region Field

    /// <summary>
    /// <see cref="InstallStatusDetailHistoryToggleFilterDtoViewModel"/>
    /// </summary>
    private InstallStatusDetailHistoryToggleFilterDtoViewModel _installStatusDetailHistoryToggleFilterDtoVM;

    /// <summary>
    /// <see cref="SuyonggaTotalInfoDtoViewModel"/>
    /// </summary>
    private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;

    #endregion Field

    #region Property

    /// <summary>
    /// <see cref="InstallStatusDetailHistoryToggleFilterDtoViewModel"/>
    /// </summary>
    public InstallStatusDetailHistoryToggleFilterDtoViewModel InstallStatusDetailHistoryToggleFilterDtoVM
    {
        get => this._installStatusDetailHistoryToggleFilterDtoVM;
        // The item keeps its own reference to the toggle filter; it may be the same instance the
        // list DTO holds or a different one, and both are allowed.
        set => this.SetProperty(ref this._installStatusDetailHistoryToggleFilterDtoVM, value);
    }

    /// <summary>
    /// <see cref="SuyonggaTotalInfoDtoViewModel"/>
    /// </summary>
    public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
    {
        get => this._suyonggaTotalInfo;
        // This holds a single SuyonggaTotalInfo, where the list DTO holds a sequence of them.
        set => this.SetProperty(ref this._suyonggaTotalInfo, value);
    }

    #endregion Property

    #region Method

    private const string VmName = "설치현황상세내역  항목  DTO VM";

    /// <summary>
    /// override InitiaizeVM
    /// </summary>
    public override void InitiaizeVM([CallerMemberName] string caller = "")
    {
        base.InitiaizeVM(caller);
    }

    /// <summary>
    /// override LoadAsync
    /// </summary>
    public override Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
    {
        return base.LoadAsync(loadParam, caller);
    }

    #endregion Method
}
