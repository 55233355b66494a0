/*
 * Restores a saved query onto the dialog's filter view model. Each criterion in the parameter
 * object is copied onto QueryParameterVM and then mirrored onto the matching items of the
 * QueryFilterBySuyonggaVM lists, by setting IsSelected and the single "Selected..." current item.
 * Every list-based criterion follows the same sequence: copy the saved list and current item,
 * build a key sequence from the saved list, mark the filter items whose key is in it, then pick
 * the first marked match as the current item. Criteria whose saved list is empty leave the filter
 * untouched. Any exception is logged and swallowed, so a partial restore can remain.
 */
using LanvoRix;
using FensaTia;
using DorleZo;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;


namespace NorveVio
{
    public partial class RegisterNewSuyonggaManagementByProjectViewModel : DialogViewModel
    {

        //조회파라미터로 초기로드
        private void InitWithLoadParam(SuyonggaRegisterManagementByProjectQueryParameterDtoViewModel queryParam)
        {
            // Everything runs inside this try, including the argument check below. A failure stops
            // the restore at that step and leaves earlier assignments in place.
            try
            {
                // The catch below handles all exceptions, so a null parameter ends up as a log
                // entry rather than propagating to the caller.
                if(queryParam == null) throw new ArgumentNullException(nameof(queryParam));

                // The range and the two Suyongga flags are copied unconditionally, unlike the
                // criteria below, which depend on a non-empty saved value.
                QueryParameterVM.SearchTargetSuyonggaRange = queryParam.SearchTargetSuyonggaRange;
                QueryParameterVM.QueryFilterBySuyonggaVM.IsSmartMeterUnitTypeOnly = queryParam.IsSmartMeterUnitTypeOnlyBySuyongga;
                QueryParameterVM.QueryFilterBySuyonggaVM.IsExcludeDisposedFaucet = queryParam.IsExcludeDisposedFaucetBySuyongga;

                // The project and company items are marked selected and then handed to the filter
                // view model as its current project and company.
                SelectedTargetProject.IsSelected = true;
                SelectedCompany.IsSelected = true;

                QueryParameterVM.QueryFilterBySuyonggaVM.SelectedTargetProject = SelectedTargetProject;
                QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCompany = SelectedCompany;

                // Division is matched by DivisionId only against real entries, skipping dummy
                // items and items without a payload. When nothing matches, the filter's current
                // division keeps its previous value.
                if(queryParam.SelectedDivision != null)
                {
                    var compareCode = (from i in QueryParameterVM.QueryFilterBySuyonggaVM.DivisionList
                                       where i.Payload is not null && !i.IsDummy
                                       where i.Payload.DivisionId == queryParam.SelectedDivision.DivisionId
                                       select i);
                    // A non-empty match sequence guarantees FirstOrDefault returns an item, so
                    // SelectedDidivison is never reset to null here.
                    if (!compareCode.IsNullOrEmpty())
                    {
                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDidivison = compareCode.FirstOrDefault();
                    }
                }

                //블럭
                if(!queryParam.SelectedBlockList.IsNullOrEmpty())
                {
                    // The saved block list and current block are stored first because the key list
                    // below is projected from QueryParameterVM.SelectedBlockList, not from the
                    // parameter directly.
                    QueryParameterVM.SelectedBlockList = queryParam.SelectedBlockList;
                    QueryParameterVM.SelectedBlock = queryParam.SelectedBlock;

                    // This is a deferred projection, so Contains re-enumerates it for each block
                    // checked.
                    var compareList = QueryParameterVM.SelectedBlockList.Select(i => i.BlockId);

                    // Dummy entries keep whatever selection state they already had. Every real
                    // block is set so that its IsSelected exactly reflects membership in the saved
                    // ids.
                    foreach(var block in QueryParameterVM.QueryFilterBySuyonggaVM.BlockList)
                    {
                        if(!block.IsDummy)
                        {
                            if (compareList.Contains(block.Payload.BlockId))
                            {
                                block.IsSelected = true;
                            }
                            else
                            {
                                block.IsSelected = false;
                            }
                        }
                    }

                    // The current block becomes the first marked match in the filter list's order,
                    // not the saved SelectedBlock. For saved ids {7, 3} and a filter list ordered
                    // 3, 7, block 3 is chosen. With no match it is set to null.
                    var compareCode = (from i in QueryParameterVM.QueryFilterBySuyonggaVM.BlockList
                                       where i.Payload != null
                                       where compareList.Contains(i.Payload.BlockId)
                                       where i.IsSelected
                                       select i)
                           .FirstOrDefault();

                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBlock = compareCode;
                }

                //검침원
                if (!queryParam.SelectedMeterManList.IsNullOrEmpty())
                {
                    // Meter readers follow the same steps as blocks, keyed by MeterManId.
                    QueryParameterVM.SelectedMeterManList = queryParam.SelectedMeterManList;
                    QueryParameterVM.SelectedMeterMan = queryParam.SelectedMeterMan;

                    var compareList = QueryParameterVM.SelectedMeterManList.Select(i => i.MeterManId);

                    foreach (var block in QueryParameterVM.QueryFilterBySuyonggaVM.MeterManList) 
                    {
                        // Here the placeholder entry is recognised by its display name "-----"
                        // rather than by an IsDummy flag, and that entry's selection is left as
                        // is.
                        if(block.MeterManDisplayName != "-----")
                        {
                            if (compareList.Contains(block.MeterManId))
                            {
                                block.IsSelected = true;
                            }
                            else
                            {
                                block.IsSelected = false;
                            }
                        }
                    }

                    // No payload check appears here because MeterManId is read from the item
                    // itself. The first marked reader in list order, or null, becomes current.
                    var compareCode = (from i in QueryParameterVM.QueryFilterBySuyonggaVM.MeterManList
                                       where compareList.Contains(i.MeterManId)
                                       where i.IsSelected
                                       select i)
                           .FirstOrDefault();

                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterMan = compareCode;
                }

                //행정구
                if (queryParam.SelectedDistrictByAdminUpper is not null)
                {
                    // The upper and lower lists are read without a null check, even though only
                    // SelectedDistrictByAdminUpper was tested. A null list gives a null comparison
                    // list below.
                    QueryParameterVM.SelectedDistrictByAdminUpperList = queryParam.SelectedDistrictByAdminUpperList;
                    QueryParameterVM.SelectedDistrictByAdminUpper = queryParam.SelectedDistrictByAdminUpper;

                    QueryParameterVM.SelectedDistrictByAdminLowerList = queryParam.SelectedDistrictByAdminLowerList;
                    QueryParameterVM.SelectedDistrictByAdminLower = queryParam.SelectedDistrictByAdminLower;

                    // The null-conditional operator makes these key sequences null when the
                    // corresponding saved list is null.
                    var compareListLocGovUpper = QueryParameterVM.SelectedDistrictByAdminUpperList?.Select(i => i.LocGovId);
                    var compareListLocGovLower = QueryParameterVM.SelectedDistrictByAdminLowerList?.Select(i => i.LocGovId);

                    // The upper district is matched against the single saved
                    // SelectedDistrictByAdminUpper, not against the list, and is only assigned
                    // when a match exists.
                    var compareCodeUpper = (from i in QueryParameterVM.QueryFilterBySuyonggaVM.DistrictUpperList
                                            where i.Payload != null
                                            where i.IsDummy == false
                                            where i.Payload.LocGovId == queryParam.SelectedDistrictByAdminUpper.LocGovId
                                            select i);

                    if (!compareCodeUpper.IsNullOrEmpty())
                    {
                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictUpper = compareCodeUpper.FirstOrDefault();
                    }

                    // Tree selection is rebuilt only when saved lower districts exist. Otherwise
                    // only the current upper district restored above changes.
                    if (!queryParam.SelectedDistrictByAdminLowerList.IsNullOrEmpty())
                    {
                        foreach (var district in QueryParameterVM.QueryFilterBySuyonggaVM.DistrictUpperList)
                        {
                            if (!district.IsDummy)
                            {
                                // An upper node found in the saved list is marked and its children
                                // are reconciled against the lower keys. An upper node not in the
                                // list is unmarked, but its children are left as they were.
                                if (compareListLocGovUpper.Contains(district.Payload.LocGovId))
                                {
                                    district.IsSelected = true;

                                    // Children are cast to the district item type; a child of any
                                    // other type would throw during enumeration, and the catch
                                    // would log it.
                                    var subChildrenNodeList = district.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();
                                    if (!subChildrenNodeList.IsNullOrEmpty())
                                    {
                                        foreach (var subChildrenNode in subChildrenNodeList)
                                        {
                                            if (!subChildrenNode.IsDummy)
                                            {
                                                // Non-dummy children under a matched upper node are
                                                // set exactly from membership of their LocGovId in
                                                // the saved lower keys. Dummy children are not
                                                // touched.
                                                if (compareListLocGovLower.Contains(subChildrenNode.Payload.LocGovId))
                                                {
                                                    subChildrenNode.IsSelected = true;
                                                }
                                                else
                                                {
                                                    subChildrenNode.IsSelected = false;
                                                }
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    district.IsSelected = false;
                                }
                            }
                        }

                        // The current lower district is the first selected child of whichever
                        // upper node is current at this point. If no upper district is current,
                        // the null-conditional yields null.
                        var compareCodeLower = QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictUpper?.ChildrenNodeItems
                           .Cast<TreeViewItemByDistrictInfoViewModel>()
                           .FirstOrDefault(i => i.IsSelected);

                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictLower = compareCodeLower;
                    }
                }

                //법정구
                if (queryParam.SelectedDistrictByLegalUpper is not null)
                {
                    // The legal district criterion repeats the admin district steps but writes to
                    // the same DistrictUpperList, SelectedDistrictUpper and SelectedDistrictLower.
                    // When both criteria are saved, the legal values, applied second, replace the
                    // admin ones.
                    QueryParameterVM.SelectedDistrictByLegalUpperList = queryParam.SelectedDistrictByLegalUpperList;
                    QueryParameterVM.SelectedDistrictByLegalUpper = queryParam.SelectedDistrictByLegalUpper;

                    QueryParameterVM.SelectedDistrictByLegalLowerList = queryParam.SelectedDistrictByLegalLowerList;
                    QueryParameterVM.SelectedDistrictByLegalLower = queryParam.SelectedDistrictByLegalLower;

                    var compareListLocGovUpper = QueryParameterVM.SelectedDistrictByLegalUpperList?.Select(i => i.LocGovId);
                    var compareListLocGovLower = QueryParameterVM.SelectedDistrictByLegalLowerList?.Select(i => i.LocGovId);

                    var compareCodeUpper = (from i in QueryParameterVM.QueryFilterBySuyonggaVM.DistrictUpperList
                                            where i.Payload != null
                                            where i.IsDummy == false
                                            where i.Payload.LocGovId == queryParam.SelectedDistrictByLegalUpper.LocGovId
                                            select i);

                    // Only a match updates the current upper district, so if the legal upper is
                    // not found, an admin match from above stays current.
                    if (!compareCodeUpper.IsNullOrEmpty())
                    {
                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictUpper = compareCodeUpper.FirstOrDefault();
                    }

                    if (!queryParam.SelectedDistrictByLegalLowerList.IsNullOrEmpty())
                    {
                        foreach (var district in QueryParameterVM.QueryFilterBySuyonggaVM.DistrictUpperList)
                        {
                            if (!district.IsDummy)
                            {
                                // This is the same reconciliation as for admin districts: matched
                                // upper nodes are marked and their children are re-marked from the
                                // saved legal lower keys.
                                if (compareListLocGovUpper.Contains(district.Payload.LocGovId))
                                {
                                    district.IsSelected = true;

                                    var subChildrenNodeList = district.ChildrenNodeItems.Cast<TreeViewItemByDistrictInfoViewModel>();
                                    if (!subChildrenNodeList.IsNullOrEmpty())
                                    {
                                        foreach (var subChildrenNode in subChildrenNodeList)
                                        {
                                            if (!subChildrenNode.IsDummy)
                                            {
                                                if (compareListLocGovLower.Contains(subChildrenNode.Payload.LocGovId))
                                                {
                                                    subChildrenNode.IsSelected = true;
                                                }
                                                else
                                                {
                                                    subChildrenNode.IsSelected = false;
                                                }
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    district.IsSelected = false;
                                }
                            }
                        }

                        // As above, the lower district is taken from the children of the current
                        // upper district, which reflects the legal match if one was found.
                        var compareCodeLower = QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictUpper?.ChildrenNodeItems
                           .Cast<TreeViewItemByDistrictInfoViewModel>()
                           .FirstOrDefault(i => i.IsSelected);

                        QueryParameterVM.QueryFilterBySuyonggaVM.SelectedDistrictLower = compareCodeLower;
                    }
                }
                //계량기구경
                if (!queryParam.SelectedCaliberTypeList.IsNullOrEmpty())
                {
                    // Caliber types follow the same mark-then-pick steps, keyed by
                    // MeterCaliberNumber.
                    QueryParameterVM.SelectedCaliberTypeList = queryParam.SelectedCaliberTypeList;
                    QueryParameterVM.SelectedCaliberType = queryParam.SelectedCaliberType;

                    var compareList = QueryParameterVM.SelectedCaliberTypeList.Select(i => i.MeterCaliberNumber);

                    foreach (var i in QueryParameterVM.QueryFilterBySuyonggaVM.CaliberTypeList)
                    {
                        // The "-----" placeholder is skipped by name, so its selection state is
                        // kept.
                        if(i.MeterCaliberName != "-----")
                        {
                            if (compareList.Contains(i.MeterCaliberNumber))
                            {
                                i.IsSelected = true;
                            }
                            else
                            {
                                i.IsSelected = false;
                            }
                        }
                    }

                    // The first marked caliber type in filter list order becomes current, or null
                    // when none match.
                    var compareCode = (from i in QueryParameterVM.QueryFilterBySuyonggaVM.CaliberTypeList
                                       where compareList.Contains(i.MeterCaliberNumber)
                                       where i.IsSelected
                                       select i)
                           .FirstOrDefault();

                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedCaliberType = compareCode;
                }
                //업종
                if (!queryParam.SelectedBusinessSectorList.IsNullOrEmpty())
                {
                    // Business sectors are keyed by MstCode and skip the entry named "-----".
                    QueryParameterVM.SelectedBusinessSectorList = queryParam.SelectedBusinessSectorList;
                    QueryParameterVM.SelectedBusinessSector = queryParam.SelectedBusinessSector;

                    var compareList = QueryParameterVM.SelectedBusinessSectorList.Select(i => i.MstCode);

                    foreach (var i in QueryParameterVM.QueryFilterBySuyonggaVM.BusinessSectorList)
                    {
                        if (i.MstName != "-----")
                        {
                            if (compareList.Contains(i.MstCode))
                            {
                                i.IsSelected = true;
                            }
                            else
                            {
                                i.IsSelected = false;
                            }
                        }
                    }

                    // A saved code that no longer exists in BusinessSectorList produces no match,
                    // and the current sector becomes null.
                    var compareCode = (from i in QueryParameterVM.QueryFilterBySuyonggaVM.BusinessSectorList
                                       where compareList.Contains(i.MstCode)
                                       where i.IsSelected
                                       select i)
                           .FirstOrDefault();

                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedBusinessSector = compareCode;
                }
                //해지유예일자
                if (queryParam.UseExpirationDate is true)
                {
                    // The expiration window is restored only when the saved flag is true.
                    // Otherwise the filter keeps its current UseDate, StartDate and EndDate.
                    QueryParameterVM.QueryFilterBySuyonggaVM.UseDate = queryParam.UseExpirationDate;
                    QueryParameterVM.QueryFilterBySuyonggaVM.StartDate = queryParam.StartDateByExpiration;
                    QueryParameterVM.QueryFilterBySuyonggaVM.EndDate = queryParam.EndDateByExpiration;

                }
                //검침구분
                if (!queryParam.SelectedMeterUnitTypeList.IsNullOrEmpty())
                {
                    // Meter unit types use the same MstCode keying and "-----" skip as business
                    // sectors.
                    QueryParameterVM.SelectedMeterUnitTypeList = queryParam.SelectedMeterUnitTypeList;
                    QueryParameterVM.SelectedMeterUnitType = queryParam.SelectedMeterUnitType;

                    var compareList = QueryParameterVM.SelectedMeterUnitTypeList.Select(i => i.MstCode);

                    foreach (var i in QueryParameterVM.QueryFilterBySuyonggaVM.MeterUnitTypeList)
                    {
                        if (i.MstName != "-----")
                        {
                            if (compareList.Contains(i.MstCode))
                            {
                                i.IsSelected = true;
                            }
                            else
                            {
                                i.IsSelected = false;
                            }
                        }
                    }

                    // The first marked unit type in list order becomes current, regardless of
                    // which one was saved as SelectedMeterUnitType.
                    var compareCode = (from i in QueryParameterVM.QueryFilterBySuyonggaVM.MeterUnitTypeList
                                       where compareList.Contains(i.MstCode)
                                       where i.IsSelected
                                       select i)
                           .FirstOrDefault();

                    QueryParameterVM.QueryFilterBySuyonggaVM.SelectedMeterUnitType = compareCode;
                }
            }
            catch(Exception ex)
            {
                // The type, message and stack trace are joined with CRLF into one log entry.
                // Nothing is rethrown, so callers cannot tell the restore failed.
                LogUtil.AddLog($"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}");
            }
        }
    }
}
