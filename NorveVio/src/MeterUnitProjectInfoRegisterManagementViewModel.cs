/*
 * Edits one meter project and the company entries attached to it, then saves both in one call. The
 * input form is bound to MeterUnitCompanyInfo: it is filled from the company picker, validated,
 * and then either appended to MeterUnitCompanyInfoListVM or swapped in for an existing entry.
 * Which of those happens depends on the edit-mode flag AsModificationBySelectedCompany, which also
 * decides which of the register, modify and cancel commands can run. Every change to the list
 * passes through UpdateProjectInfo, which rebuilds the project's dates, budgets and count from all
 * listed entries and marks the dialog dirty. LoadAsync fills the company picker and, when given a
 * project id, loads that project and its entries. Ok saves through SaveData and then sends reload
 * messages to other views.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using PellaRen;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Xpf.Map;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace NorveVio
{
    public class MeterUnitProjectInfoRegisterManagementViewModel: DialogViewModel
    {
        /// <summary>
        /// Taken from ViewModelMain.Instance in the constructor. It supplies the user config and
        /// the file size flag, and it carries every query and the save call.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// Read once from MainVM's app config in the constructor. Its user id stamps the save and
        /// modify fields of every new project and company entry created here.
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        private MenuType _fromMenuType;
        public MenuType FromMenuType
        {
            get => _fromMenuType;
            set => SetProperty(ref _fromMenuType, value);
        }

        /// <summary>
        /// Set by LoadAsync: false when no load parameter was given, true when any parameter was
        /// passed in.
        /// </summary>
        public bool _asModification = false;
        public bool AsModification
        {
            get => _asModification;
            set => SetProperty(ref _asModification, value);
        }

        /// <summary>
        /// True while an existing list entry is being edited in the form. RegisterCompanyInfo can
        /// run only when it is false; ModifyCompanyInfo and ModifyCompanyInfoCancel can run only
        /// when it is true.
        /// </summary>
        public bool _asModificationBySelectedCompany = false;
        public bool AsModificationBySelectedCompany
        {
            get => _asModificationBySelectedCompany;
            set
            {
                if (SetProperty(ref _asModificationBySelectedCompany, value))
                {
                    // A mode change flips the CanExecute result of these three commands, so bound
                    // controls must be told to query them again. The null-conditional calls skip
                    // any command that its lazy getter has not created yet.
                    _registerCompanyInfoCommand?.NotifyCanExecuteChanged();
                    _modifyCompanyInfoCommand?.NotifyCanExecuteChanged();
                    _modifyCompanyInfoCancelCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        private ProjectInfoDtoViewModel _projectInfo;
        public ProjectInfoDtoViewModel ProjectInfo
        {
            get => _projectInfo;
            set
            {
                if (SetProperty(ref _projectInfo, value))
                {
                    if (_projectInfo is not null)
                    {
                        // Each newly assigned project gets a handler that raises IsDirty when the
                        // project reports a data change. A report with IsDataChanged false leaves
                        // IsDirty as it was rather than clearing it.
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
        /// Companies offered by the build company picker. LoadAsync refills this list from the
        /// company query for meter terminal and meter device types.
        /// </summary>
        private ObservableCollection<CompanyInfoDtoViewModel> _companyInfoList = new();
        public ObservableCollection<CompanyInfoDtoViewModel> CompanyInfoList
        {
            get => _companyInfoList;
            set => SetProperty(ref _companyInfoList, value);
        }

        private CompanyInfoDtoViewModel _selectedBuildCompany;
        public CompanyInfoDtoViewModel SelectedBuildCompany
        {
            get => _selectedBuildCompany;
            set
            {
                if (SetProperty(ref _selectedBuildCompany, value))
                {
                    // Copies the picked company's id and name into the form entry. Clearing the
                    // selection (null) writes id 0 and a null name, which
                    // ValidateProjectCompanyInfo then rejects as no company chosen.
                    if(MeterUnitCompanyInfo is not null)
                    {
                        MeterUnitCompanyInfo.BuildCompanyId = _selectedBuildCompany?.CompanyId ?? 0; //빈 경우 0
                        MeterUnitCompanyInfo.BuildCompanyName = _selectedBuildCompany?.CompanyName;
                        //구축사와 제조사 동일하게 처리
                        MeterUnitCompanyInfo.ManufacturerCompanyId = MeterUnitCompanyInfo.BuildCompanyId; //빈 경우 0
                        MeterUnitCompanyInfo.ManufacturerCompanyName = MeterUnitCompanyInfo.BuildCompanyName;
                    }
                }

            }
        }

        /// <summary>
        /// The entry bound to the input form. After a register, modify or cancel,
        /// InitMeterUnitCompanyInfo replaces it with a blank entry, so the object just handed to
        /// the list is no longer the one being edited. Editing an existing item works on a deep
        /// copy of that item.
        /// </summary>
        private ProjectCompanyInfoDtoViewModel _meterUnitCompanyInfo;
        public ProjectCompanyInfoDtoViewModel MeterUnitCompanyInfo
        {
            get => _meterUnitCompanyInfo;
            set
            {
                if (SetProperty(ref _meterUnitCompanyInfo, value))
                {
                }
            }
        }

        /// <summary>
        /// BuildCompanyId of the entry at the moment editing began. OnModifyCompanyInfo uses it to
        /// find the list item to replace, because the user may switch the copy's company in the
        /// meantime.
        /// </summary>
        private int _originalMeterUnitCompanyBuildCompanyId;
        public int OriginalMeterUnitCompanyBuildCompanyId
        {
            get => _originalMeterUnitCompanyBuildCompanyId;
            set
            {
                if (SetProperty(ref _originalMeterUnitCompanyBuildCompanyId, value))
                {
                }
            }
        }

        /// <summary>
        /// The list of company entries attached to the project. Its RawItems are the source for
        /// budget totals, the project summary and the save.
        /// </summary>
        private ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel> _meterUnitCompanyInfoListVM;
        public ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel> MeterUnitCompanyInfoListVM
        {
            get => _meterUnitCompanyInfoListVM;
            set
            {
                if (SetProperty(ref _meterUnitCompanyInfoListVM, value))
                {
                }
            }
        }

        private RelayCommand<object> _registerCompanyInfoCommand;
        /// <summary>
        /// Each command is created on the first read of its public property and reused after that.
        /// </summary>
        public ICommand RegisterCompanyInfoCommand => _registerCompanyInfoCommand ?? (_registerCompanyInfoCommand = new RelayCommand<object>(OnRegisterCompanyInfo, CanRegisterCompanyInfo));

        private RelayCommand<object> _modifyCompanyInfoCommand;
        public ICommand ModifyCompanyInfoCommand => _modifyCompanyInfoCommand ?? (_modifyCompanyInfoCommand = new RelayCommand<object>(OnModifyCompanyInfo, CanModifyCompanyInfo));

        private RelayCommand<object> _modifyCompanyInfoCancelCommand;
        public ICommand ModifyCompanyInfoCancelCommand => _modifyCompanyInfoCancelCommand ?? (_modifyCompanyInfoCancelCommand = new RelayCommand<object>(OnModifyCompanyInfoCancel, CanModifyCompanyInfoCancel));

        private RelayCommand<object> _removeRegisteredCompanyInfoCommand;
        [Obsolete("Do Not Use: ItemsControlVM 내에서 처리하도록 처리")]
        public ICommand RemoveRegisteredCompanyInfoCommand => _removeRegisteredCompanyInfoCommand ?? (_removeRegisteredCompanyInfoCommand = new RelayCommand<object>(OnRemoveRegisteredCompanyInfo, CanRemoveRegisteredCompanyInfo));

        private RelayCommand<object> _companySelectionChangedCommand;
        /// <summary>
        /// Sets only the build company fields of the form entry. The SelectedBuildCompany setter,
        /// by contrast, also copies them into the manufacturer fields.
        /// </summary>
        public ICommand CompanySelectionChangedCommand => _companySelectionChangedCommand ?? (_companySelectionChangedCommand = new RelayCommand<object>(OnCompanySelectionChanged, CanCompanySelectionChanged));

        private RelayCommand<object> _manufacturerCompanySelectionChangedCommand;
        /// <summary>
        /// Sets only the manufacturer fields, so the manufacturer can be made to differ from the
        /// build company that SelectedBuildCompany mirrors into them.
        /// </summary>
        public ICommand ManufacturerCompanySelectionChangedCommand => _manufacturerCompanySelectionChangedCommand ?? (_manufacturerCompanySelectionChangedCommand = new RelayCommand<object>(OnManufacturerCompanySelectionChanged, CanManufacturerCompanySelectionChanged));

        private RelayCommand<object> _companyItemEditCommand;
        /// <summary>
        /// Handed to the list view model as its single-item edit command, so editing an item in the
        /// list calls OnCompanyItemEdit with that item.
        /// </summary>
        public ICommand CompanyItemEditCommand => _companyItemEditCommand ?? (_companyItemEditCommand = new RelayCommand<object>(OnCompanyItemEdit, CanCompanyItemEdit));


        /// <summary>
        /// InitMessaging runs first so MessagingService is set before anything else uses it. The
        /// constructor then builds, where they are unset, a blank project of the new-meter type, a
        /// blank form entry of the meter terminal type and the list view model. All of them are
        /// stamped with the current user and time.
        /// </summary>
        public MeterUnitProjectInfoRegisterManagementViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 사업 정보 등록관리 VM";

            InitMessaging();

            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = $"계량기 사업 등록관리 ({Res.common_RegisterAndModify})";
            if (ProjectInfo is null)
            {
                ProjectInfo = new ProjectInfoDtoViewModel(this)
                {
                    SaveUserID = UserInfo.UserID, SaveTime = DateTime.Now,
                    ModifyUserID = UserInfo.UserID, ModifyTime = DateTime.Now,
                    ProjectType = ProjectType.계량기_신규,
                };
            }

            if (MeterUnitCompanyInfo is null)
            {
                // The file size flag from MainVM is passed to every new form entry; it falls back
                // to false when MainVM is null.
                bool asFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
                MeterUnitCompanyInfo = new ProjectCompanyInfoDtoViewModel(asFileSizeShrinkDisabled, this)
                {
                    SaveUserID = UserInfo.UserID, SaveTime = DateTime.Now,
                    ModifyUserID = UserInfo.UserID, ModifyTime = DateTime.Now,
                    DeviceType = DeviceType.계량기_단말기,
                };
            }

            if (MeterUnitCompanyInfoListVM is null)
            {
                // List items are shown by build company name, and their category is the build
                // company id as text; for example, id 12 becomes "12".
                MeterUnitCompanyInfoListVM = new ItemsControlViewModel<object, ProjectCompanyInfoDtoViewModel>(this)
                {
                    IsTitleVisible = false,
                    GetItemDisplayNameDelegate = (item) => item.BuildCompanyName,
                    GetItemCategoryDelegate = (item) => $"{item.BuildCompanyId}",
                    SingleItemEditCommand = CompanyItemEditCommand,
                };

                // Every item passes when the search keyword is blank. Otherwise an item passes on
                // a case-insensitive substring match against its build company name: the keyword
                // "AB" keeps "Cabc". Objects of any other type always pass.
                MeterUnitCompanyInfoListVM.Filter = (obj) =>
                {
                    if (obj is ProjectCompanyInfoDtoViewModel item)
                    {
                        var s = MeterUnitCompanyInfoListVM.SearchKeyword;
                        if (string.IsNullOrWhiteSpace(s)) return true;
                        s = s.ToLower();
                        return item.BuildCompanyName.ToLower().Contains(s);
                    }

                    return true;
                };

                // When the list reports that items were removed, the form is reset to a blank
                // entry and the project summary is rebuilt from the remaining items.
                MeterUnitCompanyInfoListVM.DataItemRemoved += (sender, e) =>
                {
                    LogUtil.AddLog($"DataItemRemoved / {MeterUnitCompanyInfoListVM.SelectionMode} / IsRemoved={e.IsRemoved} / RemovedItemsCount={e.RemovedItemsCount}");

                    if (e.IsRemoved)
                    {
                        InitMeterUnitCompanyInfo();

                        UpdateProjectInfo();
                    }
                };

                // The list view model is initialized and its load is started without awaiting, so
                // the constructor continues while the load runs.
                MeterUnitCompanyInfoListVM.InitiaizeVM();
                _ = MeterUnitCompanyInfoListVM.LoadAsync();

                // Events are ignored unless the collection view is a ListCollectionView. A Remove
                // action rebuilds the project summary, keeping its dates, budgets and count in
                // step with the list.
                MeterUnitCompanyInfoListVM.ItemCollectionChanged += (sender, e) =>
                {
                    if (MeterUnitCompanyInfoListVM.ItemCollectionView is not ListCollectionView icv)
                        return;

                    LogUtil.AddLog($"ItemCollectionChanged / Total Count: {icv.Count} / Action: {e.Action} / OldItems: {e.OldItems?.Count} / NewItems: {e.NewItems?.Count}");

                    if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Remove)
                    {
                        UpdateProjectInfo();

                        _ = MeterUnitCompanyInfoListVM.IsLoaded;
                    }
                };

                // Logs the selection mode and the number of selected items on each selection
                // change.
                MeterUnitCompanyInfoListVM.ItemSelectionChanged += (sender, e) =>
                {
                    LogUtil.AddLog($"ItemSelectionChanged / {MeterUnitCompanyInfoListVM.SelectionMode} / {e.Items.Count()}");
                    var viewModel = e.Items.FirstOrDefault();
                    if (viewModel is not null)
                    {
                        var project = viewModel.Payload;
                    }
                };

            }
        }

        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        /// Opens the manual as a web menu through the overlay, with ManualLinkUrl as the target.
        /// </summary>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, default, ManualLinkUrl);
        }

        /// <summary>
        /// The dialog closes only when SaveData returns true, and the reload messages go out before
        /// it closes. A failed save leaves the dialog open with its data intact.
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
        /// With unsaved changes, the user must confirm before the dialog closes; any answer other
        /// than YES keeps it open. Without changes, it closes at once.
        /// </summary>
        public override async void Cancel(object obj)
        {
            if (IsDirty)
            {
                LogUtil.AddLog("Dirty Item Exists!", LogType.INFO, LogSrcType.PC);
                if (DialogManager.Confirm(this.Overlay, "저장하지 않을 경우 정보수정이 되지 않습니다.\r\n취소하시겠습니까?") == DialogReturnType.YES)
                {
                    LogUtil.AddLog("Data Save Cancel...", LogType.INFO, LogSrcType.PC);

                    base.Cancel(obj);
                }
            }
            else
            {
                base.Cancel(obj); 
            }
        }

        /// <summary>
        /// Registration is allowed only outside edit mode, and only when an entry object is passed
        /// as the command parameter.
        /// </summary>
        private bool CanRegisterCompanyInfo(object obj)
        {
            if (obj is ProjectCompanyInfoDtoViewModel vm && !this.AsModificationBySelectedCompany)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validates the project header first and then the entry. It appends the entry unless one
        /// with the same build company id is already listed; such a duplicate is dropped without an
        /// alert. Before adding, it stamps the entry with the current user and time, ties it to the
        /// current project id and checks the budget cap.
        /// </summary>
        private void OnRegisterCompanyInfo(object obj)
        {
            try
            {
                if (!CanRegisterCompanyInfo(obj)) return;

                LogUtil.AddLog($"계량기업체등록: obj={obj}");
                if (obj is ProjectCompanyInfoDtoViewModel companyInfo)
                {
                    var items = MeterUnitCompanyInfoListVM.RawItems;

                    //-----------------------------------------------

                    if (!ValidateProjectInfo(ProjectInfo)) return;
                    if (!ValidateProjectCompanyInfo(companyInfo)) return;

                    if (!items.Any(i => i.BuildCompanyId == companyInfo.BuildCompanyId))
                    {
                        DateTime now = DateTime.Now;
                        companyInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);
                        if (ProjectInfo is not null)
                        {
                            companyInfo.ProjectId = ProjectInfo.ProjectId;
                        }

                        // Sum of the listed budgets, in the millions unit the alert names,
                        // counting entries without a budget as 0. Example: listed 600,000 and
                        // 300,000 make 900,000. A new 100,000 brings the total to 1,000,000, which
                        // exceeds 999,999 and is refused; a new 99,999 lands exactly on the cap
                        // and is accepted.
                        double currentTotal = MeterUnitCompanyInfoListVM.RawItems.Sum(i => i.ProjectBudget?.BudgetCost ?? 0);

                        if (currentTotal + companyInfo.ProjectBudget.BudgetCost > 999_999)
                        {
                            DialogManager.Alert(this.Overlay, $"총 예산은 999,999 백만을 초과할 수 없습니다! \r\n- 기존 예산 총합: {currentTotal:N0} 백만");
                            return;
                        }

                        // After the entry joins the list, the form is reset to a fresh blank entry
                        // and the project summary is rebuilt to include the new item.
                        MeterUnitCompanyInfoListVM.AddItem(companyInfo, false, true, false);

                        InitMeterUnitCompanyInfo();

                        UpdateProjectInfo();
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        /// <summary>
        /// Modifying and cancelling a modification both require edit mode to be on.
        /// </summary>
        private bool CanModifyCompanyInfo(object obj)
        {
            if (obj is ProjectCompanyInfoDtoViewModel vm && this.AsModificationBySelectedCompany)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces the list item that had OriginalMeterUnitCompanyBuildCompanyId with the edited
        /// copy. It works on a snapshot list, which is then loaded back into the list view model
        /// whole. Edit mode is turned off only after a successful replace; every alert returns
        /// early and keeps edit mode on, so the user can correct the form.
        /// </summary>
        private void OnModifyCompanyInfo(object obj)
        {
            try
            {
                if (!CanModifyCompanyInfo(obj)) return;

                LogUtil.AddLog($"계량기업체정보 수정: obj={obj}");
                if (obj is ProjectCompanyInfoDtoViewModel companyInfo)
                {
                    if (!ValidateProjectCompanyInfo(companyInfo)) return;

                    //--------------------------------
                    var items = MeterUnitCompanyInfoListVM.RawItems.ToList();

                    // An empty list leaves nothing to edit against.
                    if (items.IsNullOrEmpty())
                    {
                        DialogManager.Alert(this.Overlay, "업체 목록이 없습니다");
                        return;
                    }

                    // The item being edited is looked up by the id it had when editing started,
                    // not by the copy's current id.
                    var existItem = items.Where(i => i.BuildCompanyId == OriginalMeterUnitCompanyBuildCompanyId).FirstOrDefault();
                    if (existItem != null)
                    {
                        // The edited copy may now name another company, which is refused if a
                        // different item already uses that id. Example: changing the entry for
                        // company 5 to company 7 is refused while company 7 is listed. Keeping
                        // company 5 is allowed, because the item for 5 itself is excluded from the
                        // check.
                        if (items.Any(i => i != existItem && i.BuildCompanyId == companyInfo.BuildCompanyId))
                        {
                            DialogManager.Alert(this.Overlay, "이미 등록된 업체입니다:" + companyInfo.BuildCompanyName);
                            return;
                        }

                        DateTime now = DateTime.Now;
                        companyInfo.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);

                        // This total is taken over every item in the list, excluding the entry
                        // that is about to be replaced, and then the edited entry's budget is
                        // added on top of it.
                        double currentTotal = items.Where(i => i != existItem).Sum(i => i.ProjectBudget?.BudgetCost ?? 0);

                        // Example: items of 500,000 (the one being edited) and 400,000. Editing
                        // the first to 600,000 checks 400,000 + 600,000 = 1,000,000, which is over
                        // the cap, so the edit is refused.
                        if (currentTotal + companyInfo.ProjectBudget.BudgetCost > 999_999)
                        {
                            DialogManager.Alert(this.Overlay, $"총 예산은 999,999 백만을 초과할 수 없습니다! \r\n- 기존 예산 총합: {currentTotal:N0} 백만");
                            return;
                        }

                        // Puts the copy in the old item's place, so the order is kept when
                        // LoadData hands the whole sequence to the list view model.
                        items.ReplaceInList(existItem, companyInfo);

                        MeterUnitCompanyInfoListVM.LoadData(items);

                        InitMeterUnitCompanyInfo();

                        UpdateProjectInfo();
                    }
                    else
                    {
                        DialogManager.Alert(this.Overlay, "기존항목이 존재하지 않습니다:" + companyInfo.BuildCompanyName);
                        return;
                    }

                }
                AsModificationBySelectedCompany = false;
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanModifyCompanyInfoCancel(object obj)
        {
            if (obj is ProjectCompanyInfoDtoViewModel vm && this.AsModificationBySelectedCompany)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// After the user confirms discarding, the form is reset to a blank entry and edit mode
        /// ends. The list item keeps its original values, since only a copy was being edited. A
        /// null or non-YES answer keeps editing.
        /// </summary>
        private void OnModifyCompanyInfoCancel(object obj)
        {
            try
            {
                if (!CanModifyCompanyInfoCancel(obj)) return;

                LogUtil.AddLog($"계량기업체정보 수정 취소: obj={obj}");
                if (obj is ProjectCompanyInfoDtoViewModel companyInfo)
                {
                    var result = DialogManager.Confirm(this.Overlay, Res.common_ExitNoSaveAsk);

                    if (result is not null && result.Value == DialogReturnType.YES)
                    {
                        InitMeterUnitCompanyInfo();
                        AsModificationBySelectedCompany = false;
                    }
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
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
                if (!CanRemoveRegisteredCompanyInfo(obj)) return;

                LogUtil.AddLog($"등록된 계량기업체 삭제: obj={obj}");

                if (obj is ProjectCompanyInfoDtoViewModel)
                {
                    var items = MeterUnitCompanyInfoListVM.RawItems;

                    InitMeterUnitCompanyInfo();

                    UpdateProjectInfo();
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanCompanySelectionChanged(object obj)
        {
            return true;
        }

        private void OnCompanySelectionChanged(object obj)
        {
            try
            {
                if (!CanCompanySelectionChanged(obj)) return;

                LogUtil.AddLog($"사업자(구축사)선택: obj={obj}");

                // Ignored when the parameter is not a company or the form entry is null.
                if (obj is CompanyInfoDtoViewModel companyInfo && this.MeterUnitCompanyInfo is not null)
                {
                    this.MeterUnitCompanyInfo.BuildCompanyId = companyInfo.CompanyId;
                    this.MeterUnitCompanyInfo.BuildCompanyName = companyInfo.CompanyName;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanManufacturerCompanySelectionChanged(object obj)
        {
            return true;
        }

        private void OnManufacturerCompanySelectionChanged(object obj)
        {
            try
            {
                if (!CanManufacturerCompanySelectionChanged(obj)) return;

                LogUtil.AddLog($"제조사선택: obj={obj}");

                if (obj is CompanyInfoDtoViewModel companyInfo && this.MeterUnitCompanyInfo is not null)
                {
                    this.MeterUnitCompanyInfo.ManufacturerCompanyId = companyInfo.CompanyId;
                    this.MeterUnitCompanyInfo.ManufacturerCompanyName = companyInfo.CompanyName;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        private bool CanCompanyItemEdit(object obj)
        {
            return true;
        }

        /// <summary>
        /// Enters edit mode for a list item. The form receives a deep copy, so changes reach the
        /// list only through OnModifyCompanyInfo, and the original build id is recorded for that
        /// lookup.
        /// </summary>
        private void OnCompanyItemEdit(object obj)
        {
            try
            {
                if (!CanCompanyItemEdit(obj)) return;

                LogUtil.AddLog($"업체 정보 수정: obj={obj}");
                if (obj is ProjectCompanyInfoDtoViewModel projectCompanyInfo)
                {
                    AsModificationBySelectedCompany = true;

                    // Resetting first clears SelectedBuildCompany, so the later assignment of the
                    // picker always counts as a change and its setter writes the picked company
                    // into the copy.
                    InitMeterUnitCompanyInfo();
                    this.MeterUnitCompanyInfo = projectCompanyInfo?.DeepCopy();
                    this.OriginalMeterUnitCompanyBuildCompanyId = this.MeterUnitCompanyInfo.BuildCompanyId;

                    if (!CompanyInfoList.IsNullOrEmpty())
                    {
                        // Selects the picker entry that matches the item's build company id,
                        // falling back to the first company. With the fallback, the setter
                        // overwrites the copy's build and manufacturer fields with that first
                        // company.
                        var selectedCompany = CompanyInfoList.Where(i => i.CompanyId == projectCompanyInfo.BuildCompanyId).FirstOrDefault() ?? CompanyInfoList.First();
                        SelectedBuildCompany = selectedCompany;
                    }

                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR, LogSrcType.PC);
            }
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        /// <summary>
        /// Runs inside the overlay's progress action. It first refills the company picker, then,
        /// when loadParam is given, loads the project and its company entries. Every failed query
        /// appends its error to LogStr, and all collected errors are shown together in one alert at
        /// the end.
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // IsBusy covers the whole progress action.
            IsBusy = true;

            await Overlay.RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC);
                progress?.Report($"조회 시작");

                // Companies are queried for both the meter terminal and the meter device types.
                var deviceTypes = new List<DeviceType> { DeviceType.계량기_단말기, DeviceType.계량기 };
                DataQueryResult<IEnumerable<CompanyInfoDtoViewModel>> queryResult = await MainVM.FundamentalDataQueryCompanyInfoByProject(deviceTypeList: deviceTypes);

                var result = queryResult.QueryResult;
                if (result.IsSuccess)
                {
                    CompanyInfoList.Clear();
                    CompanyInfoList.AddRange(queryResult.ResultData);
                    if (!CompanyInfoList.IsNullOrEmpty())
                    {
                        // Picking the first company also writes it into the current form entry
                        // through the setter.
                        SelectedBuildCompany = CompanyInfoList.FirstOrDefault();
                    }
                }
                else
                {
                    var errLog = queryResult.ErrorLog;
                    LogStr = $"{errLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                }

                // No parameter means a new project. Any parameter, even one of the wrong type,
                // sets the modification flag; a wrong type is then only reported.
                if (loadParam is null)
                {
                    AsModification = false;
                }
                else
                {
                    AsModification = true;

                    int selectedProjectId = 0;
                    int SelectedProjectCompanyMapId = 0;

                    // Two forms are accepted: a bare int, or a two-element tuple whose items are
                    // both ints, such as (42, 7) for a project id and a project-company map id.
                    // Anything else, such as a string or (42, "7"), is logged to LogStr, and no
                    // project is queried.
                    if (loadParam is not int
                        && !(loadParam is ITuple checkTuple && checkTuple.Length == 2 && checkTuple[0] is int && checkTuple[1] is int))
                    {
                        var mismatchLog = $"loadParam type mismatch: {loadParam}";
                        if (string.IsNullOrWhiteSpace(LogStr))
                        {
                            LogStr = mismatchLog;
                        }
                        else
                        {
                            LogStr += "\r\n---------------\r\n" + mismatchLog;
                        }
                    }
                    else
                    {
                        if (loadParam is ITuple loadParamTuple && loadParamTuple.Length == 2
                            && loadParamTuple[0] is int paramProjectId && loadParamTuple[1] is int paramProjectCompanyMapId)
                        {
                            selectedProjectId = paramProjectId;
                            SelectedProjectCompanyMapId = paramProjectCompanyMapId;
                        }
                        else if (loadParam is int selProjectId)
                        {
                            selectedProjectId = selProjectId;
                        }

                        // With a bare int, the map id stays 0, so no list item is preselected.
                        DataQueryResult<ProjectInfoDtoViewModel> queryResult2 = await MainVM.FundamentalDataQueryProjectInfo(selectedProjectId);
                        result = queryResult2.QueryResult;
                        if (result.IsSuccess)
                        {
                            this.ProjectInfo = queryResult2.ResultData;
                            if (ProjectInfo is null)
                            {
                                // A successful query that returns no project throws out of the
                                // progress action.
                                throw new ArgumentNullException("queryResult.resultItem -> ProjectInfo");
                            }
                        }
                        else
                        {
                            var errLog = queryResult2.ErrorLog;
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr = $"{errLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                LogStr += $"\r\n---------------\r\n{errLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }

                        // The company entries are queried with the same id even when the project
                        // query failed.
                        DataQueryResult<IEnumerable<ProjectCompanyInfoDtoViewModel>> queryResult3 = await MainVM.FundamentalDataQueryProjectCompanyInfo(selectedProjectId);
                        result = queryResult3.QueryResult;
                        if (result.IsSuccess)
                        {
                            // An empty result leaves the list and the summary as they were.
                            if (!queryResult3.ResultData.IsNullOrEmpty())
                            {
                                MeterUnitCompanyInfoListVM.LoadData(queryResult3.ResultData);

                                if (SelectedProjectCompanyMapId != 0)
                                {
                                    // Preselects the item whose map id matches; with no match, the
                                    // selection is null.
                                    MeterUnitCompanyInfoListVM.SelectedItem = MeterUnitCompanyInfoListVM.Items.Where(i => i.Payload != null && i.Payload.ProjectCompanyMapId == SelectedProjectCompanyMapId).FirstOrDefault();
                                }
                                
                                // UpdateProjectInfo also sets IsDirty, so a freshly loaded project
                                // counts as changed and Cancel will ask for confirmation.
                                UpdateProjectInfo();
                            }
                        }
                        else
                        {
                            var errLog = queryResult3.ErrorLog;
                            if (string.IsNullOrWhiteSpace(LogStr))
                            {
                                LogStr = $"{errLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                            else
                            {
                                LogStr += $"\r\n---------------\r\n{errLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                            }
                        }
                    }
                }

                // Errors from the picker query, a parameter mismatch, the project query and the
                // entry query are reported together here, once.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                    DialogManager.Alert(this.Overlay, LogStr);
                }

                progress?.Report($"조회 종료");
            },
            message: Res.common_OnQuery,
            true,
            false,
            false,
            true
            );

            IsBusy = false;
        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        /// <summary>
        /// Sets MessagingService, which SaveData, RefreshFromView and Dispose all use.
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

        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }

        /// <summary>
        /// Disposes the form entry and unregisters this instance from targeted reload messages; the
        /// disposedValue check skips that cleanup once disposal has been recorded.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    this.MeterUnitCompanyInfo?.Dispose();
                    this.MeterUnitCompanyInfo = null;

                    MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }

            // 기본 클래스의 Dispose 호출
            base.Dispose(disposing);
        }

        /// <summary>
        /// Replaces the form entry with a blank meter terminal entry stamped with the current user
        /// and time. It then clears the picker, whose setter writes id 0 and a null name into the
        /// new blank entry.
        /// </summary>
        private void InitMeterUnitCompanyInfo()
        {
            var asFileSizeShrinkDisabled = MainVM?.IsFileSizeShrinkDisabled ?? false;
            this.MeterUnitCompanyInfo = new ProjectCompanyInfoDtoViewModel(asFileSizeShrinkDisabled, this)
            {
                SaveUserID = UserInfo.UserID, SaveTime = DateTime.Now,
                ModifyUserID = UserInfo.UserID, ModifyTime = DateTime.Now,
                DeviceType = DeviceType.계량기_단말기,
            };

            this.SelectedBuildCompany = null;
        }

        /// <summary>
        /// Rebuilds the project summary from the listed entries: the earliest contract date, the
        /// latest due and completion dates, the list of each entry's budget and the summed contract
        /// count. Example: two entries with 5 and 8 units give a count of 13 and the earlier of
        /// their two contract dates. An empty list resets the dates to DateTime's default and the
        /// budgets and count to empty and 0. IsDirty is set in every case.
        /// </summary>
        private void UpdateProjectInfo()
        {
            if (ProjectInfo is null)
            {
                ProjectInfo = new ProjectInfoDtoViewModel(this)
                {
                    SaveUserID = UserInfo.UserID, SaveTime = DateTime.Now,
                    ModifyUserID = UserInfo.UserID, ModifyTime = DateTime.Now,
                    ProjectType = ProjectType.계량기_신규,
                };
            }

            var items = MeterUnitCompanyInfoListVM.RawItems;
            if (items.IsNullOrEmpty())
            {
                // new DateTime() is DateTime.MinValue, the same value the entry validation treats
                // as not entered.
                ProjectInfo.ContractDate = new DateTime();
                ProjectInfo.CompleteDueDate = new DateTime();
                ProjectInfo.CompleteDate = new DateTime();
                ProjectInfo.BudgetItems = Enumerable.Empty<BudgetItemInfo>();
                ProjectInfo.ContractCount = 0;
            }
            else
            {
                ProjectInfo.ContractDate = items.Min(i => i.ContractDate);
                ProjectInfo.CompleteDueDate = items.Max(i => i.CompleteDueDate);
                ProjectInfo.CompleteDate = items.Max(i => i.CompleteDate);
                ProjectInfo.BudgetItems = items.Select(i => i.ProjectBudget).ToList();
                ProjectInfo.ContractCount = items.Sum(i => i.ContractCount);
            }

            IsDirty = true;
        }

        /// <summary>
        /// Requires a valid project header and at least one listed item. It then saves the project
        /// together with all raw list entries in one call inside the progress overlay. On success
        /// it broadcasts a common-data reload for the meter project menu and returns true. On
        /// failure it alerts the error and returns false, so Ok keeps the dialog open.
        /// </summary>
        private async Task<bool> SaveData()
        {
            LogUtil.AddLog($"Data Save...", LogType.INFO, LogSrcType.PC);

            if (!ValidateProjectInfo(ProjectInfo)) return false;

            if (MeterUnitCompanyInfoListVM is null)
            {
                DialogManager.Alert(this.Overlay, "계량기업체 정보가 없습니다!");
                return false;
            }

            if (MeterUnitCompanyInfoListVM.Items.IsNullOrEmpty())
            {
                DialogManager.Alert(this.Overlay, "등록된 계량기업체가 없습니다!");
                return false;
            }

            // Assigned inside the progress action and read once that action has returned.
            DataQueryResult<SetResponseBaseDTO<ProjectCompanyInfoDtoViewModel>> queryResult = null;
            await Overlay.RunActionInProgressAsync(async progress =>
            {
                LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.INFO, LogSrcType.PC);
                progress?.Report($"조회 시작");
 
                var projectCompanyInfos = MeterUnitCompanyInfoListVM.RawItems;
                queryResult = await MainVM.FundamentalDataSaveProjectInfo(this.ProjectInfo, projectCompanyInfos);

                progress?.Report($"조회 종료");
            },
            message: Res.common_OnQuery,
            true,
            false,
            false,
            true
            );

            var result = queryResult.QueryResult;
            if (result.IsSuccess)
            {
                var response = queryResult.ResultData;
                // These counts are only logged; a nonzero fail count does not change the return
                // value.
                int goodCount = response.SuccessCount;
                int badCount = response.FailCount;

                LogUtil.AddLog($"GoodCount={goodCount} / BadCount={badCount}");

                var requestMessage = new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.계량기사업등록관리, [CommonBaseDataType.ALL]);
                MessagingService.SendMessage(requestMessage);

                return true;
            }
            else
            {
                var errLog = queryResult.ErrorLog;
                LogStr = $"{errLog}\r\n- {result.ResultCode}({Res.common_ErrorCode}: {result.ResultErrorCodeDisplay})\r\n- {result.Reason}";
                LogUtil.AddLog(LogStr, LogType.ERROR, LogSrcType.PC);
                DialogManager.Alert(this.Overlay, LogStr);

                return false;
            }
        }

        /// <summary>
        /// Sends one targeted reload message to the meter project detail view and the meter summary
        /// view.
        /// </summary>
        private async Task RefreshFromView()
        {
            LogUtil.AddLog($"ParentViewModel={ParentViewModel}");

            _ = AsModification;

            DataReloadRequestMessageWithTarget<MenuType> reLoadMessage = new DataReloadRequestMessageWithTarget<MenuType>([MenuType.계량기사업등록관리_상세보기, MenuType.계량기종합정보]);
            MessagingService.SendMessage(reLoadMessage);
        }

        /// <summary>
        /// Checks run in order: the project is present, it has a name, and its manager info is
        /// present with a department, a name and a contact. The first failure is alerted and
        /// returns false, so the user sees one problem at a time.
        /// </summary>
        private bool ValidateProjectInfo(ProjectInfoDtoViewModel projectInfo)
        {
            if (projectInfo is null)
            {
                DialogManager.Alert(this.Overlay, "사업정보가 없습니다!");
                return false;
            }

            if (string.IsNullOrWhiteSpace(projectInfo.ProjectName))
            {
                DialogManager.Alert(this.Overlay, "사업명이 없습니다!");
                return false;
            }

            if (projectInfo.ProjectManagerInfo is null)
            {
                DialogManager.Alert(this.Overlay, "발주 담당자 정보가 없습니다!");
                return false;
            }

            if (string.IsNullOrWhiteSpace(projectInfo.ProjectManagerInfo.Department))
            {
                DialogManager.Alert(this.Overlay, "발주 담당자 부서명이 없습니다!");
                return false;
            }

            if (string.IsNullOrWhiteSpace(projectInfo.ProjectManagerInfo.Name))
            {
                DialogManager.Alert(this.Overlay, "발주 담당자 이름이 없습니다!");
                return false;
            }

            if (string.IsNullOrWhiteSpace(projectInfo.ProjectManagerInfo.Contact))
            {
                DialogManager.Alert(this.Overlay, "발주 담당자 연락처가 없습니다!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks run in order: a company is chosen (id 0 means none), the contract and due dates
        /// are entered with the due date not before the contract date, the count and budget are
        /// positive, a jurisdiction area is given, and both manager infos are present with a name
        /// and a contact. The first failure is alerted and returns false.
        /// </summary>
        private bool ValidateProjectCompanyInfo(ProjectCompanyInfoDtoViewModel companyInfo)
        {
            if (companyInfo.BuildCompanyId == 0)
            {
                DialogManager.Alert(this.Overlay, "사업자 - " + Res.common_DidNotSelectCompany);
                return false;
            }

            if (companyInfo.ContractDate == default(DateTime))
            {
                DialogManager.Alert(this.Overlay, "유효한 계약일을 입력하세요!");
                return false;
            }

            if (companyInfo.CompleteDueDate == default(DateTime))
            {
                DialogManager.Alert(this.Overlay, "유효한 준공예정일을 입력하세요!");
                return false;
            }

            // Equal dates pass; only a due date earlier than the contract date is refused.
            if (companyInfo.CompleteDueDate < companyInfo.ContractDate)
            {
                DialogManager.Alert(this.Overlay, "계약일은 준공예정일보다 빨라야합니다!");
                return false;
            }

            if (companyInfo.ContractCount <= 0)
            {
                DialogManager.Alert(this.Overlay, "계약 수량을 입력하세요!");
                return false;
            }

            if (companyInfo.ProjectBudget == null)
            {
                DialogManager.Alert(this.Overlay, "사업비 항목이 없습니다!");
                return false;
            }

            if (companyInfo.ProjectBudget.BudgetCost <= 0)
            {
                DialogManager.Alert(this.Overlay, "사업비를 입력하세요!");
                return false;
            }

            if (string.IsNullOrWhiteSpace(companyInfo.JurisdictionArea))
            {
                DialogManager.Alert(this.Overlay, "관할지역을 입력하세요!");
                return false;
            }

            if (companyInfo.ProjectManagerInfo is null)
            {
                DialogManager.Alert(this.Overlay, "영업 담당자 정보가 없습니다!");
                return false;
            }

            if(string.IsNullOrWhiteSpace(companyInfo.ProjectManagerInfo.Name))
            {
                DialogManager.Alert(this.Overlay, "영업 담당자 이름이 없습니다!");
                return false;
            }

            if (string.IsNullOrWhiteSpace(companyInfo.ProjectManagerInfo.Contact))
            {
                DialogManager.Alert(this.Overlay, "영업 담당자 연락처가 없습니다!");
                return false;
            }

            if (companyInfo.FieldManagerInfo is null)
            {
                DialogManager.Alert(this.Overlay, "현장 담당자 정보가 없습니다!");
                return false;
            }

            if (string.IsNullOrWhiteSpace(companyInfo.FieldManagerInfo.Name))
            {
                DialogManager.Alert(this.Overlay, "현장 담당자 이름이 없습니다!");
                return false;
            }

            if(string.IsNullOrWhiteSpace(companyInfo.FieldManagerInfo.Contact))
            {
                DialogManager.Alert(this.Overlay, "현장 담당자 연락처가 없습니다!");
                return false;
            }

            return true;
        }
    }
}
