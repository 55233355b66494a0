/*
 * Restores a dialog's search filters from a saved query parameter object, and refreshes the
 * per-project install status labels. InitWithLoadParam assigns each filter group from the
 * parameter object into QueryParameterVM. For each list group it then marks the matching items in
 * the matching list of QueryFilterBySuyonggaVM as selected and picks the first selected match as
 * that group's single selected item. Any exception in this work is caught and logged, so callers
 * never see a failure, and groups set before the failing step stay applied.
 * InstallStatusByProjectRefresh points each "ForMod" status label at its base label, sets its unit
 * and integer flag, and can also write a signed change count with an up, down or no-change flag.
 */
using FensaTia;
using ObvoTo;
using JalbeNex;
using DorleZo;
using Grpc.Core;
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Reflection.Metadata;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Annotations;
using Google.Protobuf.Compiler;

namespace NorveVio
{
    public partial class CancelRegisteredSuyonggaManagementByProjectViewModel : DialogViewModel
    {
        /// <summary>
        /// Runs the filter groups in a fixed order: target range, other filters, project and
        /// company, block, staff, administrative district, legal district, caliber, business
        /// sector, contract period and meter unit type. A list group changes nothing when its list
        /// check fails, so the filter keeps its earlier state for that group.
        /// </summary>
        private void InitWithLoadParam(SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel queryParam)
        {
            try
            {
                if (queryParam == null)
                {
                    // The throw sits inside the try, so the catch at the end logs it instead of
                    // passing it to the caller; at that point nothing has been assigned yet.
                    throw new ArgumentNullException(nameof(queryParam));
                }

                #region [# 수용가대상범위]
                QueryParameterVM.SearchTargetSuyonggaRange = queryParam.SearchTargetSuyonggaRange;
                #endregion

                #region [# 기타 필터검색]
                // Both flags are copied as they are, with no check, so a false value in the
                // parameter clears a flag that was set before.
                QueryParameterVM.QueryFilterBySuyonggaVM.IsSmartMeterUnitTypeOnly = queryParam.IsSmartMeterUnitTypeOnlyBySuyongga;
                QueryParameterVM.QueryFilterBySuyonggaVM.IsExcludeDisposedFaucet = queryParam.IsExcludeDisposedFaucetBySuyongga;
                #endregion

                #region [# 사업구분 / 수계단위 업체]
                // The project and company come from this view model's own fields, not from
                // queryParam; they are marked selected on every call before they are handed to the
                // filter view model.
                SelectedTargetProject.IsSelected = true;
                SelectedCompany.IsSelected = true;


                QueryParameterVM.QueryFilterBySuyonggaVM.SelectedTargetProject = SelectedTargetProject;
                QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCompany = SelectedCompany;
                #endregion

                #region [# 블록]
                if (!queryParam.SelectedBlockList.IsNullOrEmpty())
                {
                    QueryParameterVM.SelectedBlockList = queryParam.SelectedBlockList;
                    QueryParameterVM.SelectedBlock = queryParam.SelectedBlock;

                    // compareList is a deferred query over the assigned list, so each Contains
                    // call below scans it again. For example, selected block ids {3, 7} against
                    // list items with ids 3, 5 and 7 leave 3 and 7 selected and 5 cleared.
                    var compareList = QueryParameterVM.SelectedBlockList.Select(i => i.BlockId);

                    foreach (var item in QueryParameterVM.QueryFilterBySuyonggaVM.BlockList)
                    {
                        // Dummy rows are neither selected nor cleared, so they keep whatever
                        // IsSelected value they had.
                        if (!item.IsDummy)
                        {
                            if (compareList.Contains(item.Payload.BlockId))
                            {
                                item.IsSelected = true;
                            }
                            else
                            {
                                item.IsSelected = false;
                            }
                        }
                    }

                    // The loop above has just made IsSelected match membership for every non-dummy
                    // row, so the last Where only affects dummy rows. The first match in list
                    // order becomes the single SelectedBlock, or null when no row matches.
                    var selectedBlock = QueryParameterVM.QueryFilterBySuyonggaVM.BlockList.Where(i => i.Payload != null)
                                                                                          .Where(i => compareList.Contains(i.Payload.BlockId))
                                                                                          .Where(i => i.IsSelected)
                                                                                          .FirstOrDefault();
                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBlock = selectedBlock;
                }
                #endregion

                #region [# 인력구분]
                if (!queryParam.SelectedMeterManList.IsNullOrEmpty())
                {
                    QueryParameterVM.SelectedMeterManList = queryParam.SelectedMeterManList;
                    QueryParameterVM.SelectedMeterMan = queryParam.SelectedMeterMan;

                    var compareList = QueryParameterVM.SelectedMeterManList.Select(i => i.MeterManId);

                    foreach (var item in QueryParameterVM.QueryFilterBySuyonggaVM.MeterManList)
                    {
                        // Rows shown as "-----" are treated like dummy rows here, and their
                        // selection flag is left untouched.
                        if (item.MeterManDisplayName != "-----")
                        {
                            if (compareList.Contains(item.MeterManId))
                            {
                                item.IsSelected = true;
                            }
                            else
                            {
                                item.IsSelected = false;
                            }
                        }
                    }

                    // Same rule as for blocks: the first listed staff entry whose id is in the
                    // saved list becomes SelectedMeterMan, or null when none matches.
                    var selectedManagerType = QueryParameterVM.QueryFilterBySuyonggaVM.MeterManList
                                                            .Where(i => compareList.Contains(i.MeterManId))
                                                            .Where(i => i.IsSelected)
                                                            .FirstOrDefault();
                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterMan = selectedManagerType;
                }
                #endregion

                #region [# 행정구역]
                // This check is on the single upper district, not on its list. A null upper or
                // lower list gives a null comparison list below.
                if (queryParam.SelectedDistrictByAdminUpper != null)
                {
                    // All four district values are assigned as soon as the single upper district
                    // is set, including lists that may be null.
                    QueryParameterVM.SelectedDistrictByAdminUpperList = queryParam.SelectedDistrictByAdminUpperList;
                    QueryParameterVM.SelectedDistrictByAdminUpper = queryParam.SelectedDistrictByAdminUpper;
                    QueryParameterVM.SelectedDistrictByAdminLowerList = queryParam.SelectedDistrictByAdminLowerList;
                    QueryParameterVM.SelectedDistrictByAdminLower = queryParam.SelectedDistrictByAdminLower;

                    var upperCompareList = QueryParameterVM.SelectedDistrictByAdminUpperList?.Select(i => i.LocGovId);
                    var lowerCompareList = QueryParameterVM.SelectedDistrictByAdminLowerList?.Select(i => i.LocGovId);

                    // Matches the tree's upper items against the single saved upper district by
                    // LocGovId. If no item matches, the current SelectedDistrictUpper is not
                    // replaced.
                    var selectedUpper = QueryParameterVM.QueryFilterBySuyonggaVM.DistrictUpperList.Where(i => i.Payload != null)
                                                                                                    .Where(i => !i.IsDummy)
                                                                                                    .Where(i => i.Payload.LocGovId == queryParam.SelectedDistrictByAdminUpper.LocGovId);

                    if (!selectedUpper.IsNullOrEmpty())
                    {
                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictUpper = selectedUpper.FirstOrDefault();
                    }
                    

                    // The tree flags are synced only when a lower list exists. When only an upper
                    // district was saved, no upper item's IsSelected flag is changed, even though
                    // SelectedDistrictUpper was set above.
                    if (!queryParam.SelectedDistrictByAdminLowerList.IsNullOrEmpty())
                    {
                        foreach (var item in QueryParameterVM.QueryFilterBySuyonggaVM.DistrictUpperList)
                        {
                            if (!item.IsDummy)
                            {
                                // An upper item is selected when its LocGovId is in the saved
                                // upper list. Only the children of selected upper items are synced
                                // to the lower list, and children of cleared upper items keep
                                // their flags.
                                if (upperCompareList.Contains(item.Payload.LocGovId))
                                {
                                    item.IsSelected = true;

                                    // Cast throws InvalidCastException if a child is not a
                                    // TreeViewItemByDistrictInfoViewModel, and the outer catch
                                    // then logs it and stops the remaining groups.
                                    var childrenNodeItems = item.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();

                                    if (!childrenNodeItems.IsNullOrEmpty())
                                    {
                                        foreach (var item1 in childrenNodeItems)
                                        {
                                            if (!item1.IsDummy)
                                            {
                                                if (lowerCompareList.Contains(item1.Payload.LocGovId))
                                                {
                                                    item1.IsSelected = true;
                                                }
                                                else
                                                {
                                                    item1.IsSelected = false;
                                                }
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    item.IsSelected = false;
                                }
                            }
                        }

                        // The lower district is searched only among the children of
                        // SelectedDistrictUpper. For example, with upper A holding children a1 and
                        // a2 and a saved lower list containing a2, a2 becomes
                        // SelectedDistrictLower. With no upper item or no selected child, the
                        // result is null.
                        var selectedLower = QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictUpper?.ChildrenNodeItems
                                                                                                            .Cast<TreeViewItemByDistrictInfoViewModel>()
                                                                                                            .FirstOrDefault(i => i.IsSelected);

                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictLower = selectedLower;
                    }
                }
                #endregion

                #region [# 법정동]
                // Mirrors the administrative block but works on the same DistrictUpperList and the
                // same SelectedDistrictUpper and SelectedDistrictLower. When both upper districts
                // are saved, this second pass overwrites the tree flags and the selections set by
                // the first.
                if (queryParam.SelectedDistrictByLegalUpper != null)
                {
                    QueryParameterVM.SelectedDistrictByLegalUpperList = queryParam.SelectedDistrictByLegalUpperList;
                    QueryParameterVM.SelectedDistrictByLegalUpper = queryParam.SelectedDistrictByLegalUpper;
                    QueryParameterVM.SelectedDistrictByLegalLowerList = queryParam.SelectedDistrictByLegalLowerList;
                    QueryParameterVM.SelectedDistrictByLegalLower = queryParam.SelectedDistrictByLegalLower;

                    var upperCompareList = QueryParameterVM.SelectedDistrictByLegalUpperList?.Select(i => i.LocGovId);
                    var lowerCompareList = QueryParameterVM.SelectedDistrictByLegalLowerList?.Select(i => i.LocGovId);

                    var selectedUpper = QueryParameterVM.QueryFilterBySuyonggaVM.DistrictUpperList.Where(i => i.Payload != null)
                                                                                                    .Where(i => !i.IsDummy)
                                                                                                    .Where(i => i.Payload.LocGovId == queryParam.SelectedDistrictByLegalUpper.LocGovId);

                    // As above, a failed match leaves the upper selection from the earlier step,
                    // possibly the administrative one, in place.
                    if (!selectedUpper.IsNullOrEmpty())
                    {
                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictUpper = selectedUpper.FirstOrDefault();
                    }


                    if (!queryParam.SelectedDistrictByLegalLowerList.IsNullOrEmpty())
                    {
                        foreach (var item in QueryParameterVM.QueryFilterBySuyonggaVM.DistrictUpperList)
                        {
                            if (!item.IsDummy)
                            {
                                if (upperCompareList.Contains(item.Payload.LocGovId))
                                {
                                    item.IsSelected = true;

                                    var childrenNodeItems = item.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();

                                    if (!childrenNodeItems.IsNullOrEmpty())
                                    {
                                        foreach (var item1 in childrenNodeItems)
                                        {
                                            if (!item1.IsDummy)
                                            {
                                                if (lowerCompareList.Contains(item1.Payload.LocGovId))
                                                {
                                                    item1.IsSelected = true;
                                                }
                                                else
                                                {
                                                    item1.IsSelected = false;
                                                }
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    item.IsSelected = false;
                                }
                            }
                        }

                        var selectedLower = QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictUpper?.ChildrenNodeItems
                                                                                                            .Cast<TreeViewItemByDistrictInfoViewModel>()
                                                                                                            .FirstOrDefault(i => i.IsSelected);

                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictLower = selectedLower;
                    }
                }
                #endregion

                #region [# 구경구분]
                if (!queryParam.SelectedCaliberTypeList.IsNullOrEmpty())
                {
                    QueryParameterVM.SelectedCaliberTypeList = queryParam.SelectedCaliberTypeList;
                    QueryParameterVM.SelectedCaliberType = queryParam.SelectedCaliberType;

                    // Calibers are matched by MeterCaliberNumber, while "-----" rows are
                    // recognised by MeterCaliberName.
                    var compareList = QueryParameterVM.SelectedCaliberTypeList.Select(i => i.MeterCaliberNumber);

                    foreach (var item in QueryParameterVM.QueryFilterBySuyonggaVM.CaliberTypeList)
                    {
                        if (item.MeterCaliberName != "-----")
                        {
                            if (compareList.Contains(item.MeterCaliberNumber))
                            {
                                item.IsSelected = true;
                            }
                            else
                            {
                                item.IsSelected = false;
                            }
                        }
                    }

                    var selectedMeterCaliber = QueryParameterVM.QueryFilterBySuyonggaVM.CaliberTypeList
                                                            .Where(i => compareList.Contains(i.MeterCaliberNumber))
                                                            .Where(i => i.IsSelected)
                                                            .FirstOrDefault();
                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCaliberType = selectedMeterCaliber;
                }
                #endregion

                #region [# 업종구분]
                if (!queryParam.SelectedBusinessSectorList.IsNullOrEmpty())
                {
                    QueryParameterVM.SelectedBusinessSectorList = queryParam.SelectedBusinessSectorList;
                    QueryParameterVM.SelectedBusinessSector = queryParam.SelectedBusinessSector;

                    // Business sectors are matched by MstCode. The first selected match becomes
                    // SelectedBusinessSector.
                    var compareList = QueryParameterVM.SelectedBusinessSectorList.Select(i => i.MstCode);

                    foreach (var item in QueryParameterVM.QueryFilterBySuyonggaVM.BusinessSectorList)
                    {
                        if (item.MstName != "-----")
                        {
                            if (compareList.Contains(item.MstCode))
                            {
                                item.IsSelected = true;
                            }
                            else
                            {
                                item.IsSelected = false;
                            }
                        }
                    }

                    var selectedBusinesssector = QueryParameterVM.QueryFilterBySuyonggaVM.BusinessSectorList
                                                            .Where(i => compareList.Contains(i.MstCode))
                                                            .Where(i => i.IsSelected)
                                                            .FirstOrDefault();
                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBusinessSector = selectedBusinesssector;
                }
                #endregion

                #region [# 계약기간]
                // The period is copied only when it is switched on. A false value does not reset
                // UseDate, StartDate or EndDate, so an earlier range stays in the filter.
                if (queryParam.UseExpirationDate)
                {
                    QueryParameterVM.QueryFilterBySuyonggaVM.UseDate = queryParam.UseExpirationDate;
                    QueryParameterVM.QueryFilterBySuyonggaVM.StartDate = queryParam.StartDateByExpiration;
                    QueryParameterVM.QueryFilterBySuyonggaVM.EndDate = queryParam.EndDateByExpiration;
                }
                #endregion

                #region [# 계량기유형]
                if (!queryParam.SelectedMeterUnitTypeList.IsNullOrEmpty())
                {
                    QueryParameterVM.SelectedMeterUnitTypeList = queryParam.SelectedMeterUnitTypeList;
                    QueryParameterVM.SelectedMeterUnitType = queryParam.SelectedMeterUnitType;

                    // Meter unit types are matched by MstCode and follow the same
                    // select-then-pick-first rule as the other list groups.
                    var compareList = QueryParameterVM.SelectedMeterUnitTypeList.Select(i => i.MstCode);

                    foreach (var item in QueryParameterVM.QueryFilterBySuyonggaVM.MeterUnitTypeList)
                    {
                        if (item.MstName != "-----")
                        {
                            if (compareList.Contains(item.MstCode))
                            {
                                item.IsSelected = true;
                            }
                            else
                            {
                                item.IsSelected = false;
                            }
                        }
                    }

                    var selectedMeterUnitType = QueryParameterVM.QueryFilterBySuyonggaVM.MeterUnitTypeList
                                                                .Where(i => compareList.Contains(i.MstCode))
                                                                .Where(i => i.IsSelected)
                                                                .FirstOrDefault();
                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterUnitType = selectedMeterUnitType;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The log entry holds the exception type, message and stack trace, separated by
                // CRLF. The exception is not rethrown.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LanvoRix.LogType.ERROR);
            }
        }

        /// <summary>
        /// Does nothing unless InstallStatusByProject and its BuildStatusInfo are both non-null.
        /// The six counts map in order to the registered, replace-ready, install-possible,
        /// install-hold, installed and checking labels. Note that the installed-and-check count
        /// drives the Checking label.
        /// </summary>
        private void InstallStatusByProjectRefresh(bool resetToNormal = true, int registeredCountByProject = 0, int replaceReadyCountByProject = 0, int installPossibleCountByProject = 0, int installHoldCountByProject = 0, int InstallDoneCountByProject = 0, int InstalledAndCheckCountByProject = 0)
        {
            if (InstallStatusByProject != null && InstallStatusByProject.BuildStatusInfo != null)
            {
                // In reset mode, Ratio and IsIncreased are not written, so the labels keep
                // whatever values they already hold. Only the label assignment, the unit and the
                // integer flag are set.
                if (resetToNormal)
                {
                    // The assignment comes first so that the unit and integer flag set next apply
                    // to the label just assigned. All six labels use the same unit string.
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM = InstallStatusByProject.BuildStatusInfo.RegisteredCountLabelVM;
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM = InstallStatusByProject.BuildStatusInfo.ReplaceReadyLabelVM;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstallPossibleLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstallHoldLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstalledLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM = InstallStatusByProject.BuildStatusInfo.CheckingLabelVM;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.RatioUnit = "전";
                }
                else
                {
                    // This branch repeats the reset steps for each label and then also writes that
                    // label's count.
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM = InstallStatusByProject.BuildStatusInfo.RegisteredCountLabelVM;
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.Ratio = registeredCountByProject;
                    // IsIncreased is three-way: 0 gives null (no change), a positive count gives
                    // true and a negative count gives false. For example, -3 stores Ratio -3 and
                    // IsIncreased false.
                    InstallStatusByProject.BuildStatusInfo.RegisteredCountForModLabelVM.IsIncreased = registeredCountByProject != 0 ? registeredCountByProject > 0 : null;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM = InstallStatusByProject.BuildStatusInfo.ReplaceReadyLabelVM;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.Ratio = replaceReadyCountByProject;
                    InstallStatusByProject.BuildStatusInfo.ReplaceReadyForModLabelVM.IsIncreased = replaceReadyCountByProject != 0 ? replaceReadyCountByProject > 0 : null;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstallPossibleLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.Ratio = installPossibleCountByProject;
                    InstallStatusByProject.BuildStatusInfo.InstallPossibleForModLabelVM.IsIncreased = installPossibleCountByProject != 0 ? installPossibleCountByProject > 0 : null;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstallHoldLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.RatioUnit = "전";
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.Ratio = installHoldCountByProject;
                    InstallStatusByProject.BuildStatusInfo.InstallHoldForModLabelVM.IsIncreased = installHoldCountByProject != 0 ? installHoldCountByProject > 0 : null;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM = InstallStatusByProject.BuildStatusInfo.InstalledLabelVM;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.RatioUnit = "전";
                    // InstallDoneCountByProject goes to the Installed label. Because every count
                    // defaults to 0, calling with resetToNormal false and no counts gives Ratio 0
                    // and IsIncreased null on all six labels.
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.Ratio = InstallDoneCountByProject;
                    InstallStatusByProject.BuildStatusInfo.InstalledForModLabelVM.IsIncreased = InstallDoneCountByProject != 0 ? InstallDoneCountByProject > 0 : null;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM = InstallStatusByProject.BuildStatusInfo.CheckingLabelVM;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.IsRatioNumericInteger = true;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.RatioUnit = "전";
                    // The installed-and-check count feeds the Checking label, following the same
                    // three-way IsIncreased rule as the others.
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.Ratio = InstalledAndCheckCountByProject;
                    InstallStatusByProject.BuildStatusInfo.CheckingForModLabelVM.IsIncreased = InstalledAndCheckCountByProject != 0 ? InstalledAndCheckCountByProject > 0 : null;
                }
            }
        }
    }
}
