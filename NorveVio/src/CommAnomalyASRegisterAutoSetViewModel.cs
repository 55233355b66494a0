/*
 * Runs a dialog that edits the automatic AS-registration settings for three kinds of communication
 * anomaly: receive failure, meter-reading failure, and meter-reading-time failure. LoadAsync first
 * calls QueryAsync to fetch the settings object, whose property setter copies its three sub-items
 * into their own properties. LoadAsync then maps each sub-item's stored AS type onto an entry of
 * the matching common-code list and fills each text input. Ok validates each enabled item, copies
 * the chosen AS type and request text into its sub-item, and asks for confirmation. It then sends
 * the whole object as an update, broadcasts a reload message and closes the dialog. The three
 * AS-type selection setters all write the single shared IsAsReqTypeRemoteUnit flag, so the
 * selection set last decides it.
 */
global using System;
global using System.Linq;
global using System.Collections.Generic;
global using System.Data;
global using System.IO;
global using System.Text;
global using System.Runtime.InteropServices;
global using System.Runtime.CompilerServices;
global using System.Reflection;
global using System.Threading;
global using System.Threading.Tasks;
global using System.Windows;
global using System.Windows.Input;
global using CommunityToolkit.Mvvm.Input;
global using LanvoRix;
global using FensaTia;
global using DorleZo;
global using EldaVio;

using Res = FensaTia.Localization.Res;
namespace NorveVio
{
    /// <summary>
    /// Dialog view model that holds one settings object plus three per-anomaly sub-items, each with
    /// its own AS-type list, selected AS type, guide message and request-text input.
    /// </summary>
    public class CommAnomalyASRegisterAutoSetViewModel : DialogViewModel
    {
        /// <summary>
        /// Backing field for ConfigUserInfo. QueryAsync fills it from the fetched item's modify or
        /// save user, and LoadAsync falls back to the logged-in user when it is still null.
        /// </summary>
        public UserItemInfo _configUserInfo;
        /// <summary>
        /// Backing field for ConfigDateTime. QueryAsync takes it from the item's ModifyTime, and
        /// LoadAsync replaces any value at or before the Unix epoch with the current time.
        /// </summary>
        public DateTime _configDateTime;
        /// <summary>
        /// Backing field for the fetched settings object. Its property setter propagates the
        /// non-null sub-items into the three fields below, and Ok writes them back here before
        /// saving.
        /// </summary>
        public CommAnomalyASRegisterAutoSetItemDtoViewModel _commAnomalyASRegisterAutoSetItem;
        /// <summary>
        /// Receive-failure sub-item. The constructor creates a titled default, and a loaded
        /// settings object replaces it only when it carries a non-null sub-item of this kind.
        /// </summary>
        private CommAnomalyASRegisterAutoSetItemViewModel _commAnomalyASRegisterAutoSetItemOnReceiveFail;
        /// <summary>
        /// Meter-failure sub-item, created and replaced the same way as the receive-failure one.
        /// </summary>
        private CommAnomalyASRegisterAutoSetItemViewModel _commAnomalyASRegisterAutoSetItemOnMeterFail;
        /// <summary>
        /// Meter-reading-time-failure sub-item, created and replaced the same way as the other two.
        /// </summary>
        private CommAnomalyASRegisterAutoSetItemViewModel _commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail;
        private int _targetSuyonggaInfoListCount;
        /// <summary>
        /// Request-text inputs, one per anomaly kind. The constructor gives all three a 5 to 400
        /// character range, which Ok enforces when the matching item is enabled.
        /// </summary>
        private TextContentsInputViewModel _contentsInputSectionByReceiveFailVM;
        private TextContentsInputViewModel _contentsInputSectionByMeterFailVM;
        private TextContentsInputViewModel _contentsInputSectionByMeterTimeFailVM;
        /// @brief 원격검침단말기(원격검침유닛)-AS요청타입 공통코드 리스트
        private IEnumerable<CommonCodeInfoDtoViewModel> _asTypeByCommonCodeOnReceiveFailList;
        /// @brief 계량기-AS요청타입 공통코드 리스트
        private IEnumerable<CommonCodeInfoDtoViewModel> _asTypeByCommonCodeOnMeterFailList;
        /// @brief 원격검침단말기(원격검침유닛)-AS요청타입 공통코드 리스트
        private IEnumerable<CommonCodeInfoDtoViewModel> _asTypeByCommonCodeOnMeterByMeterTimeFailList;
        /// @brief 원격검침단말기(원격검침유닛)-AS요청타입 공통코드 리스트-선택항목
        private CommonCodeInfoDtoViewModel _asTypeByCommonCodeOnReceiveFailSelected;
        /// @brief 계량기-AS요청타입 공통코드 리스트-선택항목
        private CommonCodeInfoDtoViewModel _asTypeByCommonCodeOnMeterFailSelected;
        /// @brief 원격검침단말기(원격검침유닛)-AS요청타입 공통코드 리스트-선택항목
        private CommonCodeInfoDtoViewModel _asTypeByCommonCodeOnMeterByMeterTimeFailSelected;
        /// @brief AS업체 구분
        /// @details 원격유닛AS 요청 여부 -> true: 원격검침단말기, false: 계량기, null: 단말기AS업체 또는 계량기AS업체 미구분
        private bool? _isAsReqTypeRemoteUnit;
        /// @brief [통신이상(수신실패)]AS타입선택 공통코드 선택항목 - 안내메시지
        private string _asTypeByCommonCodeOnReceiveFailSelectedGuideMessage;
        /// @brief [통신이상(검침실패)]AS타입선택 공통코드 선택항목 - 안내메시지
        private string _asTypeByCommonCodeOnMeterFailSelectedGuideMessage;
        /// @brief [통신이상(검침실패-검침시간이상)]AS타입선택 공통코드 선택항목 - 안내메시지
        private string _asTypeByCommonCodeOnMeterByMeterTimeFailSelectedGuideMessage;

        #region Command Binding 속성 - Property

        /// <summary>
        /// Created on first access of ShowSuyonggaListCommand and reused afterwards.
        /// </summary>
        private RelayCommand<object> _showSuyonggaListCommand;
        /// <summary>
        /// Initial notice text. Ok appends the same two notice lines to its save confirmation.
        /// </summary>
        private string _description = "- 자동설정 시, 누적된 통신이상이 일시에 대량으로 AS접수될 수 있습니다\r\n- AS접수 자동설정 조건 변경 저장 시, 익일 새벽부터 적용 됩니다";

        #endregion Command Binding 속성 - Property

