/*
 * The view model behind the meter-unit work overall screen. It builds two DTO view models, the
 * overview and the remaining-durability status, and a map view model, all with this instance as
 * parent. LoadAsync and any reload message that names this screen's menu type go through
 * QueryAsync, which loads the two DTO view models one after the other. InitMessaging registers the
 * reload handler and Destroyed removes it, so they are meant to be called as a pair.
 */
using LanvoRix;
using FensaTia;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.Input;
using System.Resources;

namespace NorveVio
{
    /// <summary>
    /// "계량기작업종합정보" 화면의 해당되는 MVVM 패턴 구축
    /// </summary>
    public class MeterUnitWorkOverallViewModel : BaseOverallViewModel
    {

        /// <summary>
        /// The order matters here. MainVM must be set first, because UserInfo, the customer site
        /// and InitMapVM all read through it. The map is set up last, after both DTO view models
        /// exist.
        /// </summary>
        public MeterUnitWorkOverallViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "계량기작업 종합정보화면 VM";
            MainVM = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;

            // DTO with VM 초기화
            MeterUnitWorkOverallOverview = new MeterUnitWorkOverallDtoViewModel(this);
            RemainingDurabilityStatus = new MeterUnitWorkRemainingDurabilityStatusDtoViewModel(this);
            // The site is copied once at construction from the main customer info. Nothing shown
            // here updates it again if the main site changes later.
            RemainingDurabilityStatus.CustomerSite = MainVM.CustomerInfoVM.CustomerSite;

            /// MapVM
            InitMapVM();
        }

