/*
 * Builds the view model for a side sub-panel that shows one Suyongga record as sixteen child item
 * panels and sends the panel's link buttons to other menus. The constructor creates every child
 * panel and wires link titles and commands into them. It also fills the history lists with seven
 * generated rows and the picture lists with a no-image picture. Each command is created lazily on
 * the first read of its property; the constructor reads several of those properties, so those
 * commands exist once the object is built. Handlers read the inherited SuyonggaTotalInfo and check
 * the part they need, then alert, run a progress overlay on the parent or call Overlay.RequestMenu
 * with a query parameter. Disposal clears every child panel property before the base class
 * disposes.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace NorveVio
{
    /// <summary>
    /// Derives from SubPanelViewModel, which supplies the members used here without a declaration
    /// in this class: ParentViewModel, Overlay, SuyonggaTotalInfo, WhoAmI, disposedValue, the
    /// sub-panel toggle hooks and the dispose pattern.
    /// </summary>
    public class SubPanelSuyonggaInfoViewModel : SubPanelViewModel
    {
        /// <summary>
        /// customerSite and parentViewModel go straight to the base. parentViewModel defaults to
        /// null, and later handlers cast it to IOverlay. With a null parent, the progress calls
        /// throw and are caught and logged, while the ?.-guarded toasts are skipped.
        /// </summary>
        public SubPanelSuyonggaInfoViewModel(
            ServerCode customerSite,
            ViewModelBase parentViewModel = null)
            : base(customerSite, parentViewModel)

        {
            // A fixed Korean label that identifies this view model instance.
            WhoAmI = "서브 패널 수용가정보 VM";

            // MainVM is the ViewModelMain singleton. UserInfo is read from its AppConfig once,
            // here, so a later replacement of AppConfig.UserInfo is not picked up by this
            // instance.
            MainVM = ViewModelMain.Instance;

            UserInfo = MainVM.AppConfig.UserInfo;

            // Reading SuyonggaChangeHistoryCommand here runs its lazy getter, so the command is
            // created now and the child holds that same instance. The menu link starts disabled
            // while OverallBySuyonggaCommand is still attached.
            SuyonggaBasicInfoItemVM = new SubPanelItemPanelSuyonggaBasicViewModel(this)
            {
                IsFunctionLinkEnabled = true,
                FunctionLinkTitle = "변동이력",
                FunctionLinkCommand = SuyonggaChangeHistoryCommand,

                IsMenuLinkEnabled = false,
                MenuLinkCommand = OverallBySuyonggaCommand,
            };
            // Built with no link settings, so the child keeps its own defaults.
            DistrictBasicInfoItemVM = new SubPanelItemPanelDistrictViewModel(this);
            // Two function links: the first opens the road view handler and the second opens the
            // location map handler. Both read SuyonggaTotalInfo.MeterUnitInfo when clicked.
            MeterUnitBasicInfoItemVM = new SubPanelItemPanelMeterUnitBasicViewModel(this)
            {
                IsFunctionLinkEnabled = true,
                FunctionLinkTitle = "로드뷰",
                FunctionLinkCommand = RoadViewCommand,

                IsFunctionLink2Enabled = true,
                FunctionLink2Title = "위치지도",
                FunctionLink2Command = LocationMapViewCommand,
            };
            // Built with no link settings, like the district panel.
            ChargeBasicInfoItemVM = new SubPanelItemPanelChargeViewModel(this);
            // PictureCountLimit 5 caps how many images the constructor loop adds to this panel's
            // PictureList. The function link sends clicks to the remote unit cover photo handler.
            RemoteUnitOnSitePictureInfoItemVM = new SubPanelItemPanelPictureByRemoteUnitViewModel(this)
            {
                Title = Res.common_PictureOnSiteByRemoteUnit,
                IsDataSelectEnabled = true,
                PictureCountLimit = 5,
                IsSubTitleEnabled = true,
                IsFunctionLinkEnabled = true,
                FunctionLinkTitle = "대표사진등록",
                FunctionLinkCommand = RegisterCoverPhotoByRemoteUnitCommand,
            };
            // Same setup as the remote unit picture panel, but with a limit of 6 and the meter
            // unit cover photo command.
            MeteringUnitOnSitePictureInfoItemVM = new SubPanelItemPanelPictureByMeterUnitViewModel(this)
            {
                Title = Res.common_PictureOnSiteByMeteringUnit,
                IsDataSelectEnabled = true,
                PictureCountLimit = 6,
                IsSubTitleEnabled = true,
                IsFunctionLinkEnabled = true,
                FunctionLinkTitle = "대표사진등록",
                FunctionLinkCommand = RegisterCoverPhotoByMeterUnitCommand,
            };
            // Five panels share the SubPanelItemPanelManagementHistoryViewModel type and differ
            // only in their Title resource. Each one gets all seven generated rows in the loop
            // below.
            SuyonggaManagementHistoryBasicInfoItemVM = new SubPanelItemPanelManagementHistoryViewModel(this)
            {
                Title = Res.common_MaintenanceManagementHistory,
                IsMenuLinkEnabled = true
            };
            SuyonggaCivilComplaintHistoryBasicInfoItemVM = new SubPanelItemPanelManagementHistoryViewModel(this)
            {
                Title = Res.common_CivilComplaintManagement,
                IsMenuLinkEnabled = true
            };
            AbnormalUsageHistoryBasicInfoItemVM = new SubPanelItemPanelManagementHistoryViewModel(this)
            {
                Title = Res.common_AbnormalUsageSenseHistory,
                IsMenuLinkEnabled = true
            };
            // The menu link is off, but OverallBySuyonggaWithRemoteUnitCommand is attached. It
            // differs from OverallBySuyonggaCommand only in which parent type counts as already
            // being on the target screen.
            RemoteUnitCompanyBasicInfoItemVM = new SubPanelItemPanelCompanyByRemoteUnitViewModel(this)
            {
                IsMenuLinkEnabled = false,
                MenuLinkCommand = OverallBySuyonggaWithRemoteUnitCommand,
            };
            // The first function link goes to the remote unit change history and the second to the
            // communication test. Both handlers show an alert when SuyonggaTotalInfo has no
            // RemoteUnitInfo.
            RemoteUnitBasicInfoItemVM = new SubPanelItemPanelRemoteUnitBasicViewModel(this)
            {
                IsFunctionLinkEnabled = true,
                FunctionLinkTitle = "변동이력",
                FunctionLinkCommand = SuyonggaChangeHistoryWithRemoteUnitCommand,

                IsFunctionLink2Enabled = true,
                FunctionLink2Title = "통신시험",
                FunctionLink2Command = CommTestCommand,

            };
            // The function link is explicitly off and no command is attached.
            RemoteUnitASCompanyBasicInfoItemVM = new SubPanelItemPanelASCompanyByRemoteUnitViewModel(this)
            {
                IsFunctionLinkEnabled = false,
            };
            // Holds the same SuyonggaChangeHistoryWithRemoteUnitCommand instance as
            // RemoteUnitBasicInfoItemVM, but with its function link off.
            RemoteUnitManagementInfoItemVM = new SubPanelItemPanelRemoteUnitManagementViewModel(this)
            {
                IsFunctionLinkEnabled = false,
                FunctionLinkCommand = SuyonggaChangeHistoryWithRemoteUnitCommand,
            };
            // The menu link is enabled, but this constructor sets no MenuLinkCommand.
            CommStatusAnalysisBasicInfoItemVM = new SubPanelItemPanelCommStatusAnalysisViewModel(this)
            {
                IsMenuLinkEnabled = true
            };
            RemoteUnitInstallChangeHistoryBasicInfoItemVM = new SubPanelItemPanelManagementHistoryViewModel(this)
            {
                Title = Res.common_RemoteUnitInstallChangeHistory,
                IsMenuLinkEnabled = true
            };
            DeviceStatusAlarmHistoryBasicInfoItemVM = new SubPanelItemPanelManagementHistoryViewModel(this)
            {
                Title = Res.common_DeviceStatusAlarm,
                IsMenuLinkEnabled = true
            };

            // Seven passes, i = 0..6. Every history panel receives all seven rows. The picture
            // panels take only indices below their limits, so the remote unit list ends with 5
            // images (i = 0..4) and the metering unit list with 6 (i = 0..5).
            for (int i = 0; i < 7; i++)
            {
                // Title and SubTitle embed the index. CreateTime is DateTime.Now at each pass, so
                // the seven rows carry nearly identical timestamps.
                HistoryDataItem historyDataItem = new()
                {
                    Title = $"title{i}",
                    SubTitle = $"/ Subtitle{i}",
                    Contents = "[버튼: 엑셀]조회범위: 조회결과 전체목록출력타입 @김철수 모든 페이지 공통용단건 페이지일 경우,현재 페이지 전체 출력메세지박스.[출력] , [취소]다건 페이지일 경우,현재 페이지 or 전체 페이지 선택 후 출력메세지박스[출력(현재 페이지)] , [출력(전체 페이지)] , [취소]",
                    CreateTime = DateTime.Now,
                };
                // The same HistoryDataItem instance goes into all five lists. Changing a row's
                // properties through one panel therefore changes what the other four show for that
                // row.
                SuyonggaManagementHistoryBasicInfoItemVM.HistoryItems.Add(historyDataItem);
                SuyonggaCivilComplaintHistoryBasicInfoItemVM.HistoryItems.Add(historyDataItem);
                AbnormalUsageHistoryBasicInfoItemVM.HistoryItems.Add(historyDataItem);
                RemoteUnitInstallChangeHistoryBasicInfoItemVM.HistoryItems.Add(historyDataItem);
                DeviceStatusAlarmHistoryBasicInfoItemVM.HistoryItems.Add(historyDataItem);

                // A new BitmapImage is built on each pass. The remote and metering lists share the
                // instance added at the same index.
                BitmapImage attatchedNoImage = new BitmapImage();
                // BeginInit and EndInit must bracket the property settings; the source is loaded
                // only when EndInit runs.
                attatchedNoImage.BeginInit();
                // OnLoad makes EndInit read the whole image into memory, so no resource stream
                // stays open after initialization.
                attatchedNoImage.CacheOption = BitmapCacheOption.OnLoad;
                // A pack URI that points to an image resource inside the DorleZo assembly.
                attatchedNoImage.UriSource = new Uri("pack://application:,,,/DorleZo;component/Assets/Images/AttatchedNoImage.png", UriKind.RelativeOrAbsolute);
                attatchedNoImage.EndInit();
                // Freeze makes the image immutable and usable from threads other than the creating
                // one. Any later attempt to change its properties throws.
                attatchedNoImage.Freeze();

                // With the limit at 5, this adds on i = 0..4 and skips i = 5 and 6.
                if (i < RemoteUnitOnSitePictureInfoItemVM.PictureCountLimit)
                {
                    RemoteUnitOnSitePictureInfoItemVM.PictureList.Add(attatchedNoImage);
                }
                // With the limit at 6, this adds on i = 0..5 and skips only i = 6.
                if (i < MeteringUnitOnSitePictureInfoItemVM.PictureCountLimit)
                {
                    MeteringUnitOnSitePictureInfoItemVM.PictureList.Add(attatchedNoImage);
                }


            }
        }


        /// <summary>
        /// Set once in the constructor from ViewModelMain.Instance.
        /// </summary>
        public ViewModelMain MainVM { get; set; }

        public UserItemInfo UserInfo { get; set; }

        /// <summary>
        /// Starts true. While it is true, OnTabSelectionChanged returns right after its log line,
        /// before any selection check or progress run.
        /// </summary>
        private bool _isDetailInfoSelected = true;
        public bool IsDetailInfoSelected
        {
            get
            {
                return _isDetailInfoSelected;
            }
            set
            {
                // SetProperty raises PropertyChanged only when the new value differs from the
                // stored one.
                SetProperty(ref _isDetailInfoSelected, value);
            }
        }

        /// <summary>
        /// Starts true. The handlers in this class only write it to the log and never branch on it.
        /// </summary>
        private bool _isManagementHistoryNotSelected = true;
        public bool IsManagementHistoryNotSelected
        {
            get
            {
                return _isManagementHistoryNotSelected;
            }
            set
            {
                SetProperty(ref _isManagementHistoryNotSelected, value);
            }
        }

        /// <summary>
        /// Child panel properties all use SetProperty, so replacing a child, including the null
        /// assignments in Dispose, notifies anything observing the property.
        /// </summary>
        private SubPanelItemPanelSuyonggaBasicViewModel _suyonggaBasicInfoItemVM;
        public SubPanelItemPanelSuyonggaBasicViewModel SuyonggaBasicInfoItemVM
        {
            get
            {
                return _suyonggaBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _suyonggaBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelDistrictViewModel _districtBasicInfoItemVM;
        public SubPanelItemPanelDistrictViewModel DistrictBasicInfoItemVM
        {
            get
            {
                return _districtBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _districtBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelMeterUnitBasicViewModel _meterUnitBasicInfoItemVM;
        public SubPanelItemPanelMeterUnitBasicViewModel MeterUnitBasicInfoItemVM
        {
            get
            {
                return _meterUnitBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _meterUnitBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelChargeViewModel _chargeBasicInfoItemVM;
        public SubPanelItemPanelChargeViewModel ChargeBasicInfoItemVM
        {
            get
            {
                return _chargeBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _chargeBasicInfoItemVM, value);
            }
        }

        /// <summary>
        /// Its PictureList is filled by the constructor loop, up to PictureCountLimit entries.
        /// </summary>
        private SubPanelItemPanelPictureByRemoteUnitViewModel _remoteUnitOnSitePictureInfoItemVM;
        public SubPanelItemPanelPictureByRemoteUnitViewModel RemoteUnitOnSitePictureInfoItemVM
        {
            get
            {
                return _remoteUnitOnSitePictureInfoItemVM;
            }
            set
            {
                SetProperty(ref _remoteUnitOnSitePictureInfoItemVM, value);
            }
        }

        private SubPanelItemPanelPictureByMeterUnitViewModel _meteringUnitOnSitePictureInfoItemVM;
        public SubPanelItemPanelPictureByMeterUnitViewModel MeteringUnitOnSitePictureInfoItemVM
        {
            get
            {
                return _meteringUnitOnSitePictureInfoItemVM;
            }
            set
            {
                SetProperty(ref _meteringUnitOnSitePictureInfoItemVM, value);
            }
        }

        /// <summary>
        /// Shares its HistoryDataItem instances with the other four history panels.
        /// </summary>
        private SubPanelItemPanelManagementHistoryViewModel _suyonggaManagementHistoryBasicInfoItemVM;
        public SubPanelItemPanelManagementHistoryViewModel SuyonggaManagementHistoryBasicInfoItemVM
        {
            get
            {
                return _suyonggaManagementHistoryBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _suyonggaManagementHistoryBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelManagementHistoryViewModel _suyonggaCivilComplaintHistoryBasicInfoItemVM;
        public SubPanelItemPanelManagementHistoryViewModel SuyonggaCivilComplaintHistoryBasicInfoItemVM
        {
            get
            {
                return _suyonggaCivilComplaintHistoryBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _suyonggaCivilComplaintHistoryBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelManagementHistoryViewModel _abnormalUsageHistoryBasicInfoItemVM;
        public SubPanelItemPanelManagementHistoryViewModel AbnormalUsageHistoryBasicInfoItemVM
        {
            get
            {
                return _abnormalUsageHistoryBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _abnormalUsageHistoryBasicInfoItemVM, value);
            }
        }


        private SubPanelItemPanelCompanyByRemoteUnitViewModel _remoteUnitCompanyBasicInfoItemVM;
        public SubPanelItemPanelCompanyByRemoteUnitViewModel RemoteUnitCompanyBasicInfoItemVM
        {
            get
            {
                return _remoteUnitCompanyBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _remoteUnitCompanyBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelASCompanyByRemoteUnitViewModel _remoteUnitASCompanyBasicInfoItemVM;
        public SubPanelItemPanelASCompanyByRemoteUnitViewModel RemoteUnitASCompanyBasicInfoItemVM
        {
            get
            {
                return _remoteUnitASCompanyBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _remoteUnitASCompanyBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelRemoteUnitBasicViewModel _remoteUnitBasicInfoItemVM;
        public SubPanelItemPanelRemoteUnitBasicViewModel RemoteUnitBasicInfoItemVM
        {
            get
            {
                return _remoteUnitBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _remoteUnitBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelRemoteUnitManagementViewModel _remoteUnitManagementInfoItemVM;
        public SubPanelItemPanelRemoteUnitManagementViewModel RemoteUnitManagementInfoItemVM
        {
            get
            {
                return _remoteUnitManagementInfoItemVM;
            }
            set
            {
                SetProperty(ref _remoteUnitManagementInfoItemVM, value);
            }
        }

        private SubPanelItemPanelCommStatusAnalysisViewModel _commStatusAnalysisBasicInfoItemVM;
        public SubPanelItemPanelCommStatusAnalysisViewModel CommStatusAnalysisBasicInfoItemVM
        {
            get
            {
                return _commStatusAnalysisBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _commStatusAnalysisBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelManagementHistoryViewModel _remoteUnitInstallChangeHistoryBasicInfoItemVM;
        public SubPanelItemPanelManagementHistoryViewModel RemoteUnitInstallChangeHistoryBasicInfoItemVM
        {
            get
            {
                return _remoteUnitInstallChangeHistoryBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _remoteUnitInstallChangeHistoryBasicInfoItemVM, value);
            }
        }

        private SubPanelItemPanelManagementHistoryViewModel _deviceStatusAlarmHistoryBasicInfoItemVM;
        public SubPanelItemPanelManagementHistoryViewModel DeviceStatusAlarmHistoryBasicInfoItemVM
        {
            get
            {
                return _deviceStatusAlarmHistoryBasicInfoItemVM;
            }
            set
            {
                SetProperty(ref _deviceStatusAlarmHistoryBasicInfoItemVM, value);
            }
        }

        /// <summary>
        /// Stays null until TabSelectionChangedCommand is first read; after that the same command
        /// is returned on every read.
        /// </summary>
        private ICommand _tabSelectionChangedCommand;

        public ICommand TabSelectionChangedCommand
        {
            get
            {
                if (_tabSelectionChangedCommand == null)
                {
                    // RelayCommand<object> calls CanTabSelectionChanged for CanExecute and
                    // OnTabSelectionChanged for Execute, passing the command parameter as obj.
                    _tabSelectionChangedCommand = new RelayCommand<object>(OnTabSelectionChanged, CanTabSelectionChanged);
                }
                return _tabSelectionChangedCommand;
            }
        }
        /// <summary>
        /// Returns true in every case, so the command is always enabled and the repeated check
        /// inside the handler never stops it.
        /// </summary>
        private bool CanTabSelectionChanged(object obj)
        {
            return true;
        }
        /// <summary>
        /// This is async void, so an exception not caught inside would be raised on the calling
        /// context. The surrounding try/catch turns every failure into an ERROR log entry instead.
        /// </summary>
        private async void OnTabSelectionChanged(Object obj)
        {
            try
            {
                if (!CanTabSelectionChanged(obj)) return;

                LogUtil.AddLog($" 탭 선택: 수용가정보 / 사업정보: obj={obj} / IsDetailInfoSelected={IsDetailInfoSelected} / IsManagementHistoryNotSelected={IsManagementHistoryNotSelected}", LogType.DEBUG);

                // Only a switch away from the detail view, with IsDetailInfoSelected false, goes
                // on to the selection check and the progress run.
                if (IsDetailInfoSelected) return;

                // With no loaded SuyonggaTotalInfo, the message is logged as an error and shown as
                // an alert on Overlay, and nothing is queried.
                if (SuyonggaTotalInfo == null)
                {
                    LogUtil.AddLog($"{Res.common_NoSelectedSuyongga}", LogType.ERROR);
                    DialogManager.Alert(Overlay, Res.common_NoSelectedSuyongga);
                    return;
                }

                // The parent is cast to IOverlay to show a progress overlay with the OnQuery
                // message while the action runs. If the parent is null or not an IOverlay, the
                // cast yields null and the call throws NullReferenceException, which the catch
                // below logs.
                await (ParentViewModel as IOverlay).RunActionInProgressAsync(
                async (IProgress<string> progress) =>
                {
                    // Logs the thread id and background flag, which records the thread the action
                    // body runs on.
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    // Progress reports Begin, waits one second and then reports End. The ?. skips
                    // reporting when no progress object is passed in.
                    progress?.Report(Res.common_Begin);
                    await Task.Delay(1000);
                    progress?.Report(Res.common_End);
                }, message: Res.common_OnQuery);
            }
            catch (Exception ex)
            {
                // Type, message and stack trace go into the log on separate lines. The handler
                // then returns normally, so the user sees no error.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _basicInfoCommand;

        public ICommand BasicInfoCommand
        {
            get
            {
                if (_basicInfoCommand == null)
                {
                    _basicInfoCommand = new RelayCommand<object>(OnBasicInfo, CanBasicInfo);
                }
                return _basicInfoCommand;
            }
        }
        private bool CanBasicInfo(object obj)
        {
            return true;
        }
        /// <summary>
        /// After the log line, the early return on IsDetailInfoSelected is the last statement, so
        /// both paths end the same way and only the log entry results.
        /// </summary>
        private void OnBasicInfo(Object obj)
        {
            try
            {
                if (!CanBasicInfo(obj)) return;

                LogUtil.AddLog($" 기본정보 토글 버튼 클릭: obj={obj} / IsDetailInfoSelected={IsDetailInfoSelected} / IsManagementHistoryNotSelected={IsManagementHistoryNotSelected}", LogType.DEBUG);

                if (IsDetailInfoSelected == true) return;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _historyInfoCommand;

        public ICommand HistoryInfoCommand
        {
            get
            {
                if (_historyInfoCommand == null)
                {
                    _historyInfoCommand = new RelayCommand<object>(OnHistoryInfo, CanHistoryInfo);
                }
                return _historyInfoCommand;
            }
        }
        private bool CanHistoryInfo(object obj)
        {
            return true;
        }
        /// <summary>
        /// Unlike OnTabSelectionChanged, this handler does not look at IsDetailInfoSelected. It
        /// needs only a loaded SuyonggaTotalInfo before it runs the same one-second progress
        /// sequence on the parent overlay.
        /// </summary>
        private async void OnHistoryInfo(Object obj)
        {
            try
            {
                if (!CanHistoryInfo(obj)) return;

                LogUtil.AddLog($" 관리이력 토글 버튼 클릭: obj={obj} / IsDetailInfoSelected={IsDetailInfoSelected} / IsManagementHistoryNotSelected={IsManagementHistoryNotSelected}", LogType.DEBUG);

                if (SuyonggaTotalInfo == null)
                {
                    LogUtil.AddLog($"{Res.common_NoSelectedSuyongga}", LogType.ERROR);
                    DialogManager.Alert(Overlay, Res.common_NoSelectedSuyongga);
                    return;
                }

                await (ParentViewModel as IOverlay).RunActionInProgressAsync(
                async (IProgress<string> progress) =>
                {
                    LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);
                    progress?.Report(Res.common_Begin);
                    await Task.Delay(1000);
                    progress?.Report(Res.common_End);
                }, message: Res.common_OnQuery);

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Defers to the base rule unchanged, so the sub-panel toggle is enabled exactly as
        /// SubPanelViewModel decides.
        /// </summary>
        protected override bool CanExcuteSubPanelToggleCommand(object obj)
        {
            return base.CanExcuteSubPanelToggleCommand(obj);
        }

        /// <summary>
        /// Runs the base toggle behavior with nothing added.
        /// </summary>
        protected override void OnExcuteSubPanelToggleCommand(object obj)
        {
            base.OnExcuteSubPanelToggleCommand(obj);
        }

        private ICommand _moreButtonCommand;

        public ICommand MoreButtonCommand
        {
            get
            {
                if (_moreButtonCommand == null)
                {
                    _moreButtonCommand = new RelayCommand<object>(OnExcuteMoreButtonCommand, CanExcuteMoreButtonCommand);
                }
                return _moreButtonCommand;
            }
        }
        private bool CanExcuteMoreButtonCommand(object obj)
        {
            return true;
        }
        /// <summary>
        /// Writes a log entry and does nothing else.
        /// </summary>
        private void OnExcuteMoreButtonCommand(object obj)
        {
            try
            {
                if (!CanExcuteMoreButtonCommand(obj)) return;

                LogUtil.AddLog("더보기 버튼 선택");

            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }

        }

        private ICommand _overallBySuyonggaCommand; // 수용가별 종합정보 이동

        public ICommand OverallBySuyonggaCommand
        {
            get
            {
                if (_overallBySuyonggaCommand == null)
                {
                    _overallBySuyonggaCommand = new RelayCommand<object>(OnOverallBySuyongga, CanOverallBySuyongga);
                }
                return _overallBySuyonggaCommand;
            }
        }
        private bool CanOverallBySuyongga(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens MenuType.수용가별종합정보 with the current SuyonggaTotalInfo, unless this panel already
        /// sits inside a SuyonggaInfoBySuyonggaViewModel.
        /// </summary>
        private async void OnOverallBySuyongga(object obj)
        {
            try
            {
                if (!CanOverallBySuyongga(obj)) return;
                LogUtil.AddLog("수용가정보 - 수용가별  종합정보 링크");

                // When the parent already is that screen, a toast is shown and no menu request is
                // made. ToastAsync is not awaited, so the handler returns before the toast
                // completes.
                if (ParentViewModel is SuyonggaInfoBySuyonggaViewModel)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("수용가별 종합정보 화면입니다!", NotiLevel.IMPORTANT);
                    return;
                }

                // The DTO is built with a null constructor argument and carries SuyonggaTotalInfo
                // as SelectedSuyonggaInfo. No null check precedes this, so a null
                // SuyonggaTotalInfo is passed on as it is.
                OverallBySuyonggaQueryParameterDtoViewModel parameter = new(null)
                {
                    SelectedSuyonggaInfo = SuyonggaTotalInfo,
                };

                // RequestMenu is awaited, so an exception from opening the menu reaches the catch
                // below.
                await this.Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: parameter);
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _syonggaChangeHistoryCommand; // 수용가 변동이력 이동

        public ICommand SuyonggaChangeHistoryCommand
        {
            get
            {
                if (_syonggaChangeHistoryCommand == null)
                {
                    _syonggaChangeHistoryCommand = new RelayCommand<object>(OnSuyonggaChangeHistory, CanSuyonggaChangeHistory);
                }
                return _syonggaChangeHistoryCommand;
            }
        }
        private bool CanSuyonggaChangeHistory(object obj)
        {
            return true;
        }
        /// <summary>
        /// Puts whatever SuyonggaTotalInfo holds, null included, into the parameter for
        /// MenuType.수용가_변동이력.
        /// </summary>
        private async void OnSuyonggaChangeHistory(object obj)
        {
            try
            {
                if (!CanSuyonggaChangeHistory(obj)) return;
                LogUtil.AddLog("수용가정보 - 변동이력 링크");

                MaintenanceManagementChangeHistoryQueryParameterDtoViewModel parameter = new(null)
                {
                    SuyonggaTotalInfo = SuyonggaTotalInfo,
                };

                await this.Overlay.RequestMenu(MenuType.수용가_변동이력, loadParam: parameter);
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _overallBySuyonggaWithRemoteUnitCommand;

        public ICommand OverallBySuyonggaWithRemoteUnitCommand
        {
            get
            {
                if (_overallBySuyonggaWithRemoteUnitCommand == null)
                {
                    _overallBySuyonggaWithRemoteUnitCommand = new RelayCommand<object>(OnOverallBySuyonggaWithRemoteUnit, CanOverallBySuyonggaWithRemoteUnit);
                }
                return _overallBySuyonggaWithRemoteUnitCommand;
            }
        }
        private bool CanOverallBySuyonggaWithRemoteUnit(object obj)
        {
            return true;
        }
        /// <summary>
        /// Same flow as OnOverallBySuyongga, but the already-on-this-screen test checks for
        /// RemoteUnitInfoBySuyonggaViewModel. From a SuyonggaInfoBySuyonggaViewModel parent, this
        /// handler still requests the menu.
        /// </summary>
        private async void OnOverallBySuyonggaWithRemoteUnit(object obj)
        {
            try
            {
                if (!CanOverallBySuyonggaWithRemoteUnit(obj)) return;
                LogUtil.AddLog("단말기정보 - 수용가별  종합정보 링크");

                if (ParentViewModel is RemoteUnitInfoBySuyonggaViewModel)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("수용가별 종합정보 화면입니다!", NotiLevel.IMPORTANT);
                    return;
                }

                OverallBySuyonggaQueryParameterDtoViewModel parameter = new(null)
                {
                    SelectedSuyonggaInfo = SuyonggaTotalInfo,
                };

                await this.Overlay.RequestMenu(MenuType.수용가별종합정보, loadParam: parameter);
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _syonggaChangeHistoryWithRemoteUnitCommand;

        public ICommand SuyonggaChangeHistoryWithRemoteUnitCommand
        {
            get
            {
                if (_syonggaChangeHistoryWithRemoteUnitCommand == null)
                {
                    _syonggaChangeHistoryWithRemoteUnitCommand = new RelayCommand<object>(OnSuyonggaChangeHistoryWithRemoteUnit, CanSuyonggaChangeHistoryWithRemoteUnit);
                }
                return _syonggaChangeHistoryWithRemoteUnitCommand;
            }
        }
        private bool CanSuyonggaChangeHistoryWithRemoteUnit(object obj)
        {
            return true;
        }
        /// <summary>
        /// Needs a remote unit with a non-blank RemoteUnitKey before it opens MenuType.원격단말기_변동이력,
        /// using the same DTO type as OnSuyonggaChangeHistory.
        /// </summary>
        private async void OnSuyonggaChangeHistoryWithRemoteUnit(object obj)
        {
            try
            {
                if (!CanSuyonggaChangeHistoryWithRemoteUnit(obj)) return;
                LogUtil.AddLog("단말기정보 - 변동이력 링크");

                // For example, a RemoteUnitInfo whose RemoteUnitKey is only spaces still counts as
                // no installed unit and shows the alert. SuyonggaTotalInfo itself is dereferenced
                // without a check, so a null value throws and the catch logs it.
                if (SuyonggaTotalInfo.RemoteUnitInfo == null || string.IsNullOrWhiteSpace(SuyonggaTotalInfo.RemoteUnitInfo.RemoteUnitKey))
                {
                    DialogManager.Alert(Overlay,"설치된 단말기 정보가 없습니다");
                    return;
                }

                MaintenanceManagementChangeHistoryQueryParameterDtoViewModel parameter = new(null)
                {
                    SuyonggaTotalInfo = SuyonggaTotalInfo,
                };

                await this.Overlay.RequestMenu(MenuType.원격단말기_변동이력, loadParam: parameter);
            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _commTestCommand;

        public ICommand CommTestCommand
        {
            get
            {
                if (_commTestCommand == null)
                {
                    _commTestCommand = new RelayCommand<object>(OnCommTest, CanCommTest);
                }
                return _commTestCommand;
            }
        }
        private bool CanCommTest(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens MenuType.통신시험 for the current SuyonggaTotalInfo.
        /// </summary>
        private async void OnCommTest(object obj)
        {
            try
            {
                if (!CanCommTest(obj)) return;
                LogUtil.AddLog("단말기정보 - 통신시험 링크");

                // Unlike the remote unit change-history link, this check accepts any non-null
                // RemoteUnitInfo, even one with a blank key.
                if (SuyonggaTotalInfo.RemoteUnitInfo == null)
                {
                    DialogManager.Alert(Overlay,"설치된 단말기 정보가 없습니다");
                    return;
                }

                // Passes SuyonggaTotalInfo itself as loadParam, not a query DTO.
                await this.Overlay.RequestMenu(MenuType.통신시험, loadParam: SuyonggaTotalInfo);

            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _showAttatchedFileCommand;

        public ICommand ShowAttatchedFileCommand
        {
            get
            {
                if (_showAttatchedFileCommand == null)
                {
                    _showAttatchedFileCommand = new RelayCommand<object>(OnShowAttatchedFile, CanShowAttatchedFile);
                }
                return _showAttatchedFileCommand;
            }
        }
        private bool CanShowAttatchedFile(object obj)
        {
            return true;
        }
        /// <summary>
        /// Apart from the log line, the only visible effect is the alert shown when RemoteUnitInfo
        /// is null.
        /// </summary>
        private async void OnShowAttatchedFile(object obj)
        {
            try
            {
                if (!CanShowAttatchedFile(obj)) return;
                LogUtil.AddLog("단말기정보 - 현장사진보기크");

                if (SuyonggaTotalInfo.RemoteUnitInfo == null)
                {
                    DialogManager.Alert(Overlay,"설치된 단말기 정보가 없습니다");
                    return;
                }

            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _roadViewCommand; // 로드뷰 열기 (계량기 정보)

        public ICommand RoadViewCommand
        {
            get
            {
                if (_roadViewCommand == null)
                {
                    _roadViewCommand = new RelayCommand<object>(OnRoadView, CanRoadView);
                }
                return _roadViewCommand;
            }
        }
        private bool CanRoadView(object obj)
        {
            return true;
        }
        /// <summary>
        /// Builds a road view URL from the meter unit's GIS coordinates and opens MenuType.로드뷰 with
        /// it.
        /// </summary>
        private async void OnRoadView(object obj)
        {
            try
            {
                if (!CanRoadView(obj)) return;
                LogUtil.AddLog("계량기정보 - 로드뷰");

                if (SuyonggaTotalInfo.MeterUnitInfo == null)
                {
                    DialogManager.Alert(Overlay, "설치된 계량기 정보가 없습니다");
                    return;
                }

                var meterUnitInfo = SuyonggaTotalInfo.MeterUnitInfo;

                // A coordinate of exactly 0 on either axis counts as missing and produces a toast,
                // not an alert. For example, GisX = 0 with GisY = 37 is rejected, while a negative
                // GisX passes this test.
                if (meterUnitInfo == null || meterUnitInfo.GisX == 0 || meterUnitInfo.GisY == 0)
                {
                    (ParentViewModel as IOverlay)?.ToastAsync("계량기 좌표정보가 없습니다.!", NotiLevel.IMPORTANT);
                    return;
                }

                // GisX and GisY are placed in the query string as xPoint and yPoint, in their
                // default string form.
                string url = $"http://roadview.example:7021/RoadView.html?xPoint={meterUnitInfo.GisX}&yPoint={meterUnitInfo.GisY}";

                // The built URL string itself is the loadParam.
                await this.Overlay.RequestMenu(MenuType.로드뷰, loadParam: url);

            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _locationMapViewCommand; // 위치지도 열기 (계량기 정보)

        public ICommand LocationMapViewCommand
        {
            get
            {
                if (_locationMapViewCommand == null)
                {
                    _locationMapViewCommand = new RelayCommand<object>(OnLocationMapView, CanLocationMapView);
                }
                return _locationMapViewCommand;
            }
        }
        private bool CanLocationMapView(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens MenuType.위치지도 for this panel's SuyonggaTotalInfo once the meter unit has usable
        /// coordinates.
        /// </summary>
        private async void OnLocationMapView(object obj)
        {
            try
            {
                if (!CanRoadView(obj)) return;
                LogUtil.AddLog("계량기정보 - 위치지도");

                if (SuyonggaTotalInfo.MeterUnitInfo == null)
                {
                    DialogManager.Alert(Overlay, "설치된 계량기 정보가 없습니다");
                    return;
                }

                var meterUnitInfo = SuyonggaTotalInfo.MeterUnitInfo;

                // This test uses <= 0, so negative coordinates are rejected as well as zero; GisX
                // = -1 fails here but passes OnRoadView. The rejection here is an alert rather
                // than a toast.
                if (meterUnitInfo == null || meterUnitInfo.GisX <= 0 || meterUnitInfo.GisY <= 0)
                {
                    DialogManager.Alert(Overlay, "계량기 좌표정보가 없습니다.!");
                    return;
                }

                // The map query takes a list; this panel adds only its one SuyonggaTotalInfo.
                LocationMapQueryParameterDtoViewModel queryparams = new(null);
                queryparams.SuyonggaTotalInfoList.Add(SuyonggaTotalInfo);

                await this.Overlay.RequestMenu(MenuType.위치지도, loadParam: queryparams);

            }
            catch (Exception ex)
            {

                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _registerCoverPhotoByRemoteUnitCommand;
        public ICommand RegisterCoverPhotoByRemoteUnitCommand
        {
            get
            {
                if (_registerCoverPhotoByRemoteUnitCommand == null)
                {
                    _registerCoverPhotoByRemoteUnitCommand = new RelayCommand<object>(OnRegisterCoverPhotoByRemoteUnit, CanRegisterCoverPhotoByRemoteUnit);
                }
                return _registerCoverPhotoByRemoteUnitCommand;
            }
        }
        private bool CanRegisterCoverPhotoByRemoteUnit(object obj)
        {
            return true;
        }
        /// <summary>
        /// Opens the remote unit cover photo registration menu for the current SuyonggaTotalInfo.
        /// </summary>
        private async void OnRegisterCoverPhotoByRemoteUnit(object obj)
        {
            try
            {
                if (!CanRegisterCoverPhotoByRemoteUnit(obj)) return;
                LogUtil.AddLog("단말기 현장사진 - 대표사진등록");

                // Requires a SuyonggaTotalInfo whose SuyonggaInfo.SuyPkMain is not blank. The ?.
                // chain makes a missing SuyonggaInfo count as blank instead of throwing.
                if (SuyonggaTotalInfo == null || string.IsNullOrWhiteSpace(SuyonggaTotalInfo?.SuyonggaInfo?.SuyPkMain))
                {
                    DialogManager.Alert(Overlay, "수용가 정보가 없습니다.\r\n대표사진등록이 불가합니다.");
                    return;
                }

                // SelectedMenuType repeats the menu being requested, so the receiving screen also
                // gets the variant inside the parameter.
                RegisterCoverPhotoQueryParameterDtoViewModel parameter = new RegisterCoverPhotoQueryParameterDtoViewModel(null)
                {
                    SelectedMenuType = MenuType.대표사진등록_원격단말기,
                    SuyonggaTotalInfo = SuyonggaTotalInfo
                };

                await Overlay.RequestMenu(MenuType.대표사진등록_원격단말기, loadParam: parameter);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private ICommand _registerCoverPhotoByMeterUnitCommand;
        public ICommand RegisterCoverPhotoByMeterUnitCommand
        {
            get
            {
                if (_registerCoverPhotoByMeterUnitCommand == null)
                {
                    _registerCoverPhotoByMeterUnitCommand = new RelayCommand<object>(OnRegisterCoverPhotoByMeterUnit, CanRegisterCoverPhotoByMeterUnit);
                }
                return _registerCoverPhotoByMeterUnitCommand;
            }
        }
        private bool CanRegisterCoverPhotoByMeterUnit(object obj)
        {
            return true;
        }
        /// <summary>
        /// Same flow as the remote unit version, differing only in using MenuType.대표사진등록_계량기 in
        /// both the parameter and the request.
        /// </summary>
        private async void OnRegisterCoverPhotoByMeterUnit(object obj)
        {
            try
            {
                if (!CanRegisterCoverPhotoByMeterUnit(obj)) return;
                LogUtil.AddLog("계량기 현장사진 - 대표사진등록");

                if (SuyonggaTotalInfo == null || string.IsNullOrWhiteSpace(SuyonggaTotalInfo?.SuyonggaInfo?.SuyPkMain))
                {
                    DialogManager.Alert(Overlay, "수용가 정보가 없습니다.\r\n대표사진등록이 불가합니다.");
                    return;
                }

                RegisterCoverPhotoQueryParameterDtoViewModel parameter = new RegisterCoverPhotoQueryParameterDtoViewModel(null)
                {
                    SelectedMenuType = MenuType.대표사진등록_계량기,
                    SuyonggaTotalInfo = SuyonggaTotalInfo
                };

                await Overlay.RequestMenu(MenuType.대표사진등록_계량기, loadParam: parameter);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        /// <summary>
        /// Passing caller on explicitly keeps the original caller's name. Without it, the base's
        /// CallerMemberName would record this override's own name.
        /// </summary>
        public override void InitiaizeVM(
           [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// Returns the base task without awaiting it, so completion and faults come straight from
        /// the base load.
        /// </summary>
        public override Task LoadAsync(
            object loadParam = null,
            [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {

            return base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Passes the caller name through to the base reset, as InitiaizeVM does.
        /// </summary>
        public override void ResetVM(
            [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }

        /// <summary>
        /// Disposal runs before the base Destroyed step. In the dispose pattern this class extends,
        /// base.Dispose() reaches the Dispose(bool) override below with disposing set to true, so
        /// the child panels are cleared first.
        /// </summary>
        public override void Destroyed()
        {
            base.Dispose();
            base.Destroyed();
        }
        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            // disposedValue is inherited. When it is already true, the clearing below is skipped,
            // while base.Dispose still runs on every call.
            if (!disposedValue)
            {
                // Child references are released only when disposing is true; a call with false
                // goes straight to the base.
                if (disposing)
                {
                    // Each assignment goes through SetProperty, so observers are notified as each
                    // of the sixteen child panels is dropped.
                    SuyonggaBasicInfoItemVM = null;
                    DistrictBasicInfoItemVM = null;
                    MeterUnitBasicInfoItemVM = null;
                    ChargeBasicInfoItemVM = null;
                    RemoteUnitOnSitePictureInfoItemVM = null;
                    MeteringUnitOnSitePictureInfoItemVM = null;
                    SuyonggaManagementHistoryBasicInfoItemVM = null;
                    SuyonggaCivilComplaintHistoryBasicInfoItemVM = null;
                    AbnormalUsageHistoryBasicInfoItemVM = null;
                    RemoteUnitCompanyBasicInfoItemVM = null;
                    RemoteUnitASCompanyBasicInfoItemVM = null;
                    RemoteUnitBasicInfoItemVM = null;
                    RemoteUnitManagementInfoItemVM = null;
                    CommStatusAnalysisBasicInfoItemVM = null;
                    RemoteUnitInstallChangeHistoryBasicInfoItemVM = null;
                    DeviceStatusAlarmHistoryBasicInfoItemVM = null;
                }
            }
            // Runs outside the guard, so the base class applies its own disposal logic whether or
            // not the clearing above ran.
            base.Dispose(disposing);
        }

        #endregion IDisposable
    }
}
