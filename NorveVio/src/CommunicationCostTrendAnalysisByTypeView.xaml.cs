/*
 * Code-behind for a UserControl that does nothing beyond building its XAML layout when the control
 * is constructed.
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
/// CommunicationCostTrendAnalysisByTypeView.xaml에 대한 상호 작용 논리
/// </summary>
public partial class CommunicationCostTrendAnalysisByTypeView : UserControl
{
    /// <summary>
    /// This is the parameterless constructor that markup uses to create the control by its tag.
    /// </summary>
    public CommunicationCostTrendAnalysisByTypeView()
    {
        // Loads the paired XAML and connects named elements to their generated fields; those
        // fields stay null until this runs.
        InitializeComponent();
    }

}
