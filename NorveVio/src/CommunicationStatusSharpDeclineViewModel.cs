/*
 * Edits one numeric alarm threshold and saves it to the server. Value is the edited text, kept
 * within LimitMinValue and LimitMaxValue. DBValue is the last value saved or passed to the
 * constructor. SaveCommand sends Value through MainVM.SetCommunicationDropThread; on success it
 * copies Value into DBValue and closes the toggle. CloseCommand drops the edit by restoring Value
 * from DBValue. After each save attempt that does not throw, a reload message is sent to the
 * general-information menu. InitMessaging registers a receiver for that message type, and
 * Destroyed unregisters it.
 */
using FensaTia;
using LanvoRix;
using EldaVio;
using CommunityToolkit.Mvvm.Input;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace NorveVio
{
    /// <summary>
    /// 통신관리 급락 알람설정 관리 ViewModel.
    /// 설정값을 서버에 저장하는 작업을 수행합니다.
    /// </summary>
    public class CommunicationStatusSharpDeclineViewModel : ServiceBaseViewModel
    {
        private string _value;
        private bool _isChecked;
        private double _dbValue;
        /// <summary>
        /// Default lower bound for Value. With the upper bound of 50 below, typed values are held
        /// to the range 1 to 50.
        /// </summary>
        private double _limitMinValue=1;
        private double _limitMaxValue=50;

        /// <summary>
        /// Caches the command returned by SaveCommand.
        /// </summary>
        private RelayCommand<object> _excelExportCommand;
        private RelayCommand<object> _closeCommand;
        public CommunicationStatusSharpDeclineViewModel(double value, ViewModelBase parentViewModel = null)
        : base(parentViewModel)
        {
            WhoAmI = "통신관리 급락 알람설정 관리 VM";
            MainVM = ViewModelMain.Instance;
            parentVM = parentViewModel;
            UserInfo = MainVM.AppConfig.UserInfo;
            // DBValue is set before Value, so the clamp in the Value setter does not change the
            // stored value. For example, value 80 leaves DBValue at 80 but shows Value as "50".
            DBValue = value;
            Value = value.ToString();
        }
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        public ViewModelBase parentVM { get; set; }
        public double LimitMinValue
        {
            get { return _limitMinValue; }
            set { SetProperty(ref _limitMinValue, value); }
        }
        public double LimitMaxValue
        {
            get { return _limitMaxValue; }
            set { SetProperty(ref _limitMaxValue, value); }
        }
        public string Value
        {
            get { return _value; }
            // SetProperty raises the change notification first. A clamped result is then written
            // straight to the field, with no second notification. Any non-empty text must parse as
            // a double here.
            set { if(SetProperty(ref _value, value) && _value != string.Empty)
                {
                    // Example: "70" becomes "50" and "0.5" becomes "1". Each bound is checked
                    // against the text that the previous step may have replaced.
                    if (LimitMaxValue < double.Parse(_value))
                    {
                        _value = LimitMaxValue.ToString();
                    }
                    if (LimitMinValue > double.Parse(_value))
                    {
                        _value = LimitMinValue.ToString();
                    }
                } 
            }
        }
        public bool IsChecked
        {
            get { return _isChecked; }
            // SetProperty returns true on any change, so both opening and closing the toggle reset
            // Value to the saved DBValue.
            set { if(SetProperty(ref _isChecked, value) == true)
                {
                    Value = DBValue.ToString();
                }
            }
        }

        public double DBValue
        {
            get { return _dbValue; }
            set { SetProperty(ref _dbValue, value); }
        }

        public ICommand SaveCommand =>
        _excelExportCommand ??= new RelayCommand<object>(OnSave);

        public ICommand CloseCommand =>
        _closeCommand ??= new RelayCommand<object>(OnClose);

        private async void OnSave(object obj)
        {
            try
            {
                // An empty Value is refused with a toast before any parsing or server call.
                if(Value.Length==0)
                {
                    MainVM.ToastAsync("설정값이 입력되지 않았습니다.", NotiLevel.URGENT);
                    return;
                }
                DataQueryResult<SetResponseBaseDTO<CommunicationStatusSharpDeclineViewModel>> communicationDropThreadSetResult = await MainVM.SetCommunicationDropThread(Double.Parse(Value));
                if (communicationDropThreadSetResult.QueryResult.IsSuccess == true)
                {
                    // The saved value becomes the new baseline. Setting IsChecked to false then
                    // refreshes Value from it.
                    DBValue = Double.Parse(Value);
                    IsChecked = false;
                    // The command parameter may be the ToggleButton that opened the editor;
                    // clearing it closes that UI.
                    if (obj is ToggleButton parentToggleButton)
                    {
                        parentToggleButton.IsChecked = false;
                    }
                }
                else
                {
                    LogUtil.AddLog($"Communication DropThread Value Set Error. Value : {Value}, {communicationDropThreadSetResult.ErrorLog}", LogType.ERROR);
                }
                // Distinct collapses the three identical entries into a one-item target list.
                var message = new DataReloadRequestMessageWithTarget<MenuType>
                    (new List<MenuType>{ 
                        MenuType.통신관리종합정보, MenuType.통신관리종합정보, MenuType.통신관리종합정보
                    }.Distinct().ToList(), 
                    MenuType.통신관리종합정보);

                MessagingService.SendMessage(message);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
            }
        }

        private void OnClose(object obj)
        {
            IsChecked = false;
            // Restores the text even when IsChecked was already false, since the IsChecked setter
            // resets Value only on a change.
            Value = DBValue.ToString();

            if (obj is ToggleButton parentToggleButton)
            {
                parentToggleButton.IsChecked = false;
            }
        }

        /// <inheritdoc cref="ViewModelBase"/>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        /// <inheritdoc cref="ServiceBaseViewModel"/>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);

        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.ReLoadAsync(LoadParam, caller);

        }

        /// <inheritdoc cref="ServiceBaseViewModel"/>
        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // 데이터 갱신메시지 수신 등록
            // 데이터 갱신요청 또는 갱신일 경우 호출 됨
            MessagingService = MessagingManager.Instance;
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {

            });
        }

        /// <inheritdoc cref="ServiceBaseViewModel"/>
        public override void Destroyed()
        {
            // Pairs with the RegisterMessage call in InitMessaging, so this instance stops
            // receiving reload messages once destroyed.
            base.Destroyed();

            // 데이터 갱신 메시지 등록해제
            MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
        }


    }

}
