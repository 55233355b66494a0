/*
 * Drives a confirmation dialog where the user picks which groups of meter records to register and
 * chooses a meter type. LoadAsync takes the candidate records, groups them by meter type, caliber
 * and business sector code into checkable labels, and keeps the raw list in
 * TargetDataVM.ImportTargetSuyonggaList. The check and select-all commands recompute
 * SelectedTotalCount and rebuild SelectedGroupByTypeSuyonggaList from the checked labels. Ok maps
 * the selected groups back to their records, stores them with Note and the meter type in
 * TargetDataVM, and closes the dialog. Cancel closes only after the user confirms discarding, and
 * the constructor chooses a default meter type.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NorveVio
{
    // 계량기 작업등록대상 선택 모달뷰
    public class MeterUnitRegisterTargetConfirmViewModel : DialogViewModel
    {
        #region Public Properties

        /// <summary>
        /// Set once in the constructor from ViewModelMain.Instance; LoadAsync runs its work through
        /// it and the constructor reads the site code and meter type list from it.
        /// </summary>
        public ViewModelMain MainVM { get; init; } 
        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Shared state that carries the grouped labels, the imported records and, after Ok, the
        /// export list, note and chosen meter type back to the caller.
        /// </summary>
        private MeterUnitRegisterTargetDtoViewModel _targetDataVM;
        public MeterUnitRegisterTargetDtoViewModel TargetDataVM
        {
            get => _targetDataVM;
            set => SetProperty(ref _targetDataVM, value);
        }

        private ObservableCollection<CommonCodeInfoDtoViewModel> _meterUnitTypeList = 
            new ObservableCollection<CommonCodeInfoDtoViewModel>();
        public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeList
        {
            get => _meterUnitTypeList;
            set => SetProperty(ref _meterUnitTypeList, value);
        }

        /// <summary>
        /// Starts as a placeholder built from null, so it is not null until the constructor or the
        /// view replaces it.
        /// </summary>
        private CommonCodeInfoDtoViewModel _selectedMeterUnitType = new CommonCodeInfoDtoViewModel(null);
        public CommonCodeInfoDtoViewModel SelectedMeterUnitType
        {
            get => _selectedMeterUnitType;
            set => SetProperty(ref _selectedMeterUnitType, value);
        }

        private string _note = string.Empty;
        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        /// <summary>
        /// WorkerType and WorkerReason hold the codes passed to the constructor; only WorkerReason
        /// affects behaviour here, by setting IsUseTypePanel.
        /// </summary>
        private CommonCodeInfoDtoViewModel _workerType;
        public CommonCodeInfoDtoViewModel WorkerType
        {
            get => _workerType;
            set => SetProperty(ref _workerType, value);
        }

        private CommonCodeInfoDtoViewModel _workerReason;
        public CommonCodeInfoDtoViewModel WorkerReason
        {
            get => _workerReason;
            set => SetProperty(ref _workerReason, value);
        }

        private bool _isUseTypePanel;
        public bool IsUseTypePanel
        {
            get => _isUseTypePanel;
            set => SetProperty(ref _isUseTypePanel, value);
        }
        /// <summary>
        /// Sum of the Count of every checked group label; for groups of 3 and 2 records with both
        /// checked, it is 5.
        /// </summary>
        private int _selectedTotalCount;
        public int SelectedTotalCount
        { 
            get => _selectedTotalCount;
            set => SetProperty(ref _selectedTotalCount, value);
        }
        private RelayCommand<object> _itemsCheckedCommand;
        /// <summary>
        /// The command is created lazily on first access and then reused for every later binding.
        /// </summary>
        public ICommand ItemsCheckedCommand => _itemsCheckedCommand ??= new RelayCommand<object>(OnItemsChecked);
        
        private RelayCommand<object> _allSelectCommand;
        public ICommand AllSelectCommand => _allSelectCommand ??= new RelayCommand<object>(OnAllSelect);

        #endregion
        #region Private Methods
        private async void OnItemsChecked(object obj)
        {
            try
            {

                // Counts records, not groups: each label's Count is the number of records that
                // share its key.
                var totalCount = TargetDataVM.GroupByTypeSuyonggaList.Where(c => c.IsChecked).Sum(c => c.Count);
                SelectedTotalCount = totalCount;

                // The selected list is cleared and refilled rather than patched, so it always
                // matches the current check state in label order.
                TargetDataVM.SelectedGroupByTypeSuyonggaList.Clear();
                TargetDataVM.SelectedGroupByTypeSuyonggaList
                   .AddRange(TargetDataVM.GroupByTypeSuyonggaList.Where(c => c.IsChecked));
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }

        private void OnAllSelect(object obj)
        {
            try
            {
                // Only sets checks; no command here clears them.
                TargetDataVM.GroupByTypeSuyonggaList.ForEach(c=>c.IsChecked=true);

                var totalCount = TargetDataVM.GroupByTypeSuyonggaList.Where(c => c.IsChecked).Sum(c => c.Count);
                SelectedTotalCount = totalCount;
                TargetDataVM.SelectedGroupByTypeSuyonggaList.Clear();
                TargetDataVM.SelectedGroupByTypeSuyonggaList
                   .AddRange(TargetDataVM.GroupByTypeSuyonggaList.Where(c => c.IsChecked));               

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        #endregion
        #region Command
        public override void Ok(object obj)
        {
            try
            {
                LogUtil.AddLog(" " + OkContents);
                // Checks the labels directly instead of the selected list, so a check that was
                // never followed by a command still counts here.
                int returnCount = TargetDataVM.GroupByTypeSuyonggaList.Where(c => c.IsChecked).Count(); 

                //0개 선택되었으면 Alert 메시지 출력하고 return
                if (returnCount == 0)
                {
                    DialogManager.Alert(Overlay, Res.common_NoSelectedItems);
                    return;
                }                
                //계량기 형식 Null 이면 Alert 메시지 출력하고 return
                if (SelectedMeterUnitType == null)
                {
                    DialogManager.Alert(Overlay, "계량기형식이 선택되지 않았습니다.");
                    return;
                }

                // The export list is built from SelectedGroupByTypeSuyonggaList, which
                // OnItemsChecked and OnAllSelect keep in step with the checked labels.
                List<SuyonggaTotalInfoDtoViewModel> list = new List<SuyonggaTotalInfoDtoViewModel>();
                //일괄설정된 데이터에 선택된 리스트를 매칭하여 등록대상 리스트에 넣어준다.
                foreach (var type in TargetDataVM.SelectedGroupByTypeSuyonggaList)
                {
                    // Uses the same three keys as the grouping in LoadAsync. For example, a label
                    // for meter type A, caliber 20 and sector X pulls back every imported record
                    // with those three values.
                    list.AddRange(TargetDataVM.ImportTargetSuyonggaList.Where(c => c.MeterUnitInfo.MeterType == type.MeterUnitType &&
                                                                                   c.MeterUnitInfo.Caliber == type.MetCDInfo &&
                                                                                   c.MeterUnitInfo.BusinessSectorCode == type.JujungCD));
                }

                // These writes to TargetDataVM come before base.Ok, so the caller sees the results
                // when the dialog closes. If an exception is thrown first, it is only logged and
                // the dialog stays open.
                TargetDataVM.ExportTargetSuyonggaList = list;

                TargetDataVM.Note = Note;

                TargetDataVM.SelectedMeterUnitType = SelectedMeterUnitType;

                base.Ok(obj);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
        public override void Cancel(object obj)
        {
            DialogReturnType? result;
            // A null result or any answer other than YES leaves the dialog open.
            result = DialogManager.Confirm(Overlay, Res.common_ExitDiscardAsk);
            Console.WriteLine($"확인메시지 결과={result}");
            if (result != null && result == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // Opens the manual web page at ManualLinkUrl after the base handling.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, ManualLinkUrl);
        }
        #endregion Command
        #region Load
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            try
            {
                await base.LoadAsync(loadParam, caller);

                string? errorLog = null;
                // IsBusy is reset in the finally block, so it clears on success, on early returns
                // and on exceptions.
                IsBusy = true;

                //캔슬 토큰 생성
                CancellationTokenSource cts = new CancellationTokenSource();

                //[프로그래스바 메세지]
                //Res.common_OnQuery : 조회중입니다.
                await MainVM.RunActionInProgressAsync(async (progress) =>
                {
                    // Logs the thread id and background flag to show which thread the progress
                    // action runs on.
                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})");
                    progress?.Report(Res.common_Begin);
                    if (loadParam != null)
                    {
                        // Only an enumerable of SuyonggaTotalInfoDtoViewModel is accepted. Any
                        // other type fails the cast and falls through to the error path below.
                        var list = loadParam as IEnumerable<SuyonggaTotalInfoDtoViewModel>;
                        if (list != null)
                        {
                            // An empty list shows an alert and returns without building labels or
                            // reporting the end step.
                            if (list.IsNullOrEmpty())
                            {
                                DialogManager.Alert(Overlay, Res.common_EmptyValue);
                                return;
                            }
                            progress?.Report("등록대상 재확인 초기화");
                            // Groups records by meter type, caliber and business sector code, then
                            // turns each group into a label with its record count. For example,
                            // five records split 3 and 2 across two keys give two labels with
                            // Count 3 and 2. The meter type and sector code are passed to the
                            // label as strings.
                            TargetDataVM.GroupByTypeSuyonggaList = new ObservableCollection<MeterUnitRegistTargetTypeLabelViewModel>(list.GroupBy(temp => new { temp.MeterUnitInfo.MeterType, temp.MeterUnitInfo.Caliber, temp.MeterUnitInfo.BusinessSectorCode })
                                                                            .Select(group => new
                                                                            {
                                                                                MeterType = group.Key.MeterType,
                                                                                Metcd = group.Key.Caliber,
                                                                                Jujungcd = group.Key.BusinessSectorCode,
                                                                                Count = group.Count()
                                                                            })
                                                                            .ToList()
                                                                            .Select(c=> new MeterUnitRegistTargetTypeLabelViewModel(c.MeterType.ToString(), c.Metcd, c.Jujungcd.ToString(), c.Count, "전"))
                                                                            .ToList());  
                            // The raw list is kept so Ok can map the checked labels back to their
                            // records.
                            TargetDataVM.ImportTargetSuyonggaList = list;
                            if(!string.IsNullOrWhiteSpace(errorLog))
                            {
                                base.LogStr = errorLog ?? string.Empty;
                            }
                            // Shows any message held in LogStr once loading succeeds.
                            if (!string.IsNullOrWhiteSpace(LogStr))
                            {
                                DialogManager.Alert(Overlay, base.LogStr);
                            }
                            progress?.Report(Res.common_End);
                            return;
                        }                        
                    }
                    // Reached when loadParam is null or is not the expected list type. The message
                    // is logged and then shown through BeginInvoke.
                    base.LogStr = $"loadParam is Null or Type Mismatch! loadParam={loadParam}";

                    LogUtil.AddLog(base.LogStr);

                    this.BeginInvoke(() => DialogManager.Alert(Overlay, base.LogStr));

                    progress?.Report(Res.common_End);

                }, Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");

                IsBusy = false;
            }
            finally
            {
                // Clears the message state after every load so a later load does not show a stale
                // alert.
                LogStr = "";
                IsBusy = false;
                base.LogStr = null;
            }
        }
        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Ignores the loadParam argument and reloads with the parameter already stored in
            // base.LoadParam.
            await base.ReLoadAsync(base.LoadParam, caller);
        }
        #endregion
        #region Messaging
        
        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // Assigned after the base setup, so this dialog uses the shared MessagingManager
            // instance.
            base.MessagingService = FensaTia.MessagingManager.Instance;
        }
        #endregion

        #region Destroyed
        public override void Destroyed()
        {
            base.Destroyed();
        }
        #endregion
        #region Constructor

        public MeterUnitRegisterTargetConfirmViewModel(ViewModelBase parentViewModel = null,CommonCodeInfoDtoViewModel? typedto = null, CommonCodeInfoDtoViewModel? reasondto = null) : base(parentViewModel)
        {
            WhoAmI = "계량기 작업 등록대상 재확인  VM";
            MainVM = ViewModelMain.Instance;
          
            // UserInfo is copied from the app configuration at construction and is not refreshed
            // later.
            UserInfo = MainVM.AppConfig.UserInfo;
            WorkerType = typedto;
            WorkerReason = reasondto;
            // The type panel is hidden only when the reason's inner code equals the ExtensionField
            // display value of CommonCodeInnerType.MeterClose.
            if(WorkerReason?.MstInnerMngCode == CommonCodeInnerType.MeterClose.GetDisplayAttributeInfo(DisplayAttrType.NAME))
            {
                IsUseTypePanel = false;
            }
            else
            {
                IsUseTypePanel = true;
            }
            // TargetDataVM is always null at this point in construction, so a new target marked
            // IsRegister is created every time.
            if(TargetDataVM == null)
            {
                TargetDataVM = new MeterUnitRegisterTargetDtoViewModel(this)
                {
                   IsRegister = true
                };
            }
            // Dummy entries are excluded, so only real meter types are offered and can be chosen
            // as the default.
            MeterUnitTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>(MainVM.QueryFilterByMeterUnitVM.MeterUnitTypeList.Where(c=>!c.IsDummy));
            if (!MeterUnitTypeList.IsNullOrEmpty())
            {
                // For the two 인천 site codes, the default is picked in priority order: the entry
                // whose MstCode is "RMS06010:디지털", then the entry with inner code "AMR", then the
                // first entry.
                if (MainVM.CustomerSite == ServerCode.인천 || MainVM.CustomerSite == ServerCode.인천_외부)
                {
                    //디지털 검색
                    var digital = MeterUnitTypeList.Where(c => c.MstCode == "RMS06010:디지털").FirstOrDefault();
                    if (digital != null)
                    {
                        //콤보박스 인덱스에 대입
                        SelectedMeterUnitType = digital;
                        // Returning here ends the constructor, which is safe only because default
                        // selection is its last step.
                        return;
                    }
                    //AMR 검색
                    var amr = MeterUnitTypeList.Where(c => c.MstInnerMngCode == "AMR").FirstOrDefault();
                    if (amr != null)
                    {
                        //콤보박스 인덱스에 대입
                        SelectedMeterUnitType = amr;
                        return;
                    }
                    SelectedMeterUnitType = MeterUnitTypeList.First();
                }
                else
                {
                    //AMR 검색
                    var amr = MeterUnitTypeList.Where(c => c.MstInnerMngCode == "AMR").FirstOrDefault();
                    if (amr != null)
                    {
                        //콤보박스 인덱스에 대입
                        SelectedMeterUnitType = amr;
                        return;
                    }
                    SelectedMeterUnitType = MeterUnitTypeList.First();
                }
            }            
        }         
        #endregion
    }
}
