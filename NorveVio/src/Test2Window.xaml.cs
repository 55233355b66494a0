/*
 * Code-behind for a test window on MainWindowBase whose only active handler writes the selected
 * index and item of a QuarelixComboBox to the console; its Loaded handlers are empty.
 */
using DorleZo;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NorveVio
{
    /// <summary>
    /// Test2Window.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class Test2Window : MainWindowBase
    {
        public Test2Window()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
                return;
            InitializeComponent();
        }

        private async void MainVisual_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void cb2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a QuarelixComboBox sender is logged, and other senders are ignored.
            if (sender is QuarelixComboBox ccb)
            {
                // With index 2 selected the output reads "2 / " followed by the selected item's
                // ToString text.
                Console.WriteLine($"{ccb.SelectedIndex} / {ccb.SelectedItem}");
            }
        }
    }
}
