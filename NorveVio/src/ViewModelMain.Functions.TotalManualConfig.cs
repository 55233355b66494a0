/*
 * Decides which manual link and description the PC client and the mobile app get for the logged-in
 * contract, and builds the customer map view model. CreateTotalManualConfigInfo first resets
 * TotalManualConfigByPc and TotalManualConfigByMobile to a disabled fallback. It then fills
 * TotalManualConfigDictByPc and TotalManualConfigDictByMobile from a built-in table keyed by
 * authentication code, and copies the entry matching AppConfig.AuthenticationCode into each
 * current property. That code has to be set before the call, because a blank one ends the method
 * with the fallback still in place. CreateMapViewModel wraps a given map view model or makes a new
 * one, initializes it, attaches a click logger, and returns null when any step throws.
 */
namespace NorveVio
{
  using System;
  using System.Collections.Generic;
  using System.Data.Common;
  using System.Linq;
  using System.Net.NetworkInformation;
  using LanvoRix;
  using BelraRia;
  using FensaTia;
  using FensaTia.Localization;
  using EldaVio;
  using DorleZo;
  using SciChart.Data.Model;
  using System.Windows;
  using System.Windows.Controls;
  using ObvoTo;
  using AlraVio;
  using System.Diagnostics;
  using SciChart.Data;
  using System.Security.Policy;
  using System.Security.Authentication.ExtendedProtection;
  using System.Windows.Controls.Primitives;

  public sealed partial class ViewModelMain
  {
    #region 이하 이 서버 공통 설정값(MainVM)