        #region 기본 속성 - Property
        /// <summary>
        /// Set once in the constructor to the application-wide main view model. It supplies the
        /// common-code lists, the get and set queries for these settings, and the current and
        /// last-accessed menus.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        /// @brief 로그인 사용자
        public UserItemInfo UserInfo { get; set; }
        /// <summary>
        /// Raises a change notification through SetProperty, so a bound view updates when the
        /// notice text is replaced.
        /// </summary>
        public string Description { get => _description; set => SetProperty(ref _description, value); }
        /// @brief 설정 사용자
        public UserItemInfo ConfigUserInfo
        {
            get { return _configUserInfo; }
            set { SetProperty(ref _configUserInfo, value); }
        }
        /// @brief 설정 시간
        public DateTime ConfigDateTime
        {
            get { return _configDateTime; }
            set { SetProperty(ref _configDateTime, value); }
        }

        #endregion 기본 속성 - Property

        /// <summary>
        /// Settings object as fetched and as saved. Setting it copies each non-null sub-item into
        /// the per-anomaly properties.
        /// </summary>
        public CommAnomalyASRegisterAutoSetItemDtoViewModel CommAnomalyASRegisterAutoSetItem
        {
            get => _commAnomalyASRegisterAutoSetItem;
            set
            {
                // Copying happens only when SetProperty reports an actual change. Assigning the
                // same instance again leaves the per-anomaly properties untouched.
                if (SetProperty(ref _commAnomalyASRegisterAutoSetItem, value))
                {
                    // A null value, as assigned in Dispose, only clears the field and copies
                    // nothing.
                    if (_commAnomalyASRegisterAutoSetItem != null)
                    {
                        // A null sub-item keeps the current one in place. For example, if the
                        // server returns no receive-failure item, the constructor's default item
                        // stays, and Ok later writes that default back into this object.
                        if (_commAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnReceiveFail != null)
                        {
                            CommAnomalyASRegisterAutoSetItemOnReceiveFail = _commAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnReceiveFail;
                        }

                        if (_commAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnMeterFail != null)
                        {
                            CommAnomalyASRegisterAutoSetItemOnMeterFail = _commAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnMeterFail;
                        }

                        if (_commAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail != null)
                        {
                            CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail = _commAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail;
                        }
                    }
                }
            }
        }
        /// @brief 통신이상 수신실패 설정
        public CommAnomalyASRegisterAutoSetItemViewModel CommAnomalyASRegisterAutoSetItemOnReceiveFail
        {
            get => _commAnomalyASRegisterAutoSetItemOnReceiveFail;
            set => SetProperty(ref _commAnomalyASRegisterAutoSetItemOnReceiveFail, value);
        }
        /// @brief 통신이상 검침실패 설정
        public CommAnomalyASRegisterAutoSetItemViewModel CommAnomalyASRegisterAutoSetItemOnMeterFail
        {
            get => _commAnomalyASRegisterAutoSetItemOnMeterFail;
            set => SetProperty(ref _commAnomalyASRegisterAutoSetItemOnMeterFail, value);
        }
        /// @brief 통신이상 검침실패-검침시간이상 설정
        public CommAnomalyASRegisterAutoSetItemViewModel CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail
        {
            get => _commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail;
            set => SetProperty(ref _commAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail, value);
        }
        /// <summary>
        /// Count exposed for binding. Only its own setter writes it.
        /// </summary>
        public int TargetSuyonggaInfoListCount
        {
            get => _targetSuyonggaInfoListCount;
            set => SetProperty(ref _targetSuyonggaInfoListCount, value);
        }
        /// @brief 수신실패 - 요청내용
        public TextContentsInputViewModel ContentsInputSectionByReceiveFailVM
        {
            get => _contentsInputSectionByReceiveFailVM;
            set => SetProperty(ref _contentsInputSectionByReceiveFailVM, value);
        }
        /// @brief 검침실패 - 요청내용
        public TextContentsInputViewModel ContentsInputSectionByMeterFailVM
        {
            get => _contentsInputSectionByMeterFailVM;
            set => SetProperty(ref _contentsInputSectionByMeterFailVM, value);
        }
        /// @brief 검침실패-검침시간이상 - 요청내용
        public TextContentsInputViewModel ContentsInputSectionByMeterTimeFailVM
        {
            get => _contentsInputSectionByMeterTimeFailVM;
            set => SetProperty(ref _contentsInputSectionByMeterTimeFailVM, value);
        }
        /// @brief 원격검침단말기(원격검침유닛)-AS요청타입 공통코드 리스트
        public IEnumerable<CommonCodeInfoDtoViewModel> AsTypeByCommonCodeOnReceiveFailList
        {
            // Assigned in the constructor from the main view model's remote-unit AS-type list, and
            // only when that list is non-empty. Otherwise it stays null and Ok refuses to save.
            get => _asTypeByCommonCodeOnReceiveFailList;
            set => SetProperty(ref _asTypeByCommonCodeOnReceiveFailList, value);
        }
        /// @brief 계량기-AS요청타입 공통코드 리스트
        public IEnumerable<CommonCodeInfoDtoViewModel> AsTypeByCommonCodeOnMeterFailList
        {
            get => _asTypeByCommonCodeOnMeterFailList;
            set => SetProperty(ref _asTypeByCommonCodeOnMeterFailList, value);
        }
        /// @brief 원격검침단말기(원격검침유닛)-AS요청타입 공통코드 리스트
        public IEnumerable<CommonCodeInfoDtoViewModel> AsTypeByCommonCodeOnMeterByMeterTimeFailList
        {
            // Filled from the same remote-unit AS-type list as the receive-failure list, not from
            // the meter-unit list.
            get => _asTypeByCommonCodeOnMeterByMeterTimeFailList;
            set => SetProperty(ref _asTypeByCommonCodeOnMeterByMeterTimeFailList, value);
        }
        /// @brief 원격검침단말기(원격검침유닛)-AS요청타입 공통코드 리스트-선택항목
        public CommonCodeInfoDtoViewModel AsTypeByCommonCodeOnReceiveFailSelected
        {
            get => _asTypeByCommonCodeOnReceiveFailSelected;
            // Setter that always recomputes the guide message and the shared flag, even when
            // SetProperty finds the value unchanged.
            set
            {
                SetProperty(ref _asTypeByCommonCodeOnReceiveFailSelected, value);

                // Null or the dummy placeholder clears both the guide message and the shared flag.
                // A real entry is classified by its own nullable IsAsReqTypeRemoteUnit: true
                // routes to the terminal AS vendor, false to the meter AS vendor, and null leaves
                // the vendor for an administrator to assign at approval.
                if (_asTypeByCommonCodeOnReceiveFailSelected == null || _asTypeByCommonCodeOnReceiveFailSelected.IsDummy)
                {
                    AsTypeByCommonCodeOnReceiveFailSelectedGuideMessage = null;
                    IsAsReqTypeRemoteUnit = null;
                }
                else if (_asTypeByCommonCodeOnReceiveFailSelected.IsAsReqTypeRemoteUnit == true)
                {
                    AsTypeByCommonCodeOnReceiveFailSelectedGuideMessage = "단말기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = true;
                }
                else if (_asTypeByCommonCodeOnReceiveFailSelected.IsAsReqTypeRemoteUnit == false)
                {
                    AsTypeByCommonCodeOnReceiveFailSelectedGuideMessage = "계량기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = false;
                }
                else
                {
                    AsTypeByCommonCodeOnReceiveFailSelectedGuideMessage = "AS업체 구분 미지정으로, AS접수 승인 시에 관리자가 지정합니다";
                    IsAsReqTypeRemoteUnit = null;
                }
            }
        }
        /// @brief 계량기-AS요청타입 공통코드 리스트-선택항목
        public CommonCodeInfoDtoViewModel AsTypeByCommonCodeOnMeterFailSelected
        {
            get => _asTypeByCommonCodeOnMeterFailSelected;
            // Uses the same four-way mapping as the receive-failure setter. Because it also writes
            // IsAsReqTypeRemoteUnit, selecting here overrides whatever the receive-failure
            // selection set.
            set
            {
                SetProperty(ref _asTypeByCommonCodeOnMeterFailSelected, value);

                if (_asTypeByCommonCodeOnMeterFailSelected == null || _asTypeByCommonCodeOnMeterFailSelected.IsDummy)
                {
                    AsTypeByCommonCodeOnMeterFailSelectedGuideMessage = null;
                    IsAsReqTypeRemoteUnit = null;
                }
                else if (_asTypeByCommonCodeOnMeterFailSelected.IsAsReqTypeRemoteUnit == true)
                {
                    AsTypeByCommonCodeOnMeterFailSelectedGuideMessage = "단말기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = true;
                }
                else if (_asTypeByCommonCodeOnMeterFailSelected.IsAsReqTypeRemoteUnit == false)
                {
                    AsTypeByCommonCodeOnMeterFailSelectedGuideMessage = "계량기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = false;
                }
                else
                {
                    AsTypeByCommonCodeOnMeterFailSelectedGuideMessage = "AS업체 구분 미지정으로, AS접수 승인 시에 관리자가 지정합니다";
                    IsAsReqTypeRemoteUnit = null;
                }
            }
        }
        /// @brief 원격검침단말기(원격검침유닛)-AS요청타입 공통코드 리스트-선택항목
        public CommonCodeInfoDtoViewModel AsTypeByCommonCodeOnMeterByMeterTimeFailSelected
        {
            get => _asTypeByCommonCodeOnMeterByMeterTimeFailSelected;
            // Same mapping again. In LoadAsync this setter runs after the other two, so when the
            // meter-time sub-item has a stored AS type, its classification is the one left in
            // IsAsReqTypeRemoteUnit.
            set
            {
                SetProperty(ref _asTypeByCommonCodeOnMeterByMeterTimeFailSelected, value);

                if (_asTypeByCommonCodeOnMeterByMeterTimeFailSelected == null || _asTypeByCommonCodeOnMeterByMeterTimeFailSelected.IsDummy)
                {
                    AsTypeByCommonCodeOnMeterByMeterTimeFailSelectedGuideMessage = null;
                    IsAsReqTypeRemoteUnit = null;
                }
                else if (_asTypeByCommonCodeOnMeterByMeterTimeFailSelected.IsAsReqTypeRemoteUnit == true)
                {
                    AsTypeByCommonCodeOnMeterByMeterTimeFailSelectedGuideMessage = "단말기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = true;
                }
                else if (_asTypeByCommonCodeOnMeterByMeterTimeFailSelected.IsAsReqTypeRemoteUnit == false)
                {
                    AsTypeByCommonCodeOnMeterByMeterTimeFailSelectedGuideMessage = "계량기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = false;
                }
                else
                {
                    AsTypeByCommonCodeOnMeterByMeterTimeFailSelectedGuideMessage = "AS업체 구분 미지정으로, AS접수 승인 시에 관리자가 지정합니다";
                    IsAsReqTypeRemoteUnit = null;
                }
            }
        }
        /// @brief AS업체 구분
        /// @details 원격유닛AS 요청 여부 -> true: 원격검침단말기, false: 계량기, null: 단말기AS업체 또는 계량기AS업체 미구분
        public bool? IsAsReqTypeRemoteUnit
        {
            // Shared vendor flag: true means the terminal vendor, false the meter vendor, and null
            // means unset or undecided. It holds the result of whichever of the three selection
            // setters ran last.
            get => _isAsReqTypeRemoteUnit;
            set => SetProperty(ref _isAsReqTypeRemoteUnit, value);
        }
        /// @brief [통신이상(수신실패)]AS타입선택 공통코드 선택항목 - 안내메시지
        public string AsTypeByCommonCodeOnReceiveFailSelectedGuideMessage
        {
            get => _asTypeByCommonCodeOnReceiveFailSelectedGuideMessage;
            set => SetProperty(ref _asTypeByCommonCodeOnReceiveFailSelectedGuideMessage, value);
        }
        /// @brief [통신이상(검침실패)]AS타입선택 공통코드 선택항목 - 안내메시지
        public string AsTypeByCommonCodeOnMeterFailSelectedGuideMessage
        {
            get => _asTypeByCommonCodeOnMeterFailSelectedGuideMessage;
            set => SetProperty(ref _asTypeByCommonCodeOnMeterFailSelectedGuideMessage, value);
        }
        /// @brief [통신이상(검침실패-검침시간이상)]AS타입선택 공통코드 선택항목 - 안내메시지
        public string AsTypeByCommonCodeOnMeterByMeterTimeFailSelectedGuideMessage
        {
            get => _asTypeByCommonCodeOnMeterByMeterTimeFailSelectedGuideMessage;
            set => SetProperty(ref _asTypeByCommonCodeOnMeterByMeterTimeFailSelectedGuideMessage, value);
        }

