/*
 * Code-behind for a window on MainWindowBase that loads its XAML only at run time, because a
 * design-mode check returns before the markup is read.
 */
using FensaTia;
using DorleZo;
using System.ComponentModel;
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
/// CommunicationUnitCostManagementWindow.xaml에 대한 상호 작용 논리
/// </summary>
public partial class CommunicationUnitCostManagementWindow : MainWindowBase
{
    #region Init
    /// <summary>
    /// The MainWindowBase constructor runs first, whether or not the design-mode check below
    /// returns early.
    /// </summary>
    public CommunicationUnitCostManagementWindow() : base()
    {
        // In a designer the constructor ends here, so no markup content is created and named
        // element fields remain null.
        if (DesignerProperties.GetIsInDesignMode(this)) return;
        // Builds the visual tree from the paired XAML; any code added later that uses named
        // elements must follow this call.
        InitializeComponent();
    }

    #endregion
}
