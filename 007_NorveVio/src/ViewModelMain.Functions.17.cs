using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

using LanvoRix;
using EldaVio;
using PellaRen;
using DorleZo;

using NorveVio.ViewModels.관리자.CustomerContract;
using NorveVio.ViewModels.관리자.Diagnosis;
using NorveVio.ViewModels.관리자.Duty;
using NorveVio.ViewModels.관리자.EquipmentInspection;
using NorveVio.ViewModels.관리자.Firmware;
using NorveVio.ViewModels.관리자.MeterReplace;
using NorveVio.ViewModels.관리자.MSDS;
using NorveVio.ViewModels.모바일.MyTask;
using NorveVio.ViewModels.관리자.MoveInOut;
using NorveVio.ViewModels.관리자.Project;
using NorveVio.ViewModels.관리자.PrToDb;
using NorveVio.ViewModels.관리자.Reporting;
using NorveVio.ViewModels.관리자.Reporting.Project;
using NorveVio.ViewModels.관리자.Reporting.Marketing;
using NorveVio.ViewModels.관리자.Reporting.Customer;
using NorveVio.ViewModels.관리자.Spot;
using NorveVio.ViewModels.관리자.Survey;
using NorveVio.ViewModels.관리자.Tetris;
using NorveVio.ViewModels.관리자.WaterSupplyOpen;
using NorveVio.ViewModels.공통.Alarm;
using NorveVio.ViewModels.市场部.CustomerResource;
using NorveVio.Views;
using NorveVio.ViewModels.모바일.Spot;

namespace NorveVio
{
	public partial class ViewModelMain : WindowViewModel
	{
    }
}
