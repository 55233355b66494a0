/*
 * Holds the state behind a register-target screen: import and export lists of
 * SuyonggaTotalInfoDtoViewModel items, lists of type labels grouped by type with a matching
 * selection list, a note, a register flag and a selected meter unit type. Every property setter
 * goes through SetProperty, so bound views are notified of changes. The constructor takes the main
 * view model singleton and copies the user info from its config. The item toggle command only logs
 * its argument and logs any exception as an error. The lifecycle overrides forward to the base
 * class, and InitMessaging also points MessagingService at the MessagingManager singleton.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace NorveVio
{
    public class MeterUnitRegisterTargetDtoViewModel : ServiceBaseViewModel
    {
        #region [01. 변수]
        private string _note = string.Empty;
        private bool _isRegister;
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _importTargetSuyonggaList;
        private ObservableCollection<MeterUnitRegistTargetTypeLabelViewModel> _groupByTypeSuyonggaList;
        /// <summary>
        /// Starts as an instance built from a null argument, so bindings to SelectedMeterUnitType
        /// find an object before any type is chosen.
        /// </summary>
        private CommonCodeInfoDtoViewModel _selectedMeterUnitType = new(null);
        /// <summary>
        /// Starts as an empty collection, while _groupByTypeSuyonggaList stays null until a list is
        /// assigned.
        /// </summary>
        private ObservableCollection<MeterUnitRegistTargetTypeLabelViewModel> _selectedGroupByTypeSuyonggaList = new();
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _exportTargetSuyonggaList;
        private RelayCommand<object> _itemToggleNotiCommand;
        #endregion

        #region [02. 속성]
        public MeterUnitRegisterTargetDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "계량기작업 등록 대상 DTO  VM";

            // Reads the ViewModelMain singleton and its AppConfig during construction, so both
            // must be in place before this view model is created.
            this.MainVM = ViewModelMain.Instance;
            this.UserInfo = this.MainVM.AppConfig.UserInfo;
        }

        public ViewModelMain MainVM { get; init; }
        public LanvoRix.UserItemInfo UserInfo { get; set; }
        public bool IsRegister
        {
            get => _isRegister;
            set
            {
                this.SetProperty(ref _isRegister, value);
            }
        }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ImportTargetSuyonggaList
        {
            get => _importTargetSuyonggaList;
            set
            {
                if (this.SetProperty(ref _importTargetSuyonggaList, value))
                {
                    _importTargetSuyonggaList.IsNullOrEmpty();
                }
            }
        }
        public ObservableCollection<MeterUnitRegistTargetTypeLabelViewModel> GroupByTypeSuyonggaList
        {
            get => _groupByTypeSuyonggaList;
            set => this.SetProperty(ref _groupByTypeSuyonggaList, value);
        }
        public ObservableCollection<MeterUnitRegistTargetTypeLabelViewModel> SelectedGroupByTypeSuyonggaList
        {
            get => _selectedGroupByTypeSuyonggaList;
            set => this.SetProperty(ref _selectedGroupByTypeSuyonggaList, value);
        }
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> ExportTargetSuyonggaList
        {
            get => _exportTargetSuyonggaList;
            set
            {
                this.SetProperty(ref _exportTargetSuyonggaList, value);
            }
        }
        public string Note
        {
            get => _note;
            set => this.SetProperty(ref _note, value);
        }
        public CommonCodeInfoDtoViewModel SelectedMeterUnitType
        {
            get => _selectedMeterUnitType;
            set => this.SetProperty(ref _selectedMeterUnitType, value);
        }
        public ICommand ItemToggleNotiCommand
        {
            // Built on first access and reused afterwards; since CanItemToggleNoti returns true
            // for any argument, the command is always enabled.
            get => _itemToggleNotiCommand ?? (_itemToggleNotiCommand = new RelayCommand<object>(OnItemToggleNoti, CanItemToggleNoti));
        }
        private bool CanItemToggleNoti(object obj)
        {
            return true;
        }

        private async void OnItemToggleNoti(object obj)
        {
            try
            {
                if (CanItemToggleNoti(obj) == false)
                    return;

                LogUtil.AddLog($"아이템 토글: obj={obj}");
            }
            catch (Exception ex)
            {
                // Joins the exception type, message and stack trace with CRLF and logs them at
                // ERROR level, so an exception stops here instead of leaving the async void
                // handler.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }
        #endregion

        #region [03. 메서드]
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public async override Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        public async override Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Reloads with the LoadParam stored on the instance, not with the loadParam argument.
            await base.ReLoadAsync(this.LoadParam, caller);
        }

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Set after base.InitMessaging returns, so the base setup runs before MessagingService
            // points at the MessagingManager singleton.
            MessagingService = MessagingManager.Instance;
        }

        public override void Destroyed()
        {
            base.Destroyed();
        }
        #endregion
    }
}
