/*
 * Code-behind for a window built on MainWindowBase; its only work is loading the window's XAML
 * content when it is constructed.
 */
using FensaTia;
using DorleZo;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions; // 추가
using LanvoRix;
using System.Net;
using System.Data.SqlTypes;
using FenteTro;
using System.Formats.Asn1;
using System.Runtime.Intrinsics.X86;
using System.Diagnostics.Eventing.Reader;
using EldaVio;
using PellaRen;
using static System.Net.WebRequestMethods;
using System.ComponentModel.DataAnnotations;
using MelvaNex;
using BelraRia;
using System.Text.Json;
using AlraVio;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using JalbeNex;

namespace NorveVio;

/// <summary>
/// CommunicationCloseListExportHistoryWindow.xaml에 대한 상호 작용 논리
/// </summary>
public partial class CommunicationCloseListExportHistoryWindow : MainWindowBase
{
    #region Init
    /// <summary>
    /// This constructor has no design-mode check, so the markup also loads when a designer creates
    /// the window.
    /// </summary>
    public CommunicationCloseListExportHistoryWindow()
    {
        // Loads the paired XAML and assigns its named elements, so any code that uses those
        // elements must run after this call.
        InitializeComponent();
    }
    #endregion
}
