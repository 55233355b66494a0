/*
 * Handles the remote unit install dialog's commands for choosing how a unit is used and for the
 * address step. Using the existing unit marks the search and step 1 as succeeded and takes the
 * current selection as the searched item. Using an on-hold unit instead runs a UUID_IMEI search
 * for that unit's ImeiUuid and clears the hold and installed-unit flags. The address search and
 * position save handlers only pass their guard and log.
 */
using FensaTia;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using LanvoRix;
using FensaTia.Localization;
using ObvoTo;
using FenteTro;
using DorleZo;
using System.Windows;
using AlraVio;
using BelraRia;
using System.Net.Http.Headers;
using Microsoft.Web.WebView2.Wpf;
using System.Reflection.PortableExecutable;
using Google.Protobuf.WellKnownTypes;
using System.ComponentModel.DataAnnotations;

namespace NorveVio
{
	public partial class RemoteUnitInstallInfomationManagementViewModel : DialogViewModel
	{
		#region OnXXXExecuted
		/// <summary>
		/// 기존 단말기 사용시 처리, 강제 true
		/// </summary>
		/// <param name="obj"></param>
		public async void OnUseBeforeRemoteUnit(object obj)
		{
			try
			{
				// Each handler returns silently when its matching Can method rejects the argument;
				// with no await inside, these async void methods run synchronously and catch their
				// own exceptions.
				if (!CanUseBeforeRemoteUnit(obj)) return;

				LogUtil.AddLog($"기존 단말기 사용: 1단계: obj={obj}");

				// These three flags are forced to true without running a search, and the currently
				// selected item is copied in as the search result.
				this.IsSearchSuccess = true;

				this.UseInstalledRemoteUnit = true;

				this.IsStep1Success = true;
				this.SelectedSuyonggaByRemoteUnitSearch = this.SelectedSuyongga;
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		/// <summary>
		/// 설치보류 단말기 사용시 처리, 강제 true
		/// </summary>
		/// <param name="obj"></param>
		public async void OnUseInstallOnHoldRemoteUnit(object obj)
		{
			try
			{
				if (!CanUseInstallOnHoldRemoteUnit(obj)) return;

				LogUtil.AddLog($"설치보류 단말기 사용: 1단계: obj={obj}");

				RemoteUnitSearchVM.SelectedRemoteUnitTypeItem = RmUnitSearchType.UUID_IMEI;
				// A null RemoteUnitInfo gives a null keyword; the search command is invoked only
				// when it is not null.
				RemoteUnitSearchVM.SearchKeyword = SelectedSuyongga.RemoteUnitInfo?.ImeiUuid;
				RemoteUnitSearchVM.SearchCommand?.Execute(null);

				//이미 보류처리되었으면 보류처리 여부를 물어봐서는 안됨.
				this.HasInstalledRemoteUnitByHold = false;

				this.UseInstalledRemoteUnit = false;

				return;


			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}

		#region OnSearchAddress, OnSavePosition, 엑셀 주소 검증 관련
		/// <summary>
		/// 주소 검색
		/// </summary>
		/// <param name="obj"></param>
		public async void OnSearchAddress(object obj)
		{
			try
			{
				if (!CanSearchAddress(obj)) return;

				LogUtil.AddLog($"주소검색: 3단계: obj={obj}");
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}


		/// <summary>
		/// 엑셀에서 선택한 항목에 대한 좌표 보정
		/// </summary>
		/// <param name="obj"></param>
		public async void OnSavePosition(object obj)
		{
			try
			{
				if (!CanSavePosition(obj)) return;

				LogUtil.AddLog($"위치저장: 3단계: obj={obj}");
			}
			catch (Exception ex)
			{
				LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
			}
		}
		#endregion OnSearchAddress, OnSavePosition
		#endregion OnXXXExecuted
	}
}