        #region Command Binding 속성 - Property

        /// <summary>
        /// Created lazily with the ??= operator, so every binding reads the same command instance.
        /// Its can-execute check always returns true.
        /// </summary>
        public ICommand ShowSuyonggaListCommand => _showSuyonggaListCommand ??= new RelayCommand<object>(OnShowSuyonggaList, CanShowSuyonggaList);

        #endregion Command Binding 속성 - Property

        #region 구성자 - Constructor
        /// <summary>
        /// Builds the dialog's fixed parts: AS-type lists, default sub-items and text inputs. The
        /// settings themselves arrive later through LoadAsync.
        /// </summary>
        public CommAnomalyASRegisterAutoSetViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "통신이상 AS접수 자동설정 VM";

            // UserInfo is captured from the application config here, once. Ok uses it as the
            // modifying user when saving.
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            TitleText = "통신이상 AS접수 자동설정";

            CommonCodeInfoDtoViewModel dummyCommonCodeInfoDto = new(null) { MstType = MstType.직접입력, MstIndex = default, MstName = "-----", MstDisplayName = "-----", IsDummy = true, };

            // Each list is assigned only when its source is non-empty. Setting Selected to null
            // right after runs that setter's null branch, which clears the guide message and the
            // shared flag.
            if (!MainVM.CommonCodeByAsTypeOnRemoteUnitList.IsNullOrEmpty())
            {
                AsTypeByCommonCodeOnReceiveFailList = MainVM.CommonCodeByAsTypeOnRemoteUnitList;
                AsTypeByCommonCodeOnReceiveFailSelected = null;
            }
            if (!MainVM.CommonCodeByAsTypeOnMeterUnitList.IsNullOrEmpty())
            {
                AsTypeByCommonCodeOnMeterFailList = MainVM.CommonCodeByAsTypeOnMeterUnitList;
                AsTypeByCommonCodeOnMeterFailSelected = null;
            }
            // The meter-time list is guarded and filled from the remote-unit source, the same one
            // used for receive failure.
            if (!MainVM.CommonCodeByAsTypeOnRemoteUnitList.IsNullOrEmpty())
            {
                AsTypeByCommonCodeOnMeterByMeterTimeFailList = MainVM.CommonCodeByAsTypeOnRemoteUnitList;
                AsTypeByCommonCodeOnMeterByMeterTimeFailSelected = null;
            }

