/*
 * Fills the query filter view models from the hierarchical customer tree, creating each filter
 * view model on first use and refreshing its lists on every later call. The division list is built
 * from the children of a tree node, preceded by a "-----" dummy entry for high-council users, and
 * a default division is picked by role. The district-and-block variant also builds a block list
 * plus upper and lower district lists from the legal and admin district trees. Exceptions are
 * logged and returned as a failed RunResult instead of being thrown.
 */
using LanvoRix;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// Neither method awaits anything, so the whole body runs on the caller's thread before the
        /// returned task is handed back.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByDateTimeBeginEndWithDivisionAndMeterman(CustomerInfoViewModel customerInfo)
        {
            RunResult runResult = new RunResult();
            string? errLog = null;
            try
            {
                var userInfo = this.AppConfig.UserInfo;
                // Site, site name and company role are copied only when the filter is first
                // created, so a later call with a different customerInfo leaves them unchanged.
                if (this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM == null)
                {
                    this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM = new QueryFilterByDateTimeBeginEndWithDivisionAndMetermanDtoViewModel(this);
                    this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.CustomerSite = customerInfo.CustomerSite;
                    this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.CustomerSiteName = customerInfo.CustomerSiteName;
                    this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.AsCompanyRole = userInfo.AsCompanyRole;
                }

                // The meterman list is replaced with an empty one on every call, before the
                // division list is rebuilt.
                this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.MeterManByDivisionList = new();
                // Cast is deferred, so a child that is not a division item fails when the sequence
                // is first enumerated, and that exception ends up in the catch below.
                var marketByDivisionNodeVMList = this.HierarchicalCustomerInfoVM.CustomerByMeterManNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
                // When the node has no children, DivisionList and SelectedDidivison keep whatever
                // an earlier call left in them.
                if (marketByDivisionNodeVMList.IsNullOrEmpty() == false)
                {
                    this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.DivisionList.Clear();
                    if (userInfo.AsHighCouncil == true)
                    {
                        // The dummy is added before the real divisions, so for high-council users
                        // it becomes the first item that FirstOrDefault returns below.
                        var itemDummy = new TreeViewItemByDivisionInfoViewModel(null, null, "-----", false, false, true, false, null);
                        this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.DivisionList.Add(itemDummy);
                    }

                    this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.DivisionList.AddRange(marketByDivisionNodeVMList);
                    // Company-role users get no default selection from this method.
                    if (userInfo.AsCompanyRole == false)
                    {
                        if (userInfo.AsDeveloperRole == true)
                        {
                            // For a developer this is the dummy when the user is high council,
                            // otherwise the first division from the tree.
                            this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.SelectedDidivison = this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.DivisionList.FirstOrDefault();
                        }
                        else
                        {
                            // Picks the division whose DivisionId equals the user's, skipping the
                            // dummy; e.g. with DivisionID 3 and list [dummy, 1, 3], division 3 is
                            // selected and flagged IsSelected.
                            var divisionListByFirsSelected = this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.DivisionList.Where(i => i.IsDummy == false && i.Payload.DivisionId == userInfo.DivisionID);
                            if (divisionListByFirsSelected.IsNullOrEmpty() == false)
                            {
                                this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.SelectedDidivison = divisionListByFirsSelected.First();
                                this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.SelectedDidivison.IsSelected = true;
                            }
                            else
                            {
                                // With no matching division, this falls back to the first entry,
                                // which is the dummy for a high-council user.
                                this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.SelectedDidivison = this.QueryFilterByDateTimeBeginEndWithDivisionAndMetermanVM.DivisionList.FirstOrDefault();
                            }
                        }
                    }
                }

                // Success returns a default-constructed RunResult.
                return runResult;
            }
            catch (Exception ex)
            {
                // Only the message goes to the log, while the returned result carries both the
                // exception type and the message, separated by CRLF.
                errLog = ex.Message;
                LogUtil.AddLog(errLog, LogType.ERROR);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                {
                    ErrorLog = errLog,
                };
            }
        }
        
        public async Task<RunResult> RefreshQueryFilterByDistrictAndBlock(CustomerInfoViewModel customerInfo)
        {
            RunResult runResult = new RunResult();
            string? errLog = null;
            try
            {
                var userInfo = this.AppConfig.UserInfo;
                if (this.QueryFilterByDistrictAndBlockVM == null)
                {
                    this.QueryFilterByDistrictAndBlockVM = new QueryFilterByDistrictAndBlockDtoViewModel(this);
                    this.QueryFilterByDistrictAndBlockVM.CustomerSite = customerInfo.CustomerSite;
                    this.QueryFilterByDistrictAndBlockVM.CustomerSiteName = customerInfo.CustomerSiteName;
                    this.QueryFilterByDistrictAndBlockVM.AsCompanyRole = userInfo.AsCompanyRole;
                }

                // The block tree has divisions at its first level and blocks under them.
                var marketByDivisionNodeVMList = this.HierarchicalCustomerInfoVM.CustomerByBlockNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
                if (marketByDivisionNodeVMList.IsNullOrEmpty() == false)
                {
                    // Blocks under every division are flattened into one sequence, and Distinct
                    // removes repeats using the item type's default equality.
                    this.QueryFilterByDistrictAndBlockVM.BlockListSource = marketByDivisionNodeVMList.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByBlockInfoViewModel>().Distinct();

                    // Unlike the division dummy, this block dummy is added for every user, so
                    // BlockList always starts with "-----" followed by the source blocks.
                    var itemDummy = new TreeViewItemByBlockInfoViewModel(null, null, "-----", false, false, false, false, null);
                    this.QueryFilterByDistrictAndBlockVM.BlockList.Clear();
                    this.QueryFilterByDistrictAndBlockVM.BlockList.Add(itemDummy);

                    this.QueryFilterByDistrictAndBlockVM.BlockList.AddRange(this.QueryFilterByDistrictAndBlockVM.BlockListSource);

                    this.QueryFilterByDistrictAndBlockVM.DivisionList.Clear();
                    // Same division list and default selection rules as in the meterman filter,
                    // but built from the block tree's division nodes.
                    if (userInfo.AsHighCouncil == true)
                    {
                        var itemDummy2 = new TreeViewItemByDivisionInfoViewModel(null, null, "-----", false, false, true, false, null);
                        this.QueryFilterByDistrictAndBlockVM.DivisionList.Add(itemDummy2);
                    }

                    this.QueryFilterByDistrictAndBlockVM.DivisionList.AddRange(marketByDivisionNodeVMList);
                    if (userInfo.AsCompanyRole == false)
                    {
                        if (userInfo.AsDeveloperRole == true)
                        {
                            this.QueryFilterByDistrictAndBlockVM.SelectedDidivison = this.QueryFilterByDistrictAndBlockVM.DivisionList.FirstOrDefault();
                        }
                        else
                        {
                            var divisionListByFirsSelected = this.QueryFilterByDistrictAndBlockVM.DivisionList.Where(i => i.IsDummy == false && i.Payload.DivisionId == userInfo.DivisionID);
                            if (divisionListByFirsSelected.IsNullOrEmpty() == false)
                            {
                                this.QueryFilterByDistrictAndBlockVM.SelectedDidivison = divisionListByFirsSelected.First();
                                this.QueryFilterByDistrictAndBlockVM.SelectedDidivison.IsSelected = true;
                            }
                            else
                            {
                                this.QueryFilterByDistrictAndBlockVM.SelectedDidivison = this.QueryFilterByDistrictAndBlockVM.DivisionList.FirstOrDefault();
                            }
                        }
                    }
                }

                // The legal district tree has three levels: divisions, then upper districts under
                // them, then lower districts under each upper district.
                marketByDivisionNodeVMList = this.HierarchicalCustomerInfoVM.CustomerByDistrictAsLegalNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
                if (marketByDivisionNodeVMList.IsNullOrEmpty() == false)
                {
                    var upperDistricts = marketByDivisionNodeVMList.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByDistrictInfoViewModel>().Distinct();
                    if (upperDistricts.IsNullOrEmpty() == false)
                    {
                        // ToList takes a snapshot, so the stored list does not re-run the Cast and
                        // Distinct chain each time it is read.
                        this.QueryFilterByDistrictAndBlockVM.DistrictUpperListByLegalSource = upperDistricts.ToList();
                        var lowerDistricts = upperDistricts.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByDistrictInfoViewModel>().Distinct();
                        // When no lower districts exist, the lower list from an earlier call is
                        // not cleared.
                        if(lowerDistricts.IsNullOrEmpty() == false)
                        {
                            this.QueryFilterByDistrictAndBlockVM.DistrictLowerListByLegalSource = lowerDistricts.ToList();
                        }
                    }
                }

                // The admin district tree is read the same way as the legal tree and fills the
                // separate admin lists.
                marketByDivisionNodeVMList = this.HierarchicalCustomerInfoVM.CustomerByDistrictAsAdminNode.ChildrenNodeItems.Cast<TreeViewItemByDivisionInfoViewModel>();
                if (marketByDivisionNodeVMList.IsNullOrEmpty() == false)
                {
                    var upperDistricts = marketByDivisionNodeVMList.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByDistrictInfoViewModel>().Distinct();
                    if (upperDistricts.IsNullOrEmpty() == false)
                    {
                        this.QueryFilterByDistrictAndBlockVM.DistrictUpperListByAdminSource = upperDistricts.ToList();
                        var lowerDistricts = upperDistricts.SelectMany(i => i.ChildrenNodeItems).Cast<TreeViewItemByDistrictInfoViewModel>().Distinct();
                        // As with the legal tree, an empty result leaves any earlier admin lower
                        // list in place.
                        if (lowerDistricts.IsNullOrEmpty() == false)
                        {
                            this.QueryFilterByDistrictAndBlockVM.DistrictLowerListByAdminSource = lowerDistricts.ToList();
                        }
                    }
                }

                // The legal flag is reset to false on every refresh, whatever value it had before.
                this.QueryFilterByDistrictAndBlockVM.IsLegalDistrict = false;

                return runResult;
            }
            catch (Exception ex)
            {
                // The catch here works the same way as in the meterman filter, so a failure
                // partway through leaves any lists that were already rebuilt in place.
                errLog = ex.Message;
                LogUtil.AddLog(errLog, LogType.ERROR);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}")
                {
                    ErrorLog = errLog,
                };
            }
        }
    }
}
