/*
 * Switches the UI language and theme, provides a keyword predicate for notice messages, blinks the
 * tray notification icon, and copies the hierarchical customer trees. SetupUiLang rejects a blank
 * language code and passes valid ones to LoadUiText, which reads an XML text file and replaces
 * UiLangVM and CurLangSet only when the read succeeds. ChangeTheme replaces the application's
 * merged resource dictionaries as a whole. BlinkNoti runs in a single dispatcher callback and
 * finishes by setting the icon from the unread notice count. HierarchicalCustomerInfoDeepCopy
 * rebuilds seven customer trees level by level, matching each copied node to its original by id.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using JalbeNex;
using DorleZo;
using FenteTro;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using static NorveVio.ViewModelMain;


namespace NorveVio;

public sealed partial class ViewModelMain : WindowViewModel
{
    #region  싱글톤 패턴 관련 상수 및 변수 선언
    // _instance: the copy built is in ViewModelMain.AppInfo.cs (with Instance)
    #endregion

    #region 자료처리 관련 변수 선언
    private static object _noticeMessagesLock = new object();
    private static object _systemMessagesLock = new object();
    #endregion

    #region UI 상태 갱신 및 관련 Flag 변수 선언

    /// <summary>기본 데이터 갱신 구간이 다수 겹치지 않도록 Flag 변수 추가</summary>
    private static long commonBaseDataReloadRequestCount = 0;

    #endregion
    #region 공용 속성 (Properties)


    /// <summary>
    /// Main UI XAML의 내장 기본 UI 리소스를 갱신해 줌.
    /// </summary>
    /// <param name="langCode"></param>
    public void SetupUiLang(string langCode)
    {
        try
        {
            // A null, empty or whitespace-only code is logged and ignored, so the current language
            // stays in place.
            if (string.IsNullOrWhiteSpace(langCode))
            {
                LogUtil.AddLog("langCode is NULL");
                return;
            }
            // If the file cannot be read, LoadUiText logs the failure and leaves the current
            // language unchanged.
            LoadUiText(langCode);
        }
        catch (Exception ex)
        {
            // Exceptions are logged with their type, message and stack trace and are not rethrown
            // to the caller.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
        }
    }

    #endregion
    #region 테마 변경 처리

    /// <summary>
    /// 테마를 변경하기 위한 함수
    /// </summary>
    /// <param name="uri"></param>
    public void ChangeTheme(Uri uri)
    {
        // The as-cast gives null rather than throwing when the loaded component is not a
        // ResourceDictionary.
        ResourceDictionary resource = Application.LoadComponent(uri) as ResourceDictionary;//새로운 resource 선언
        // Clearing removes every merged dictionary, not only the previous theme, so after the Add
        // the new theme is the only merged dictionary. Entries placed directly in
        // Application.Resources are not touched by this clear.
        Application.Current.Resources.MergedDictionaries.Clear();// 기존 리소스 초기화
        Application.Current.Resources.MergedDictionaries.Add(resource);// 새로운 테마 리소스
    }

    #endregion
    #region 공용 함수 (Functions)

    /// <summary>
    /// System Message Notification
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool NoticeFilter(SystemMessageItemViewModel? obj)
    {

        // A null item is never filtered out; it falls through to the final return true.
        if (obj != null)
        {
            Boolean isEnable = true;

            var keyword = NoticeMessagesVM.SearchKeyword;

            // With no keyword every item passes, so an empty search shows the full list.
            if (string.IsNullOrWhiteSpace(keyword))
            {
                return true;
            }
            // Lowering both the keyword and each field below makes the match case-insensitive. For
            // example, "Warn" becomes "warn" and matches a Title of "Disk WARNING".
            keyword = keyword.ToLower();

            // when message is null, search in DisplayName
            if (obj.MessageItem is null)
            {
                // Items with no message and no display name are kept whatever the keyword is.
                if (string.IsNullOrWhiteSpace(obj.DisplayName))
                {
                    return true;
                }

                isEnable = obj.DisplayName.ToLower().Contains(keyword);
            }
            // search in others
            else
            {
                // The item passes if the keyword appears in any one of the five fields. Level and
                // category are compared through the text that GetDisplayAttributeInfo returns for
                // them.
                isEnable = obj.MessageItem.Title.ToLower().Contains(keyword) ||
                           obj.MessageItem.Author.ToLower().Contains(keyword) ||
                           obj.MessageItem.Message.ToLower().Contains(keyword) ||
                           obj.MessageItem.MessageLevel.GetDisplayAttributeInfo<NotiLevel>().ToLower().Contains(keyword) ||
                           obj.MessageItem.Category.GetDisplayAttributeInfo<NotiType>().ToLower().Contains(keyword);
            }
            return isEnable;
        }
        return true;
    }


    #endregion
    #region 공용 테스트 함수 (Test)

    /// <summary>
    /// BlinkNoti - LED Icon 깜빡임 함수.
    /// </summary>
    public void BlinkNoti(uint blinkCount = 10)
    {
        // The whole sequence, including every sleep, runs inside one callback queued on
        // UiDispatcher. BeginInvoke returns to the caller without waiting for it to finish.
        UiDispatcher.BeginInvoke(() =>
        {
            ViewModelMain.Instance.NotifyIcon.IconType = IconType.NotiBlinkON;
            // Each step waits 300 ms, so the default count of 10 spends about 3 seconds in the
            // loop.
            int sleep = 300;
            for (uint i = 0; i < blinkCount; i++)
            {
                // Even steps show Normal and odd steps show NotiBlinkON. Starting from
                // NotiBlinkON, a count of 10 alternates five times each way and ends on
                // NotiBlinkON after step 9. A count of 0 skips the loop.
                if ((i % 2) == 0)
                {
                    ViewModelMain.Instance.NotifyIcon.IconType = IconType.Normal;
                    Thread.Sleep(sleep);
                }
                else
                {
                    ViewModelMain.Instance.NotifyIcon.IconType = IconType.NotiBlinkON;
                    Thread.Sleep(sleep);
                }
            }

            // 미확인 알림의 갯수에 따라 LED Icon Type을 결정함.
            if (ViewModelMain.Instance.NoticeMessagesVM != null && ViewModelMain.Instance.NoticeMessagesVM.RawItems != null)
            {
                // Only SystemMessageItemViewModel entries whose MessageItem exists and is unread
                // are counted; entries without a MessageItem are not counted.
                var unreadNotiCount = ViewModelMain.Instance.NoticeMessagesVM.RawItems
                    .Where(p => p is SystemMessageItemViewModel)
                    .Select(p => p)
                    .Where(x => x != null)
                    .Count(p => p!.MessageItem != null && p.MessageItem.IsRead == false);

                // For example, 2 unread notices give NotiBlinkOFF and 0 unread return the icon to
                // Normal.
                ViewModelMain.Instance.NotifyIcon.IconType = unreadNotiCount > 0
                    ? IconType.NotiBlinkOFF
                    : IconType.Normal;
            }
        });
    }

    #endregion
}

/// <summary>
/// Main Window에 요청하여 UI언어 리소스를 다시 읽어들이도록 해 줌.
/// </summary>
public sealed partial class ViewModelMain
{
    #region UI Text (Language Binding) 관련

    /// <summary>
    /// Reads the UI text for langCode and swaps in the new text view model and language code only
    /// when the read succeeds.
    /// </summary>
    public void LoadUiText(string langCode)
    {
        try
        {
            // The path is relative, so it resolves against the process's current directory. For
            // langCode "ko-KR" it becomes .\Localization\ko-KR\UiText.xml.
            var xmlPath = System.IO.Path.Combine(@".\Localization", langCode, "UiText.xml");
            var result = Util.ReadXML<ViewModelUiText>(xmlPath, out var uiTextDto);
            // On failure, UiLangVM and CurLangSet keep their old values, and the log records both
            // the current and the attempted code.
            if (!result)
            {
                LogUtil.AddLog("Load UI Text Failed! Cur UiLang = " + Instance.CurLangSet + " -> Try UiLang = " + langCode);
            }
            else
            {
                // The log line is written before the assignments below, so Instance.CurLangSet
                // still holds the previous code and the entry reads old -> new.
                LogUtil.AddLog("Load UI Text OK! " + Instance.CurLangSet + " -> " + langCode, LogType.INFO);
                // UiLangVM is assigned before CurLangSet, so by the time CurLangSet changes, the
                // new text object is already in place.
                UiLangVM = uiTextDto;
                CurLangSet = langCode;
            }
        }
        catch (Exception ex)
        {
            // Exceptions from the path building or the XML read are logged and not rethrown.
            LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace!}");
        }
    }

    #endregion
}

/// <summary>
/// SmartMetering 사용자 정보의 Deep-Copy 함수
/// </summary>
public sealed partial class ViewModelMain
{
    /// <summary>
    /// SmartMetering 사용자 정보 Deep-Copy 함수
    /// </summary>
    /// <returns></returns>
    public HierarchicalCustomerInfoDtoViewModel HierarchicalCustomerInfoDeepCopy()
    {
        // The result object is created before the try so the catch can return it. A failure
        // partway through returns a copy that holds only the trees built so far.
        HierarchicalCustomerInfoDtoViewModel filterDto = new HierarchicalCustomerInfoDtoViewModel()!;

        try
        {
            // Each copied root is built from the original root's Payload with no parent. Its text
            // is CustomerInfoVM.CustomerSiteName rather than the original root's text.
            filterDto.CustomerByMeterManNode = new TreeViewItemByCustomerInfoViewModel(HierarchicalCustomerInfoVM.CustomerByMeterManNode.Payload, null, CustomerInfoVM.CustomerSiteName, false, false, false, false, null);
            // OfType is lazy, so this sequence is enumerated again over the original children each
            // time it is used below, both in the AddRange and in every id lookup.
            var customerByDivInfoVmList = HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.OfType<TreeViewItemByDivisionInfoViewModel>();
            // Division copies take the original Payload and the copied root as parent. They pass
            // false in the fourth argument, where leaf copies pass the original IsChecked value.
            filterDto.CustomerByMeterManNode.ChildrenNodeItems.AddRange(customerByDivInfoVmList.Select(c => new TreeViewItemByDivisionInfoViewModel(c.Payload, filterDto.CustomerByMeterManNode, c.Payload.DivisionName, false, true, false, false, null)));
            foreach (var node in filterDto.CustomerByMeterManNode.ChildrenNodeItems.OfType<TreeViewItemByDivisionInfoViewModel>())
            {
                // Children are found by matching DivisionId, not by position. If two originals
                // share an id, both copies receive the children of the first one; for example, two
                // divisions with id 7 both get the first division's meter-man nodes.
                var originNodeVM = customerByDivInfoVmList.Where(c => c.Payload.DivisionId == node.Payload.DivisionId).FirstOrDefault();
                if (originNodeVM is not null)
                {
                    // Only children of the expected leaf type are copied, and each leaf keeps the
                    // original node's IsChecked value.
                    node.ChildrenNodeItems.AddRange(originNodeVM.ChildrenNodeItems.OfType<TreeViewItemByMeterManInfoViewModel>().Select(i => new TreeViewItemByMeterManInfoViewModel(i.Payload, node, i.Payload.MeterManDisplayName, i.IsChecked, false, false, false, null)));
                }
            }

            filterDto.CustomerByBlockNode = new TreeViewItemByCustomerInfoViewModel(HierarchicalCustomerInfoVM.CustomerByBlockNode.Payload, null, CustomerInfoVM.CustomerSiteName, false, false, false, false, null);
            var customerbyDivisionInfoVmList = HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.OfType<TreeViewItemByDivisionInfoViewModel>();
            filterDto.CustomerByBlockNode.ChildrenNodeItems.AddRange(customerbyDivisionInfoVmList.Select(c => new TreeViewItemByDivisionInfoViewModel(c.Payload, filterDto.CustomerByBlockNode, c.Payload.DivisionName, false, true, false, false, null)));
            foreach (var node in filterDto.CustomerByBlockNode.ChildrenNodeItems.OfType<TreeViewItemByDivisionInfoViewModel>())
            {
                var originNodeVM = customerbyDivisionInfoVmList.Where(c => c.Payload.DivisionId == node.Payload.DivisionId).FirstOrDefault();
                if (originNodeVM is not null)
                {
                    node.ChildrenNodeItems.AddRange(originNodeVM.ChildrenNodeItems.OfType<TreeViewItemByBlockInfoViewModel>().Select(i => new TreeViewItemByBlockInfoViewModel(i.Payload, node, i.Payload.BlockDisplayName, i.IsChecked, false, false, false, null)));
                }
            }

            filterDto.CustomerByCompanyNode = new TreeViewItemByCustomerInfoViewModel(HierarchicalCustomerInfoVM.CustomerByCompanyNode.Payload, null, CustomerInfoVM.CustomerSiteName, false, false, false, false, null);
            // Unlike OfType above, Cast throws InvalidCastException on any child of another type.
            // The catch then returns the partly filled result.
            var customerByProjectInfoVmList = HierarchicalCustomerInfoVM.CustomerByCompanyNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>();
            filterDto.CustomerByCompanyNode.ChildrenNodeItems.AddRange(customerByProjectInfoVmList.Select(p => new TreeViewItemByProjectInfoViewModel(p.Payload, filterDto.CustomerByCompanyNode, p.Payload.ProjectName, false, true, false, false, null)));

            foreach (var node in filterDto.CustomerByCompanyNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>())
            {
                var originNodeVM = customerByProjectInfoVmList
                    .Where(i => i.Payload.ProjectId == node.Payload.ProjectId)
                    .FirstOrDefault();
                if (originNodeVM is not null)
                {
                    node.ChildrenNodeItems.AddRange(originNodeVM.ChildrenNodeItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>().Select(i => new TreeViewItemByProjectCompanyInfoViewModel(i.Payload, node, i.Payload.CompanyName, i.IsChecked, false, false, false, null)));
                }
            }

            filterDto.CustomerByCommTypeNode = new TreeViewItemByCustomerInfoViewModel(HierarchicalCustomerInfoVM.CustomerByCommTypeNode.Payload, null, CustomerInfoVM.CustomerSiteName, false, false, false, false, null);
            var customerByCompanyInfoVmList = HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.Cast<TreeViewItemByCompanyInfoViewModel>();
            filterDto.CustomerByCommTypeNode.ChildrenNodeItems.AddRange(customerByCompanyInfoVmList.Select(c => new TreeViewItemByCompanyInfoViewModel(c.Payload, filterDto.CustomerByCommTypeNode, c.Payload.CompanyName, false, true, false, false, null)));
            foreach (var node in filterDto.CustomerByCommTypeNode.ChildrenNodeItems.Cast<TreeViewItemByCompanyInfoViewModel>())
            {
                var originNodeVM = customerByCompanyInfoVmList.Where(i => i.Payload.CompanyId == node.Payload.CompanyId).FirstOrDefault();
                if (originNodeVM is not null)
                {
                    // The text of each communication-type leaf comes from GetDisplayAttributeInfo
                    // on the payload's IspCommType.
                    node.ChildrenNodeItems.AddRange(originNodeVM.ChildrenNodeItems.OfType<TreeViewItemByIspCommTypeInfoViewModel>().Select(i => new TreeViewItemByIspCommTypeInfoViewModel(i.Payload, node, i.Payload.IspCommType.GetDisplayAttributeInfo<IspCommType>(), i.IsChecked, false, false, false, null)));
                }
            }

            filterDto.CustomerByDistrictAsAdminNode = new TreeViewItemByCustomerInfoViewModel(HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.Payload, null, CustomerInfoVM.CustomerSiteName, false, false, false, false, null);
            var customerByDivisionInfoListAsAdmin = HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
            filterDto.CustomerByDistrictAsAdminNode.ChildrenNodeItems.AddRange(customerByDivisionInfoListAsAdmin.Select(c => new TreeViewItemByDivisionInfoViewModel(c.Payload, filterDto.CustomerByDistrictAsAdminNode, c.Payload.DivisionName, false, true, false, false, null)));

            foreach (var node in filterDto.CustomerByDistrictAsAdminNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>())
            {
                // Both district trees go three levels deep: division, then district, then the
                // districts under each district. Each level is matched to its original by id.
                var originNodeVM = customerByDivisionInfoListAsAdmin.FirstOrDefault(i => i.Payload.DivisionId == node.Payload.DivisionId);
                if (originNodeVM is not null)
                {
                    // For the first district level, this administrative tree passes false where
                    // the legal tree below passes the original IsChecked, so checked states on
                    // that level are not carried over here. The third level carries IsChecked in
                    // both trees.
                    node.ChildrenNodeItems.AddRange(originNodeVM.ChildrenNodeItems.OfType<TreeViewItemByDistrictInfoViewModel>().Select(i => new TreeViewItemByDistrictInfoViewModel(i.Payload, node, i.Payload.LocGovName, false, false, false, false, null)));
                    if (node.ChildrenNodeItems.Any())
                    {
                        foreach (var undernode in node.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>())
                        {
                            // Sub-districts are matched by LocGovId. The Cast throws if any
                            // original child of the division is not a district node, which ends
                            // the copy through the catch.
                            var originNodeLocAsAdmin = originNodeVM.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>().Where(c => c.Payload.LocGovId == undernode.Payload.LocGovId).FirstOrDefault();
                            if (originNodeLocAsAdmin is not null)
                            {
                                undernode.ChildrenNodeItems.AddRange(originNodeLocAsAdmin.ChildrenNodeItems.OfType<TreeViewItemByDistrictInfoViewModel>().Select(i => new TreeViewItemByDistrictInfoViewModel(i.Payload, undernode, i.Payload.LocGovName, i.IsChecked, true, false, false, null)));
                            }
                        }
                    }
                }
            }

            filterDto.CustomerByDistrictAsLegalNode = new TreeViewItemByCustomerInfoViewModel(HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.Payload, null, CustomerInfoVM.CustomerSiteName, false, false, false, false, null);
            var customerByDivisionInfoListAsLegal = HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
            filterDto.CustomerByDistrictAsLegalNode.ChildrenNodeItems.AddRange(customerByDivisionInfoListAsLegal.Select(c => new TreeViewItemByDivisionInfoViewModel(c.Payload, filterDto.CustomerByDistrictAsLegalNode, c.Payload.DivisionName, false, true, false, false, null)));

            foreach (var node in filterDto.CustomerByDistrictAsLegalNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>())
            {
                var originNodeVM = customerByDivisionInfoListAsLegal.FirstOrDefault(i => i.Payload.DivisionId == node.Payload.DivisionId);
                if (originNodeVM is not null)
                {
                    // Unlike the administrative tree, the first district level here keeps each
                    // original node's IsChecked value.
                    node.ChildrenNodeItems.AddRange(originNodeVM.ChildrenNodeItems.OfType<TreeViewItemByDistrictInfoViewModel>().Select(i => new TreeViewItemByDistrictInfoViewModel(i.Payload, node, i.Payload.LocGovName, i.IsChecked, false, false, false, null)));
                    if (node.ChildrenNodeItems.Any())
                    {
                        foreach (var undernode in node.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>())
                        {
                            var originNodeLocAsLegal = originNodeVM.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>().Where(c => c.Payload.LocGovId == undernode.Payload.LocGovId).FirstOrDefault();
                            if (originNodeLocAsLegal is not null)
                            {
                                undernode.ChildrenNodeItems.AddRange(originNodeLocAsLegal.ChildrenNodeItems.OfType<TreeViewItemByDistrictInfoViewModel>().Select(i => new TreeViewItemByDistrictInfoViewModel(i.Payload, undernode, i.Payload.LocGovName, i.IsChecked, true, false, false, null)));
                            }
                        }
                    }
                }
            }

            filterDto.CustomerByCompanyByMeterUnitNode = new TreeViewItemByCustomerInfoViewModel(HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.Payload, null, CustomerInfoVM.CustomerSiteName, false, false, false, false, null);
            // This seventh tree is copied with the same project-then-company pattern as
            // CustomerByCompanyNode, reading from its own original root.
            var customerByProjectInfoVmList2 = HierarchicalCustomerInfoVM.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>();
            filterDto.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.AddRange(customerByProjectInfoVmList2.Select(p => new TreeViewItemByProjectInfoViewModel(p.Payload, filterDto.CustomerByCompanyByMeterUnitNode, p.Payload.ProjectName, false, true, false, false, null)));

            foreach (var node in filterDto.CustomerByCompanyByMeterUnitNode.ChildrenNodeItems.Cast<TreeViewItemByProjectInfoViewModel>())
            {
                var originNodeVM = customerByProjectInfoVmList2
                    .Where(i => i.Payload.ProjectId == node.Payload.ProjectId)
                    .FirstOrDefault();

                if (originNodeVM is not null)
                {
                    node.ChildrenNodeItems.AddRange(originNodeVM.ChildrenNodeItems.OfType<TreeViewItemByProjectCompanyInfoViewModel>().Select(i => new TreeViewItemByProjectCompanyInfoViewModel(i.Payload, node, i.Payload.CompanyName, i.IsChecked, false, false, false, null)));
                }
            }

            return filterDto;
        }
        catch (Exception ex)
        {
            // Only the message is logged here, without the type or stack trace, and the partial
            // result is returned instead of being rethrown.
            LogUtil.AddLog(ex.Message);
            return filterDto;
        }
    }
}
