/*
 * Loads its XAML and relays grid double-clicks to a view-model command found in DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using AutoUpdaterDotNET;
using FensaTia;
using JalbeNex;
using DorleZo;
using Microsoft.Web.WebView2.Core;

namespace NorveVio
{
    /// <summary>
    /// ASGrantManageBoardView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ASGrantManageBoardView : UserControl
    {
        public ASGrantManageBoardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing happens when DataContext is another type or the command is null; Execute
        /// receives null as its parameter.
        /// </summary>
        private void SuyonggaGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
            => (DataContext as ASGrantManageBoardViewModel)?.SuyonggaTotalInfoListVM.MouseDoubleClickCommand?.Execute(null);
    }
}
