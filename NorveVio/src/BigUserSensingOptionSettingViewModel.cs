/*
 * Backs a dialog for the large-consumer detection option settings, exposing bindable threshold
 * values and the display settings of the fourth item's input. The constructor wires in the shared
 * main view model and its user info. Initialisation, loading and destruction are delegated to the
 * base class, and InitMessaging adds the messaging service. Ok and Cancel each show a confirmation
 * dialog first, and Cancel closes only on a positive answer. On close, a reload request is
 * broadcast through the messaging service when SendUpdateNoti is set, so the service assigned in
 * InitMessaging must be in place by then.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio;
    /// <summary>
///     대수요가 감지옵션 설정 ViewModel
/// </summary>
    public class BigUserSensingOptionSettingViewModel : DialogViewModel
    {
        #region 초기화

        public BigUserSensingOptionSettingViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "대수요가 감지옵션 설정  VM";

            // MainVM is assigned before UserInfo because the user info is read from the main view
            // model's app config.
            MainVM   = ViewModelMain.Instance;
            UserInfo = MainVM.AppConfig.UserInfo;
        }

        // 공통::Main 화면 VM
        public ViewModelMain MainVM { get; set; }

        // 공통::사용자 정보
        public UserItemInfo UserInfo { get; set; }

        #endregion

        #region Property(변경 알림)  &  명령(ICommand)
        /// <summary>
        /// Nullable, so a threshold with no value stays null rather than reading as 0.
        /// </summary>
        public double? ItemVlu3
        {
            get => _itemVlu3;
            set => SetProperty(ref _itemVlu3, value);
        }
        

        public double? ItemVlu4
        {
            get => _itemVlu4;
            set => SetProperty(ref _itemVlu4, value);
        }

        public IEnumerable<double> Item3List
        {
            get => _item3List;
            set => SetProperty(ref _item3List, value);
        }

        public string Label4
        {
            get => _label4;
            set => SetProperty(ref _label4, value);
        }
        public string Item4Unit
        {
            get => _item4Unit;
            set => SetProperty(ref _item4Unit, value);
        }

        public string Item4
        {
            get => _item4;
            set => SetProperty(ref _item4, value);
        }

        /// <summary>
        /// With the "N1" default, a value of 1.5 is shown as "1.5" and 2 as "2.0", with one decimal
        /// place and a culture-dependent separator.
        /// </summary>
        public string Item4Format
        {
            get => _item4Format;
            set => SetProperty(ref _item4Format, value);
        }

        /// <summary>
        /// With the defaults, the fourth item has a step of 0.1 and a range of 0 to 100, since
        /// Item4Min keeps its default of 0.
        /// </summary>
        public double Item4Step
        {
            get => _item4Step;
            set => SetProperty(ref _item4Step, value);
        }
        public double Item4Min
        {
            get => _item4Min;
            set => SetProperty(ref _item4Min, value);
        }

        public double Item4Max
        {
            get => _item4Max;
            set => SetProperty(ref _item4Max, value);
        }
        #endregion

        #region 명령(커맨드 바인딩)
        public override bool CanManualView(object obj)
        {
            return base.CanManualView(obj);
        }

        /// <summary>
        ///     매뉴얼 View
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);

            // The base handling runs first, and the null-conditional call skips the manual request
            // when Overlay is not set.
            Overlay?.RequestMenu(MenuType.MANUAL_WEB, loadParam: ManualLinkUrl);
        }

        /// <summary>
        ///     확인 버튼 클릭
        /// </summary>
        public override async void Ok(object obj)
        {
            var dialogResult = DialogManager.ConfirmSave(Overlay, "변경사항은 즉시 반영됩니다. 진행하시겠습니까? \r\n-이상 사용량 감지기준 설정확인");

            LogUtil.AddLog($"확인메시지 결과={dialogResult}");
        }

        public override void Cancel(object obj)
        {
            var dialogResult = DialogManager.Confirm(Overlay, "변경사항은 저장되지 않습니다. 진행하시겠습니까? \r\n-이상 사용량 감지기준 설정 창닫기 확인");

            LogUtil.AddLog($"확인메시지 결과={dialogResult}");
            // A null result returns early and leaves the dialog open.
            if (dialogResult is null)
            {
                return;
            }

            // Only YES or OK close the dialog through base.Cancel; any other answer, such as NO,
            // leaves it open.
            if (dialogResult is DialogReturnType.YES or DialogReturnType.OK)
            {
                base.Cancel(obj);
            }
        }
        #endregion

        #region 함수(로직 처리)

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The base task is awaited, so LoadAsync finishes only after the base load does.
            await base.LoadAsync(loadParam, caller);
        }

        public override async Task ReLoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);
        }

        public override void InitMessaging([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // Assigned after the base setup; OnCloseRequested sends its reload request through
            // this instance.
            MessagingService = MessagingManager.Instance;
        }
        public override void Destroyed()
        {
            base.Destroyed();
        }

        protected override void OnCloseRequested()
        {
            // When SendUpdateNoti is set, a reload request for every common base data type of this
            // settings menu is sent before base.OnCloseRequested runs.
            if (SendUpdateNoti)
            {
                MessagingService.SendMessage(new CommonBaseDataReloadRequestMessage<MenuType, CommonBaseDataType>(MenuType.이상사용량감지기준설정관리, [CommonBaseDataType.ALL]));
            }

            base.OnCloseRequested();
        }
        #endregion


        #region Field
        // -대수요가 감지설정 설정관리 임계치에 사용
        private double? _itemVlu3;

        // -대수요가 최소 사용량(본설정 임계치는 1.5배로 고정, 화면에서 수정 불가)
        private double? _itemVlu4;
        private IEnumerable<double> _item3List;
        private string _label4;
        /// <summary>
        /// The defaults set the fourth item up as a multiplier input with the unit "배", one decimal
        /// place, a step of 0.1 and a maximum of 100.
        /// </summary>
        private string _item4Unit = "배";

        private string _item4;
        private string _item4Format = "N1";
        private double _item4Step = 0.1;
        private double _item4Min;
        private double _item4Max = 100;
        #endregion
    }
