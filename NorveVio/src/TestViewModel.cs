/*
 * Defines two item view models derived from BaseTestItemViewModel, each adding one observable
 * property, and a dialog view model with two close commands. Their InitiaizeVM and LoadAsync
 * overrides only forward to the base class. They pass caller along explicitly so the base receives
 * the name filled in at the original call site rather than the override's own name. The dialog's
 * commands either log at each level or broadcast a message through WeakReferenceMessenger, then
 * request closing.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace NorveVio
{
    public class TestItem2ViewModel : FensaTia.BaseTestItemViewModel
    {
        public double NewDoubleItem
        {
            get => _newDoubleItem;
            // SetProperty raises change notification only when the new value differs from the
            // stored one.
            set => SetProperty(ref _newDoubleItem, value);
        }
        private double _newDoubleItem;

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
    }

    public class TestItem1ViewModel : FensaTia.BaseTestItemViewModel
    {
        public string NewStringItem
        {
            get => _newStringItem;
            set => SetProperty(ref _newStringItem, value);
        }
        private string _newStringItem;

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }
    }

    // 사용되지 않음.
    public class TestViewModel : DialogViewModel
    {
        public string TmpName
        {
            get => _tmpName;
            set => SetProperty(ref _tmpName, value);
        }

        [Display(Name = "None", GroupName = "Grp None", Prompt = "Do Not Enter", Description = "Born as None")]
        public string Tmp
        {
            get => _tmp;
            set => SetProperty(ref _tmp, value);
        }

        public int WinCount
        {
            get => _winCount;
            set => SetProperty(ref _winCount, value);
        }

        public ViewModelUiText UiLangVM => ViewModelMain.Instance.UiLangVM;

        public ObservableCollection<double> TestValueListDouble
        {
            get => _testValueListDouble;
            set => SetProperty(ref _testValueListDouble, value);
        }

        /// <summary>
        /// Tmp starts non-null from this initializer, while TmpName starts null.
        /// </summary>
        private string _tmp = "1234";
        public ObservableCollection<double> _testValueListDouble = new ObservableCollection<double>();

        /// <summary>
        /// Each command is created on first read and cached, so all bindings share one RelayCommand
        /// instance.
        /// </summary>
        public ICommand CloseCommand => _closeCommand ?? (_closeCommand = new RelayCommand<object>(OnExcuteCloseCommand));
        public ICommand CloseCommand2 => _closeCommand2 ?? (_closeCommand2 = new RelayCommand<object>(OnExcuteCloseCommand2));

        private string _tmpName;
        private int _winCount;
        private RelayCommand<object> _closeCommand;
        private RelayCommand<object> _closeCommand2;

        private void OnExcuteCloseCommand(object obj)
        {
            Console.WriteLine($"obj={obj}");
            // The as cast leaves e null for any parameter that is not MouseButtonEventArgs, and ?.
            // then keeps source null.
            var e = obj as MouseButtonEventArgs;
            var source = e?.Source; // comp object

            LogUtil.AddLog("debug test");
            LogUtil.AddLog("info test", LogType.INFO);
            LogUtil.AddLog("warning test", LogType.WARN);
            LogUtil.AddLog("error test", LogType.ERROR);
            LogUtil.AddLog("fatal test", LogType.FATAL);
            LogUtil.AddLog("keyword test: yapsap and YapSap and YAPSAP");
            // Delivered synchronously to registered WindowRequestMessage recipients before
            // OnCloseRequested runs.
            WindowRequestMessage wDocDeletedMsg = new WindowRequestMessage(false);
            WeakReferenceMessenger.Default.Send(wDocDeletedMsg);

            OnCloseRequested();
        }

        private void OnExcuteCloseCommand2(object obj)
        {
            Console.WriteLine($"obj={obj}");

            // Broadcasts a TestMessage wrapping a User with fixed Name and Email, then closes
            // without the log entries that CloseCommand writes.
            WeakReferenceMessenger.Default.Send<TestMessage>(new TestMessage(new User { Name = "AAA", Email = "BBB" }));

            OnCloseRequested();
        }

        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);
        }

        public override async Task LoadAsync(object? loadParam = null, [CallerMemberName] string caller = "")
        {
            await base.LoadAsync(loadParam, caller);
        }

        /// <summary>
        /// Passes only the optional parent to DialogViewModel; TmpName and WinCount keep their
        /// default values and Tmp keeps its initializer value.
        /// </summary>
        public TestViewModel(ViewModelBase parent = null) : base(parent)
        {
        }

        public override string ToString()
        {
            // A null TmpName yields just the prefix, since concatenation treats null as empty.
            return "항목_" + TmpName;
        }
    }
}