            // Default sub-items carrying titles and descriptions. They remain in use when the
            // fetched settings object lacks the matching sub-item.
            CommAnomalyASRegisterAutoSetItemOnReceiveFail = new CommAnomalyASRegisterAutoSetItemViewModel(this) { Title = "수신실패", Description = "단말기 데이터 수신 이력 없음" };
            CommAnomalyASRegisterAutoSetItemOnMeterFail = new CommAnomalyASRegisterAutoSetItemViewModel(this) { Title = "검침실패", Description = "단말기 데이터 수신했으나, 유효 검침값이 없음" };
            CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail = new CommAnomalyASRegisterAutoSetItemViewModel(this) { Title = "검침실패-검침시간이상", Description = "단말기 데이터 수신 이력은 있으나, 검침시간 범위 초과" };

            DateTime todayEndOfDaysTime = DateTime.Now.EndOfDay();

            // Request-text box with a fixed 80-unit height and a 5 to 400 character limit. Ok
            // reads these same limits back when validating.
            ContentsInputSectionByReceiveFailVM = new TextContentsInputViewModel(this)
            {
                ContentsMinHeight = 80,
                ContentsLabel = "요청 내용",
                ContentsMaxLength = 400,
                ContentsMinLength = 5,
                ContentsMaxHeight = 80,
                IsSubContentsExists = false,
            };
            ContentsInputSectionByMeterFailVM = new TextContentsInputViewModel(this)
            {
                ContentsMinHeight = 80,
                ContentsLabel = "요청 내용",
                ContentsMaxLength = 400,
                ContentsMinLength = 5,
                ContentsMaxHeight = 80,
                IsSubContentsExists = false,
            };
            ContentsInputSectionByMeterTimeFailVM = new TextContentsInputViewModel(this)
            {
                ContentsMinHeight = 80,
                ContentsLabel = "요청 내용",
                ContentsMaxLength = 400,
                ContentsMinLength = 5,
                ContentsMaxHeight = 80,
                IsSubContentsExists = false,
            };
        }

        #endregion 구성자 - Constructor

        #region 메소드 - Method

