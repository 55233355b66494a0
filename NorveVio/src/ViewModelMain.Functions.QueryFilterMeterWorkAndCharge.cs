/*
 * Prepares the filter view models for the meter-unit work screens and the charge-information
 * screen. Each one is created on first use, and on every call lookup lists and current selections
 * are copied into it from the shared filter view models that ViewModelMain already holds.
 * RefreshQueryFilterByRegisterMeterUnitWork fills three view models from
 * QueryFilterByDistrictAndBlockVM, QueryFilterBySuyonggaInfoVM, QueryFilterByMeterUnitVM,
 * QueryFilterByRemoteUnitVM and QueryFilterByIRegisterSuyonggaWithProjectVM, so those must be
 * populated before it runs. RefreshQueryFilterByChargeInfo only creates its view model. Both
 * methods handle errors the same way: the exception message is logged and returned in a failed
 * RunResult rather than thrown.
 */
#region Using Directives

using LanvoRix;
using FensaTia;
using DorleZo;
using System;
using System.Linq;
using System.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Windows;
using Microsoft.Win32;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using SciChart.Charting.Model.DataSeries;
using System.ComponentModel.DataAnnotations;
using BelraRia;
using System.Collections.ObjectModel;
using DevExpress.Map;
using AlraVio;
using System.Net.Http;
using System.Windows.Controls;

#endregion
namespace NorveVio
{
    public sealed partial class ViewModelMain : WindowViewModel
    {
        #region Functions