        /// <summary>
        /// This is init-only and is set in the constructor from the ViewModelMain singleton.
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 현재 로그인한 사용자 정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }

        private MeterUniitManagementOverallSidePanelViewModel? _sidePanelVM;
        public MeterUniitManagementOverallSidePanelViewModel? SidePanelVM
        {
            get => _sidePanelVM;
            set => SetProperty(ref _sidePanelVM, value);
        }

        private QuarelixMapViewModel? _mapVM;
        public QuarelixMapViewModel? MapVM
        {
            get => _mapVM;
            set => SetProperty(ref _mapVM, value);
        }

        private ServerCode _customerSite;
        public ServerCode CustomerSite
        {
            get => _customerSite;
            set
            {
                if (SetProperty(ref _customerSite, value))
                {
                    switch (_customerSite)
                    {
                        case ServerCode.인천:
                        case ServerCode.인천_외부:
                            {
                                break;
                            }
                        case ServerCode.부천:
                        case ServerCode.부천_외부:
                            {
                                break;
                            }
                        case ServerCode.고양:
                        case ServerCode.고양_외부:
                        case ServerCode.고양_DMZ:
                        case ServerCode.구리:
                            {
                                break;
                            }
                        case ServerCode.충주:
                        case ServerCode.충주_외부:
                        case ServerCode.담양:
                            {
                                break;
                            }
                        case ServerCode.시연:
                            {
                                break;
                            }
                    }
                }
            }
        }

        private string _customerSiteName;
        public string CustomerSiteName
        {
            get => _customerSiteName;
            set => SetProperty(ref _customerSiteName, value);
        }

        /// <summary>
        /// This is created in the constructor with this view model as its parent. It is refreshed
        /// only through QueryAsync.
        /// </summary>
        private MeterUnitWorkOverallDtoViewModel _meterUnitWorkOverallOverview;
        public MeterUnitWorkOverallDtoViewModel MeterUnitWorkOverallOverview
        {
            get => _meterUnitWorkOverallOverview;
            set => SetProperty(ref _meterUnitWorkOverallOverview, value);
        }

        /// <summary>
        /// QueryAsync loads this after MeterUnitWorkOverallOverview, so it never starts until the
        /// overview load has finished.
        /// </summary>
        private MeterUnitWorkRemainingDurabilityStatusDtoViewModel _remainingDurabilityStatus;
        public MeterUnitWorkRemainingDurabilityStatusDtoViewModel RemainingDurabilityStatus
        {
            get => _remainingDurabilityStatus;
            set => SetProperty(ref _remainingDurabilityStatus, value);
        }

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }


        /// <summary>
        /// The base load runs first. The query then always passes a null loadParam, so the value
        /// given to this method is not forwarded to the DTO loads.
        /// </summary>
        public override async Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

            // The overview and remaining-durability loads run through QueryAsync, which sets and
            // clears IsBusy around both.
            await this.QueryAsync(loadParam: null, caller: "LoadAsync");
        }

        public override async Task ReLoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }


        public override void ResetVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.ResetVM(caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);
            // This is assigned after the base call, and Destroyed later uses the same instance to
            // unregister the handler.
            MessagingService = MessagingManager.Instance;
            // Any screen can ask for a refresh by sending this message with
            // MenuType.계량기종합정보 in its target list; messages that do not name
            // this screen are ignored.
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={ClassInstanceID}");
                // The null check keeps TargetList from being read on a missing message before the
                // target test.
                if (message is not null)
                {
                    if (message.TargetList.Contains(MenuType.계량기종합정보))
                    {
                        await this.QueryAsync(loadParam: null, caller: "InitMessaging");
                    }
                }
            });
        }

        /// <summary>
        /// Unregistering the reload message stops further requests from running QueryAsync on a
        /// view model that has already been destroyed.
        /// </summary>
        public override void Destroyed()
        {
            base.Destroyed();
            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }

        protected override void OnCloseRequested()
        {
            base.OnCloseRequested();
        }


        /// <summary>
        /// 지도 VM 초기화
        /// </summary>
        private void InitMapVM()
        {
            // The map uses the main view model's customer site. It is then initialized, given all
            // base functions and the work-board legend type, and connected to the GeoServer URL
            // and port from the customer info.
            this.MapVM = new QuarelixMapViewModel(parent: this, code: MainVM.CustomerSite)
            {
                Title = "잔여내구분포현황",
                IsTitleVisible = false,
            };
            this.MapVM.InitiaizeVM();

            MapVM.MapFunctionInit(MapBaseFunction.All, MapLayerLegendType.METERUNIT_WORK_BOARD);
            MapVM.GeoServerConnectionInfoSet(url: MainVM.CustomerInfoVM.GeoServerUrl, port: MainVM.CustomerInfoVM.GeoServerPort);
            // Map clicks are only logged at DEBUG level; no selection or query follows from a
            // click.
            MapVM.MapClickPointChanged += (sender, e) =>
            {
                LogUtil.AddLog($"{e}", LogType.DEBUG);
            };
            MapVM.OnChangeDisplayItems(null);

            // Enum.GetValues returns every declared MeterDurability value, so the legend gets one
            // entry per durability value.
            var enumValues = Enum.GetValues<MeterDurability>();
            MapVM.DataLayerLegendItemsAdd(enumValues);
        }


        /// <summary>
        /// IsBusy is set before the two sequential loads. If the overview load throws, the
        /// remaining-durability load is skipped. The exception is logged with its type, message and
        /// stack trace at ERROR level and is not rethrown, so LoadAsync and the message handler
        /// carry on without it.
        /// </summary>
        public async Task QueryAsync(
            object? loadParam = null,
            [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            try
            {
                IsBusy = true;
                var hasError = false;
                string? errorLog = null;

                await MeterUnitWorkOverallOverview.LoadAsync(loadParam: null, caller: "QueryAsync");
                await RemainingDurabilityStatus.LoadAsync(loadParam: null, caller: "QueryAsync");

                if (hasError)
                {
                    this.BeginInvoke(delegate ()
                    {
                        DialogManager.Alert(this.Overlay, errorLog);
                    });
                }
                // IsBusy is cleared separately on the normal path and in the catch block, not in a
                // finally. Any new exit path added here has to clear it as well, or the busy state
                // will stay on.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
        }
    }

}
