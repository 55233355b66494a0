/*
 * Test window that holds view-model dependency properties and two seeded collections for binding,
 * and reacts to QuarelixComboBox selections. Once its main visual loads, it posts a timed run of
 * toasts, then stamps a TestViewModel with marker text and the open window count, and registers
 * for TestMessage. The first combo handler logs and later flips the multi-select select-all flag;
 * the second only logs.
 */
using LanvoRix;
using DorleZo;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// TestWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TestWindow : MainWindowBase
    {
        public static readonly DependencyProperty SelTestVMProperty =
            DependencyProperty.Register(nameof(SelTestVM), typeof(TestViewModel), typeof(TestWindow), new FrameworkPropertyMetadata(null));
        public TestViewModel SelTestVM
        {
            get => (TestViewModel)GetValue(SelTestVMProperty);
            set => SetValue(SelTestVMProperty, value);
        }
        /// <summary>
        /// Backs the multi-select combo view model that cb1_SelectionChanged reads and toggles; it
        /// starts null.
        /// </summary>
        public static readonly DependencyProperty multiVMProperty =
            DependencyProperty.Register(nameof(multiVM), typeof(MultiSelectComboBoxViewMode<TestViewModel>), typeof(TestWindow), new FrameworkPropertyMetadata(null));
        public MultiSelectComboBoxViewMode<TestViewModel> multiVM
        {
            get => (MultiSelectComboBoxViewMode<TestViewModel>)GetValue(multiVMProperty);
            set => SetValue(multiVMProperty, value);
        }

        /// <summary>
        /// Each list is a separate instance with its own two TestViewModel objects, so editing an
        /// item in one does not change the other, though both start with the 997 and 877 entries.
        /// </summary>
        public IEnumerable<object> SelectedSubGroupList { get; set; } = new ObservableCollection<TestViewModel>() { new TestViewModel(null) { TmpName = "TmpName_997", WinCount=997}, new TestViewModel(null) { TmpName = "TmpName_877", WinCount = 877 }, };
        public ObservableCollection<TestViewModel> SelectedSubGroupListStore { get; set; } = new ObservableCollection<TestViewModel>() { new TestViewModel(null) { TmpName = "TmpName_997", WinCount = 997 }, new TestViewModel(null) { TmpName = "TmpName_877", WinCount = 877 }, };

        public static readonly DependencyProperty TestValueBoolProperty =
    DependencyProperty.Register(nameof(TestValueBool), typeof(bool), typeof(TestWindow), new FrameworkPropertyMetadata(false));
        public bool TestValueBool
        {
            get => (bool)GetValue(TestValueBoolProperty);
            set=> SetValue(TestValueBoolProperty, value);
        }
        public TestWindow()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            InitializeComponent();
        }

        private async void MainVisual_Loaded(object sender, RoutedEventArgs e)
        {
            var v = ViewModelMain.Instance.UiDispatcher;
            // 21 passes at 600 ms each mean about 12.6 seconds go by before the code below runs;
            // ToastAsync is not awaited, so only the delay sets the pace.
            for (int i = 0; i < 21; i++)
            {
                await Task.Delay(600);
                ViewModelMain.Instance.ToastAsync("aaaaaaaaaaaaaaaaa", NotiLevel.NORMAL);
            }


            // When DataContext is not a TestViewModel, a fresh one is created with a null argument
            // so the assignments below still have a target.
            var testVM = DataContext as TestViewModel;
            if(testVM is null)
            {
                testVM = new TestViewModel(null);
            }
            if (testVM is not null)
            {
                testVM.Tmp = "ABCDDF###";
                testVM.WinCount = Application.Current.Windows.Count;
            }
            // The weak-reference messenger does not keep this window alive; the handler prints the
            // recipient, which is this window, and the message.
            WeakReferenceMessenger.Default.Register<TestMessage>(this, (r, m) =>
            {
                Console.WriteLine($"{r} / {m}");
            });


        }

        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private async void cb1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is QuarelixComboBox ccb)
            {
                Console.WriteLine($"{ccb.SelectedIndex} / {ccb.SelectedItem} / {ccb.IsMultiSelectable}");
                var x = SelectedSubGroupList;
                x?.Count();

                var a = multiVM.SelectedItems.Count;
                // The wait resumes after the handler has already returned to the dispatcher, so
                // two selection changes within 2 seconds flip the select-all flag twice, leaving
                // it as it was.
                await Task.Delay(2000);
                this.multiVM.IsAllDisplayItemSelected = !this.multiVM.IsAllDisplayItemSelected;
            }
        }

        private void cb2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(sender is QuarelixComboBox ccb)
            {
                Console.WriteLine($"{ccb.SelectedIndex} / {ccb.SelectedItem}");
            }
        }
    }
}
