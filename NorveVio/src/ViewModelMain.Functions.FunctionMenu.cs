/*
 * Builds the function-menu view models for the signed-in user. Each MenuType and MenuTypeMobile
 * enum value is read through its GROUPNAME, PROMPT and NAME display attributes. A value whose
 * PROMPT starts with GROUP_MENU, TOTAL_MENU or MENU becomes a group or item view model when the
 * user's AuthorityTarget and AuthorityType pass the slash-separated access tags in that prompt.
 * Outside debug mode the permitted items are cut down to the menus listed in AppConfig, sorted,
 * marked against the stored bookmarks and placed into their groups, and groups left empty are
 * dropped; only the desktop groups reach FunctionMenuVM, while both flat item lists are written
 * back to AppConfig. Debug mode ignores the filtered lists and fills FunctionMenuVM with a fixed
 * set of groups, and any exception is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using LanvoRix;
using BelraRia;
using FensaTia;
using DorleZo;
namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        
		/// <summary>
		/// 메뉴 리스트 생성
		/// </summary>
		public async Task CreateFunctionMenuViewModel()
        {
            // The whole build runs inside one try block. Any throw below, such as a missing
            // authority, a malformed PROMPT or an empty NAME, ends the build at that point and
            // leaves the collections in whatever partial state they reached. The catch at the end
            // only logs it, so the returned task still completes successfully. The method contains
            // no await, so it runs synchronously to completion on the calling thread before the
            // task is returned.
            try
            {
                // The desktop group and item collections are emptied first so that a repeated call
                // rebuilds from scratch instead of appending duplicates. They are refilled only by
                // the enum loops below, so an early throw leaves them empty.
                AllMenuGroupList.Clear();
                AllMenuList.Clear();

                // The mobile collections are cleared for the same reason. They stay separate from
                // the desktop ones all the way through, and FunctionMenuVM later receives only the
                // desktop groups, never these.
                AllMenuGroupByMobileList.Clear();
                AllMenuByMobileList.Clear();

                // The null-conditional read yields null both when UserInfo itself is missing and
                // when it has no AuthorityItemInfo, so this one check covers both cases before any
                // enum value is examined.
                AuthorityItemInfo? authorityItem = AppConfig.UserInfo?.AuthorityItemInfo;
                if (authorityItem is null)
                {
                    // The FATAL entry names the cause. The throw that follows is caught by this
                    // method's own catch, which logs the exception a second time. A missing
                    // authority therefore leaves all four collections empty and FunctionMenuVM as
                    // it was before the call.
                    LogUtil.AddLog($"UserInfo.AuthorityItemInfo is null", LogType.FATAL);
                    throw new ArgumentNullException($"AppConfig.UserInfo.AuthorityItemInfo is NULL");
                }

                // These two values drive every access decision below. AuthorityTarget picks the
                // branch: 개발사, 고객사 or 업체, and any other target gets nothing added at all.
                // AuthorityType decides how closely the role tag in a PROMPT must match.
                AuthorityTarget userAuthTarget = authorityItem.AuthorityTarget;
                AuthorityType userAuthType = authorityItem.AuthorityType;

                string userTargetStr = userAuthTarget.ToString();

                // accessMenuGroup and accessMenu hold the second and third PROMPT segments of the
                // enum value being processed. They are reassigned for every value that reaches the
                // split, so a decision never uses tags left over from a previous value.
                string accessMenuGroup;
                string accessMenu;
                // IsConfigurationMenu is shared by both loops and recomputed for every GROUP_MENU
                // entry just before a group constructor receives it. Only groups whose NAME is
                // exactly 환경설정 are created with it set.
                bool IsConfigurationMenu = false;

                BaseFunctionMenuItemGroupViewModel<MenuType> groupVM;
                BaseFunctionMenuItemViewModel<MenuType> accessVM;
                BaseFunctionMenuItemGroupViewModel<MenuTypeMobile> groupByMobileVM;
                BaseFunctionMenuItemViewModel<MenuTypeMobile> accessByMobileVM;

                // MenuType
                {
                    // Enum.GetValues returns the values sorted by their underlying numbers, so
                    // groups and items are added in that order. Outside debug mode the items are
                    // re-sorted later, but the groups keep this enum order all the way into
                    // FunctionMenuVM.
                    IEnumerable<MenuType> menuTypeList = Enum.GetValues<MenuType>();
                    // Each enum value is judged on its own attributes. A failure on one value
                    // still stops the whole loop, because every throw in the body escapes to the
                    // outer catch rather than skipping that value.
                    foreach (var item in menuTypeList)
                    {
                        // GROUPNAME is read for every value but only item view models use it,
                        // passing it to their constructor. Group view models are built from the
                        // enum value, two flags, IsConfigurationMenu and this view model.
                        string funcName = item.GetDisplayAttributeInfo<MenuType>(DisplayAttrType.GROUPNAME);
                        string prompt = item.GetDisplayAttributeInfo<MenuType>(DisplayAttrType.PROMPT);
                        // Only values whose PROMPT begins with one of these three prefixes take
                        // part, and any other PROMPT skips the value silently. GROUP_MENU and
                        // TOTAL_MENU do not start with MENU, so the three cases never overlap. A
                        // prompt such as "MENUX/ALL/ALL" would still count as MENU, because only
                        // the prefix is compared.
                        if (prompt.StartsWith("GROUP_MENU") || prompt.StartsWith("TOTAL_MENU") || prompt.StartsWith("MENU"))
                        {
                            if (!string.IsNullOrWhiteSpace(prompt))
                            {
                                // Splitting on "/" must give exactly three parts: the prefix, a
                                // tag compared with ALL, 고객사 or 업체, and a tag compared with ALL or
                                // a role name. For example, "MENU/고객사/운영자" gives accessMenuGroup
                                // 고객사 and accessMenu 운영자. "MENU/ALL" has two parts and throws, and
                                // so does a prompt with an extra slash; through the outer catch,
                                // either one ends the whole build.
                                string[] promptInfo = prompt.Split("/");
                                if (promptInfo.Length == 3)
                                {
                                    accessMenuGroup = promptInfo[1];
                                    accessMenu = promptInfo[2];
                                    userTargetStr = promptInfo[0];
                                }
                                else
                                {
                                    throw new Exception($"MenuType={item} PROMPT is Invalid -> length != 3 {promptInfo.Length}");
                                }
                            }
                            else
                            {
                                throw new Exception($"MenuType={item} PROMPT is empty");
                            }

                            // NAME is fetched once here and then checked inside each prefix
                            // branch. A blank NAME throws for every prefix, yet only GROUP_MENU
                            // goes on to read it, to recognise the 환경설정 group.
                            string name = item.GetDisplayAttributeInfo<MenuType>(DisplayAttrType.NAME);
                            // GROUP_MENU values become group headers in AllMenuGroupList. Outside
                            // debug mode they are later matched to items through the text of their
                            // MenuGroupID.
                            if (prompt.StartsWith("GROUP_MENU"))
                            {
                                if (string.IsNullOrWhiteSpace(name))
                                {
                                    throw new Exception($"MenuType={item} Name is empty");
                                }

                                // The comparison is exact and case-sensitive. A NAME with
                                // surrounding spaces or different wording is not treated as the
                                // configuration group.
                                IsConfigurationMenu = name == "환경설정" ? true : false;
                                // A 개발사 user receives every GROUP_MENU value without any look at
                                // the PROMPT tags. The 고객사 and 업체 branches below apply the same
                                // role ladder and differ only in which group tag they accept.
                                if (userAuthTarget == AuthorityTarget.개발사) // 관리자
                                {
                                    groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                    AllMenuGroupList.Add(groupVM);
                                }
                                else if (userAuthTarget == AuthorityTarget.고객사) // 고객사
                                {
                                    // For a 고객사 user the group tag must be ALL or 고객사. A tag of 업체
                                    // excludes the value for every AuthorityType, 슈퍼관리자 included.
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "고객사")
                                    {
                                        // The order of tests matters. 슈퍼관리자 is checked before the
                                        // role tag, so it gets every value that passed the group
                                        // tag. Next, a role tag of ALL is accepted for any
                                        // AuthorityType, including types the ladder below does not
                                        // name.
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                            AllMenuGroupList.Add(groupVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            // After this, only the named role tags remain to be
                                            // matched. A value tagged ALL has already been added
                                            // here for every non-super type, so the ladder below
                                            // decides only values tagged with a specific role.
                                            groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                            AllMenuGroupList.Add(groupVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            // 관리자 accepts values tagged 현장작업자, 운영자 or 관리자. Each
                                            // role sees its own tag and the tags of the roles
                                            // below it. Worked case: a 고객사 관리자 with PROMPT
                                            // "GROUP_MENU/고객사/운영자" passes the group tag, is not
                                            // 슈퍼관리자, the tag is not ALL, and 운영자 is in this list,
                                            // so the group is added.
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupList.Add(groupVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            // 운영자 drops 관리자 from the accepted tags. With PROMPT
                                            // "GROUP_MENU/ALL/관리자", a 고객사 운영자 passes the group
                                            // tag, but 관리자 is not among ALL, 현장작업자 and 운영자, so
                                            // nothing is added for that value.
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupList.Add(groupVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            // 현장작업자 accepts only its own tag, because ALL was
                                            // already handled above. An AuthorityType that matches
                                            // none of these branches receives only values tagged
                                            // ALL.
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupList.Add(groupVM);
                                            }
                                        }
                                    }
                                }
                                else if (userAuthTarget == AuthorityTarget.업체) // 업체
                                {
                                    // The 업체 branch mirrors the 고객사 one, with 업체 as the accepted
                                    // group tag. A value tagged 고객사 is hidden from every 업체 user
                                    // and a value tagged 업체 from every 고객사 user, while ALL reaches
                                    // both.
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "업체")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                            AllMenuGroupList.Add(groupVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                            AllMenuGroupList.Add(groupVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            // The 업체 ladder matches the 고객사 one: 관리자 takes three
                                            // role tags, 운영자 two and 현장작업자 one. A change to one
                                            // ladder has to be repeated in the other to keep the
                                            // two targets consistent.
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupList.Add(groupVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupList.Add(groupVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                groupVM = new BaseFunctionMenuItemGroupViewModel<MenuType>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupList.Add(groupVM);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (prompt.StartsWith("TOTAL_MENU"))
                            {
                                // TOTAL_MENU values become items in AllMenuList rather than
                                // groups. They are built like MENU items except that the second
                                // constructor argument is true. Outside debug mode the items are
                                // later sorted by IsTotalMenu in descending order.
                                if (string.IsNullOrWhiteSpace(name))
                                {
                                    throw new Exception($"MenuType={item} Name is empty");
                                }

                                // Items use the same access rules as groups: 개발사 takes everything,
                                // while 고객사 and 업체 check the group tag and then the role ladder.
                                if (userAuthTarget == AuthorityTarget.개발사) // 관리자
                                {
                                    // funcName, the GROUPNAME text, is the only attribute value
                                    // handed to the item. The trailing nulls leave the remaining
                                    // constructor parameters empty, and the last argument passes
                                    // in this view model.
                                    accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                    AllMenuList.Add(accessVM);
                                }
                                else if (userAuthTarget == AuthorityTarget.고객사) // 고객사
                                {
                                    // An item and its group header are filtered independently. An
                                    // item can pass while the group whose MenuGroupID text equals
                                    // its GroupName is excluded; that item then stays in
                                    // AllMenuList but never lands in any group during the later
                                    // grouping step.
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "고객사")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuList.Add(accessVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuList.Add(accessVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            // Worked case for an item: a 고객사 관리자 with PROMPT
                                            // "TOTAL_MENU/ALL/현장작업자" reaches this test, because
                                            // ALL passes the group check. 현장작업자 is one of the 관리자
                                            // tags, so the item is added.
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                    }
                                }
                                else if (userAuthTarget == AuthorityTarget.업체) // 업체
                                {
                                    // For a 업체 user the TOTAL_MENU item needs a group tag of ALL
                                    // or 업체. It then goes through the same super-user check, ALL
                                    // role tag and role ladder as on the 고객사 side.
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "업체")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuList.Add(accessVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuList.Add(accessVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (prompt.StartsWith("MENU"))
                            {
                                // MENU values are ordinary items. Apart from the false second
                                // argument, this branch repeats the TOTAL_MENU rules, so a change
                                // to the access ladder has to be made in each of the three prefix
                                // branches of both loops.
                                if (string.IsNullOrWhiteSpace(name))
                                {
                                    throw new Exception($"MenuType={item} Name is empty");
                                }

                                if (userAuthTarget == AuthorityTarget.개발사) // 관리자
                                {
                                    // A 개발사 user gets every MENU value that has a non-blank NAME.
                                    // Outside debug mode, the AppConfig menu list applied later is
                                    // the only remaining limit.
                                    accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                    AllMenuList.Add(accessVM);
                                }
                                else if (userAuthTarget == AuthorityTarget.고객사) // 고객사
                                {
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "고객사")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuList.Add(accessVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuList.Add(accessVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                    }
                                }
                                else if (userAuthTarget == AuthorityTarget.업체) // 업체
                                {
                                    // The 업체 ladder for MENU items repeats the one used for groups
                                    // and TOTAL_MENU items, so the same user sees a consistent set
                                    // of groups and items from one set of PROMPT tags.
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "업체")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuList.Add(accessVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuList.Add(accessVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                accessVM = new BaseFunctionMenuItemViewModel<MenuType>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuList.Add(accessVM);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // MenuByMobileType
                {
                    // The mobile loop repeats the desktop loop step for step over MenuTypeMobile,
                    // writing into AllMenuGroupByMobileList and AllMenuByMobileList. It reuses the
                    // same user authority values and the shared locals, so its rules have to stay
                    // in step with the desktop ones.
                    IEnumerable<MenuTypeMobile> menuTypeList = Enum.GetValues<MenuTypeMobile>();
                    foreach (var item in menuTypeList)
                    {
                        string funcName = item.GetDisplayAttributeInfo<MenuTypeMobile>(DisplayAttrType.GROUPNAME);
                        string prompt = item.GetDisplayAttributeInfo<MenuTypeMobile>(DisplayAttrType.PROMPT);
                        // As on desktop, a MenuTypeMobile value whose PROMPT lacks all three
                        // prefixes is ignored instead of failing the build.
                        if (prompt.StartsWith("GROUP_MENU") || prompt.StartsWith("TOTAL_MENU") || prompt.StartsWith("MENU"))
                        {
                            if (!string.IsNullOrWhiteSpace(prompt))
                            {
                                // A malformed mobile PROMPT aborts the whole build just like a
                                // desktop one. By then the desktop loop has finished, so the
                                // desktop collections are filled but never filtered or handed to
                                // FunctionMenuVM.
                                string[] promptInfo = prompt.Split("/");
                                if (promptInfo.Length == 3)
                                {
                                    accessMenuGroup = promptInfo[1];
                                    accessMenu = promptInfo[2];
                                    userTargetStr = promptInfo[0];
                                }
                                else
                                {
                                    throw new Exception($"MenuType={item} PROMPT is Invalid -> length != 3 {promptInfo.Length}");
                                }
                            }
                            else
                            {
                                throw new Exception($"MenuType={item} PROMPT is empty");
                            }

                            // NAME is again required for every prefix. A blank one throws before
                            // any view model for this value is created.
                            string name = item.GetDisplayAttributeInfo<MenuTypeMobile>(DisplayAttrType.NAME);
                            if (prompt.StartsWith("GROUP_MENU"))
                            {
                                if (string.IsNullOrWhiteSpace(name))
                                {
                                    throw new Exception($"MenuType={item} Name is empty");
                                }

                                // IsConfigurationMenu is recomputed here from the mobile NAME, so
                                // a value left over from the desktop loop never reaches a mobile
                                // group.
                                IsConfigurationMenu = name == "환경설정" ? true : false;
                                if (userAuthTarget == AuthorityTarget.개발사) // 관리자
                                {
                                    // Mobile groups are built with the same arguments as desktop
                                    // groups. They are never added to FunctionMenuVM.MenuGroups
                                    // and remain reachable only through AllMenuGroupByMobileList.
                                    groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                    AllMenuGroupByMobileList.Add(groupByMobileVM);
                                }
                                else if (userAuthTarget == AuthorityTarget.고객사) // 고객사
                                {
                                    // This is the same group-tag check as on desktop: ALL or 고객사
                                    // for a 고객사 user, after which the super-user, ALL and
                                    // role-ladder tests follow in the same order.
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "고객사")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                            AllMenuGroupByMobileList.Add(groupByMobileVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                            AllMenuGroupByMobileList.Add(groupByMobileVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupByMobileList.Add(groupByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupByMobileList.Add(groupByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupByMobileList.Add(groupByMobileVM);
                                            }
                                        }
                                    }
                                }
                                else if (userAuthTarget == AuthorityTarget.업체) // 업체
                                {
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "업체")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                            AllMenuGroupByMobileList.Add(groupByMobileVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                            AllMenuGroupByMobileList.Add(groupByMobileVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupByMobileList.Add(groupByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupByMobileList.Add(groupByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                groupByMobileVM = new BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>(item, false, false, IsConfigurationMenu, this);
                                                AllMenuGroupByMobileList.Add(groupByMobileVM);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (prompt.StartsWith("TOTAL_MENU"))
                            {
                                if (string.IsNullOrWhiteSpace(name))
                                {
                                    throw new Exception($"MenuType={item} Name is empty");
                                }

                                if (userAuthTarget == AuthorityTarget.개발사) // 관리자
                                {
                                    // Mobile TOTAL_MENU items also carry true as their second
                                    // argument. They go through the same sort as desktop items
                                    // when the mobile list is filtered.
                                    accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                    AllMenuByMobileList.Add(accessByMobileVM);
                                }
                                else if (userAuthTarget == AuthorityTarget.고객사) // 고객사
                                {
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "고객사")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuByMobileList.Add(accessByMobileVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuByMobileList.Add(accessByMobileVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                    }
                                }
                                else if (userAuthTarget == AuthorityTarget.업체) // 업체
                                {
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "업체")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuByMobileList.Add(accessByMobileVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuByMobileList.Add(accessByMobileVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, true, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                    }
                                }
                            }
                            else if (prompt.StartsWith("MENU"))
                            {
                                if (string.IsNullOrWhiteSpace(name))
                                {
                                    throw new Exception($"MenuType={item} Name is empty");
                                }

                                if (userAuthTarget == AuthorityTarget.개발사) // 관리자
                                {
                                    // A 개발사 user gets every mobile MENU value as well. Outside
                                    // debug mode, AppConfig.MenuByMobileList is the only remaining
                                    // limit.
                                    accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                    AllMenuByMobileList.Add(accessByMobileVM);
                                }
                                else if (userAuthTarget == AuthorityTarget.고객사) // 고객사
                                {
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "고객사")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuByMobileList.Add(accessByMobileVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuByMobileList.Add(accessByMobileVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                    }
                                }
                                else if (userAuthTarget == AuthorityTarget.업체) // 업체
                                {
                                    if (accessMenuGroup == "ALL" || accessMenuGroup == "업체")
                                    {
                                        if (userAuthType == LanvoRix.AuthorityType.슈퍼관리자)
                                        {
                                            accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuByMobileList.Add(accessByMobileVM);
                                        }
                                        else if (accessMenu == "ALL")
                                        {
                                            accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                            AllMenuByMobileList.Add(accessByMobileVM);
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.관리자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자" || accessMenu == "관리자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.운영자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자" || accessMenu == "운영자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                        else if (userAuthType == LanvoRix.AuthorityType.현장작업자)
                                        {
                                            if (accessMenu == "ALL" || accessMenu == "현장작업자")
                                            {
                                                accessByMobileVM = new BaseFunctionMenuItemViewModel<MenuTypeMobile>(item, false, false, null, funcName, null, null, null, null, null, null, this);
                                                AllMenuByMobileList.Add(accessByMobileVM);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // These AppConfig lists are read into locals before the non-debug path overwrites
                // AppConfig.MenuList and AppConfig.MenuByMobileList. The filters therefore use the
                // lists as they were on entry. Moving these reads after the write-back would
                // filter against this method's own output.
                var allMenuList = AppConfig.MenuList;
                var bookmarkedMenuList = AppConfig.BookmarkMenuList;

                var allMenuListByMobile = AppConfig.MenuByMobileList;
                var bookmarkedMenuListByMobile = AppConfig.BookmarkMenuByMobileList;

                // A new FunctionMenuViewModel is created on every call, so groups and bookmarks
                // from a previous build are not carried over. If an exception happens before this
                // point, the previous instance stays in place.
                FunctionMenuVM = new FunctionMenuViewModel(this);

                // In debug mode the authority-filtered collections are left as built and are not
                // used here. FunctionMenuVM receives the fixed groups below, and neither AppConfig
                // list is rewritten.
                if (IsDebugMode)
                {
                    // Each block builds one group with inline items and appends it, so the groups
                    // appear in FunctionMenuVM in the order of these blocks. This first block is
                    // the only one built from named menu values, and its two items carry LoadParam
                    // values of two different enum types.
                    if (true)
                    {
                        // 프로젝트 진행현황 (프로젝트 개요)
                        BaseFunctionMenuItemGroupViewModel<MenuType> group = new BaseFunctionMenuItemGroupViewModel<MenuType>(MenuType.사업관리, false, false, false, this)
                        {
                            GroupedMenuItems = new ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>>
                            {
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.사업추진종합정보,true,true)
                                {
                                    LoadParam = ProjectProgressOverviewQueryType.ByStatusOverview,
                                },
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.사업관리종합정보,true,true)
                                {
                                    LoadParam = ProjectStatusOverviewTarget.사업구분,
                                }
                            }
                        };
                        // Groups are appended directly to FunctionMenuVM.MenuGroups.
                        // AllMenuGroupList and AllMenuList are not touched anywhere on this path.
                        FunctionMenuVM.MenuGroups.Add(group);
                    }

                    // From here on, the group and every item use MenuType.NONE. Items within a
                    // group differ only in the flags passed to their constructors and, for some,
                    // in LoadParam.
                    if (true)
                    {
                        // 최신 정보
                        BaseFunctionMenuItemGroupViewModel<MenuType> group = new BaseFunctionMenuItemGroupViewModel<MenuType>(MenuType.NONE, false, false, false, this)
                        {
                            GroupedMenuItems = new ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>>
                            {
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,true,true),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false)
                            }
                        };
                        FunctionMenuVM.MenuGroups.Add(group);
                    }

                    if (true)
                    {
                        // 납품 현황
                        BaseFunctionMenuItemGroupViewModel<MenuType> group = new BaseFunctionMenuItemGroupViewModel<MenuType>(MenuType.NONE)
                        {
                            GroupedMenuItems = new ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>>
                            {
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,true,true)
                                {
                                    // The DeliveredItem pairs the text form of MenuType.NONE with
                                    // the enum value itself as its LoadParam.
                                    LoadParam = new DeliveredItem<object>(MenuType.NONE.ToString(),MenuType.NONE)
                                }
                            }
                        };
                        FunctionMenuVM.MenuGroups.Add(group);
                    }

                    if (true)
                    {
                        // 고객사 설치현황
                        BaseFunctionMenuItemGroupViewModel<MenuType> group = new BaseFunctionMenuItemGroupViewModel<MenuType>(MenuType.NONE)
                        {
                            GroupedMenuItems = new ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>>
                            {
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,true,true),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE)
                            }
                        };
                        FunctionMenuVM.MenuGroups.Add(group);
                    }

                    if (true)
                    {
                        // 현장작업자 작업 현황
                        BaseFunctionMenuItemGroupViewModel<MenuType> group = new BaseFunctionMenuItemGroupViewModel<MenuType>(MenuType.NONE)
                        {
                            GroupedMenuItems = new ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>>
                            {
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,true,true)
                                {
                                    // This group mixes constructor forms: one item with an
                                    // initializer, one that passes a query view model built from
                                    // null through the named loadParam argument, and two that use
                                    // the single-argument form.
                                    LoadParam = new DeliveredItem<object>(MenuType.NONE.ToString(),MenuType.NONE)
                                },
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,loadParam: new OverallBySuyonggaQueryParameterDtoViewModel(null)),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE)
                            }
                        };
                        FunctionMenuVM.MenuGroups.Add(group);
                    }

                    if (true)
                    {
                        // 정산 현황
                        BaseFunctionMenuItemGroupViewModel<MenuType> group = new BaseFunctionMenuItemGroupViewModel<MenuType>(MenuType.NONE)
                        {
                            GroupedMenuItems = new ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>>
                            {
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,true,true),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE)
                            }
                        };
                        FunctionMenuVM.MenuGroups.Add(group);
                    }

                    if (true)
                    {
                        // 고객사 소통방
                        BaseFunctionMenuItemGroupViewModel<MenuType> group = new BaseFunctionMenuItemGroupViewModel<MenuType>(MenuType.NONE)
                        {
                            GroupedMenuItems = new ObservableCollection<BaseFunctionMenuItemViewModel<MenuType>>
                            {
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,true,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false),
                                new BaseFunctionMenuItemViewModel<MenuType>(MenuType.NONE,false,false)
                            }
                        };
                        FunctionMenuVM.MenuGroups.Add(group);
                    }

                    {
                        // The debug bookmark is the first item of the last group appended above,
                        // that is, the first item of the final block. BookMarkedMenuItemsOld is
                        // not set on this path.
                        FunctionMenuVM.BookMarkedMenuItems.Add(FunctionMenuVM.MenuGroups.LastOrDefault()?.GroupedMenuItems?.FirstOrDefault());
                    }
                }
                else
                {
                    // Admin Program - 전체 메뉴 & 메뉴그룹 리스트에 사용할 옵션에 따라 걸러내기
                    if (allMenuList.IsNullOrEmpty() == false)
                    {
                        // The MenuType of each configured entry defines the allowed set. The
                        // Select is lazy, so each Contains call below enumerates allMenuList
                        // again. That still reads the list as captured on entry, because the local
                        // was taken before the write-back.
                        IEnumerable<MenuType> validMenuTypeList = allMenuList.Select(i=>i.MenuType);

                        // Items that passed the authority filter are kept only if AppConfig also
                        // lists their MenuType. They are then sorted with IsTotalMenu true first
                        // and by Name within each part. For example, A (total, "Zeta"), B (not
                        // total, "Alpha") and C (total, "Beta") come out as C, A, B.
                        List<BaseFunctionMenuItemViewModel<MenuType>> newMenuItemCollection =
                        AllMenuList
                            .Where(i => validMenuTypeList.Contains(i.MenuID))
                            .OrderByDescending(i=>i.IsTotalMenu).ThenBy(i => i.Name)
                            .ToList();

                        // ToList has already copied the query result, and that is required. The
                        // query reads AllMenuList, so clearing it before materializing would leave
                        // nothing to add back.
                        AllMenuList.Clear();
                        AllMenuList.AddRange(newMenuItemCollection);

                        // GroupBy is deferred, so the grouping is rebuilt from AllMenuList each
                        // time the Where below enumerates it. AllMenuList does not change inside
                        // the loop, so every pass sees the same groups. Keys are distinct
                        // GroupName values, so each group view model matches at most one grouping.
                        IEnumerable<IGrouping<string, BaseFunctionMenuItemViewModel<MenuType>>> allGroupedMenus = AllMenuList.GroupBy(i => i.GroupName);
                        foreach (var item in AllMenuGroupList)
                        {
                            // A group view model takes the items whose GroupName equals the string
                            // form of its MenuGroupID. An item whose GroupName matches no group
                            // stays in AllMenuList but appears in no group.
                            List<IGrouping<string, BaseFunctionMenuItemViewModel<MenuType>>> raw =
                            allGroupedMenus.Where(g => g.Key == item.MenuGroupID.ToString()).ToList();
                            foreach (IGrouping<string, BaseFunctionMenuItemViewModel<MenuType>> menu in raw)
                            {
                                foreach (BaseFunctionMenuItemViewModel<MenuType> funcMenuVM in menu)
                                {
                                    // When the stored bookmark list is null or empty, IsBookMarked
                                    // keeps whatever the item constructor set. Otherwise it is
                                    // overwritten with true or false for every item in the group,
                                    // which also clears any earlier mark.
                                    if (bookmarkedMenuList.IsNullOrEmpty() == false)
                                    {
                                        // An item counts as bookmarked if any stored bookmark
                                        // entry has the same MenuType. Duplicate entries in the
                                        // stored list change nothing.
                                        funcMenuVM.IsBookMarked = bookmarkedMenuList.Any(i => i.MenuType == funcMenuVM.MenuID);
                                    }
                                }
                                // Items are appended to the group's GroupedMenuItems in the sorted
                                // order from above, so within a group the IsTotalMenu items lead
                                // and the rest follow by Name. ForEach is called on an IGrouping
                                // here, so it resolves to an extension method in scope.
                                menu.ForEach(i=>item.GroupedMenuItems.Add(i));
                            }
                        }

                        // The groups selected here are those whose GroupedMenuItems ended up null
                        // or empty, so this list holds the groups to delete. Collecting them first
                        // allows the removal; removing from a List or ObservableCollection while
                        // the Where is still enumerating it would throw.
                        List<BaseFunctionMenuItemGroupViewModel<MenuType>> validGrouplist = AllMenuGroupList
                        .Where(i=>i.GroupedMenuItems.IsNullOrEmpty())
                        .ToList();

                        if (validGrouplist.IsNullOrEmpty() == false)
                        {
                            // Removal happens before the groups are copied into
                            // FunctionMenuVM.MenuGroups, so a group with no permitted, configured
                            // items never appears in the menu.
                            foreach (var item in validGrouplist)
                            {
                                AllMenuGroupList.Remove(item);
                            }
                        }
                    }
                    else
                    {
                        // With no configured desktop menus, every group is discarded. AllMenuList
                        // still holds every item that passed the authority check, unsorted and
                        // with IsBookMarked left as constructed. The bookmark collection and the
                        // AppConfig write-back below then work from that full list.
                        LogUtil.AddLog($"Menu or Group Info is NULL or EMPTY", LogType.FATAL);
                        if (AllMenuGroupList.IsNullOrEmpty() == false)
                        {
                            AllMenuGroupList.Clear();
                        }
                    }

                    // The mobile pass repeats the desktop steps against the mobile AppConfig
                    // lists: filtering, sorting, bookmark marking, grouping and removal of empty
                    // groups.
                    if (allMenuListByMobile.IsNullOrEmpty() == false)
                    {
                        IEnumerable<MenuTypeMobile> validMenuByMobileTypeList = allMenuListByMobile.Select(i=>i.MenuType);

                        // This is the same sort as on desktop: items with IsTotalMenu true come
                        // first, then all items are ordered by Name within each part.
                        List<BaseFunctionMenuItemViewModel<MenuTypeMobile>> newMenuItemCollection =
                        AllMenuByMobileList
                            .Where(i => validMenuByMobileTypeList.Contains(i.MenuID))
                            .OrderByDescending(i=>i.IsTotalMenu).ThenBy(i => i.Name)
                            .ToList();

                        // The list is materialized before clearing, for the same reason as the
                        // desktop list: the query reads the collection it refills.
                        AllMenuByMobileList.Clear();
                        AllMenuByMobileList.AddRange(newMenuItemCollection);

                        // Each mobile group takes the items whose GroupName equals its MenuGroupID
                        // text, and the deferred grouping is rebuilt for each group as on desktop.
                        IEnumerable<IGrouping<string, BaseFunctionMenuItemViewModel<MenuTypeMobile>>> allGroupedMenus = AllMenuByMobileList.GroupBy(i => i.GroupName);
                        foreach (var item in AllMenuGroupByMobileList)
                        {
                            List<IGrouping<string, BaseFunctionMenuItemViewModel<MenuTypeMobile>>> raw =
                            allGroupedMenus.Where(g => g.Key == item.MenuGroupID.ToString()).ToList();
                            foreach (IGrouping<string, BaseFunctionMenuItemViewModel<MenuTypeMobile>> menu in raw)
                            {
                                foreach (BaseFunctionMenuItemViewModel<MenuTypeMobile> funcMenuVM in menu)
                                {
                                    // Mobile bookmarks come only from BookmarkMenuByMobileList.
                                    // Nothing below gathers the bookmarked mobile items into
                                    // FunctionMenuVM.
                                    if (bookmarkedMenuListByMobile.IsNullOrEmpty() == false)
                                    {
                                        funcMenuVM.IsBookMarked = bookmarkedMenuListByMobile.Any(i => i.MenuType == funcMenuVM.MenuID);
                                    }
                                }
                                menu.ForEach(i=>item.GroupedMenuItems.Add(i));
                            }
                        }

                        // Empty mobile groups are gathered into a list first and then removed, so
                        // AllMenuGroupByMobileList is not changed while it is being enumerated.
                        List<BaseFunctionMenuItemGroupViewModel<MenuTypeMobile>> validGrouplist = AllMenuGroupByMobileList
                        .Where(i=>i.GroupedMenuItems.IsNullOrEmpty())
                        .ToList();

                        if (validGrouplist.IsNullOrEmpty() == false)
                        {
                            foreach (var item in validGrouplist)
                            {
                                AllMenuGroupByMobileList.Remove(item);
                            }
                        }
                    }
                    else
                    {
                        // With no configured mobile menus, all mobile groups are dropped.
                        // AllMenuByMobileList keeps its authority-filtered items, and those are
                        // written to AppConfig.MenuByMobileList below.
                        LogUtil.AddLog($"Mobile Menu or Group Info is NULL or EMPTY", LogType.FATAL);
                        if (AllMenuGroupByMobileList.IsNullOrEmpty() == false)
                        {
                            AllMenuGroupByMobileList.Clear();
                        }
                    }

                    // Only the desktop groups that survived the empty-group removal reach
                    // FunctionMenuVM, in the enum order in which they were created.
                    FunctionMenuVM.MenuGroups.AddRange(AllMenuGroupList);

                    // Bookmarks are taken from the flat AllMenuList in its sorted order. They
                    // therefore appear with IsTotalMenu items first and then by Name, whatever
                    // group each item belongs to.
                    List<BaseFunctionMenuItemViewModel<MenuType>> bookMarkedMenu = AllMenuList.Where(i => i.IsBookMarked).ToList();
                    FunctionMenuVM.BookMarkedMenuItems.AddRange(bookMarkedMenu);
                    // BookMarkedMenuItemsOld is a separate list of MenuIDs built by ToList at this
                    // moment. It keeps the bookmark set as loaded even after BookMarkedMenuItems
                    // changes.
                    FunctionMenuVM.BookMarkedMenuItemsOld = FunctionMenuVM.BookMarkedMenuItems?.Select(i => i.MenuID).ToList();

                    // AppConfig.MenuList is replaced with one entry for each item now in
                    // AllMenuList. Each entry has MenuId set to the enum's numeric value, MenuName
                    // taken from the NAME attribute, and IsUse true. A menu that was missing from
                    // the old list or hidden by the authority check is absent from the new one.
                    // The value assigned is a deferred Select over AllMenuList.
                    AppConfig.MenuList = AllMenuList
                    .Select(i => new MenuItemInfo<MenuType>(i.MenuID)
                    {
                        MenuId = (int)i.MenuID,
                        MenuName = i.MenuID.GetDisplayAttributeInfo<MenuType>(DisplayAttrType.NAME),
                        IsUse = true
                    }
                    );

                    // The mobile list is rewritten the same way from AllMenuByMobileList, casting
                    // each MenuTypeMobile value to int for MenuId and reading its NAME attribute.
                    AppConfig.MenuByMobileList = AllMenuByMobileList
                    .Select(i => new MenuItemInfo<MenuTypeMobile>(i.MenuID)
                    {
                        MenuId = (int)i.MenuID,
                        MenuName = i.MenuID.GetDisplayAttributeInfo<MenuTypeMobile>(DisplayAttrType.NAME),
                        IsUse = true
                    }
                    );
                }

                // InitiaizeVM runs on both the debug and the normal path, after all groups and
                // bookmarks are in place, and receives this method's name as its argument.
                FunctionMenuVM.InitiaizeVM(nameof(CreateFunctionMenuViewModel));
                // FunctionMenuItemsList is the flattened sequence of every item in every group of
                // FunctionMenuVM.MenuGroups, in group order. SelectMany is deferred, so the
                // sequence reflects the groups' contents at the time it is enumerated.
                FunctionMenuItemsList = FunctionMenuVM.MenuGroups.SelectMany(g => g.GroupedMenuItems);
            }
            catch (Exception ex)
            {
                // Every failure ends here. The exception type, message and stack trace are logged
                // at FATAL and nothing is rethrown, so callers cannot tell from the task whether
                // the menu build succeeded.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.FATAL);
            }
        }
    }
}
