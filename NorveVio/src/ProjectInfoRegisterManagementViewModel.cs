/*
 * Backs a dialog that registers or edits a project together with its list of remote-unit company
 * entries. LoadAsync fills the company picker and, when given a project id or an (id, map id)
 * tuple, loads the project and its entries into RemoteUnitCompanyInfoListVM. RemoteUnitCompanyInfo
 * is the editing buffer: register adds it to the list, edit replaces it with a deep copy of a list
 * entry, and modify swaps that copy back in. After each list change UpdateProjectInfo rebuilds the
 * project's dates, budgets and count from the entries and marks the dialog dirty. Ok saves
 * everything, sends reload messages, then closes.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    /// <summary>
    /// Dialog view model whose Ok and Cancel overrides decide whether the dialog closes; IsDirty,
    /// set by project edits and by UpdateProjectInfo, decides whether Cancel asks for confirmation.
    /// </summary>
    public class ProjectInfoRegisterManagementViewModel : DialogViewModel
    {
        /// <summary>
        /// Wires things up in a fixed order: messaging first, so MessagingService exists for
        /// SaveData and Dispose; then MainVM and UserInfo, which every new buffer reads for its
        /// save and modify user stamps.
        /// </summary>
        public ProjectInfoRegisterManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "사업정보등록관리  VM";

            InitMessaging();

            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = $"{Res.common_ProjectInfoRegisterManagement}" + $" ({Res.common_RegisterAndModify})";

            // The ??= creates a blank project only when none is set; a new project starts with
            // ProjectType 원격단말_신규 and the current user and time in both stamps. Assigning through
            // the property also hooks its DataChanged event.
            ProjectInfo ??= new ProjectInfoDtoViewModel(this)
            {
                SaveUserID = UserInfo.UserID,
                SaveTime = DateTime.Now,
                ModifyUserID = UserInfo.UserID,
                ModifyTime = DateTime.Now,
                ProjectType = ProjectType.원격단말_신규,
            };

            // Blank editing buffer for the entry form; the first constructor argument falls back
            // to false when MainVM is null.
            RemoteUnitCompanyInfo ??= new ProjectCompanyInfoDtoViewModel(MainVM?.IsFileSizeShrinkDisabled ?? false, this)
            {
                SaveUserID = UserInfo.UserID,
                SaveTime = DateTime.Now,
                ModifyUserID = UserInfo.UserID,
                ModifyTime = DateTime.Now,
            };

            // Entries are shown by AggregatedCompanyName and grouped by builder id as text, and a
            // single-item edit in the list runs CompanyItemEditCommand, which loads that entry
            // into the form.
            RemoteUnitCompanyInfoListVM ??= new ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel>(this)
            {
                IsTitleVisible = false,
                GetItemDisplayNameDelegate = item => item.AggregatedCompanyName,
                GetItemCategoryDelegate = item => $"{item.BuildCompanyId}",
                SingleItemEditCommand = CompanyItemEditCommand,
            };

            // Case-insensitive substring match on the builder name: keyword "Abc" matches an entry
            // named "XABCY" because both sides are lowercased. A blank keyword, or any object that
            // is not an entry, always passes.
            RemoteUnitCompanyInfoListVM.Filter = obj =>
           {
               if (obj is ProjectCompanyInfoDtoViewModel item)
               {
                   var searchKeyword = RemoteUnitCompanyInfoListVM.SearchKeyword;
                   if (string.IsNullOrWhiteSpace(searchKeyword))
                       return true;

                   searchKeyword = searchKeyword.ToLower();
                   return item.BuildCompanyName.ToLower().Contains(searchKeyword);
               }
               return true;
           };

            // Removal happens inside the list view model; when it reports an actual removal, the
            // form buffer is reset and the project totals are recomputed from the remaining
            // entries.
            RemoteUnitCompanyInfoListVM.DataItemRemoved += (sender, e) =>
            {
                LogUtil.AddLog($"DataItemRemoved / {RemoteUnitCompanyInfoListVM.SelectionMode} / IsRemoved={e.IsRemoved} / RemovedItemsCount={e.RemovedItemsCount}", LogType.DEBUG);
                if (e.IsRemoved)
                {
                    InitRemoteUnitCompanyInfo();
                    UpdateProjectInfo();
                }
            };

            // The list's LoadAsync is started without awaiting, and the ItemCollectionChanged and
            // ItemSelectionChanged handlers below are attached after that call.
            RemoteUnitCompanyInfoListVM.InitiaizeVM();
            RemoteUnitCompanyInfoListVM.LoadAsync();

            RemoteUnitCompanyInfoListVM.ItemCollectionChanged += (sender, e) =>
            {
                // The pattern match skips logging and the recompute while no collection view is
                // available.
                if (RemoteUnitCompanyInfoListVM.ItemCollectionView is { } itemCollectionView)
                {
                    LogUtil.AddLog($"ItemCollectionChanged / Total Count: {itemCollectionView.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}", LogType.DEBUG);

                    // Only removals trigger a recompute here; adds and replacements are followed
                    // by explicit UpdateProjectInfo calls in the register and modify handlers.
                    if (e.Action == NotifyCollectionChangedAction.Remove)
                    {
                        UpdateProjectInfo();
                    }
                }
            };

            RemoteUnitCompanyInfoListVM.ItemSelectionChanged += (sender, e) =>
            {
                // Selection changes are only logged.
                LogUtil.AddLog($"ItemSelectionChanged / {RemoteUnitCompanyInfoListVM.SelectionMode} / {e.Items.Count()}", LogType.DEBUG);
            };
        }

        /// <summary>
        /// Taken from the ViewModelMain singleton in the constructor; supplies the queries, the
        /// save call and the current user.
        /// </summary>
        public ViewModelMain MainVM { get; init; } = null!;
        public UserItemInfo UserInfo { get; set; } = null!;

        /// <summary>
        /// Menu that opened this dialog; RefreshFromView sends reload messages only when this is
        /// not NONE.
        /// </summary>
        private MenuType _fromMenuType = MenuType.NONE;
        public MenuType FromMenuType
        {
            get => _fromMenuType;
            set => SetProperty(ref _fromMenuType, value);
        }

        /// <summary>
        /// Set by LoadAsync: true when it received a load parameter, meaning an existing project is
        /// shown rather than a new one entered.
        /// </summary>
        public bool _asModification = false;
        public bool AsModification
        {
            get => _asModification;
            set => SetProperty(ref _asModification, value);
        }

        /// <summary>
        /// Switches the entry form between register mode and modify mode. The three notifications
        /// make the UI re-query CanExecute, so Register is enabled only when this is false and
        /// Modify and Cancel-modify only when it is true; the null checks cover commands not yet
        /// created by their lazy getters.
        /// </summary>
        public bool _asModificationBySelectedCompany = false;
        public bool AsModificationBySelectedCompany
        {
            get => _asModificationBySelectedCompany;
            set
            {
                if (SetProperty(ref _asModificationBySelectedCompany, value))
                {
                    _registerCompanyInfoCommand?.NotifyCanExecuteChanged();
                    _modifyCompanyInfoCommand?.NotifyCanExecuteChanged();
                    _modifyCompanyInfoCancelCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        private ProjectInfoDtoViewModel _projectInfo = null!;
        public ProjectInfoDtoViewModel ProjectInfo
        {
            get => _projectInfo;
            set
            {
                // Each newly assigned project gets a DataChanged handler. Only true is copied into
                // IsDirty, so a false report never clears a dirty flag.
                if (SetProperty(ref _projectInfo, value))
                {
                    if (_projectInfo is { })
                    {
                        _projectInfo.DataChanged += (sender, e) =>
                        {
                            if (e.IsDataChanged)
                            {
                                IsDirty = e.IsDataChanged;
                            }
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Companies offered in the builder and manufacturer pickers, refilled by LoadAsync from
        /// the project company query.
        /// </summary>
        private ObservableCollection<CompanyInfoDtoViewModel> _companyInfoList = new();
        public ObservableCollection<CompanyInfoDtoViewModel> CompanyInfoList
        {
            get => _companyInfoList;
            set => SetProperty(ref _companyInfoList, value);
        }

        private CompanyInfoDtoViewModel _selectedBuildCompany = null!;
        public CompanyInfoDtoViewModel SelectedBuildCompany
        {
            get => _selectedBuildCompany;
            // Acts only when the value changes and a buffer exists. Writes the builder's id and
            // name into the buffer; setting null writes id 0 and a null name, which the following
            // lines also carry into the manufacturer fields, and which ValidateProjectCompanyInfo
            // rejects as no company chosen.
            set
            {
                if (SetProperty(ref _selectedBuildCompany, value))
                {
                    if (RemoteUnitCompanyInfo is { })
                    {
                        RemoteUnitCompanyInfo.BuildCompanyId = _selectedBuildCompany?.CompanyId ?? 0;
                        RemoteUnitCompanyInfo.BuildCompanyName = _selectedBuildCompany?.CompanyName;
                        // - 요구사항) 사업자(구축사)가 선택되면 제조사에는 사업자와 같은 업체명이 선택되도록
                        RemoteUnitCompanyInfo.ManufacturerCompanyId = RemoteUnitCompanyInfo.BuildCompanyId;
                        RemoteUnitCompanyInfo.ManufacturerCompanyName = RemoteUnitCompanyInfo.BuildCompanyName;
                    }
                }
            }
        }

        /// <summary>
        /// Holds the manufacturer picker selection; unlike the builder, setting it writes nothing
        /// into the buffer, which ManufacturerCompanySelectionChangedCommand does instead.
        /// </summary>
        private CompanyInfoDtoViewModel _selectedManufacturerCompany = null!;
        public CompanyInfoDtoViewModel SelectedManufacturerCompany
        {
            get => _selectedManufacturerCompany;
            set => SetProperty(ref _selectedManufacturerCompany, value);
        }

        /// <summary>
        /// The form's editing buffer. It is replaced rather than cleared: InitRemoteUnitCompanyInfo
        /// puts in a fresh instance and CompanyItemEditCommand a deep copy, so edits never reach a
        /// list entry until OnModifyCompanyInfo swaps the copy in.
        /// </summary>
        private ProjectCompanyInfoDtoViewModel _remoteUnitCompanyInfo = null!;
        public ProjectCompanyInfoDtoViewModel RemoteUnitCompanyInfo
        {
            get => _remoteUnitCompanyInfo;
            set => SetProperty(ref _remoteUnitCompanyInfo, value);
        }
        /// <summary>
        /// Builder id of the entry at the moment it was loaded for editing. OnModifyCompanyInfo
        /// uses it to find the entry to replace, since the builder id in the buffer may have been
        /// changed since.
        /// </summary>
        private int _originalRemoteUnitCompanyBuildCompanyId = 0;
        public int OriginalRemoteUnitCompanyBuildCompanyId
        {
            get => _originalRemoteUnitCompanyBuildCompanyId;
            set => SetProperty(ref _originalRemoteUnitCompanyBuildCompanyId, value);
        }

        /// <summary>
        /// List of the project's entries; its RawItems are what the duplicate check, budget totals,
        /// UpdateProjectInfo and the save call read.
        /// </summary>
        private ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel> _remoteUnitCompanyInfoListVM = null!;
        public ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel> RemoteUnitCompanyInfoListVM
        {
            get => _remoteUnitCompanyInfoListVM;
            set => SetProperty(ref _remoteUnitCompanyInfoListVM, value);
        }

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, opens the manual through an overlay menu request of type
            // MANUAL_WEB with ManualLinkUrl.
            IOverlayExtension.RequestMenu(Overlay, MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }

        /// <summary>
        /// Closes the dialog only after a successful save, and the reload messages go out before
        /// base.Ok. On a failed save SaveData has already shown the error and the dialog stays
        /// open.
        /// </summary>
        public override async void Ok(object obj)
        {
            if (await SaveData())
            {
                await RefreshFromView();
                base.Ok(obj);
            }
        }

        /// <summary>
        /// With unsaved changes the user must confirm discarding them; any answer other than YES
        /// leaves the dialog open. Without changes it closes at once.
        /// </summary>
        public override void Cancel(object obj)
        {
            if (IsDirty)
            {
                LogUtil.AddLog("Dirty Item Exists!", LogType.INFO);

                var result = DialogManager.Confirm(Overlay, "저장하지 않을 경우 정보수정이 되지 않습니다.\r\n취소하시겠습니까?");
                if (result == DialogReturnType.YES)
                {
                    LogUtil.AddLog("Data Save Cancel...", LogType.INFO);
                    base.Cancel(obj);
                }
                else
                {
                    return;
                }
            }
            else
            {
                base.Cancel(obj);
            }
        }

        #region 단말기업체 등록/수정
        /// <summary>
        /// Commands are created lazily on first access; the backing fields are kept so
        /// AsModificationBySelectedCompany can raise CanExecuteChanged on them.
        /// </summary>
        private RelayCommand<object>? _registerCompanyInfoCommand;
        public ICommand RegisterCompanyInfoCommand => _registerCompanyInfoCommand ??= new RelayCommand<object>(OnRegisterCompanyInfo, CanRegisterCompanyInfo);
        private RelayCommand<object>? _modifyCompanyInfoCommand;
        public ICommand ModifyCompanyInfoCommand => _modifyCompanyInfoCommand ??= new RelayCommand<object>(OnModifyCompanyInfo, CanModifyCompanyInfo);
        private RelayCommand<object>? _modifyCompanyInfoCancelCommand;
        public ICommand ModifyCompanyInfoCancelCommand => _modifyCompanyInfoCancelCommand ??= new RelayCommand<object>(OnModifyCompanyInfoCancel, CanModifyCompanyInfoCancel);

        private RelayCommand<object>? _removeRegisteredCompanyInfoCommand;
        [Obsolete("Do Not Use: ItemsControlVM 내에서 처리하도록 처리")]
        public ICommand RemoveRegisteredCompanyInfoCommand => _removeRegisteredCompanyInfoCommand ??= new RelayCommand<object>(OnRemoveRegisteredCompanyInfo, CanRemoveRegisteredCompanyInfo);

        /// <summary>
        /// Registering needs an entry object as parameter and is disabled while an existing entry
        /// is being modified.
        /// </summary>
        private bool CanRegisterCompanyInfo(object obj)
        {
            if (obj is ProjectCompanyInfoDtoViewModel && !AsModificationBySelectedCompany)
                return true;
            return false;
        }

        /// <summary>
        /// Adds the form buffer as a new entry. The project must validate first, then the entry,
        /// and a builder already in the list is refused, so each builder appears at most once. The
        /// CanExecute check is repeated inside so a direct Execute call cannot bypass it.
        /// </summary>
        private void OnRegisterCompanyInfo(object obj)
        {
            try
            {
                if (!CanRegisterCompanyInfo(obj))
                    return;

                LogUtil.AddLog($"단말기업체등록: obj={obj}", LogType.DEBUG);

                if (obj is ProjectCompanyInfoDtoViewModel companyInfo)
                {
                    // 전체 업체 리스트에 추가해준다.
                    var collection = RemoteUnitCompanyInfoListVM.RawItems;

                    if (!ValidateProjectInfo(ProjectInfo))
                        return;

                    if (!ValidateProjectCompanyInfo(companyInfo))
                        return;

                    // Duplicate detection compares builder ids only; two entries with the same
                    // builder but different manufacturers still count as the same company.
                    if (!collection.Any(i => i.BuildCompanyId == companyInfo.BuildCompanyId))
                    {
                        var currentTime = DateTime.Now;
                        // Stamps the entry with the current user and time before it enters the
                        // list, and ties it to the loaded project's id when a project exists.
                        companyInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, currentTime, UserInfo);
                        if (ProjectInfo is { })
                            companyInfo.ProjectId = ProjectInfo.ProjectId;

                        // 예산 총합 제한 검증 (999,999 백만)
                        double currentTotalBudget = RemoteUnitCompanyInfoListVM.RawItems.Sum(i => i.ProjectBudget?.BudgetCost ?? 0);
                        // Example: entries already summing 900,000 plus a new budget of 150,000
                        // give 1,050,000, above 999,999, so an alert shows the existing total and
                        // nothing is added. Entries without a budget count as 0.
                        if (currentTotalBudget + companyInfo.ProjectBudget.BudgetCost > 999999d)
                        {
                            DialogManager.Alert(Overlay, $"총 예산은 999,999 백만을 초과할 수 없습니다! \r\n- 기존 예산 총합: {currentTotalBudget:N0} 백만");
                            return;
                        }

                        // After adding, the form gets a blank buffer and the project totals are
                        // rebuilt from the list including the new entry.
                        RemoteUnitCompanyInfoListVM.AddItem(companyInfo);

                        InitRemoteUnitCompanyInfo();
                        UpdateProjectInfo();
                    }
                    else
                    {
                        DialogManager.Alert(Overlay, "이미 추가된 업체입니다:" + companyInfo.BuildCompanyName);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Modify is offered only while an entry is loaded into the form for editing.
        /// </summary>
        private bool CanModifyCompanyInfo(object obj)
        {
            if (obj is ProjectCompanyInfoDtoViewModel && AsModificationBySelectedCompany)
                return true;
            return false;
        }

        /// <summary>
        /// Replaces the originally loaded entry with the edited buffer. The list is copied with
        /// ToList, the swap is made in the copy and the copy is reloaded into the list view model.
        /// Every alert returns before the last step, so the edit panel stays open for correction;
        /// only success closes it.
        /// </summary>
        private void OnModifyCompanyInfo(object obj)
        {
            try
            {
                if (!CanModifyCompanyInfo(obj))
                    return;

                LogUtil.AddLog($"단말기업체정보 수정: obj={obj}", LogType.DEBUG);

                if (obj is ProjectCompanyInfoDtoViewModel modifyingCompanyInfo)
                {
                    // Only the entry is validated here; the project fields are checked again when
                    // the dialog is saved.
                    if (!ValidateProjectCompanyInfo(modifyingCompanyInfo))
                        return;

                    var collection = RemoteUnitCompanyInfoListVM.RawItems.ToList();
                    if (!collection.IsNullOrEmpty())
                    {
                        // 기존 업체 정보 해지 및 새롭게 등록해야 함 (수정 전후 달라지는 모든 조건이 키 조건이라)
                        if (collection.Where(i => i.BuildCompanyId == OriginalRemoteUnitCompanyBuildCompanyId).FirstOrDefault() is { } preUpdateCompanyInfo)
                        {
                            var currentTime = DateTime.Now;
                            // The replacement is stamped with the current user and time, like a
                            // newly registered entry.
                            modifyingCompanyInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, currentTime, UserInfo);

                            // 예산 총합 제한 검증 (999,999 백만)
                            double currentTotalBudget = collection.Where(i => !ReferenceEquals(i, preUpdateCompanyInfo)).Sum(i => i.ProjectBudget?.BudgetCost ?? 0);
                            // The entry being replaced is left out of the sum by reference, so its
                            // old budget is not counted twice: others summing 800,000 with the
                            // edit raising its budget from 100,000 to 150,000 give 950,000, which
                            // passes.
                            if (currentTotalBudget + modifyingCompanyInfo.ProjectBudget.BudgetCost > 999999d)
                            {
                                DialogManager.Alert(Overlay, $"총 예산은 999,999 백만을 초과할 수 없습니다! \r\n- 기존 예산 총합: {currentTotalBudget:N0} 백만");
                                return;
                            }

                            // The edited builder id is checked against the other entries here,
                            // so a change cannot leave two entries with the same builder.
                            if (collection.Any(i => !ReferenceEquals(i, preUpdateCompanyInfo) && i.BuildCompanyId == modifyingCompanyInfo.BuildCompanyId))
                            {
                                DialogManager.Alert(Overlay, "이미 추가된 업체입니다:" + modifyingCompanyInfo.BuildCompanyName);
                                return;
                            }
                            // ReplaceInList works on the copied list; LoadData then pushes the
                            // whole copy back into the list view model.
                            collection.ReplaceInList(preUpdateCompanyInfo, modifyingCompanyInfo);
                            RemoteUnitCompanyInfoListVM.LoadData(collection);

                            // Resetting the buffer drops the deep copy; the totals are recomputed
                            // from the reloaded list.
                            InitRemoteUnitCompanyInfo();
                            UpdateProjectInfo();
                        }
                        else
                        {
                            DialogManager.Alert(Overlay, "기존항목이 존재하지 않습니다:" + modifyingCompanyInfo.BuildCompanyName);
                            return;
                        }
                    }
                    else
                    {
                        DialogManager.Alert(Overlay, "업체 목록이 없습니다");
                        return;
                    }
                }

                // 기존 업체 정보 수정 패널 닫기
                AsModificationBySelectedCompany = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Cancel-modify is offered under the same condition as Modify.
        /// </summary>
        private bool CanModifyCompanyInfoCancel(object obj)
        {
            if (obj is ProjectCompanyInfoDtoViewModel && AsModificationBySelectedCompany)
                return true;
            return false;
        }

        /// <summary>
        /// Abandons the edit after confirmation: a blank buffer replaces the deep copy, so its
        /// changes are dropped and the list entry stays as it was, and the form returns to register
        /// mode. Declining keeps the edit open.
        /// </summary>
        private void OnModifyCompanyInfoCancel(object obj)
        {
            try
            {
                if (!CanModifyCompanyInfoCancel(obj))
                    return;

                LogUtil.AddLog($"단말기업체정보 수정 취소: obj={obj}", LogType.DEBUG);

                var result = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk);
                if (result == DialogReturnType.YES)
                {
                    InitRemoteUnitCompanyInfo();

                    AsModificationBySelectedCompany = false;
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private bool CanRemoveRegisteredCompanyInfo(object obj)
        {
            return false;
        }
        private void OnRemoveRegisteredCompanyInfo(object obj)
        {
            try
            {
                if (!CanRemoveRegisteredCompanyInfo(obj))
                    return;

                LogUtil.AddLog($"등록된 단말기업체 삭제: obj={obj}", LogType.DEBUG);

                if (obj is ProjectCompanyInfoDtoViewModel removingCompanyInfo)
                {
                    var collection = RemoteUnitCompanyInfoListVM.RawItems;

                    InitRemoteUnitCompanyInfo();
                    UpdateProjectInfo();
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 단말기업체 등록/수정

        #region 사업자(구축사) 선택 변경
        private RelayCommand<object>? _companySelectionChangedCommand;
        public ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ??= new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged);
        /// <summary>
        /// Always enabled; the handler ignores parameters that are not companies.
        /// </summary>
        private bool CanCompanySelectionChanged(object obj)
        {
            return true;
        }
        /// <summary>
        /// Writes only the builder fields from the chosen company into the buffer; unlike the
        /// SelectedBuildCompany setter, it leaves the manufacturer fields untouched.
        /// </summary>
        private void OnCompanySelectionChanged(object obj)
        {
            try
            {
                if (!CanCompanySelectionChanged(obj))
                    return;

                LogUtil.AddLog($"사업자(구축사)선택: obj={obj}", LogType.DEBUG);

                if (obj is CompanyInfoDtoViewModel companyInfo)
                {
                    if (RemoteUnitCompanyInfo is { })
                    {
                        RemoteUnitCompanyInfo.BuildCompanyId = companyInfo.CompanyId;
                        RemoteUnitCompanyInfo.BuildCompanyName = companyInfo.CompanyName;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 사업자(구축사) 선택 변경

        #region 제조사 선택 변경
        private RelayCommand<object>? _manufacturerCompanySelectionChangedCommand;
        public ICommand ManufacturerCompanySelectionChangedCommand => _manufacturerCompanySelectionChangedCommand ??= new RelayCommand<object>(OnManufacturerCompanySelectionChanged, CanManufacturerCompanySelectionChanged);
        private bool CanManufacturerCompanySelectionChanged(object obj)
        {
            return true;
        }
        /// <summary>
        /// Writes the chosen company into the buffer's manufacturer fields, overriding the copy
        /// made when the builder was chosen.
        /// </summary>
        private void OnManufacturerCompanySelectionChanged(object obj)
        {
            try
            {
                if (!CanManufacturerCompanySelectionChanged(obj))
                    return;

                LogUtil.AddLog($"제조사선택: obj={obj}", LogType.DEBUG);

                if (obj is CompanyInfoDtoViewModel companyInfo)
                {
                    if (RemoteUnitCompanyInfo is { })
                    {
                        RemoteUnitCompanyInfo.ManufacturerCompanyId = companyInfo.CompanyId;
                        RemoteUnitCompanyInfo.ManufacturerCompanyName = companyInfo.CompanyName;
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 제조사 선택 변경

        #region 기업체들 대상 지정 (ex. 삭제, 편집 등)
        /// <summary>
        /// Handed to the list view model as SingleItemEditCommand in the constructor, so its getter
        /// first runs there.
        /// </summary>
        private RelayCommand<object> _companyItemEditCommand;
        public ICommand CompanyItemEditCommand => _companyItemEditCommand ??= new RelayCommand<object>(OnCompanyItemEdit, CanCompanyItemEdit);
        private bool CanCompanyItemEdit(object obj)
        {
            return true;
        }
        /// <summary>
        /// Loads a list entry into the form. Modify mode is switched on first, then the buffer is
        /// reset, which clears the pickers, and replaced by a deep copy of the entry. The original
        /// builder id is kept for OnModifyCompanyInfo. The builder picker is set to the matching
        /// company, or to the first one when the entry's builder is not listed.
        /// </summary>
        private void OnCompanyItemEdit(object obj)
        {
            try
            {
                if (!CanCompanyItemEdit(obj))
                    return;

                LogUtil.AddLog($"업체 정보 수정: obj={obj}", LogType.DEBUG);

                if (obj is ProjectCompanyInfoDtoViewModel projectCompanyInfo)
                {
                    AsModificationBySelectedCompany = true;

                    InitRemoteUnitCompanyInfo();

                    if (projectCompanyInfo is { })
                    {
                        RemoteUnitCompanyInfo = projectCompanyInfo.DeepCopy();
                        OriginalRemoteUnitCompanyBuildCompanyId = RemoteUnitCompanyInfo.BuildCompanyId;

                        // With an empty picker list no builder is selected, and the buffer keeps
                        // the deep copy's own builder and manufacturer.
                        if (!CompanyInfoList.IsNullOrEmpty())
                        {
                            var prevSelectedBuildCompany = CompanyInfoList
                                .Where(i => i.CompanyId == projectCompanyInfo.BuildCompanyId).FirstOrDefault()
                                ?? CompanyInfoList.First();
                            // Setting this also copies the builder into the manufacturer fields,
                            // so the entry's own manufacturer is written back afterwards.
                            SelectedBuildCompany = prevSelectedBuildCompany;
                            RemoteUnitCompanyInfo.ManufacturerCompanyId = projectCompanyInfo.ManufacturerCompanyId;
                            RemoteUnitCompanyInfo.ManufacturerCompanyName = projectCompanyInfo.ManufacturerCompanyName;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }
        #endregion 기업체들 대상 지정 (ex. 삭제, 편집 등)

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Runs inside the overlay's progress action and fills the form in stages: the company
        /// list, then, only for a load parameter, the project and its entries. Each failing query
        /// adds its error text to LogStr with a dashed separator; at the end any text in LogStr is
        /// logged as an error and shown in one alert. IsBusy is set around the whole run.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            IsBusy = true;

            await Overlay.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                progress?.Report($"조회 시작");

                // 사업자(구축사), 제조사
                List<DeviceType> downList = new()
                {
                    DeviceType.단말기,
                    DeviceType.계량기_단말기,
                };
                #region 업체목록: 기업체(사업자(구축사), 제조사)
                {
                    // The company query is limited to the two device types listed in downList.
                    var result = await MainVM.FundamentalDataQueryCompanyInfoByProject(downList);
                    var queryResult = result.QueryResult;
                    if (queryResult.IsSuccess)
                    {
                        CompanyInfoList.Clear();
                        CompanyInfoList.AddRange(result.ResultData);
                        if (!CompanyInfoList.IsNullOrEmpty())
                        {
                            // Selecting the first company goes through the SelectedBuildCompany
                            // setter, so the buffer's builder and manufacturer fields are filled
                            // as well.
                            SelectedBuildCompany = CompanyInfoList.FirstOrDefault()!;
                        }
                    }
                    else
                    {
                        var errorStr = result.ErrorLog;
                        LogStr = $"{errorStr}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                    }
                }
                #endregion 업체목록: 기업체(사업자(구축사), 제조사)

                // A null parameter means a new project; any other value means an existing one.
                if (loadParam is null)
                {
                    AsModification = false;
                }
                else
                {
                    AsModification = true;

                    int selectedProjectId = 0;
                    int SelectedProjectCompanyMapId = 0;
                    // Accepts a project id as int, or a two-int tuple of project id and
                    // project-company map id: (12, 40) loads project 12 and preselects the entry
                    // with map id 40. Any other type is reported as a type mismatch and nothing is
                    // loaded.
                    if (loadParam is int or (int _, int _))
                    {
                        if (loadParam is (int loadParamProjectId, int loadParamProjectCompanyMapId))
                        {
                            selectedProjectId = loadParamProjectId;
                            SelectedProjectCompanyMapId = loadParamProjectCompanyMapId;
                        }
                        else if (loadParam is int loadParamProjectId_)
                        {
                            selectedProjectId = loadParamProjectId_;
                        }


                        #region 사업정보
                        {
                            // A successful query that yields no project throws
                            // ArgumentNullException out of the progress action rather than leaving
                            // ProjectInfo null.
                            var queryResult = await MainVM.FundamentalDataQueryProjectInfo(selectedProjectId);
                            var result = queryResult.QueryResult;
                            if (result.IsSuccess)
                            {
                                ProjectInfo = queryResult.ResultData;
                                if (ProjectInfo is null)
                                    throw new ArgumentNullException("queryResult.resultItem -> ProjectInfo");
                            }
                            else
                            {
                                var errorStr = queryResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(LogStr))
                                    LogStr = $"{errorStr}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                else
                                    LogStr += $"\r\n---------------\r\n{errorStr}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }
                        #endregion 사업정보

                        #region 업체들 정보
                        {
                            var queryResult = await MainVM.FundamentalDataQueryProjectCompanyInfo(selectedProjectId);
                            var result = queryResult.QueryResult;
                            if (result.IsSuccess)
                            {
                                // An empty entry result leaves the list and the project totals as
                                // they are.
                                if (!queryResult.ResultData.IsNullOrEmpty())
                                {
                                    RemoteUnitCompanyInfoListVM.LoadData(queryResult.ResultData);

                                    // Map id 0 means no preselection. When no loaded entry has the
                                    // requested map id, SelectedItem becomes null.
                                    if (SelectedProjectCompanyMapId != 0)
                                    {
                                        RemoteUnitCompanyInfoListVM.SelectedItem = RemoteUnitCompanyInfoListVM.Items
                                            .Where(i => i.Payload is { } && i.Payload.ProjectCompanyMapId == SelectedProjectCompanyMapId
                                            ).FirstOrDefault();
                                    }

                                    // Recomputing after the load also sets IsDirty, as every
                                    // UpdateProjectInfo call does.
                                    UpdateProjectInfo();
                                }
                            }
                            else
                            {
                                var errorStr = queryResult.ErrorLog;
                                if (string.IsNullOrWhiteSpace(LogStr))
                                    LogStr = $"{errorStr}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                                else
                                    LogStr += $"\r\n---------------\r\n{errorStr}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }
                        #endregion 업체들 정보
                    }
                    else
                    {
                        var logStr_ = $"loadParam type mismatch: {loadParam}";

                        if (string.IsNullOrWhiteSpace(LogStr))
                            LogStr = $"{logStr_}";
                        else
                            LogStr += $"\r\n---------------\r\n" + $"{logStr_}";
                    }
                }

                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);

                    DialogManager.Alert(Overlay, LogStr);
                }

                progress?.Report($"조회 종료");
            }
            , Res.common_OnQuery
            );

            IsBusy = false;
        }

        /// <summary>
        /// The incoming argument is not forwarded: the base reload receives the LoadParam property.
        /// </summary>
        public override async Task ReLoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            // 사업정보등록관리 => 사업정보등록관리 화면으로 조회가 아닌 초기랑 상태로 보여주기 위해
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Called from the constructor, so MessagingService is set before SaveData, RefreshFromView
        /// and Dispose use it.
        /// </summary>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            MessagingService = MessagingManager.Instance;
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }
        /// <summary>
        /// Dispose runs before the base teardown, so the buffer and message registrations are
        /// released first.
        /// </summary>
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }
        /// <summary>
        /// Guarded by disposedValue; when disposing is true it disposes the buffer, clears the
        /// picker selections and unregisters this instance from the reload-target messages.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    RemoteUnitCompanyInfo?.Dispose();
                    RemoteUnitCompanyInfo = null!;

                    SelectedBuildCompany = null!;
                    SelectedManufacturerCompany = null!;

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Swaps in a blank buffer stamped with the current user and time, then clears both
        /// pickers. Order matters: clearing SelectedBuildCompany after the swap writes id 0 and a
        /// null name into the new buffer when a builder was selected, and nothing when it was
        /// already null.
        /// </summary>
        private void InitRemoteUnitCompanyInfo()
        {
            RemoteUnitCompanyInfo = new ProjectCompanyInfoDtoViewModel(MainVM?.IsFileSizeShrinkDisabled ?? false, this)
            {
                SaveUserID = UserInfo.UserID,
                SaveTime = DateTime.Now,
                ModifyUserID = UserInfo.UserID,
                ModifyTime = DateTime.Now,
            };

            SelectedBuildCompany = null!;
            SelectedManufacturerCompany = null!;
        }

        /// <summary>
        /// Rebuilds the project summary from all entries: earliest contract date, latest due and
        /// completion dates, the list of entry budgets and the summed contract count; with no
        /// entries these return to defaults and an empty budget list. Entries with counts 10 and 5
        /// give 15. It always marks the dialog dirty, even when nothing changed.
        /// </summary>
        private void UpdateProjectInfo()
        {
            // A missing project is recreated with the same defaults the constructor uses, so the
            // totals always have a target.
            if (ProjectInfo is null)
            {
                ProjectInfo = new ProjectInfoDtoViewModel(this)
                {
                    SaveUserID = UserInfo.UserID,
                    SaveTime = DateTime.Now,
                    ModifyUserID = UserInfo.UserID,
                    ModifyTime = DateTime.Now,
                    ProjectType = ProjectType.원격단말_신규,
                };
            }

            var collection = RemoteUnitCompanyInfoListVM.RawItems;
            if (collection.IsNullOrEmpty())
            {
                ProjectInfo.ContractDate = default;
                ProjectInfo.CompleteDueDate = default;
                ProjectInfo.CompleteDate = default;
                ProjectInfo.BudgetItems = Enumerable.Empty<BudgetItemInfo>();
                ProjectInfo.ContractCount = 0;
            }
            else
            {
                ProjectInfo.ContractDate = collection.Min(i => i.ContractDate);
                ProjectInfo.CompleteDueDate = collection.Max(i => i.CompleteDueDate);
                ProjectInfo.CompleteDate = collection.Max(i => i.CompleteDate);
                ProjectInfo.BudgetItems = collection.Select(i => i.ProjectBudget).ToList();
                ProjectInfo.ContractCount = collection.Sum(i => i.ContractCount);
            }

            IsDirty = true;
        }

        /// <summary>
        /// Validates the project, requires at least one entry, then sends the project and all
        /// entries in one save call inside the progress overlay. On success it logs the success and
        /// failure counts and broadcasts a reload request for all base data types under 사업정보등록관리;
        /// on failure the error goes to LogStr, the log and an alert. The result tells Ok whether
        /// to close.
        /// </summary>
        private async Task<bool> SaveData()
        {
            LogUtil.AddLog($"Data Save...", LogType.INFO);

            if (!ValidateProjectInfo(ProjectInfo))
                return false;

            if (RemoteUnitCompanyInfoListVM is null)
            {
                DialogManager.Alert(Overlay, "단말기업체 정보가 없습니다!");
                return false;
            }

            // Entries are counted but not re-validated here; each was validated when it was
            // registered or modified.
            if (RemoteUnitCompanyInfoListVM.Items.IsNullOrEmpty())
            {
                DialogManager.Alert(Overlay, "등록된 단말기업체가 없습니다!");
                return false;
            }

            DataQueryResult<SetResponseBaseDTO<ProjectCompanyInfoDtoViewModel>>? saveResult = null;
            await Overlay.RunActionInProgressAsync(async (progress) =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO);

                progress?.Report($"조회 시작");

                var collection = RemoteUnitCompanyInfoListVM.RawItems;

                saveResult = await MainVM.FundamentalDataSaveProjectInfo(ProjectInfo, collection);

                progress?.Report($"조회 종료");
            }
            , Res.common_OnQuery
            );

            var queryResult = saveResult.QueryResult;
            if (queryResult.IsSuccess)
            {
                var responseResult = saveResult.ResultData;

                var goodCount = responseResult.SuccessCount;
                var badCount = responseResult.FailCount;

                LogUtil.AddLog($"GoodCount={goodCount} / BadCount={badCount}", LogType.DEBUG);

                this.MessagingService.SendMessage(new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.사업정보등록관리, [CommonBaseDataType.ALL]));

                return true;
            }
            else
            {
                var errorStr = saveResult.ErrorLog;

                LogStr = $"{errorStr}\r\n- {queryResult.ResultCode}({Res.common_ErrorCode}: {queryResult.ResultErrorCodeDisplay})\r\n- {queryResult.Reason}";
                LogUtil.AddLog(LogStr, LogType.ERROR);

                DialogManager.Alert(Overlay, LogStr);

                return false;
            }
        }

        /// <summary>
        /// Runs only when the dialog was opened from a menu. Distinct collapses the repeated
        /// entries, so the message targets two menus, together with 사업정보등록관리.
        /// </summary>
        private async Task RefreshFromView()
        {
            LogUtil.AddLog($"ParentViewModel={ParentViewModel}", LogType.DEBUG);

            if (FromMenuType != MenuType.NONE)
            {
                // - 원래 화면 메뉴를 새로고침해줘야 한다.
                var destMenus = new List<MenuType>
                {
                    MenuType.사업관리종합정보_사업구분,
                    MenuType.원격단말기자산관리,
                    MenuType.원격단말기자산관리,
                    MenuType.원격단말기자산관리,
                    MenuType.원격단말기자산관리,
                };
                var filteredDestMenus = destMenus.Distinct().ToList();

                var sndMsg = new DataReloadRequestMessageWithTarget<MenuType>(filteredDestMenus, MenuType.사업정보등록관리);
                this.MessagingService.SendMessage(sndMsg);
            }
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, each with its own alert: project
        /// present, name non-blank, ordering manager present with non-blank department, name and
        /// contact, and that contact at most 14 characters, so a 15-character contact fails.
        /// </summary>
        private bool ValidateProjectInfo(ProjectInfoDtoViewModel projectInfo)
        {
            if (projectInfo is null)
            {
                DialogManager.Alert(Overlay, "사업정보가 없습니다!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(projectInfo.ProjectName))
            {
                DialogManager.Alert(Overlay, "사업명이 없습니다!");
                return false;
            }

            if (projectInfo.ProjectManagerInfo is null)
            {
                DialogManager.Alert(Overlay, "발주 담당자 정보가 없습니다!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(projectInfo.ProjectManagerInfo.Department))
            {
                DialogManager.Alert(Overlay, "발주 담당자 부서명이 없습니다!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(projectInfo.ProjectManagerInfo.Name))
            {
                DialogManager.Alert(Overlay, "발주 담당자 이름이 없습니다!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(projectInfo.ProjectManagerInfo.Contact))
            {
                DialogManager.Alert(Overlay, "발주 담당자 연락처가 없습니다!");
                return false;
            }
            if (projectInfo.ProjectManagerInfo.Contact.Length > 14)
            {
                DialogManager.Alert(Overlay, "발주 담당자 연락처를 확인하세요(최대 14자)");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same first-failure pattern for an entry: both company ids non-zero; contract and due
        /// dates set, with due not earlier than contract, so equal dates pass; a positive count;
        /// target rate and budget within (0, 999999]; a non-blank communication plan; sales and
        /// field managers each with a name and a contact of at most 14 characters.
        /// </summary>
        private bool ValidateProjectCompanyInfo(ProjectCompanyInfoDtoViewModel companyInfo)
        {
            if (companyInfo.BuildCompanyId == 0)
            {
                DialogManager.Alert(Overlay, "사업자 - " + Res.common_DidNotSelectCompany);
                return false;
            }
            if (companyInfo.ManufacturerCompanyId == 0)
            {
                DialogManager.Alert(Overlay, "제조사 - " + Res.common_DidNotSelectCompany);
                return false;
            }
            if (companyInfo.ContractDate == default)
            {
                DialogManager.Alert(Overlay, "유효한 계약일을 입력하세요!");
                return false;
            }
            if (companyInfo.CompleteDueDate == default)
            {
                DialogManager.Alert(Overlay, "유효한 준공예정일을 입력하세요!");
                return false;
            }
            if (companyInfo.CompleteDueDate < companyInfo.ContractDate)
            {
                DialogManager.Alert(Overlay, "계약일은 준공예정일보다 빨라야합니다!");
                return false;
            }
            if (companyInfo.ContractCount <= 0)
            {
                DialogManager.Alert(Overlay, "계약 수량을 입력하세요!");
                return false;
            }
            if (companyInfo.ObjectiveReceiveRate <= 0)
            {
                DialogManager.Alert(Overlay, "목표 수신율을 입력하세요!");
                return false;
            }
            // The bound is inclusive: a rate of exactly 999999 passes, while 999999.1 fails.
            if (companyInfo.ObjectiveReceiveRate > 999999d)
            {
                DialogManager.Alert(Overlay, $"목표 수신율을 확인하세요(최대 {999999d:N1})");
                return false;
            }

            if (companyInfo.ProjectBudget is null)
            {
                DialogManager.Alert(Overlay, "사업비 항목이 없습니다!");
                return false;
            }
            if (companyInfo.ProjectBudget.BudgetCost <= 0)
            {
                DialogManager.Alert(Overlay, "사업비를 입력하세요!");
                return false;
            }
            if (companyInfo.ProjectBudget.BudgetCost > 999999d)
            {
                DialogManager.Alert(Overlay, $"사업비를 확인하세요(최대 {999999d:N0})");
                return false;
            }
            if (string.IsNullOrWhiteSpace(companyInfo.CommunicationPlan))
            {
                DialogManager.Alert(Overlay, "통신계획을 입력하세요!");
                return false;
            }

            if (companyInfo.ProjectManagerInfo is null)
            {
                DialogManager.Alert(Overlay, "영업 담당자 정보가 없습니다!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(companyInfo.ProjectManagerInfo.Name))
            {
                DialogManager.Alert(Overlay, "영업 담당자 이름이 없습니다!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(companyInfo.ProjectManagerInfo.Contact))
            {
                DialogManager.Alert(Overlay, "영업 담당자 연락처가 없습니다!");
                return false;
            }
            if (companyInfo.ProjectManagerInfo.Contact.Length > 14)
            {
                DialogManager.Alert(Overlay, "영업 담당자 연락처를 확인하세요(최대 14자)");
                return false;
            }

            if (companyInfo.FieldManagerInfo is null)
            {
                DialogManager.Alert(Overlay, "현장 담당자 정보가 없습니다!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(companyInfo.FieldManagerInfo.Name))
            {
                DialogManager.Alert(Overlay, "현장 담당자 이름이 없습니다!");
                return false;
            }
            if (string.IsNullOrWhiteSpace(companyInfo.FieldManagerInfo.Contact))
            {
                DialogManager.Alert(Overlay, "현장 담당자 연락처가 없습니다!");
                return false;
            }
            if (companyInfo.FieldManagerInfo.Contact.Length > 14)
            {
                DialogManager.Alert(Overlay, "현장 담당자 연락처를 확인하세요(최대 14자)");
                return false;
            }

            return true;
        }
    }
}
