/*
 * Builds an install-status summary dialog from a remote-unit company record, an overview record
 * and two per-ISP-comm-type status sequences, and offers four navigation links. Assigning either
 * status sequence rebuilds its label list and a tooltip text, then copies that tooltip onto the
 * overview's ReservedRemoteUnitLabelVM. Both setters write to that same target, so whichever
 * sequence is assigned last sets the visible tooltip, and BuildStatusOverview must already be set
 * for the copy to happen. Each link command logs its use and asks Overlay to open a menu with a
 * parameter built from RemoteUnitCompanyInfo, the selected ids or the command argument. Disposal
 * releases RemoteUnitCompanyInfo.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;


namespace NorveVio
{
    /// <summary>
    /// Dialog view model whose properties raise change notifications through SetProperty, so view
    /// bindings update on each change.
    /// </summary>
    public class InstallStatusInfoSummaryViewModel : DialogViewModel
    {
        #region 필드
        /// <summary>
        /// Both link-enable flags start false; the view has to set them before the matching links
        /// show as enabled.
        /// </summary>
        private bool _isInstallStatusDetailLinkEnabled = false;
        private bool _isRegisterSuyonggaLinkEnabled = false;

        private ProjectCompanyInfoDtoViewModel _remoteUnitCompanyInfo;

        /// <summary>
        /// Starts as an empty list so the first Clear() in the BuildStatusByIspCommType setter has
        /// a list to work on.
        /// </summary>
        private List<LabelValueRatioItemViewModel> _buildStatusByIspCommTypeLabelList = new List<LabelValueRatioItemViewModel>();
        private BuildStatusInfoDtoViewModel _buildStatusOverview;

        private IEnumerable<ItemStatusInfo> _buildStatusByIspCommType;
        private string _reservedRemoteUnitToolTipByIspCommType;

        private List<LabelValueRatioItemViewModel> _buildStatusAsCheckByIspCommTypeLabelList = new List<LabelValueRatioItemViewModel>();

        private IEnumerable<ItemStatusInfo> _buildStatusAsCheckByIspCommType;
        private string _reservedRemoteUnitToolTipAsCheckByIspCommType;

        private int _selectedProjectId;
        private int _selectedProjectCompanyMapId;

        private RelayCommand<object>? _suyonggaRegisterManagementLinkCommand;
        private RelayCommand<object>? _projectCompletionManagementLinkCommand;
        private RelayCommand<object>? _projectInfoDetailLinkCommand;
        private RelayCommand<object>? _installStatusDetailLinkCommand;
        #endregion

        #region 생성자
        /// <summary>
        /// The parent view model is passed on to the base and may be null.
        /// </summary>
        public InstallStatusInfoSummaryViewModel(ViewModelBase parentViewModel = null)
                : base(parentViewModel)
        {
            WhoAmI = "설치현황개요  VM";
            // Creates a default company record so that OnSuyonggaRegisterManagementLink, which
            // reads its ids without a null check, has an instance to read.
            if(null == RemoteUnitCompanyInfo)
            {
                // If MainVM is not set yet, the flag falls back to false through the ?? below.
                bool? isFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled;
                RemoteUnitCompanyInfo = new ProjectCompanyInfoDtoViewModel(isFileSizeShrinkDisabled ?? false, this);
            }
        }
        #endregion

        #region 프로퍼티
        public ViewModelMain MainVM { get; set; }

        public UserItemInfo UserInfo { get; set; }

        public bool IsInstallStatusDetailLinkEnabled
        {
            get => _isInstallStatusDetailLinkEnabled;
            set => SetProperty(ref _isInstallStatusDetailLinkEnabled, value);
        }

        public bool IsRegisterSuyonggaLinkEnabled
        {
            get => _isRegisterSuyonggaLinkEnabled;
            set => SetProperty(ref _isRegisterSuyonggaLinkEnabled, value);
        }

        public ProjectCompanyInfoDtoViewModel RemoteUnitCompanyInfo
        {
            get => _remoteUnitCompanyInfo;
            set => SetProperty(ref _remoteUnitCompanyInfo, value);
        }

        public BuildStatusInfoDtoViewModel BuildStatusOverview
        {
            get => _buildStatusOverview;
            set => SetProperty(ref _buildStatusOverview, value);
        }

        public IEnumerable<ItemStatusInfo> BuildStatusByIspCommType
        {
            get => _buildStatusByIspCommType;
            set
            {
                // SetProperty returns true only when the new value differs, so assigning the same
                // sequence again does not rebuild the labels or the tooltip.
                if (SetProperty(ref _buildStatusByIspCommType, value))
                {
                    // The current list is emptied in place first. If the new value is null, that
                    // emptied instance is kept and the tooltip holds only its header.
                    BuildStatusByIspCommTypeLabelList.Clear();
                    ReservedRemoteUnitToolTipByIspCommType = $"{"설치완료"}-{"통신사별"}";
                    if (_buildStatusByIspCommType is not null)
                    {
                        // The sequence is enumerated twice, once here for the labels and once in
                        // the loop below for the tooltip. The label value is the raw count without
                        // grouping, with Per1 as its ratio.
                        BuildStatusByIspCommTypeLabelList = _buildStatusByIspCommType.Select(i => new LabelValueRatioItemViewModel($"{i.ItemName}", $"{i.Cnt1}", i.Per1, i.Cnt1, unit: "전", ratioUnit: "%") { DataColorType = DataColorType.Default, LabelWidth = 100 }).ToList();
                        foreach (var item in _buildStatusByIspCommType)
                        {
                            // Each item adds one line with a grouped count. For an item with Cnt1
                            // = 1234 under a culture that groups with commas, this appends
                            // "\r\nName: 1,234EA" to the header.
                            ReservedRemoteUnitToolTipByIspCommType += $"\r\n{$"{item.ItemName}"}: {$"{item.Cnt1:N0}"}{"EA"}";
                        }
                    }
                    // This target is shared with the BuildStatusAsCheckByIspCommType setter.
                    // Nothing is copied when the overview or its label view model is missing at
                    // the moment of assignment.
                    if (BuildStatusOverview is not null && BuildStatusOverview.ReservedRemoteUnitLabelVM is not null)
                    {
                        BuildStatusOverview.ReservedRemoteUnitLabelVM.ValueToolTip = ReservedRemoteUnitToolTipByIspCommType;
                    }
                }
            }
        }

        public List<LabelValueRatioItemViewModel> BuildStatusByIspCommTypeLabelList
        {
            get => _buildStatusByIspCommTypeLabelList;
            set => SetProperty(ref _buildStatusByIspCommTypeLabelList, value);
        }

        public string ReservedRemoteUnitToolTipByIspCommType
        {
            get => _reservedRemoteUnitToolTipByIspCommType;
            set => SetProperty(ref _reservedRemoteUnitToolTipByIspCommType, value);
        }

        public IEnumerable<ItemStatusInfo> BuildStatusAsCheckByIspCommType
        {
            get => _buildStatusAsCheckByIspCommType;
            set
            {
                // Mirrors the BuildStatusByIspCommType setter but for the AS-check data, with its
                // own label list and tooltip header.
                if (SetProperty(ref _buildStatusAsCheckByIspCommType, value))
                {
                    BuildStatusAsCheckByIspCommTypeLabelList.Clear();
                    ReservedRemoteUnitToolTipAsCheckByIspCommType = $"{"AS점검"}-{"통신사별"}";
                    if (_buildStatusAsCheckByIspCommType is not null)
                    {
                        BuildStatusAsCheckByIspCommTypeLabelList = _buildStatusAsCheckByIspCommType.Select(i => new LabelValueRatioItemViewModel($"{i.ItemName}", $"{i.Cnt1}", i.Per1, i.Cnt1, unit: "전", ratioUnit: "%") { DataColorType = DataColorType.Default, LabelWidth = 100 }).ToList();
                        foreach (var item in _buildStatusAsCheckByIspCommType)
                        {
                            ReservedRemoteUnitToolTipAsCheckByIspCommType += $"\r\n{$"{item.ItemName}"}: {$"{item.Cnt1:N0}"}{"EA"}";
                        }
                    }
                    if (BuildStatusOverview is not null && BuildStatusOverview.ReservedRemoteUnitLabelVM is not null)
                    {
                        // Overwrites any tooltip the other status setter left on the same label
                        // view model.
                        BuildStatusOverview.ReservedRemoteUnitLabelVM.ValueToolTip = ReservedRemoteUnitToolTipAsCheckByIspCommType;
                    }
                }
            }
        }

        public List<LabelValueRatioItemViewModel> BuildStatusAsCheckByIspCommTypeLabelList
        {
            get => _buildStatusAsCheckByIspCommTypeLabelList;
            set => SetProperty(ref _buildStatusAsCheckByIspCommTypeLabelList, value);
        }

        public string ReservedRemoteUnitToolTipAsCheckByIspCommType
        {
            get => _reservedRemoteUnitToolTipAsCheckByIspCommType;
            set => SetProperty(ref _reservedRemoteUnitToolTipAsCheckByIspCommType, value);
        }

        /// <summary>
        /// Read by OnInstallStatusDetailLink. It stays 0 unless a caller assigns it before the link
        /// is used.
        /// </summary>
        public int SelectedProjectId
        {
            get => _selectedProjectId;
            set => SetProperty(ref _selectedProjectId, value);
        }

        public int SelectedProjectCompanyMapId
        {
            get => _selectedProjectCompanyMapId;
            set => SetProperty(ref _selectedProjectCompanyMapId, value);
        }

        /// <summary>
        /// Each command is created on its first read and cached through ??=, so bindings always get
        /// the same instance.
        /// </summary>
        public ICommand SuyonggaRegisterManagementLinkCommand => _suyonggaRegisterManagementLinkCommand ??= new RelayCommand<object>(OnSuyonggaRegisterManagementLink, CanSuyonggaRegisterManagementLink);
        public ICommand ProjectCompletionManagementLinkCommand => _projectCompletionManagementLinkCommand ??= new RelayCommand<object>(OnProjectCompletionManagementLink, CanProjectCompletionManagementLink);
        public ICommand ProjectInfoDetailLinkCommand => _projectInfoDetailLinkCommand ??= new RelayCommand<object>(OnProjectInfoDetailLink, CanProjectInfoDetailLink);
        public ICommand InstallStatusDetailLinkCommand => _installStatusDetailLinkCommand ??= new RelayCommand<object>(OnInstallStatusDetailLink, CanInstallStatusDetailLink);
        #endregion

        #region 메서드 - 기본
        /// <summary>
        /// Always true, so this link is never disabled by its argument.
        /// </summary>
        private bool CanSuyonggaRegisterManagementLink(object obj)
        {
            return true;
        }

        /// <summary>
        /// Declared async void so it can serve as a command handler. Any exception is caught and
        /// logged below, because nothing awaits this method.
        /// </summary>
        private async void OnSuyonggaRegisterManagementLink(object obj)
        {
            try
            {
                // CommunityToolkit RelayCommand.Execute does not check CanExecute itself, so the
                // check is repeated here for direct calls.
                if (false == CanSuyonggaRegisterManagementLink(obj)) return;

                LogUtil.AddLog($"{"수용가등록관리"} 링크: obj={obj}", LogType.INFO, LogSrcType.PC);

                int? projectId = (obj is int id) ? id : null;

                // The query takes its project and company-map ids from RemoteUnitCompanyInfo, not
                // from the command argument or SelectedProjectId.
                SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel queryParameterNow = new SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel(this)
                {
                    BySuyongga = true,
                    SelectedProjectId = RemoteUnitCompanyInfo.ProjectId,
                    SelectedProjectCompanyMapId = RemoteUnitCompanyInfo.ProjectCompanyMapId,
                };
                {
                    queryParameterNow.IsSmartMeterUnitTypeOnlyBySuyongga = true;
                    queryParameterNow.IsExcludeDisposedFaucetBySuyongga = true;
                    // Selects the first target project. FirstOrDefault yields null when
                    // TargetProjectList is empty.
                    queryParameterNow.QueryFilterBySuyonggaVM.SelectedTargetProject = queryParameterNow.QueryFilterBySuyonggaVM.TargetProjectList.FirstOrDefault();
                }
                // Opens the new-registration menu of the per-project registration screen and
                // passes the prepared query object as its parameter.
                await Overlay.RequestMenu(MenuType.사업별수용가등록관리_신규등록, null, false, null, MenuType.NONE, queryParameterNow);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanProjectCompletionManagementLink(object obj)
        {
            return true;
        }

        private async void OnProjectCompletionManagementLink(object obj)
        {
            try
            {
                if (false == CanProjectCompletionManagementLink(obj)) return;

                LogUtil.AddLog($"{"준공관리"} 링크: obj={obj}", LogType.INFO, LogSrcType.PC);

                // The command argument is passed to the completion-management menu unchanged,
                // whatever its type.
                await Overlay.RequestMenu(MenuType.사업별준공관리, null, false, null, MenuType.NONE, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanProjectInfoDetailLink(object obj)
        {
            // Only an int argument enables the link. A bound control with any other parameter,
            // including null, is disabled.
            return (obj is int);
        }

        private async void OnProjectInfoDetailLink(object obj)
        {
            try
            {
                if (false == CanProjectInfoDetailLink(obj)) return;

                LogUtil.AddLog($"{"사업정보상세"} 링크: obj={obj}", LogType.INFO, LogSrcType.PC);

                // The int argument goes through unchanged as the menu parameter, presumably the
                // project id.
                await Overlay.RequestMenu(MenuType.사업정보등록관리_상세보기, null, false, null, MenuType.NONE, obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanInstallStatusDetailLink(object obj)
        {
            return true;
        }

        private async void OnInstallStatusDetailLink(object obj)
        {
            try
            {
                if (false == CanInstallStatusDetailLink(obj)) return;

                LogUtil.AddLog($"{"설치현황상세"} 링크: obj={obj}", LogType.INFO, LogSrcType.PC);

                // The query is built with a null parent and copies the selected ids as they are at
                // click time.
                var queryParameterNow = new InstallStatusDetailHistoryQueryParameterDtoViewModel(null)
                {
                    SelectedProjectId = SelectedProjectId,
                    SelectedProjectCompanyMapId = SelectedProjectCompanyMapId,
                };
                await Overlay.RequestMenu(MenuType.설치현황상세내역, null, false, null, MenuType.NONE, queryParameterNow);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion

        #region 메서드 - 사용자 정의
        //INFO:ProjectInfoModifyLink 적용 안됨으로 사용 안함으로 처리되도록 함. 
        private bool CanProjectInfoModifyLink(object obj)
        {
            return (obj is int);
        }

        private async void OnProjectInfoModifyLink(object obj)
        {
            try
            {
                if (false == CanProjectInfoModifyLink(obj)) return;

                LogUtil.AddLog($"{"신규사업정보등록"} 링크: obj={obj}", LogType.INFO, LogSrcType.PC);

                if (obj is int projectId)
                {
                    // Unlike the other links, this one passes true as the third RequestMenu
                    // argument.
                    await Overlay.RequestMenu(MenuType.사업정보등록관리, null, true, null, MenuType.NONE, projectId);
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }
        #endregion

        #region 메서드        
        /// <summary>
        /// Adds nothing to the base initialization.
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The base call is awaited, so LogStr below is checked after the base load has
            // finished.
            await base.LoadAsync(loadParam, caller);

            if (!string.IsNullOrWhiteSpace(LogStr))
            {
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                // The alert is shown on Overlay, the same host that the link commands use to open
                // menus.
                DialogManager.Alert(Overlay, LogStr);
            }
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // The shared MessagingManager instance is assigned only after the base messaging setup
            // has run.
            MessagingService = MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            // Disposes this view model's own resources before handing off to the base Destroyed
            // logic.
            Dispose();
            base.Destroyed();
        }

        protected override void Dispose(bool disposing)
        {
            // disposedValue keeps the company record from being released twice. The base Dispose
            // still runs on every call.
            if (!disposedValue)
            {
                if (disposing)
                {
                    RemoteUnitCompanyInfo?.Dispose();
                    // Setting the field through the property raises a change notification, so
                    // bindings see the cleared value.
                    RemoteUnitCompanyInfo = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