    /// <summary>
    /// 사용자매뉴얼 및 설치재설치오류관리매뉴얼 연결주소를 계약 번호에 따라 정의.
    /// </summary>
    public void CreateTotalManualConfigInfo(IEnumerable<Dictionary<string, string>> fromManualInfoList = null)
    {
      // 인증오류시 디폴트
      ManualConfigInfo defaultInfo = new ManualConfigInfo()
      {
        ManualTargetMenuType = MenuType.NONE,
        IsManualLinkEnabled = false,
        ManualLinkUrl = null,
        ManualDesc = "인증키가 없어 매뉴얼 화면을 연결할 수 없습니다"
      };
      // Both platforms start from this one fallback, so every early exit or unknown key below
      // leaves a disabled link whose description explains the missing authentication key. For
      // example, a blank AppConfig.AuthenticationCode returns at the log call with both properties
      // still on this value.
      this.TotalManualConfigByPc = defaultInfo;
      this.TotalManualConfigByMobile = defaultInfo;

      // The built-in table is written only when IsNullOrEmpty holds for the argument. Entries go
      // in through the indexer, so calling the method again overwrites the same keys instead of
      // throwing as Dictionary.Add would on a duplicate key.
      if (fromManualInfoList.IsNullOrEmpty())
      {
        // PC용 사용자 매뉴얼 정보 생성
        ManualConfigInfo pcInstInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.MAIN,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGRiZGM0NzE1NzFhNGJiOGFmZTVkYTIyOTlhNmQ1Y2E",
          ManualDesc = "PC Client 설치/재설치/오류관리 매뉴얼 보기 (단축키: F1)"
        };
        // LOGIN is the only PC key whose entry uses MenuType.MAIN and the install/reinstall/error
        // manual. Every other PC key is a contract code that gets the user manual with
        // MenuType.NONE.
        this.TotalManualConfigDictByPc["LOGIN"] = pcInstInfo;

        // From here each block builds one user-manual entry and stores it under one or more
        // contract codes. The flags and description are the same in every block; only the link
        // changes, between the earlier codes and the later run that starts at 802.
        ManualConfigInfo pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["800"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        // Two codes stored from the same construction get identical settings, so 007 and 008
        // resolve to the same link and description. To give one of them its own link, build a
        // separate entry before its assignment.
        this.TotalManualConfigDictByPc["007"] = pcUserInfo;
        this.TotalManualConfigDictByPc["008"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["002"] = pcUserInfo;
        this.TotalManualConfigDictByPc["015"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["005"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        // Three codes, 006, 023 and 024, take this entry. A contract code that appears in no block
        // here, such as 999, never becomes a key, so the lookup at the end keeps the fallback for
        // that platform.
        this.TotalManualConfigDictByPc["006"] = pcUserInfo;
        this.TotalManualConfigDictByPc["023"] = pcUserInfo;
        this.TotalManualConfigDictByPc["024"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        // Every user-manual block sets IsManualLinkEnabled to true, so any listed code gets an
        // active link. Only the fallback has the link off and ManualLinkUrl null.
        this.TotalManualConfigDictByPc["009"] = pcUserInfo;
        this.TotalManualConfigDictByPc["016"] = pcUserInfo;
        this.TotalManualConfigDictByPc["017"] = pcUserInfo;


        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["013"] = pcUserInfo;
        this.TotalManualConfigDictByPc["014"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["025"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["026"] = pcUserInfo;
        this.TotalManualConfigDictByPc["027"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        // 1010 is the only four-character code in the table. The lookup uses the authentication
        // code exactly as AppConfig holds it, with no trimming or padding, so its spelling must
        // match the key as written here.
        this.TotalManualConfigDictByPc["1010"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["801"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["900"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["901"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/YTcxNjEwM2Y0MjNhNGExNTgyMzQzOGE0MjllMzVjNWQ",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["910"] = pcUserInfo;

        // Starting with 802, the entries carry a second user-manual link in place of the one used
        // by the earlier codes. All nine codes 802, 805, 807, 810, 811, 813, 814, 815 and 817 use
        // it.
        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["802"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["805"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["807"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["810"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["811"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["813"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["814"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["815"] = pcUserInfo;

        pcUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/MjdiYzEzM2FiYTQzNDA4N2I1ZTljNmQyMGVlNmM3MTU",
          ManualDesc = "PC Client 사용자 매뉴얼 보기 (단축키: F1)"
        };
        this.TotalManualConfigDictByPc["817"] = pcUserInfo;


        // 모바일앱용 사용자 매뉴얼 및 설치/재설치/오류관리 정보 생성
        ManualConfigInfo mobileInstInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.MAIN,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Mzk0ZmVlMDk0MjhjNDNiOTgzYmVkYWU0OTY1NDA4NGM",
          ManualDesc = "모바일App 설치/재설치/오류관리 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        // The mobile table mirrors the PC one key for key. LOGIN gets the install/reinstall/error
        // manual with MenuType.MAIN, and the same 31 contract codes get the user manual, whose
        // description names Ctrl+F1 where the PC text names F1.
        this.TotalManualConfigDictByMobile["LOGIN"] = mobileInstInfo;

        ManualConfigInfo mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["800"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        // Grouping matches the PC side, so codes that share an entry on PC, as 007 and 008 do,
        // share one here too. Keeping the two tables in step matters because each platform is
        // looked up on its own, and a code added to only one table leaves the other platform on
        // the fallback.
        this.TotalManualConfigDictByMobile["007"] = mobileUserInfo;
        this.TotalManualConfigDictByMobile["008"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["002"] = mobileUserInfo;
        this.TotalManualConfigDictByMobile["015"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["005"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["006"] = mobileUserInfo;
        this.TotalManualConfigDictByMobile["023"] = mobileUserInfo;
        this.TotalManualConfigDictByMobile["024"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["009"] = mobileUserInfo;
        this.TotalManualConfigDictByMobile["016"] = mobileUserInfo;
        this.TotalManualConfigDictByMobile["017"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["013"] = mobileUserInfo;
        this.TotalManualConfigDictByMobile["014"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["025"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["026"] = mobileUserInfo;
        this.TotalManualConfigDictByMobile["027"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["1010"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["801"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["900"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["901"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/Y2JhNWNiYmZiMDg1NDI2NzliYTk2MzcxM2E5M2Y1NGI",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["910"] = mobileUserInfo;

        // As on PC, the codes from 802 through 817 switch to a separate mobile user-manual link.
        // That link differs from the earlier mobile link and from every PC link.
        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["802"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["805"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["807"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["810"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["811"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["813"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["814"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        this.TotalManualConfigDictByMobile["815"] = mobileUserInfo;

        mobileUserInfo = new ManualConfigInfo()
        {
          ManualTargetMenuType = MenuType.NONE,
          IsManualLinkEnabled = true,
          ManualLinkUrl = "https://manual-wiki.example/wiki/external/OGNkODA1ZTEyMTNkNGFkY2I1NzUyZThkM2QxMWUwMmQ",
          ManualDesc = "모바일App 사용자 매뉴얼 보기 (단축키: Ctrl+F1)"
        };
        // After this line each dictionary holds the 32 keys written above, LOGIN plus 31 contract
        // codes. Keys already present from earlier calls stay too, since nothing in this method
        // clears either dictionary.
        this.TotalManualConfigDictByMobile["817"] = mobileUserInfo;
      }

      // 현재 로그인 계약에 해당하는 정보를 할당
      var currAuthKey = this.AppConfig.AuthenticationCode;
      // Whitespace-only codes count as missing, so a code made of blanks never reaches the
      // dictionaries and cannot match a key.
      if(string.IsNullOrWhiteSpace(currAuthKey))
      {
        // Returning here skips both lookups but not the table fill above. The dictionaries are
        // therefore already populated while both current properties stay on the fallback.
        LogUtil.AddLog("AuthKey is NULL!", LanvoRix.LogType.ERROR, LanvoRix.LogSrcType.PC);
        return;
      }

      // Each platform is checked on its own. With code 007, for example, the PC property takes the
      // entry built for 007 and 008 and the mobile property takes its mobile counterpart, while an
      // unmatched code keeps that platform's fallback from the top of the method.
      if(this.TotalManualConfigDictByPc.ContainsKey(currAuthKey))
      {
        this.TotalManualConfigByPc = this.TotalManualConfigDictByPc[currAuthKey];
      }

      // The mobile lookup runs whether or not the PC lookup matched, so the two properties can end
      // on different kinds of entry if the tables ever differ in keys.
      if (this.TotalManualConfigDictByMobile.ContainsKey(currAuthKey))
      {
        this.TotalManualConfigByMobile = this.TotalManualConfigDictByMobile[currAuthKey];
      }
    }
    #endregion

    #region 기능뷰모델 관련 속성 및 메서드(MainVM)

    // CreateFunctionMenuViewModel(): the copy built is in ViewModelMain.Functions.FunctionMenu.cs (this one called another program's menu service)

    /// <summary>
    /// 수용가관리 지도 뷰모델을 생성한다.
    /// </summary>
    public QuarelixMapViewModel CreateMapViewModel(QuarelixMapViewModel mapVM = null)
    {
      // Building, initializing and subscribing all sit inside this try, so a failure at any step
      // is logged and turned into a null result instead of reaching the caller.
      try
      {
        // A view model passed in is reused as is, keeping its existing title and site; only a null
        // argument leads to a new instance.
        QuarelixMapViewModel quarelixMapVM = mapVM;
        if (mapVM == null)
        {
          // A new instance gets this view model and the current CustomerSite through its
          // constructor. Only new instances get the title from the shared resource text.
          quarelixMapVM = new QuarelixMapViewModel(this, this.CustomerSite);
          quarelixMapVM.Title = Res.common_SuyonggaDistributionInfo;
        }
        // Initialization runs for both new and passed-in instances, so a reused view model is
        // initialized again on every call.
        quarelixMapVM.InitiaizeVM();

        // A handler is added on every call. Passing the same view model in twice leaves two
        // handlers, and each map click then writes two debug lines.
        quarelixMapVM.MapClickPointChanged += (sender, e) =>
        {
          // The handler only logs the event argument's string form at DEBUG level and changes no
          // state.
          LogUtil.AddLog($"{e}", LogType.DEBUG, LanvoRix.LogSrcType.PC);
        };

        return quarelixMapVM;
      }
      catch(Exception ex)
      {
        // The entry joins the exception type, message and stack trace with CRLF line breaks and
        // logs them at ERROR level.
        LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR, LanvoRix.LogSrcType.PC);
        // Callers must check for null, because a failure anywhere above returns null rather than a
        // partly set-up view model.
        return null;
      }
    }

    // CreateSystemMessagesViewModel(): the copy built is in ViewModelMain.Functions.SidePanelViewModels.cs (this one called another program's WCF service)

    // CreateNoticeMessagesViewModel(): the copy built is in ViewModelMain.Functions.NoticeAndLoginViewModels.cs (this one called another program's WCF service)
    #endregion

    #region 데이터그리드 필터 목록 뷰모델 생성(MainVM)

    // CreateDataGridColumnFilterListViewModel(): the copy built is in ViewModelMain.Functions.CommonViewModels.cs (this one called another program's WCF service)
    #endregion
  }
}
