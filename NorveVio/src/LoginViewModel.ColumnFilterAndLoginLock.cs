/*
 * Rebuilds each data-grid screen's list of selectable columns from the per-site column filter
 * settings in MainVM.AppConfig, and checks whether login is blocked after too many failed
 * attempts. When CustomerInfo is set, its site's column list seeds every screen target. Each
 * target's list is then copied, has its saved selections reapplied when a saved working dictionary
 * exists, is cut down and ordered by column group, and is written back into
 * DataGridColumnFilteListDictIntact. That dictionary then becomes DataGridColumnFilteListDict,
 * whose MAIN list is loaded into DataGridColumnFilterListVM. IsLoginLocked reads the lock counters
 * from AppConfig and writes its message to LogStr and LoginResultMessage.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;
using System.Net.Http;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using JalbeNex;
using Microsoft.Win32;
using Google.Protobuf;
using CommunityToolkit.Mvvm.Input;
using FenteTro;
using EldaVio;
using ObvoTo;
using AlraVio;
using DorleZo;
using BelraRia;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using System.Windows.Forms;
using MelvaNex;
using PellaRen;

namespace NorveVio
{
    /// <summary>
    /// 시스템 로그인 화면의 데이터 바인딩 및 비즈니스 로직을 담당하는 ViewModel입니다.
    /// </summary>
    public partial class LoginViewModel : DorleZo.DialogViewModel
    {
        /// <summary>
        /// The order of steps matters: the site seeding must run before the reshaping loops,
        /// because those loops read DataGridColumnFilteListDictIntact. The final load step reads
        /// DataGridColumnFilteListDict, which the reshaping assigns.
        /// </summary>
        private void RefreshColumnFilterData()
        {
            // A null or empty intact dictionary leaves ColumnFilterDict with whatever value it
            // already had.
            if (MainVM.AppConfig.ColumnFilterDictIntact != null && MainVM.AppConfig.ColumnFilterDictIntact.Count() > 0)
            {
                MainVM.AppConfig.ColumnFilterDict = MainVM.AppConfig.ColumnFilterDictIntact;
            }

            string site = MainVM.CustomerInfoVM.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);
            if (site == "로컬") { site = "부천"; }

            // A site mismatch is logged, marks the job as failed and is shown as a toast, but the
            // method does not return. The column lists below still come from CustomerInfo's site,
            // not from MainVM's.
            if (CustomerInfo != null && CustomerInfo.CustomerSite != MainVM.CustomerInfoVM.CustomerSite)
            {
                var message = $"고객사 정보 불일치! MainVM.CustomerInfoVM.CustomerSite={MainVM.CustomerInfoVM.CustomerSite} / CustomerInfo.CustomerSite={CustomerInfo.CustomerSite}";
                LogUtil.AddLog(message, LogType.ERROR);

                IsJobSuccess = false;
                LoginResultMessage = message;

                Overlay.ToastAsync(message);
            }

            if (CustomerInfo != null)
            {
                // The group name "로컬" is replaced by "부천" before the lookup, so both names read
                // the "부천" entry of ColumnFilterDictIntact.
                string otherSite = CustomerInfo.CustomerSite.GetDisplayAttributeInfo(DisplayAttrType.GROUPNAME);
                if (otherSite == "로컬") { otherSite = "부천"; }

                // Every screen target gets the same site list as its starting point. The indexer
                // throws KeyNotFoundException if ColumnFilterDictIntact has no entry for
                // otherSite. Entries that name no column of this program (NONE) and repeats of a
                // column are left out: each would add the same key to an export row twice.
                var siteColumns = MainVM.AppConfig.ColumnFilterDictIntact[otherSite].Where(c => c.ColumnType != DataColumnType.NONE).DistinctBy(c => c.ColumnType).ToList();
                // Every enum value is seeded, including MAIN. No branch below filters MAIN, so it
                // keeps every site column.
                foreach (var target in Enum.GetValues<DataGridColumnFilterTarget>())
                {
                    MainVM.AppConfig.DataGridColumnFilteListDictIntact[target] = siteColumns;
                }
            }

            // If the intact per-target dictionary is null or empty, reshaping and reassignment are
            // both skipped. The MAIN lookup below then reads whatever working dictionary already
            // exists.
            if (MainVM.AppConfig.DataGridColumnFilteListDictIntact != null && MainVM.AppConfig.DataGridColumnFilteListDictIntact.Count() > 0)
            {
                // The first path copies saved IsSelected values from the working dictionary onto
                // the rebuilt lists. The else path rebuilds the lists without them.
                if (MainVM.AppConfig.DataGridColumnFilteListDict != null && MainVM.AppConfig.ColumnFilterDict.Count() > 0)
                {
                    foreach (var kvp in MainVM.AppConfig.DataGridColumnFilteListDictIntact)
                    {
                        // Selections are restored on the DeepCopy results rather than on the items
                        // of the stored list. The results replace this target's stored list at the
                        // end.
                        var ccdImt = kvp.Value.Select(i => i.DeepCopy()).ToList();

                        if (ccdImt.IsNullOrEmpty() == false)
                        {
                            // A target that is missing from the saved dictionary, or saved as an
                            // empty list, keeps the IsSelected values of its copies.
                            if (MainVM.AppConfig.DataGridColumnFilteListDict.ContainsKey(kvp.Key))
                            {
                                var ccd = MainVM.AppConfig.DataGridColumnFilteListDict[kvp.Key];

                                if (ccd.IsNullOrEmpty() == false)
                                {
                                    foreach (var columnItem in ccdImt)
                                    {
                                        // Matching is by ColumnType, and the first saved entry
                                        // that is not IsFixedSelected wins. For example, a saved
                                        // unselected column of the same type turns the copy's
                                        // IsSelected to false. Fixed-selected saved entries are
                                        // never used as a source.
                                        var columnItemSaved = ccd.Where(i => !i.IsFixedSelected && i.ColumnType == columnItem.ColumnType).FirstOrDefault();
                                        if (columnItemSaved != null)
                                        {
                                            columnItem.IsSelected = columnItemSaved.IsSelected;
                                        }
                                    }
                                }
                            }

                            // Each branch keeps only the listed groups and sorts them in the
                            // listed order. OrderByDescending on a bool puts true first, and the
                            // sort is stable. For example, groups [수용가, 단말기, 구역, 단말기] become [단말기,
                            // 단말기, 수용가, 구역], with columns inside a group keeping their original
                            // order. Targets with no branch keep all of their columns.
                            if (kvp.Key == DataGridColumnFilterTarget.원격단말기자산관리)
                            {
                                ccdImt = ccdImt.Where(c => new[] { "단말기 정보", "수용가 정보", "구역 정보", "계량기 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "단말기 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "구역 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "계량기 정보")
                                    .ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.관리필요단말기현황_설치취소_회수_단말관리 ||
                                kvp.Key == DataGridColumnFilterTarget.관리필요단말기현황_폐기처리_통신해지_단말관리)
                            {
                                // These two targets show only columns of the "단말기 정보" group.
                                ccdImt = ccdImt.Where(c => c.ColumnGroup == "단말기 정보").ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.원격단말기검색결과)
                            {
                                // In this path the search-result target keeps both "단말기 정보" and
                                // "수용가 정보" columns.
                                ccdImt = ccdImt.Where(c => new[] { "단말기 정보", "수용가 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "단말기 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.관리필요단말기현황_재약정필요_단말관리 ||
                                kvp.Key == DataGridColumnFilterTarget.관리필요단말기현황_재전송_과다_단말관리 ||
                                kvp.Key == DataGridColumnFilterTarget.통신현황분석 ||
                                kvp.Key == DataGridColumnFilterTarget.통신현황분석_시 ||
                                kvp.Key == DataGridColumnFilterTarget.통신현황분석_일)
                            {
                                // For these targets the customer group comes first and the
                                // terminal group comes last.
                                ccdImt = ccdImt.Where(c => new[] { "수용가 정보", "구역 정보", "계량기 정보", "단말기 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "구역 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "계량기 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "단말기 정보")
                                    .ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.계량기작업등록관리_신규등록 ||
                                kvp.Key == DataGridColumnFilterTarget.계량기작업등록관리_작업취소관리 ||
                                kvp.Key == DataGridColumnFilterTarget.통신현황수용가별현황분석)
                            {
                                // Only these targets also keep the "검침 정보" group, placed between
                                // the meter and terminal groups.
                                ccdImt = ccdImt.Where(c => new[] { "수용가 정보", "구역 정보", "계량기 정보", "검침 정보", "단말기 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "구역 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "계량기 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "검침 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "단말기 정보")
                                    .ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.계량기_설비작업_이력)
                            {
                                ccdImt = ccdImt.Where(c => new[] { "수용가 정보", "구역 정보", "계량기 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "구역 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "계량기 정보")
                                    .ToList();
                            }

                            // The empty check runs before group filtering. A filter that leaves no
                            // columns therefore still stores an empty list, while a list that was
                            // already empty is not rewritten.
                            MainVM.AppConfig.DataGridColumnFilteListDictIntact[kvp.Key] = ccdImt;
                        }
                    }
                }
                else
                {
                    // No saved selections are consulted here, so each column keeps the IsSelected
                    // value it has in the stored list.
                    foreach (var kvp in MainVM.AppConfig.DataGridColumnFilteListDictIntact)
                    {
                        var ccdImt = kvp.Value.Select(i => i.DeepCopy()).ToList();

                        if (ccdImt.IsNullOrEmpty() == false)
                        {
                            if (kvp.Key == DataGridColumnFilterTarget.원격단말기자산관리)
                            {
                                ccdImt = ccdImt.Where(c => new[] { "단말기 정보", "수용가 정보", "구역 정보", "계량기 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "단말기 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "구역 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "계량기 정보")
                                    .ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.관리필요단말기현황_설치취소_회수_단말관리 ||
                                kvp.Key == DataGridColumnFilterTarget.관리필요단말기현황_폐기처리_통신해지_단말관리 ||
                                kvp.Key == DataGridColumnFilterTarget.원격단말기검색결과)
                            {
                                // In this path the search-result target shares this branch and
                                // keeps only "단말기 정보" columns. The saved-selection path also keeps
                                // "수용가 정보".
                                ccdImt = ccdImt.Where(c => c.ColumnGroup == "단말기 정보").ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.관리필요단말기현황_재약정필요_단말관리 ||
                                kvp.Key == DataGridColumnFilterTarget.관리필요단말기현황_재전송_과다_단말관리 ||
                                kvp.Key == DataGridColumnFilterTarget.통신현황분석 ||
                                kvp.Key == DataGridColumnFilterTarget.통신현황분석_시 ||
                                kvp.Key == DataGridColumnFilterTarget.통신현황분석_일)
                            {
                                ccdImt = ccdImt.Where(c => new[] { "수용가 정보", "구역 정보", "계량기 정보", "단말기 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "구역 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "계량기 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "단말기 정보")
                                    .ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.계량기작업등록관리_신규등록 ||
                                kvp.Key == DataGridColumnFilterTarget.계량기작업등록관리_작업취소관리 ||
                                kvp.Key == DataGridColumnFilterTarget.통신현황수용가별현황분석)
                            {
                                ccdImt = ccdImt.Where(c => new[] { "수용가 정보", "구역 정보", "계량기 정보", "검침 정보", "단말기 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "구역 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "계량기 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "검침 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "단말기 정보")
                                    .ToList();
                            }
                            else if (kvp.Key == DataGridColumnFilterTarget.계량기_설비작업_이력)
                            {
                                ccdImt = ccdImt.Where(c => new[] { "수용가 정보", "구역 정보", "계량기 정보" }.Contains(c.ColumnGroup))
                                    .OrderByDescending(c => c.ColumnGroup == "수용가 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "구역 정보")
                                    .ThenByDescending(c => c.ColumnGroup == "계량기 정보")
                                    .ToList();
                            }

                            MainVM.AppConfig.DataGridColumnFilteListDictIntact[kvp.Key] = ccdImt;
                        }
                    }
                }

                // The working dictionary is replaced only after every target has been rebuilt.
                MainVM.AppConfig.DataGridColumnFilteListDict = MainVM.AppConfig.DataGridColumnFilteListDictIntact;
            }

            // MAIN is the only list pushed to DataGridColumnFilterListVM here. The other targets'
            // lists stay in AppConfig.
            var dgcfl = MainVM.AppConfig.DataGridColumnFilteListDict[DataGridColumnFilterTarget.MAIN];
            if (dgcfl.IsNullOrEmpty() == false)
            {
                MainVM.DataGridColumnFilterListVM.LoadData(dgcfl);
            }
            else
            {
                // When the list is empty, the grid filter view model is not reloaded and keeps its
                // previous data.
                LogUtil.AddLog($"DataGridColumnFilterList is NULL or EMPTY", LogType.ERROR);
            }
        }

        /// <summary>
        /// Returns true and sets the lock message when login must be refused. When it returns
        /// false, it changes no state.
        /// </summary>
        private bool IsLoginLocked()
        {
            // The comparison is strict. With LoginRetryChanceCount = 5, five failures still allow
            // login, and the sixth failure (count 6) locks it. When UseLoginDisableLock is false,
            // the method never locks.
            if ((MainVM.AppConfig.UseLoginDisableLock == true) &&
                (MainVM.AppConfig.LoginFailCount > MainVM.AppConfig.LoginRetryChanceCount))
            {
                // The release time itself is not compared with the current time here, so only the
                // two config counters decide the lock.
                LoginLockReleaseTimeSpan = MainVM.AppConfig.LoginLockReleaseTime - DateTime.Now;

                // Only the Hours and Minutes parts of the remaining time are shown, so whole days
                // are dropped. For example, 1 day 2 hours 30 minutes reads as "2 hours 30
                // minutes".
                LogStr = $"{Res.common_CanNotLogin}\r\n" +
                         $"- {Res.common_ExceedsRetryChanceCount}({Res.common_LockOnUI})\r\n" +
                         $"- {Res.common_ReleaseLockOnUI} at {MainVM.AppConfig.LoginLockReleaseTime.ToString("yyyy년MM월dd일HH시mm분")} \r\n" +
                         $"- {LoginLockReleaseTimeSpan.Hours} {Res.common_Hours} {LoginLockReleaseTimeSpan.Minutes} {Res.common_Minute} {Res.common_After}{Res.common_CanRetry}";

                LogUtil.AddLog(LogStr, LogType.ERROR);
                LoginResultMessage = LogStr;

                // The same text goes to the error log and to LoginResultMessage, so the user sees
                // the logged reason.
                return true;
            }

            return false;
        }
    }
}
