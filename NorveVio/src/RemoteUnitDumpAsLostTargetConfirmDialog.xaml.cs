/*
 * Code-behind for a dialog on DialogWindowBase whose only work is loading its XAML layout, and it
 * skips that step when a designer creates the dialog.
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
/// RemoteUnitDumpAsLostTargetConfirmDialog.xaml에 대한 상호 작용 논리
/// </summary>
public partial class RemoteUnitDumpAsLostTargetConfirmDialog : DialogWindowBase
{
    #region Init
    /// <summary>
    /// Base dialog initialization always completes before this body, whatever the design-mode check
    /// decides.
    /// </summary>
    public RemoteUnitDumpAsLostTargetConfirmDialog() : base()
    {
        // In a designer this returns before the markup loads, leaving every named element field
        // null.
        if (DesignerProperties.GetIsInDesignMode(this)) return;

        // Builds the visual tree declared in the paired XAML, so code that uses the dialog's named
        // elements must run after this.
        InitializeComponent();
    }


    #endregion
}