        /// @brief 매뉴얼보기 명령실행조건확인
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }
        /// @brief 매뉴얼보기 명령실행
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, opens the manual web menu with this dialog's ManualLinkUrl
            // as the load parameter.
            Overlay.RequestMenu(MenuType.MANUAL_WEB, loadParam: this.ManualLinkUrl);
        }

        /// @brief 수용가 목록 보기 명령실행 조건 확인
        public bool CanShowSuyonggaList(object obj)
        {
            // Always returns true, so the guard inside OnShowSuyonggaList never blocks.
            return true;
        }
        /// @brief 수용가 목록 보기 명령실행
        public async void OnShowSuyonggaList(object obj)
        {
            try
            {
                // Logs the thread id and background flag, which shows which thread the async void
                // handler started on.
                LogUtil.AddLog($"수용가 목록 보기:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                if (CanShowSuyonggaList(obj))
                {
                    // Clears the log text and marks the view busy. IsBusy is reset both at the end
                    // of this block and in the catch.
                    LogStr = null;
                    IsBusy = true;

                    // Only a parameter that is an IEnumerable of SuyonggaTotalInfoDtoViewModel
                    // opens the list. Null or any other type falls through to the alert below.
                    if (obj is IEnumerable<SuyonggaTotalInfoDtoViewModel> list)
                    {
                        // Result view with every action switch off and the OK button hidden, so it
                        // serves only to view the Suyongga list, with an exit button.
                        SuyonggaSearchResultViewModel vm = new SuyonggaSearchResultViewModel(MainVM.CustomerInfoVM, false, this, false)
                        {
                            Title = Res.common_SuyonggaList,
                            OkContents = Res.common_Select,
                            CancelContents = Res.common_Exit,
                            OkButtonWidth = 140,
                            CancelButtonWidth = 140,
                            IsShowMemoEnabled = false,
                            IsRegisterMemoEnabled = false,
                            IsRegisterASEnabled = false,
                            IsInstallDoneManagementEnabled = false,
                            IsInstallChangeManagementEnabled = false,
                            IsRemoteUnitDumpAsNotAvailableEnabled = false,
                            IsRemoteUnitDumpAsLostEnabled = false,
                            IsRemoteUnitInstallCancelRetrieveEnabled = false,
                            IsOkButtonVisible = false,
                        };

                        // Loads the list into the result view before the menu is requested, so the
                        // view opens already filled.
                        vm.SuyonggaTotalInfoListVM.LoadData(list);
                        Overlay.RequestMenu(MenuType.수용가검색결과, vm);
                    }
                    else
                    {
                        // Missing or wrong-typed parameter: logs an error and shows the
                        // no-Suyongga-selected message.
                        LogStr = Res.common_NoSelectedSuyongga;
                        LogUtil.AddLog(LogStr, LogType.ERROR);
                        DialogManager.Alert(Overlay, LogStr);
                    }

                    IsBusy = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, with type, message and stack trace. The user sees no
                // dialog.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }

        /// @brief 설정 저장 명령실행
        public override async void Ok(object obj)
        {
            // Declared outside the progress lambda so that the lambda can set it and the code
            // after the await can read it.
            string errorLog;

            try
            {
                LogUtil.AddLog($" {OkContents}");

                string? saveData = null;

                #region 완전성 검증
                // Each failed check alerts and returns. The dialog stays open, and the finally
                // block still clears LogStr and IsBusy.
                if (CommAnomalyASRegisterAutoSetItem == null)
                {
                    DialogManager.Alert(Overlay, "설정항목 항목 객체가 없습니다");
                    return;
                }

                if (CommAnomalyASRegisterAutoSetItemOnReceiveFail == null)
                {
                    DialogManager.Alert(Overlay, "수신실패 항목 객체가 없습니다");
                    return;
                }

                if (CommAnomalyASRegisterAutoSetItemOnMeterFail == null)
                {
                    DialogManager.Alert(Overlay, "검침실패 항목 객체가 없습니다");
                    return;
                }

                if (CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail == null)
                {
                    DialogManager.Alert(Overlay, "검침실패-검침시간이상 항목 객체가 없습니다");
                    return;
                }

                // Without these lists no AS type can be chosen, so saving stops here.
                if (AsTypeByCommonCodeOnReceiveFailList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, "요청타입 구분 항목이 없습니다! -> 진입불가");
                    return;
                }

                if (AsTypeByCommonCodeOnMeterFailList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, "요청타입 구분 항목이 없습니다! -> 진입불가");
                    return;
                }


                // Only enabled items are validated and updated. A disabled item keeps whatever AS
                // type and text it already had.
                if ((CommAnomalyASRegisterAutoSetItemOnReceiveFail != null) && CommAnomalyASRegisterAutoSetItemOnReceiveFail.IsOn)
                {
                    // The day count must lie between the item's min and max. For example, with a
                    // max of 30, a value of 31 fails here and the alert shows 30.
                    if (CommAnomalyASRegisterAutoSetItemOnReceiveFail.ContinuousSensingDaysMaxCount < CommAnomalyASRegisterAutoSetItemOnReceiveFail.ContinuousSensingDays)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {CommAnomalyASRegisterAutoSetItemOnReceiveFail.ContinuousSensingDaysMaxCount}");
                        return;
                    }

                    if (CommAnomalyASRegisterAutoSetItemOnReceiveFail.ContinuousSensingDaysMinCount > CommAnomalyASRegisterAutoSetItemOnReceiveFail.ContinuousSensingDays)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {CommAnomalyASRegisterAutoSetItemOnReceiveFail.ContinuousSensingDaysMinCount}");
                        return;
                    }

                    // The dummy placeholder counts as no selection, just like null.
                    if (AsTypeByCommonCodeOnReceiveFailSelected == null || AsTypeByCommonCodeOnReceiveFailSelected.IsDummy)
                    {
                        DialogManager.Alert(Overlay, $"'통신이상(수신실패) - (AS)요청타입'을 선택하세요");
                        return;
                    }
                    else
                    {
                        // The selected AS type is copied onto the sub-item only after it passes
                        // the check. A later failure still leaves this copy in place.
                        CommAnomalyASRegisterAutoSetItemOnReceiveFail.AsTypeByCommonCodeSelected = AsTypeByCommonCodeOnReceiveFailSelected;
                    }

                    // Whitespace-only text is treated as empty.
                    if (string.IsNullOrWhiteSpace(ContentsInputSectionByReceiveFailVM.Contents))
                    {
                        DialogManager.Alert(Overlay, $"'통신이상(수신실패) - 요청내용'을 입력하세요");
                        return;
                    }

                    // Length is checked against the input box's own limits. For example, "abcd"
                    // has 4 characters, fewer than 5, and fails the next check, while 401
                    // characters fails this one.
                    if (ContentsInputSectionByReceiveFailVM.ContentsMaxLength < ContentsInputSectionByReceiveFailVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionByReceiveFailVM.ContentsMaxLength}");
                        return;
                    }
                    if (ContentsInputSectionByReceiveFailVM.ContentsMinLength > ContentsInputSectionByReceiveFailVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionByReceiveFailVM.ContentsMinLength}");
                        return;
                    }

                    // The text reaches the sub-item only after all checks on it pass.
                    CommAnomalyASRegisterAutoSetItemOnReceiveFail.InputText = ContentsInputSectionByReceiveFailVM.Contents;
                }

                // Meter-failure item, validated with the same rules as the receive-failure item.
                if ((CommAnomalyASRegisterAutoSetItemOnMeterFail != null) && CommAnomalyASRegisterAutoSetItemOnMeterFail.IsOn)
                {
                    if (CommAnomalyASRegisterAutoSetItemOnMeterFail.ContinuousSensingDaysMaxCount < CommAnomalyASRegisterAutoSetItemOnMeterFail.ContinuousSensingDays)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {CommAnomalyASRegisterAutoSetItemOnMeterFail.ContinuousSensingDaysMaxCount}");
                        return;
                    }

                    if (CommAnomalyASRegisterAutoSetItemOnMeterFail.ContinuousSensingDaysMinCount > CommAnomalyASRegisterAutoSetItemOnMeterFail.ContinuousSensingDays)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {CommAnomalyASRegisterAutoSetItemOnMeterFail.ContinuousSensingDaysMinCount}");
                        return;
                    }

                    if (AsTypeByCommonCodeOnMeterFailSelected == null || AsTypeByCommonCodeOnMeterFailSelected.IsDummy)
                    {
                        DialogManager.Alert(Overlay, $"'통신이상(검침실패) - (AS)요청타입'을 선택하세요");
                        return;
                    }
                    else
                    {
                        CommAnomalyASRegisterAutoSetItemOnMeterFail.AsTypeByCommonCodeSelected = AsTypeByCommonCodeOnMeterFailSelected;
                    }

                    if (string.IsNullOrWhiteSpace(ContentsInputSectionByMeterFailVM.Contents))
                    {
                        DialogManager.Alert(Overlay, $"'통신이상(검침실패) - 요청내용'을 입력하세요");
                        return;
                    }

                    if (ContentsInputSectionByMeterFailVM.ContentsMaxLength < ContentsInputSectionByMeterFailVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionByMeterFailVM.ContentsMaxLength}");
                        return;
                    }
                    if (ContentsInputSectionByMeterFailVM.ContentsMinLength > ContentsInputSectionByMeterFailVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionByMeterFailVM.ContentsMinLength}");
                        return;
                    }

                    CommAnomalyASRegisterAutoSetItemOnMeterFail.InputText = ContentsInputSectionByMeterFailVM.Contents;
                }

                // Meter-time-failure item, validated with the same rules again.
                if ((CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail != null) && CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.IsOn)
                {
                    if (CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.ContinuousSensingDaysMaxCount < CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.ContinuousSensingDays)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.ContinuousSensingDaysMaxCount}");
                        return;
                    }

                    if (CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.ContinuousSensingDaysMinCount > CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.ContinuousSensingDays)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.ContinuousSensingDaysMinCount}");
                        return;
                    }

                    if (AsTypeByCommonCodeOnMeterByMeterTimeFailSelected == null || AsTypeByCommonCodeOnMeterByMeterTimeFailSelected.IsDummy)
                    {
                        DialogManager.Alert(Overlay, $"'통신이상(검침실패-검침시간이상) - (AS)요청타입'을 선택하세요");
                        return;
                    }
                    else
                    {
                        CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.AsTypeByCommonCodeSelected = AsTypeByCommonCodeOnMeterByMeterTimeFailSelected;
                    }

                    if (string.IsNullOrWhiteSpace(ContentsInputSectionByMeterTimeFailVM.Contents))
                    {
                        DialogManager.Alert(Overlay, $"'통신이상(검침실패-검침시간이상) - 요청내용'을 입력하세요");
                        return;
                    }

                    if (ContentsInputSectionByMeterTimeFailVM.ContentsMaxLength < ContentsInputSectionByMeterTimeFailVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_ExceedMaxLength}\r\n- {Res.common_MaxLength}: {ContentsInputSectionByMeterTimeFailVM.ContentsMaxLength}");
                        return;
                    }
                    if (ContentsInputSectionByMeterTimeFailVM.ContentsMinLength > ContentsInputSectionByMeterTimeFailVM.Contents.Length)
                    {
                        DialogManager.Alert(Overlay, $"{Res.common_BelowMinLength}\r\n- {Res.common_MinLength}: {ContentsInputSectionByMeterTimeFailVM.ContentsMinLength}");
                        return;
                    }

                    CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.InputText = ContentsInputSectionByMeterTimeFailVM.Contents;
                }


                #endregion 완전성 검증

                // Summary covering all three items, disabled ones included. IsOn is null-guarded
                // to false, and days use N0, so 1234 prints as "1,234" under a comma-grouping
                // culture. A disabled item shows the InputText it already held, not the current
                // input box.
                saveData = $"[수신실패 항목] \r\n- {(CommAnomalyASRegisterAutoSetItemOnReceiveFail?.IsOn ?? false ? "사용" : "미사용")} / {CommAnomalyASRegisterAutoSetItemOnReceiveFail.ContinuousSensingDays:N0}일 / {AsTypeByCommonCodeOnReceiveFailSelected?.MstDisplayName} \r\n- {CommAnomalyASRegisterAutoSetItemOnReceiveFail.InputText}\r\n";
                saveData += $"[검침실패 항목] \r\n- {(CommAnomalyASRegisterAutoSetItemOnMeterFail?.IsOn ?? false ? "사용" : "미사용")} / {CommAnomalyASRegisterAutoSetItemOnMeterFail.ContinuousSensingDays:N0}일 / {AsTypeByCommonCodeOnMeterFailSelected?.MstDisplayName} \r\n- {CommAnomalyASRegisterAutoSetItemOnMeterFail.InputText}\r\n";
                saveData += $"[검침실패-검침시간이상 항목] \r\n- {(CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail?.IsOn ?? false ? "사용" : "미사용")} / {CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail?.ContinuousSensingDays:N0}일 / {AsTypeByCommonCodeOnMeterByMeterTimeFailSelected?.MstDisplayName} \r\n- {CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail?.InputText}\r\n";


                // The summary is logged and also shown as a toast before the confirmation dialog
                // appears.
                LogUtil.AddLog(saveData, LogType.DEBUG);
                Overlay.ToastAsync(saveData, NotiLevel.NORMAL);

                string dial = $"{Res.common_SaveAsk}";
                dial += "\r\n- 자동설정 시, 누적된 통신이상이 일시에 대량으로 AS접수될 수 있습니다\r\n- AS접수 자동설정 조건 변경 저장 시, 익일 새벽부터 적용 됩니다";

                // Any answer other than YES leaves the method without saving and keeps the dialog
                // open.
                DialogReturnType? dialogResult = DialogManager.ConfirmSave(Overlay, dial);
                Console.WriteLine($"확인메시지 결과={dialogResult}");
                if (dialogResult == DialogReturnType.YES)
                {
                    // Writes the three sub-items back into the parent object, because only the
                    // parent is sent in the update.
                    CommAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnReceiveFail = CommAnomalyASRegisterAutoSetItemOnReceiveFail;
                    CommAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnMeterFail = CommAnomalyASRegisterAutoSetItemOnMeterFail;
                    CommAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail = CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail;

                    DateTime now = DateTime.Now;
                    // Stamps the object with the logged-in user's ID, sequence ID and the current
                    // time before sending.
                    CommAnomalyASRegisterAutoSetItem.UpdateBaseDmlData(UserInfo.UserID, UserInfo.UserSeqId, now, UserInfo);

                    errorLog = null;

                    // Runs the save inside the progress wrapper, captioned with the
                    // query-in-progress text. Errors are passed out through errorLog instead of
                    // being thrown.
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");
                        progress?.Report("통신이상 AS접수 자동설정 저장");

                        // Sends the object with SetType.UPDATE. The result has two levels:
                        // QueryResult for the call itself and ResultData for the server's answer.
                        DataQueryResult<SetResponseSingleBaseDto<CommAnomalyASRegisterAutoSetItemDtoViewModel>> tryResult = await MainVM.DataQuerySetCommAnomalyASRegisterAutoSet(CommAnomalyASRegisterAutoSetItem, SetType.UPDATE, true, true, false);
                        RunResult tryCommResult = tryResult.QueryResult;
                        // The call succeeded, but the server may still report failure through
                        // ResultData.IsSuccess.
                        if (tryCommResult.IsSuccess)
                        {
                            bool isSuccess = tryResult.ResultData.IsSuccess;
                            CommAnomalyASRegisterAutoSetItemDtoViewModel data = tryResult.ResultData.Data;

                            LogUtil.AddLog($"isSuccess={isSuccess} / data={data}");

                            string okDial = "통신이상 AS접수 자동설정 처리 완료 되었습니다";
                            // Server-side failure uses the returned ErrorLog, or a fixed
                            // save-failed message when that is blank. The completion alert appears
                            // only on success.
                            if (isSuccess != true)
                                errorLog = string.IsNullOrWhiteSpace(tryResult.ErrorLog) ? "통신이상 AS접수 자동설정 저장에 실패했습니다." : tryResult.ErrorLog;
                            else
                                DialogManager.Alert(Overlay, okDial);

                            // Asks the current menu, the last-accessed menu and the settings list
                            // menu to reload. Distinct removes repeats, for example when the
                            // current menu is the list menu itself, or when both menu lookups fall
                            // back to NONE.
                            var dataReloadMessage = new DataReloadRequestMessageWithTarget<MenuType>(
                            new List<MenuType>
                            {
                                MainVM.CurrentTotalMenuItem?.MenuID ?? MenuType.NONE, //==>현재메뉴자기자신
                                MainVM.LastAccessMenuItem?.MenuID ?? MenuType.NONE, //==>네비게이션바에서 가장 마지막에 진입했던 메뉴
                                MenuType.통신이상AS접수자동설정 //==>[메뉴ID:239]통신이상AS접수자동설정_목록
                            }.Distinct().ToList());
                            // The reload message is sent whenever the call itself succeeded, even
                            // if the server reported failure.
                            MessagingService.SendMessage(dataReloadMessage);
                        }
                        else
                        {
                            // Call failure: the error text is built from the returned ErrorLog
                            // plus the result code, the displayed error code and the reason.
                            errorLog = tryResult.ErrorLog;
                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {tryCommResult.ResultCode}({Res.common_ErrorCode}: {tryCommResult.ResultErrorCodeDisplay})\r\n- {tryCommResult.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {tryCommResult.ResultCode}({Res.common_ErrorCode}: {tryCommResult.ResultErrorCodeDisplay})\r\n- {tryCommResult.Reason}";
                        }

                        progress?.Report(Res.common_End ?? "");
                    }, Res.common_OnQuery);

                    // Any error text is logged and shown, and the method returns before base.Ok,
                    // so the dialog stays open for another try.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog($"{errorLog}", LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                        return;
                    }

                    // Reached only after a confirmed and error-free save, and closes the dialog
                    // through the base class.
                    base.Ok(obj);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. The finally block then clears LogStr and IsBusy
                // again.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                LogStr = "";
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }
        /// @brief 명령종료 조건 확인
        public override void Cancel(object obj)
        {
            // Asks whether to leave without saving. Only YES closes the dialog, and nothing is
            // written back.
            var dialancel = DialogManager.Confirm(Overlay, Res.common_ExitNoSaveAsk2);
            if (dialancel == DialogReturnType.YES)
            {
                base.Cancel(obj);
            }
        }

        /// @brief VM 초기화
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }
        /// @brief VM 로드
        /// @details 데이터 쿼리, 패널에 데이터 바인딩
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            try
            {
                // Base loading runs first, before this dialog's settings query.
                await base.LoadAsync(loadParam, caller);

                IsBusy = true;
                CancellationTokenSource cts = new CancellationTokenSource();
                DateTime now = DateTime.Now;

                //비동기 데이터 조회 쿼리
                await QueryAsync();

                // After the query, a missing configuring user falls back to the logged-in user.
                if (ConfigUserInfo == null)
                {
                    ConfigUserInfo = UserInfo;
                }
                // default(DateTime) is DateTime.MinValue, which lies before the Unix epoch. A
                // missing ModifyTime therefore shows as the current time.
                if (ConfigDateTime <= DateTime.UnixEpoch)
                {
                    ConfigDateTime = DateTime.Now;
                }

                // Restores the saved AS type by finding the list entry with the same MstCode, so
                // the selection is an instance from the bound list. If no entry matches,
                // FirstOrDefault yields null and the setter clears the guide message.
                if (CommAnomalyASRegisterAutoSetItemOnReceiveFail != null)
                {
                    if (CommAnomalyASRegisterAutoSetItemOnReceiveFail.AsTypeByCommonCodeSelected != null && !CommAnomalyASRegisterAutoSetItemOnReceiveFail.AsTypeByCommonCodeSelected.IsDummy)
                    {
                        AsTypeByCommonCodeOnReceiveFailSelected = AsTypeByCommonCodeOnReceiveFailList.FirstOrDefault(i => i.MstCode == CommAnomalyASRegisterAutoSetItemOnReceiveFail.AsTypeByCommonCodeSelected.MstCode);
                    }

                    // A blank stored text is replaced by the sub-item's InputTextDefault, so the
                    // box opens pre-filled.
                    if (string.IsNullOrWhiteSpace(CommAnomalyASRegisterAutoSetItemOnReceiveFail.InputText))
                        ContentsInputSectionByReceiveFailVM.Contents = CommAnomalyASRegisterAutoSetItemOnReceiveFail.InputTextDefault;
                    else
                        ContentsInputSectionByReceiveFailVM.Contents = CommAnomalyASRegisterAutoSetItemOnReceiveFail.InputText;
                }

                // Meter-failure item, restored the same way.
                if (CommAnomalyASRegisterAutoSetItemOnMeterFail != null)
                {
                    if (CommAnomalyASRegisterAutoSetItemOnMeterFail.AsTypeByCommonCodeSelected != null && !CommAnomalyASRegisterAutoSetItemOnMeterFail.AsTypeByCommonCodeSelected.IsDummy)
                    {
                        AsTypeByCommonCodeOnMeterFailSelected = AsTypeByCommonCodeOnMeterFailList.FirstOrDefault(i => i.MstCode == CommAnomalyASRegisterAutoSetItemOnMeterFail.AsTypeByCommonCodeSelected.MstCode);
                    }

                    if (string.IsNullOrWhiteSpace(CommAnomalyASRegisterAutoSetItemOnMeterFail.InputText))
                        ContentsInputSectionByMeterFailVM.Contents = CommAnomalyASRegisterAutoSetItemOnMeterFail.InputTextDefault;
                    else
                        ContentsInputSectionByMeterFailVM.Contents = CommAnomalyASRegisterAutoSetItemOnMeterFail.InputText;
                }

                // Meter-time item, restored last, so its AS-type classification is the one left in
                // the shared vendor flag.
                if (CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail != null)
                {
                    if (CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.AsTypeByCommonCodeSelected != null && !CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.AsTypeByCommonCodeSelected.IsDummy)
                    {
                        AsTypeByCommonCodeOnMeterByMeterTimeFailSelected = AsTypeByCommonCodeOnMeterByMeterTimeFailList.FirstOrDefault(i => i.MstCode == CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.AsTypeByCommonCodeSelected.MstCode);
                    }

                    if (string.IsNullOrWhiteSpace(CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.InputText))
                        ContentsInputSectionByMeterTimeFailVM.Contents = CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.InputTextDefault;
                    else
                        ContentsInputSectionByMeterTimeFailVM.Contents = CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail.InputText;
                }

                // Shows a pending LogStr, if any is non-blank, as an error alert.
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception ex)
            {
                // Load exceptions are logged only. The finally block resets the busy state either
                // way.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
                LogStr = null;
            }
        }
        /// @brief VM 재로드
        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }
        /// @brief Messaging 초기화
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            // After base initialization, points MessagingService at the shared messaging manager.
            // Ok uses it to send its reload message.
            base.InitMessaging(caller);
            //서비스 목록 초기화
            MessagingService = MessagingManager.Instance;
        }

        /// @brief VM 자원제거
        /// @details 객체에 할당된 자원 제거
        public override void Destroyed()
        {
            // Releases this view model's own resources before the base teardown.
            Dispose();

            base.Destroyed();
        }

        /// @brief 객체에 할당된 자원 제거
        protected override void Dispose(bool disposing)
        {
            // The disposedValue guard makes a repeated call skip the clearing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Clearing the parent first goes through its setter with null, which copies
                    // nothing. The per-anomaly sub-items are then cleared directly.
                    CommAnomalyASRegisterAutoSetItem = null;
                    CommAnomalyASRegisterAutoSetItemOnReceiveFail = null;
                    CommAnomalyASRegisterAutoSetItemOnMeterFail = null;
                    CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail = null;
                    ContentsInputSectionByReceiveFailVM = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion 메소드 - Method

        #region 데이터 처리 담당 메소드 - DataRelay

        /// @brief 데이터 쿼리
        public async Task QueryAsync(object queryParam = null)
        {
            string errorLog;

            try
            {
                // Resets the message and error state so that errors from an earlier run are not
                // reported again.
                LogStr = null;
                errorLog = null;

                await RunActionInProgressAsync(async (progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                    progress?.Report(Res.common_Begin ?? "");

                    // Fetches the stored settings. A successful call may still return null data,
                    // which is handled below.
                    DataQueryResult<CommAnomalyASRegisterAutoSetItemDtoViewModel> tryResult = await MainVM.DataQueryGetCommAnomalyASRegisterAutoSet(true, false);
                    RunResult tryCommResult = tryResult.QueryResult;
                    if (tryCommResult.IsSuccess)
                    {
                        //05.모델설정 - 데이터 조회
                        CommAnomalyASRegisterAutoSetItem = tryResult.ResultData;
                        // A null response is replaced by a fresh settings object. Through the
                        // setter, any sub-item that object lacks leaves the constructor defaults
                        // in place.
                        if (CommAnomalyASRegisterAutoSetItem == null)
                        {
                            Overlay.ToastAsync("응답 설정 객체가 NULL입니다. 신규 설정 객체를 생성합니다.", NotiLevel.IMPORTANT);
                            CommAnomalyASRegisterAutoSetItem = new CommAnomalyASRegisterAutoSetItemDtoViewModel(this);
                        }
                        else
                        {
                            // The modifying user takes precedence, and the saving user is the
                            // fallback.
                            ConfigUserInfo = CommAnomalyASRegisterAutoSetItem.ModifyUserInfo ?? CommAnomalyASRegisterAutoSetItem.SaveUserInfo;
                            // With no user object available, a minimal user is built from the
                            // stored IDs, but only when a ModifyUserID exists. Otherwise a toast
                            // reports that modifier information is missing.
                            if (ConfigUserInfo == null)
                            {
                                if (string.IsNullOrWhiteSpace(CommAnomalyASRegisterAutoSetItem.ModifyUserID))
                                    Overlay.ToastAsync("응답 설정객체 수정자 정보 없음!", NotiLevel.NORMAL);
                                else
                                    ConfigUserInfo = new UserItemInfo()
                                    {
                                        UserID = CommAnomalyASRegisterAutoSetItem.ModifyUserID,
                                        SaveUserID = CommAnomalyASRegisterAutoSetItem.SaveUserID,
                                        SaveUserSequenceID = CommAnomalyASRegisterAutoSetItem.SaveUserSequenceID,
                                        ModifyUserID = CommAnomalyASRegisterAutoSetItem.ModifyUserID,
                                        ModifyUserSequenceID = CommAnomalyASRegisterAutoSetItem.ModifyUserSequenceID,
                                    };
                            }
                            // May be default when the server sends no time. LoadAsync then
                            // replaces it with the current time.
                            ConfigDateTime = CommAnomalyASRegisterAutoSetItem.ModifyTime;

                            // A missing sub-item only produces a warning toast. Loading continues
                            // with the default item.
                            if (CommAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnReceiveFail == null)
                            {
                                Overlay.ToastAsync("응답 수신실패 설정 객체가 NULL입니다.", NotiLevel.IMPORTANT);
                            }

                            if (CommAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnMeterFail == null)
                            {
                                Overlay.ToastAsync("응답 검침실패 설정 객체가 NULL입니다.", NotiLevel.IMPORTANT);
                            }

                            if (CommAnomalyASRegisterAutoSetItem.CommAnomalyASRegisterAutoSetItemOnMeterByMeterTimeFail == null)
                            {
                                Overlay.ToastAsync("응답 검침실패-검침시간이상 설정 객체가 NULL입니다.", NotiLevel.IMPORTANT);
                            }
                        }
                    }
                    else
                    {
                        // Call failure: the error text combines ErrorLog with the result code, the
                        // displayed error code and the reason, and the alert after the wrapper
                        // shows it.
                        errorLog = tryResult.ErrorLog;
                        if (string.IsNullOrWhiteSpace(errorLog))
                            errorLog = $"{errorLog}\r\n- {tryCommResult.ResultCode}({Res.common_ErrorCode}: {tryCommResult.ResultErrorCodeDisplay})\r\n- {tryCommResult.Reason}";
                        else
                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {tryCommResult.ResultCode}({Res.common_ErrorCode}: {tryCommResult.ResultErrorCodeDisplay})\r\n- {tryCommResult.Reason}";
                    }

                    progress?.Report(Res.common_End ?? "");
                }, Res.common_OnQuery);

                // Errors are shown here, after the progress wrapper has finished, rather than from
                // inside the lambda.
                if (!string.IsNullOrWhiteSpace(errorLog))
                {
                    IsBusy = false;

                    LogUtil.AddLog(errorLog, LogType.ERROR);
                    DialogManager.Alert(Overlay, errorLog);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only. The finally block clears LogStr and IsBusy.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                LogStr = "";
                IsBusy = false;
            }
        }

        #endregion 데이터 처리 담당 메소드 - DataRelay
    }
}