        /// <summary>
        /// customerInfo and the user's AsCompanyRole are read only while one of the three view
        /// models is still null. On later calls customerInfo is ignored, so passing another
        /// customer site does not change CustomerSite or CustomerSiteName on view models that
        /// already exist. The body has no await, so the refresh runs synchronously on the caller's
        /// thread and the returned task is already complete.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByRegisterMeterUnitWork(CustomerInfoViewModel customerInfo)
        {
            // This default-constructed result is returned unchanged on success; errorLog only gets
            // a value in the catch block.
            RunResult result = new RunResult();
            string? errorLog = null;
            try
            {
                // A null AppConfig throws here, before any view model is created. A null UserInfo
                // fails only later, when a view model still has to be created and its
                // AsCompanyRole is read.
                var userInfo = this.AppConfig.UserInfo;

                // Creation happens once. After that the same instance is reused with its other
                // state intact, and only the assignments below run again on each call.
                if(QueryFilterByRegisterMeterUnitWithSuyonggaVM == null)
                {
                    //수용가
                    QueryFilterByRegisterMeterUnitWithSuyonggaVM = new QueryFilterByIRegisterSuyonggaWithSuyonggaDtoViewModel(customerInfo, this);
                    QueryFilterByRegisterMeterUnitWithSuyonggaVM.AsCompanyRole = userInfo.AsCompanyRole;
                    QueryFilterByRegisterMeterUnitWithSuyonggaVM.CustomerSite = customerInfo.CustomerSite;
                    QueryFilterByRegisterMeterUnitWithSuyonggaVM.CustomerSiteName = customerInfo.CustomerSiteName;
                }
                // The Source properties are assigned by reference, so this view model and
                // QueryFilterByDistrictAndBlockVM share the same source objects.
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.BlockListSource = QueryFilterByDistrictAndBlockVM.BlockListSource;
                // Each list is wrapped in a new ObservableCollection, which copies the item
                // references. Adding or removing items here leaves the shared filter's list alone,
                // but the items are the same objects, so a property change on one item is seen by
                // both. A null source list makes the constructor throw ArgumentNullException,
                // which the catch turns into a failed result.
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.BlockList = new ObservableCollection<TreeViewItemByBlockInfoViewModel>(QueryFilterByDistrictAndBlockVM.BlockList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.DivisionList = new ObservableCollection<TreeViewItemByDivisionInfoViewModel>(QueryFilterByDistrictAndBlockVM.DivisionList);
                // The selection is copied as its current value only. A later change in
                // QueryFilterByDistrictAndBlockVM is not reflected here until this method runs
                // again.
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.SelectedDidivison = QueryFilterByDistrictAndBlockVM.SelectedDidivison;
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.DistrictUpperListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByLegalSource;
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.DistrictLowerListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByLegalSource;
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.DistrictUpperListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByAdminSource;
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.DistrictLowerListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByAdminSource;
                // Set to false on every refresh, so a true value set earlier on this view model is
                // overwritten each time.
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.IsLegalDistrict = false;
                // Interest groups, SiGunGuList and MeterManList come from
                // QueryFilterBySuyonggaInfoVM. The type, category, caliber, faucet status,
                // business sector and company lists below come from QueryFilterByMeterUnitVM.
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.InterestGroupList = new ObservableCollection<BookMarkGroupViewModel>(QueryFilterBySuyonggaInfoVM.InterestGroupList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.SiGunGuList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterBySuyonggaInfoVM.SiGunGuList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.MeterManList = new ObservableCollection<MeterManInfoDtoViewModel>(QueryFilterBySuyonggaInfoVM.MeterManList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.MeterUnitTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterUnitTypeList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.MeterCategoryList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterCategoryList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.CaliberTypeList = new ObservableCollection<MeterCaliberInfoDtoViewModel>(QueryFilterByMeterUnitVM.CaliberTypeList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.FaucetStatusList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.FaucetStatusList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.BusinessSectorList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.BusinessSectorList);
                QueryFilterByRegisterMeterUnitWithSuyonggaVM.MeterUnitCompanyList = new ObservableCollection<MeterUnitModelInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterUnitCompanyList);

                // Created lazily like the one above. This view model also takes project, company,
                // ISP communication type and protocol type data from QueryFilterByRemoteUnitVM.
                if(QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM == null)
                {
                    //서버
                    QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM = new QueryFilterByIRegisterMeterUnitWorkWithProjectDtoViewModel(customerInfo, this);
                    QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.AsCompanyRole = userInfo.AsCompanyRole;
                    QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.CustomerSite = customerInfo.CustomerSite;
                    QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.CustomerSiteName = customerInfo.CustomerSiteName;
                }
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(QueryFilterByRemoteUnitVM.TargetProjectList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.SelectedTargetProject = QueryFilterByRemoteUnitVM.SelectedTargetProject;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.CompanyList = new ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel>(QueryFilterByRemoteUnitVM.CompanyList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.SelectedCompany = QueryFilterByRemoteUnitVM.SelectedCompany;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.IspCommTypeListSource = QueryFilterByRemoteUnitVM.IspCommTypeListSource;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.IspCommTypeList = new ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel>(QueryFilterByRemoteUnitVM.IspCommTypeList);
                // The selected ISP communication type is the first item of
                // QueryFilterByIRegisterSuyonggaWithProjectVM.IspCommTypeList, not of the list
                // copied on the line above. It is null when that list is empty. A null view model
                // or list there throws and ends the refresh in the catch.
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.SelectedIspCommType = QueryFilterByIRegisterSuyonggaWithProjectVM.IspCommTypeList.FirstOrDefault();
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.ProtocolTypeListSource = QueryFilterByRemoteUnitVM.ProtocolTypeListSource;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.ProtocolTypeList = new ObservableCollection<TreeViewItemByProtocolTypeInfoViewModel>(QueryFilterByRemoteUnitVM.ProtocolTypeList);
                // The protocol type follows the same rule: it is the first item of
                // QueryFilterByIRegisterSuyonggaWithProjectVM.ProtocolTypeList, or null when that
                // list is empty.
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.SelectedProtocolType = QueryFilterByIRegisterSuyonggaWithProjectVM.ProtocolTypeList.FirstOrDefault();
                // From here on the copying matches the first view model step by step, so the
                // district, block and meter lookups on both screens start from the same values.
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.BlockListSource = QueryFilterByDistrictAndBlockVM.BlockListSource;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.BlockList = new ObservableCollection<TreeViewItemByBlockInfoViewModel>(QueryFilterByDistrictAndBlockVM.BlockList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.DivisionList = new ObservableCollection<TreeViewItemByDivisionInfoViewModel>(QueryFilterByDistrictAndBlockVM.DivisionList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.SelectedDidivison = QueryFilterByDistrictAndBlockVM.SelectedDidivison;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.DistrictUpperListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByLegalSource;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.DistrictLowerListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByLegalSource;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.DistrictUpperListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByAdminSource;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.DistrictLowerListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByAdminSource;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.IsLegalDistrict = false;
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.InterestGroupList = new ObservableCollection<BookMarkGroupViewModel>(QueryFilterBySuyonggaInfoVM.InterestGroupList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.SiGunGuList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterBySuyonggaInfoVM.SiGunGuList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.MeterManList = new ObservableCollection<MeterManInfoDtoViewModel>(QueryFilterBySuyonggaInfoVM.MeterManList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.MeterUnitTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterUnitTypeList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.MeterCategoryList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterCategoryList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.CaliberTypeList = new ObservableCollection<MeterCaliberInfoDtoViewModel>(QueryFilterByMeterUnitVM.CaliberTypeList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.FaucetStatusList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.FaucetStatusList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.BusinessSectorList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.BusinessSectorList);
                QueryFilterByIRegisterMeterUnitWorkWithProjectDtoVM.MeterUnitCompanyList = new ObservableCollection<MeterUnitModelInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterUnitCompanyList);

                // This third view model gets the project and company data but none of the ISP
                // communication type or protocol type lists and selections given to the one above.
                if(QueryFilterByICancelRegisteredMeterUnitWorkDtoVM == null)
                {
                    //서버
                    QueryFilterByICancelRegisteredMeterUnitWorkDtoVM = new QueryFilterByICancelRegisteredMeterUnitWorkDtoViewModel(customerInfo, this);
                    QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.AsCompanyRole = userInfo.AsCompanyRole;
                    QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.CustomerSite = customerInfo.CustomerSite;
                    QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.CustomerSiteName = customerInfo.CustomerSiteName;
                }
                // The project and company selections are copied from QueryFilterByRemoteUnitVM as
                // they stand at this moment.
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(QueryFilterByRemoteUnitVM.TargetProjectList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.SelectedTargetProject = QueryFilterByRemoteUnitVM.SelectedTargetProject;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.CompanyList = new ObservableCollection<TreeViewItemByProjectCompanyInfoViewModel>(QueryFilterByRemoteUnitVM.CompanyList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.SelectedCompany = QueryFilterByRemoteUnitVM.SelectedCompany;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.BlockListSource = QueryFilterByDistrictAndBlockVM.BlockListSource;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.BlockList = new ObservableCollection<TreeViewItemByBlockInfoViewModel>(QueryFilterByDistrictAndBlockVM.BlockList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.DivisionList = new ObservableCollection<TreeViewItemByDivisionInfoViewModel>(QueryFilterByDistrictAndBlockVM.DivisionList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.SelectedDidivison = QueryFilterByDistrictAndBlockVM.SelectedDidivison;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.DistrictUpperListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByLegalSource;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.DistrictLowerListByLegalSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByLegalSource;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.DistrictUpperListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictUpperListByAdminSource;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.DistrictLowerListByAdminSource = QueryFilterByDistrictAndBlockVM.DistrictLowerListByAdminSource;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.IsLegalDistrict = false;
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.InterestGroupList = new ObservableCollection<BookMarkGroupViewModel>(QueryFilterBySuyonggaInfoVM.InterestGroupList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.SiGunGuList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterBySuyonggaInfoVM.SiGunGuList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.MeterManList = new ObservableCollection<MeterManInfoDtoViewModel>(QueryFilterBySuyonggaInfoVM.MeterManList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.MeterUnitTypeList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterUnitTypeList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.MeterCategoryList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterCategoryList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.CaliberTypeList = new ObservableCollection<MeterCaliberInfoDtoViewModel>(QueryFilterByMeterUnitVM.CaliberTypeList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.FaucetStatusList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.FaucetStatusList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.BusinessSectorList = new ObservableCollection<CommonCodeInfoDtoViewModel>(QueryFilterByMeterUnitVM.BusinessSectorList);
                QueryFilterByICancelRegisteredMeterUnitWorkDtoVM.MeterUnitCompanyList = new ObservableCollection<MeterUnitModelInfoDtoViewModel>(QueryFilterByMeterUnitVM.MeterUnitCompanyList);

                // Reached only when all three view models were filled without an exception. If an
                // exception is thrown part way, the view models created before it stay assigned
                // and partly refreshed. The next call will not recreate them; it only runs the
                // assignments again.
                return result;
            }
            catch (Exception ex)
            {
                // The message is written through LogUtil.AddLog as an ERROR from the PC source
                // before the failed result is built, so the caller receives the error as a value.
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);
                // The failed result's text is the exception's full type name and its message,
                // separated by CRLF, for example "System.ArgumentNullException" followed by the
                // message on the next line. The bare message goes into ErrorLog.
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }
        
        /// <summary>
        /// Only creates QueryFilterByChargeInfoDtoVM and copies no lists or selections. After the
        /// first successful call it changes nothing and returns the default RunResult. Like the
        /// meter-unit refresh, it contains no await and completes synchronously.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByChargeInfo(CustomerInfoViewModel customerInfo)
        {
            RunResult result = new RunResult();
            string? errorLog = null;
            try
            {  
                var userInfo = this.AppConfig.UserInfo;
                
                // customerInfo and userInfo are used only on first creation. The constructor
                // receives just this ViewModelMain, and the site and role values are set after it.
                if(QueryFilterByChargeInfoDtoVM == null)
                {
                    //청구정보조회
                    QueryFilterByChargeInfoDtoVM = new QueryFilterByChargeInfoDtoViewModel(this);
                    // The view model is already assigned when these lines run. A null customerInfo
                    // therefore leaves it in place with its site unset, and later calls will not
                    // set it, because the null check no longer passes.
                    QueryFilterByChargeInfoDtoVM.CustomerSite = customerInfo.CustomerSite;
                    QueryFilterByChargeInfoDtoVM.CustomerSiteName = customerInfo.CustomerSiteName;
                    QueryFilterByChargeInfoDtoVM.AsCompanyRole = userInfo.AsCompanyRole;
                }
                
                // The default result is returned whether the view model was just created or
                // already existed.
                return result;
            }
            catch (Exception ex)
            {
                // Logged and reported the same way as in the meter-unit refresh: a failed
                // RunResult with the type name and message, and the message in ErrorLog.
                errorLog = ex.Message;
                LogUtil.AddLog(errorLog, LogType.ERROR, LogSrcType.PC, true);
                return new RunResult(false, $"{ex.GetType()}\r\n{ex.Message}") { ErrorLog = errorLog };
            }
        }

        #endregion
    }
}
