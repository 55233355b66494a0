/*
 * Prepares the filter view models for three screens that register or cancel suyongga entries,
 * creating each one only when it is still null. It then copies option lists and current selections
 * into them from the four shared filter view models: district/block, suyongga info, meter unit and
 * remote unit. Lists are passed as newly constructed collections built from the source lists,
 * while the *Source properties and the selections are assigned directly. Any exception is logged
 * and turned into a failed RunResult rather than thrown, so callers must check the result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LanvoRix;

namespace NorveVio;

public partial class ViewModelMain
{
    /// <summary>
    /// 재조회
    /// </summary>
    public async Task<RunResult> RefreshQueryFilterByRegisterSuyongga(CustomerInfoViewModel customerInfo)
    {
        // The success result is built up front and returned unchanged once all three view models
        // are filled; only the catch path returns anything else.
        RunResult result = new RunResult(true, null, null);
        // Stays null on success; the catch block fills it and passes it to both the log and the
        // returned result.
        string errorLog = null;
        try
        {
            // Read only inside the three creation branches below, to seed AsCompanyRole on a view
            // model when it is first built.
            var appUser = AppConfig.UserInfo;

            // Creation happens at most once per instance. AsCompanyRole and the customer site
            // values are set only here, so a later call with a different customerInfo keeps the
            // values from the first call, while every list below is rebuilt on each call.
            if (QueryFilterByRegisterSuyonggaWithSuyonggaVM == null)
            {
                QueryFilterByRegisterSuyonggaWithSuyonggaVM = new QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel(customerInfo, this);
                QueryFilterByRegisterSuyonggaWithSuyonggaVM.AsCompanyRole = appUser.AsCompanyRole;
                QueryFilterByRegisterSuyonggaWithSuyonggaVM.CustomerSite = customerInfo.CustomerSite;
                QueryFilterByRegisterSuyonggaWithSuyonggaVM.CustomerSiteName = customerInfo.CustomerSiteName;
            }

            // The district/block source and its selected division are reassigned on every call, so
            // this view model reflects whatever the shared district/block filter holds at refresh
            // time.
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.BlockListSource = QueryFilterByDistrictAndBlockVM.BlockListSource;
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.BlockList = new(QueryFilterByDistrictAndBlockVM.BlockList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.DivisionList = new(QueryFilterByDistrictAndBlockVM.DivisionList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.SelectedDidivison = QueryFilterByDistrictAndBlockVM.SelectedDidivison;
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.DistrictUpperListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByLegalSource;
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.DistrictLowerListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByLegalSource;
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.DistrictUpperListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByAdminSource;
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.DistrictLowerListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByAdminSource;


            // Reset to false on every refresh, whatever value it held before and whatever the
            // district/block filter uses.
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.IsLegalDistrict = false;
            // Each list is wrapped in a new collection instance, so adding or removing entries in
            // this view model's list leaves the source view model's list untouched.
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.InterestGroupList = new(QueryFilterBySuyonggaInfoVM.InterestGroupList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.SiGunGuList = new(QueryFilterBySuyonggaInfoVM.SiGunGuList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.MeterManList = new(QueryFilterBySuyonggaInfoVM.MeterManList);


            QueryFilterByRegisterSuyonggaWithSuyonggaVM.MeterUnitTypeList = new(QueryFilterByMeterUnitVM.MeterUnitTypeList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.MeterCategoryList = new(QueryFilterByMeterUnitVM.MeterCategoryList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.CaliberTypeList = new(QueryFilterByMeterUnitVM.CaliberTypeList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.FaucetStatusList = new(QueryFilterByMeterUnitVM.FaucetStatusList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.BusinessSectorList = new(QueryFilterByMeterUnitVM.BusinessSectorList);
            QueryFilterByRegisterSuyonggaWithSuyonggaVM.MeterUnitCompanyList = new(QueryFilterByMeterUnitVM.MeterUnitCompanyList);


            // Same lazy creation rule as the first view model: role and customer site are fixed at
            // first creation and are not refreshed afterwards.
            if (QueryFilterByIRegisterSuyonggaWithProjectVM == null)
            {
                QueryFilterByIRegisterSuyonggaWithProjectVM = new QueryFilterByIRegisterSuyonggaWithProjectDtoViewModel(customerInfo, this);
                QueryFilterByIRegisterSuyonggaWithProjectVM.AsCompanyRole = appUser.AsCompanyRole;
                QueryFilterByIRegisterSuyonggaWithProjectVM.CustomerSite = customerInfo.CustomerSite;
                QueryFilterByIRegisterSuyonggaWithProjectVM.CustomerSiteName = customerInfo.CustomerSiteName;
            }


            // The project and company lists and their selections come from the remote-unit filter,
            // so this screen opens with the same project and company already chosen there.
            QueryFilterByIRegisterSuyonggaWithProjectVM.TargetProjectList = new(QueryFilterByRemoteUnitVM.TargetProjectList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.SelectedTargetProject = QueryFilterByRemoteUnitVM.SelectedTargetProject;

            QueryFilterByIRegisterSuyonggaWithProjectVM.CompanyList = new(QueryFilterByRemoteUnitVM.CompanyList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.SelectedCompany = QueryFilterByRemoteUnitVM.SelectedCompany;

            QueryFilterByIRegisterSuyonggaWithProjectVM.IspCommTypeListSource = QueryFilterByRemoteUnitVM.IspCommTypeListSource;
            QueryFilterByIRegisterSuyonggaWithProjectVM.IspCommTypeList = new(QueryFilterByRemoteUnitVM.IspCommTypeList);
            // The selection is taken from the list built on the line above, so that assignment
            // must come first. FirstOrDefault yields the element default, usually null, when the
            // copied list is empty; the remote-unit filter's own selection is not carried over.
            QueryFilterByIRegisterSuyonggaWithProjectVM.SelectedIspCommType = QueryFilterByIRegisterSuyonggaWithProjectVM.IspCommTypeList.FirstOrDefault();

            QueryFilterByIRegisterSuyonggaWithProjectVM.ProtocolTypeListSource = QueryFilterByRemoteUnitVM.ProtocolTypeListSource;
            QueryFilterByIRegisterSuyonggaWithProjectVM.ProtocolTypeList = new(QueryFilterByRemoteUnitVM.ProtocolTypeList);
            // Same rule as the ISP comm type: the first protocol type in the freshly built list,
            // or the default when the list is empty.
            QueryFilterByIRegisterSuyonggaWithProjectVM.SelectedProtocolType = QueryFilterByIRegisterSuyonggaWithProjectVM.ProtocolTypeList.FirstOrDefault();


            // From here on, this view model gets the same district/block, suyongga info and meter
            // unit values as the first view model.
            QueryFilterByIRegisterSuyonggaWithProjectVM.BlockListSource = QueryFilterByDistrictAndBlockVM.BlockListSource;
            QueryFilterByIRegisterSuyonggaWithProjectVM.BlockList = new(QueryFilterByDistrictAndBlockVM.BlockList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.DivisionList = new(QueryFilterByDistrictAndBlockVM.DivisionList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.SelectedDidivison = QueryFilterByDistrictAndBlockVM.SelectedDidivison;
            QueryFilterByIRegisterSuyonggaWithProjectVM.DistrictUpperListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByLegalSource;
            QueryFilterByIRegisterSuyonggaWithProjectVM.DistrictLowerListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByLegalSource;
            QueryFilterByIRegisterSuyonggaWithProjectVM.DistrictUpperListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByAdminSource;
            QueryFilterByIRegisterSuyonggaWithProjectVM.DistrictLowerListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByAdminSource;

            QueryFilterByIRegisterSuyonggaWithProjectVM.IsLegalDistrict = false;
            QueryFilterByIRegisterSuyonggaWithProjectVM.InterestGroupList = new(QueryFilterBySuyonggaInfoVM.InterestGroupList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.SiGunGuList = new(QueryFilterBySuyonggaInfoVM.SiGunGuList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.MeterManList = new(QueryFilterBySuyonggaInfoVM.MeterManList);

            QueryFilterByIRegisterSuyonggaWithProjectVM.MeterUnitTypeList = new(QueryFilterByMeterUnitVM.MeterUnitTypeList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.MeterCategoryList = new(QueryFilterByMeterUnitVM.MeterCategoryList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.CaliberTypeList = new(QueryFilterByMeterUnitVM.CaliberTypeList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.FaucetStatusList = new(QueryFilterByMeterUnitVM.FaucetStatusList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.BusinessSectorList = new(QueryFilterByMeterUnitVM.BusinessSectorList);
            QueryFilterByIRegisterSuyonggaWithProjectVM.MeterUnitCompanyList = new(QueryFilterByMeterUnitVM.MeterUnitCompanyList);


            // The cancel view model follows the same lazy creation, but later steps give it no ISP
            // comm type or protocol type lists, only projects, companies, districts, suyongga info
            // and meter unit lists.
            if (QueryFilterByICancelRegisteredSuyonggaVM == null)
            {
                QueryFilterByICancelRegisteredSuyonggaVM = new QueryFilterByICancelRegisteredSuyonggaDtoViewModel(customerInfo, this);
                QueryFilterByICancelRegisteredSuyonggaVM.AsCompanyRole = appUser.AsCompanyRole;
                QueryFilterByICancelRegisteredSuyonggaVM.CustomerSite = customerInfo.CustomerSite;
                QueryFilterByICancelRegisteredSuyonggaVM.CustomerSiteName = customerInfo.CustomerSiteName;
            }


            // Project and company selections are copied from the remote-unit filter, as for the
            // project view model.
            QueryFilterByICancelRegisteredSuyonggaVM.TargetProjectList = new(QueryFilterByRemoteUnitVM.TargetProjectList);
            QueryFilterByICancelRegisteredSuyonggaVM.SelectedTargetProject = QueryFilterByRemoteUnitVM.SelectedTargetProject;

            QueryFilterByICancelRegisteredSuyonggaVM.CompanyList = new(QueryFilterByRemoteUnitVM.CompanyList);
            QueryFilterByICancelRegisteredSuyonggaVM.SelectedCompany = QueryFilterByRemoteUnitVM.SelectedCompany;

            QueryFilterByICancelRegisteredSuyonggaVM.BlockListSource = QueryFilterByDistrictAndBlockVM.BlockListSource;
            QueryFilterByICancelRegisteredSuyonggaVM.BlockList = new(QueryFilterByDistrictAndBlockVM.BlockList);
            QueryFilterByICancelRegisteredSuyonggaVM.DivisionList = new(QueryFilterByDistrictAndBlockVM.DivisionList);
            QueryFilterByICancelRegisteredSuyonggaVM.SelectedDidivison = QueryFilterByDistrictAndBlockVM.SelectedDidivison;
            QueryFilterByICancelRegisteredSuyonggaVM.DistrictUpperListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByLegalSource;
            QueryFilterByICancelRegisteredSuyonggaVM.DistrictLowerListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByLegalSource;
            QueryFilterByICancelRegisteredSuyonggaVM.DistrictUpperListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByAdminSource;
            QueryFilterByICancelRegisteredSuyonggaVM.DistrictLowerListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByAdminSource;

            // Reset to false on each refresh, matching the other two view models.
            QueryFilterByICancelRegisteredSuyonggaVM.IsLegalDistrict = false;
            QueryFilterByICancelRegisteredSuyonggaVM.InterestGroupList = new(QueryFilterBySuyonggaInfoVM.InterestGroupList);
            QueryFilterByICancelRegisteredSuyonggaVM.SiGunGuList = new(QueryFilterBySuyonggaInfoVM.SiGunGuList);
            QueryFilterByICancelRegisteredSuyonggaVM.MeterManList = new(QueryFilterBySuyonggaInfoVM.MeterManList);

            QueryFilterByICancelRegisteredSuyonggaVM.MeterUnitTypeList = new(QueryFilterByMeterUnitVM.MeterUnitTypeList);
            QueryFilterByICancelRegisteredSuyonggaVM.MeterCategoryList = new(QueryFilterByMeterUnitVM.MeterCategoryList);
            QueryFilterByICancelRegisteredSuyonggaVM.CaliberTypeList = new(QueryFilterByMeterUnitVM.CaliberTypeList);
            QueryFilterByICancelRegisteredSuyonggaVM.FaucetStatusList = new(QueryFilterByMeterUnitVM.FaucetStatusList);
            QueryFilterByICancelRegisteredSuyonggaVM.BusinessSectorList = new(QueryFilterByMeterUnitVM.BusinessSectorList);
            QueryFilterByICancelRegisteredSuyonggaVM.MeterUnitCompanyList = new(QueryFilterByMeterUnitVM.MeterUnitCompanyList);

            // Reached only after all three view models are filled. An exception part way through
            // leaves the earlier assignments in place; nothing is rolled back.
            return result;
        }
        catch (Exception ex)
        {
            // Only the message goes to the log, not the exception type or stack trace.
            errorLog = ex.Message;
            LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC);
            // The message shown to the caller puts the exception type name and its message on two
            // lines separated by CRLF; for example, an InvalidOperationException with message "x"
            // gives "System.InvalidOperationException\r\nx". ErrorLog holds the message alone.
            return new RunResult(false, $"{ex.GetType().ToString()}\r\n{ex.Message}", null)
            { ErrorLog = errorLog };
        }
    }
}
