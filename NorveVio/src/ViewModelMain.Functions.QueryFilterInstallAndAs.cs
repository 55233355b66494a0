/*
 * Builds and refreshes the view models that hold the query-filter options for several screens;
 * each method creates its filter view model on the first call and then refills or re-copies that
 * model's option lists. The customer-info filter is the hub. It rebuilds its interest-group,
 * district and meter-man lists from collections held on this class, and puts a '-----' placeholder
 * at the front of each list. The install-status and company-status filters copy those lists, plus
 * lists from QueryFilterByRemoteUnitVM, so RefreshQueryFilterBySuyonggaInfo must run and
 * QueryFilterByRemoteUnitVM must be set before those three methods. Every method catches any
 * exception, logs its message and returns a failed RunResult instead of throwing.
 */
using System;
using System.Windows;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.ObjectModel;
using LanvoRix;
using PellaRen;
using FensaTia;

namespace NorveVio
{
    public sealed partial class ViewModelMain
    {
        /// <summary>
        /// Contains no await, so it runs synchronously on the caller's thread and hands back an
        /// already completed task. The view model is created only while the property is null, so
        /// the customerInfo and AsCompanyRole from the first call stay in it. Later calls only
        /// rebuild the three lists.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterBySuyonggaInfo(CustomerInfoViewModel customerInfo)
        {
            RunResult result = new RunResult(true);
            string errLog = null;

            try
            {
                var appConfig_userInfo = this.AppConfig.UserInfo;
                if (QueryFilterBySuyonggaInfoVM == null)
                {                    
                    this.QueryFilterBySuyonggaInfoVM = new QueryFilterBySuyonggaInfoDtoViewModel(customerInfo, this);
                    this.QueryFilterBySuyonggaInfoVM.AsCompanyRole = appConfig_userInfo.AsCompanyRole;
                }

                //관심 그룹 리스트 바인딩
                BookMarkGroupViewModel defaultBookMarkGroup = new BookMarkGroupViewModel("-----", null);
                // The collection is cleared and refilled in place rather than replaced, so
                // anything bound to this instance keeps seeing it. The placeholder goes first,
                // then every group from InterestGroupList; for example, three groups give four
                // entries, with '-----' at index 0.
                this.QueryFilterBySuyonggaInfoVM.InterestGroupList.Clear();
                this.QueryFilterBySuyonggaInfoVM.InterestGroupList.Add(defaultBookMarkGroup);
                this.QueryFilterBySuyonggaInfoVM.InterestGroupList.AddRange(InterestGroupList);

                //시군구 리스트 바인딩
                var commonCodeVM_dummy = new CommonCodeInfoDtoViewModel(null)
                {
                    MstType = default,
                    MstIndex = default,
                    MstName = "-----",
                    MstDisplayName = "-----",
                    IsDummy = true
                };
                // Same rebuild for districts. The placeholder has default MstType and MstIndex and
                // IsDummy set, so consumers can tell it apart from a real code.
                this.QueryFilterBySuyonggaInfoVM.SiGunGuList.Clear();
                this.QueryFilterBySuyonggaInfoVM.SiGunGuList.Add(commonCodeVM_dummy);
                this.QueryFilterBySuyonggaInfoVM.SiGunGuList.AddRange(CommonCodeBySuyonggaSiGunGuCodeList);

                //행정당담자 리스트 바인딩
                var meterManInfoVM_dummy = new MeterManInfoDtoViewModel(null)
                {
                    MeterManDisplayName = "-----",
                    IsDummy = true
                };
                this.QueryFilterBySuyonggaInfoVM.MeterManList.Clear();
                this.QueryFilterBySuyonggaInfoVM.MeterManList.Add(meterManInfoVM_dummy);
                this.QueryFilterBySuyonggaInfoVM.MeterManList.AddRange(MeterManInfoList);
                // Reset on every refresh: after the rebuild the first entry is the placeholder, so
                // any earlier meter-man choice is replaced by '-----'. The interest-group and
                // district selections are not set here.
                this.QueryFilterBySuyonggaInfoVM.SelectedMeterMan = this.QueryFilterBySuyonggaInfoVM.MeterManList.FirstOrDefault();

                return (result);

            }
            catch (Exception err)
            {
                // Only the message is logged and stored as ErrorLog. The RunResult text puts the
                // exception's type name on a line before the message; for example, a
                // NullReferenceException gives 'System.NullReferenceException', then CRLF, then
                // its message.
                errLog = err.Message;
                LogUtil.AddLog(errLog, LogType.ERROR, LogSrcType.PC);

                var newResult = new RunResult(false, $"{err.GetType().ToString()}\r\n{err.Message}")
                {
                    ErrorLog = errLog
                };

                return (newResult);
            }
        }
        /// <summary>
        /// Creates the filter view model only while it is missing, copying the site and site name
        /// from customerInfo and the role from the app config. Once the model exists, a call
        /// changes nothing and still returns success, so a different customerInfo passed later is
        /// not applied.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByChangeListBatchRegisterUploadHistory(CustomerInfoViewModel customerInfo)
        {
            RunResult result = new RunResult(true);
            string errLog = null;

            try
            {
                var appConfig_userInfo = this.AppConfig.UserInfo;
                if (QueryFilterByChangeListBatchRegisterUploadHistoryVM == null)
                {
                    this.QueryFilterByChangeListBatchRegisterUploadHistoryVM = new QueryFilterByChangeListBatchRegisterUploadHistoryDtoViewModel(this);
                    this.QueryFilterByChangeListBatchRegisterUploadHistoryVM.CustomerSite = customerInfo.CustomerSite;
                    this.QueryFilterByChangeListBatchRegisterUploadHistoryVM.CustomerSiteName = customerInfo.CustomerSiteName;
                    this.QueryFilterByChangeListBatchRegisterUploadHistoryVM.AsCompanyRole = appConfig_userInfo.AsCompanyRole;
                }               

                return (result);

            }
            catch (Exception err)
            {
                errLog = err.Message;
                LogUtil.AddLog(errLog, LogType.ERROR, LogSrcType.PC);

                var newResult = new RunResult(false, $"{err.GetType().ToString()}\r\n{err.Message}")
                {
                    ErrorLog = errLog
                };

                return (newResult);
            }
        }
        /// <summary>
        /// Same lazy creation as the upload-history filter: site, site name and role are set once
        /// on creation. Later calls return success without touching the model.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByInstallTransferRequestManagement(CustomerInfoViewModel customerInfo)
        {
            RunResult result = new RunResult(true);
            string errLog = null;

            try
            {
                var appConfig_userInfo = this.AppConfig.UserInfo;
                if (QueryFilterByInstallTransferRequestManagementVM == null)
                {
                    this.QueryFilterByInstallTransferRequestManagementVM = new QueryFilterByInstallTransferRequestManagementDtoViewModel(this);
                    this.QueryFilterByInstallTransferRequestManagementVM.CustomerSite = customerInfo.CustomerSite;
                    this.QueryFilterByInstallTransferRequestManagementVM.CustomerSiteName = customerInfo.CustomerSiteName;
                    this.QueryFilterByInstallTransferRequestManagementVM.AsCompanyRole = appConfig_userInfo.AsCompanyRole;
                }
                
                return (result);

            }
            catch (Exception err)
            {
                errLog = err.Message;
                LogUtil.AddLog(errLog, LogType.ERROR, LogSrcType.PC);

                var newResult = new RunResult(false, $"{err.GetType().ToString()}\r\n{err.Message}")
                {
                    ErrorLog = errLog
                };

                return (newResult);
            }
        }
        /// <summary>
        /// Reads QueryFilterBySuyonggaInfoVM and QueryFilterByRemoteUnitVM without null checks. If
        /// either is null, the first read of it throws, and the catch turns that into a failed
        /// RunResult; by then this filter's own view model may already have been created and
        /// assigned.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByInstallStatusDetail(CustomerInfoViewModel customerInfo)
          {
            RunResult result = new RunResult(true);
            string errLog = null;

            try
            {
                var appConfig_userInfo = this.AppConfig.UserInfo;

                if (this.QueryFilterByInstallStatusDetailVM == null)
                {
                    this.QueryFilterByInstallStatusDetailVM = new QueryFilterByInstallStatusDetailDtoViewModel(this);
                    this.QueryFilterByInstallStatusDetailVM.AsCompanyRole = appConfig_userInfo.AsCompanyRole;
                    this.QueryFilterByInstallStatusDetailVM.CustomerSite = customerInfo.CustomerSite;
                    this.QueryFilterByInstallStatusDetailVM.CustomerSiteName = customerInfo.CustomerSiteName;
                }

                //관심 그룹 리스트 바인딩
                this.QueryFilterByInstallStatusDetailVM.InterestGroupList = new ObservableCollection<BookMarkGroupViewModel>(this.QueryFilterBySuyonggaInfoVM.InterestGroupList);

                //시군구 리스트 바인딩
                this.QueryFilterByInstallStatusDetailVM.SiGunGuList = new ObservableCollection<CommonCodeInfoDtoViewModel>(this.QueryFilterBySuyonggaInfoVM.SiGunGuList);

                //행정담당자 리스트 바인딩
                this.QueryFilterByInstallStatusDetailVM.MeterManList = new ObservableCollection<MeterManInfoDtoViewModel>(this.QueryFilterBySuyonggaInfoVM.MeterManList);
                
                //지자체계획량 리스트 바인딩
                this.QueryFilterByInstallStatusDetailVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(this.QueryFilterByRemoteUnitVM.TargetProjectList);
                // The interest-group, district, meter-man and project lists above are fresh
                // ObservableCollection copies. Each holds the same item objects as its source,
                // including the '-----' placeholder at the front of the first three. Items added
                // to or removed from a source later do not appear in the copy. The selected
                // project is carried over as the remote-unit filter currently holds it, not reset
                // to the first entry.
                this.QueryFilterByInstallStatusDetailVM.SelectedTargetProject = this.QueryFilterByRemoteUnitVM.SelectedTargetProject;


                //모뎀통신방식 리스트 바인딩
                this.QueryFilterByInstallStatusDetailVM.IspCommTypeListSource = this.QueryFilterByRemoteUnitVM.IspCommTypeListSource;
                // The Source value on the line above is taken over directly from the remote-unit
                // filter, while the displayed list is a new copy. Changing membership of one
                // filter's displayed list therefore leaves the other filter's list as it was.
                this.QueryFilterByInstallStatusDetailVM.IspCommTypeList = new ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel>(this.QueryFilterByRemoteUnitVM.IspCommTypeList);
                // Picks the copy's first entry, or null when the remote-unit list is empty.
                this.QueryFilterByInstallStatusDetailVM.SelectedIspCommType = this.QueryFilterByInstallStatusDetailVM.IspCommTypeList.FirstOrDefault();

                //통신규약 리스트 바인딩               
                this.QueryFilterByInstallStatusDetailVM.ProtocolTypeListSource = this.QueryFilterByRemoteUnitVM.ProtocolTypeListSource;
                // Only the protocol source comes from the remote-unit filter. The displayed list
                // starts as a new empty collection, so the FirstOrDefault on the next line yields
                // null at this point.
                this.QueryFilterByInstallStatusDetailVM.ProtocolTypeList = new ObservableCollection<TreeViewItemByProtocolTypeInfoViewModel>();
                this.QueryFilterByInstallStatusDetailVM.SelectedProtocolType = this.QueryFilterByInstallStatusDetailVM.ProtocolTypeList.FirstOrDefault();              

                //원격검침장치별 작업자 그룹 리스트 바인딩
                this.QueryFilterByInstallStatusDetailVM.RemoteUnitWorkerList = new ObservableCollection<TreeViewItemByUserInfoViewModel>(this.QueryFilterByRemoteUnitVM.RemoteUnitWorkerList);
                // The worker list is copied like the lists above, and its source is taken over
                // directly.
                this.QueryFilterByInstallStatusDetailVM.RemoteUnitWorkerListSource = this.QueryFilterByRemoteUnitVM.RemoteUnitWorkerListSource;
                // Selects the first worker entry of the copy, or null if that list is empty.
                this.QueryFilterByInstallStatusDetailVM.SelectedRemoteUnitWorker = this.QueryFilterByInstallStatusDetailVM.RemoteUnitWorkerList.FirstOrDefault();

                //원격검침장치 이력 비고 타입 리스트 바인딩
                this.QueryFilterByInstallStatusDetailVM.RemoteUnitRemarkTypeListSource = CommonCodeByRemoteUnitRemarkList;
                // Unlike the copied lists, the remark-type list is cleared and refilled in place.
                // This needs the view model to already hold a non-null collection, or Clear throws
                // and the catch returns a failed result.
                var commonCodeVM_dummy = new CommonCodeInfoDtoViewModel(null)
                {
                    MstType = default,
                    MstIndex = default,
                    MstName = "-----",
                    MstDisplayName = "-----",
                    IsDummy = true
                };
                this.QueryFilterByInstallStatusDetailVM.RemoteUnitRemarkTypeList.Clear();
                this.QueryFilterByInstallStatusDetailVM.RemoteUnitRemarkTypeList.Add(commonCodeVM_dummy);
                this.QueryFilterByInstallStatusDetailVM.RemoteUnitRemarkTypeList.AddRange(CommonCodeByRemoteUnitRemarkList);
                // After the refill the list holds the placeholder followed by every entry of
                // CommonCodeByRemoteUnitRemarkList, so this selects '-----'. With no remark codes
                // it is the only entry.
                this.QueryFilterByInstallStatusDetailVM.SelectedRemoteUnitRemarkType = this.QueryFilterByInstallStatusDetailVM.RemoteUnitRemarkTypeList.FirstOrDefault();

                //바인딩할 조회조건GroupType설정
                this.QueryFilterByInstallStatusDetailVM.QueryFilterGroup = QueryFilterGroupType.수용가 |
                                                                       QueryFilterGroupType.원격단말기 |
                                                                       QueryFilterGroupType.원격단말기 |
                                                                       QueryFilterGroupType.원격단말기 |
                                                                       QueryFilterGroupType.DATETIME_BEGIN_END |
                                                                       QueryFilterGroupType.NONE;

               

                // The QueryFilterGroup assigned above is the bitwise union of the listed
                // QueryFilterGroupType flags, and it is reassigned on every call. Success here
                // means only that no step threw; any list may still be empty if its source was.
                return (result);

            }
            catch (Exception err)
            {
                errLog = err.Message;
                LogUtil.AddLog(errLog, LogType.ERROR, LogSrcType.PC);

                var newResult = new RunResult(false, $"{err.GetType().ToString()}\r\n{err.Message}")
                {
                    ErrorLog = errLog
                };

                return (newResult);
            }
          }
        /// <summary>
        /// Follows the same steps as the install-status method and has the same dependency on the
        /// customer-info and remote-unit filters. The group mask it sets contains only the
        /// remote-unit and date-range flags. The view model is created once; the lists are
        /// re-copied on every call.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByAsCompanyStatusOnRemoteUnit(CustomerInfoViewModel customerInfo)
        {
            RunResult result = new RunResult(true);
            string errLog = null;

            try
            {
                var appConfig_userInfo = this.AppConfig.UserInfo;

                if (this.QueryFilterByAsCompanyStatusOnRemoteUnitVM == null)
                {
                    this.QueryFilterByAsCompanyStatusOnRemoteUnitVM = new QueryFilterByAsCompanyStatusOnRemoteUnitDtoViewModel(this);
                    this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.AsCompanyRole = appConfig_userInfo.AsCompanyRole;
                    this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.CustomerSite = customerInfo.CustomerSite;
                    this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.CustomerSiteName = customerInfo.CustomerSiteName;
                }

                //관심 그룹 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.InterestGroupList = new ObservableCollection<BookMarkGroupViewModel>(this.QueryFilterBySuyonggaInfoVM.InterestGroupList);

                //시군구 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.SiGunGuList = new ObservableCollection<CommonCodeInfoDtoViewModel>(this.QueryFilterBySuyonggaInfoVM.SiGunGuList);

                //행정담당자 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.MeterManList = new ObservableCollection<MeterManInfoDtoViewModel>(this.QueryFilterBySuyonggaInfoVM.MeterManList);
               
                //지자체계획량 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(this.QueryFilterByRemoteUnitVM.TargetProjectList);
                // The project list is a new copy of the remote-unit filter's list, and the
                // selection is carried over from that filter rather than reset.
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.SelectedTargetProject = this.QueryFilterByRemoteUnitVM.SelectedTargetProject;

                //모뎀통신방식 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.IspCommTypeListSource = this.QueryFilterByRemoteUnitVM.IspCommTypeListSource;
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.IspCommTypeList = new ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel>(this.QueryFilterByRemoteUnitVM.IspCommTypeList);
                // The Source value is taken over directly and the displayed list is a fresh copy,
                // so this picks the copy's first entry, or null when it is empty.
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.SelectedIspCommType = this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.IspCommTypeList.FirstOrDefault();

                //통신규약 리스트 바인딩               
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.ProtocolTypeListSource = this.QueryFilterByRemoteUnitVM.ProtocolTypeListSource;
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.ProtocolTypeList = new ObservableCollection<TreeViewItemByProtocolTypeInfoViewModel>();
                // Only the source comes from the remote-unit filter; the displayed protocol list
                // is a new empty collection, so this selection is null after the call.
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.SelectedProtocolType = this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.ProtocolTypeList.FirstOrDefault();

                //원격검침장치별 작업자 그룹 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.RemoteUnitWorkerList = new ObservableCollection<TreeViewItemByUserInfoViewModel>(this.QueryFilterByRemoteUnitVM.RemoteUnitWorkerList);
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.RemoteUnitWorkerListSource = this.QueryFilterByRemoteUnitVM.RemoteUnitWorkerListSource;
                // Worker list copied and its source taken over as in the install-status filter;
                // the selection is the first copied entry, or null.
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.SelectedRemoteUnitWorker = this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.RemoteUnitWorkerList.FirstOrDefault();

                //원격검침장치 이력 비고 타입 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.RemoteUnitRemarkTypeListSource = CommonCodeByRemoteUnitRemarkList;
                // The placeholder heads the remark-type list, which is cleared and refilled in
                // place, so the existing collection on the view model must not be null.
                var commonCodeVM_dummy = new CommonCodeInfoDtoViewModel(null)
                {
                    MstType = default,
                    MstIndex = default,
                    MstName = "-----",
                    MstDisplayName = "-----",
                    IsDummy = true
                };
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.RemoteUnitRemarkTypeList.Clear();
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.RemoteUnitRemarkTypeList.Add(commonCodeVM_dummy);
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.RemoteUnitRemarkTypeList.AddRange(CommonCodeByRemoteUnitRemarkList);
                // Lands on the placeholder just added, so the remark-type selection is reset on
                // each refresh.
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.SelectedRemoteUnitRemarkType = this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.RemoteUnitRemarkTypeList.FirstOrDefault();

                //바인딩할 조회조건GroupType설정
                this.QueryFilterByAsCompanyStatusOnRemoteUnitVM.QueryFilterGroup = QueryFilterGroupType.원격단말기 |
                                                                       QueryFilterGroupType.원격단말기 |
                                                                       QueryFilterGroupType.DATETIME_BEGIN_END;

                // The mask above is the bitwise union of the 원격단말기 and DATETIME_BEGIN_END flags,
                // reassigned on every call.
                return (result);

            }
            catch (Exception err)
            {
                errLog = err.Message;
                LogUtil.AddLog(errLog, LogType.ERROR, LogSrcType.PC);

                var newResult = new RunResult(false, $"{err.GetType().ToString()}\r\n{err.Message}")
                {
                    ErrorLog = errLog
                };

                return (newResult);
            }
        }
        /// <summary>
        /// Same steps as the remote-unit company-status method, with the same dependency on the
        /// customer-info and remote-unit filters. The group mask it sets also includes the 수용가
        /// flag.
        /// </summary>
        public async Task<RunResult> RefreshQueryFilterByAsCompanyStatusOnMeterUnit(CustomerInfoViewModel customerInfo)
        {
            RunResult result = new RunResult(true);
            string errLog = null;

            try
            {
                var appConfig_userInfo = this.AppConfig.UserInfo;

                if (this.QueryFilterByAsCompanyStatusOnMeterUnitVM == null)
                {
                    this.QueryFilterByAsCompanyStatusOnMeterUnitVM = new QueryFilterByAsCompanyStatusOnMeterUnitDtoViewModel(this);
                    this.QueryFilterByAsCompanyStatusOnMeterUnitVM.AsCompanyRole = appConfig_userInfo.AsCompanyRole;
                    this.QueryFilterByAsCompanyStatusOnMeterUnitVM.CustomerSite = customerInfo.CustomerSite;
                    this.QueryFilterByAsCompanyStatusOnMeterUnitVM.CustomerSiteName = customerInfo.CustomerSiteName;
                }

                //관심 그룹 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.InterestGroupList = new ObservableCollection<BookMarkGroupViewModel>(this.QueryFilterBySuyonggaInfoVM.InterestGroupList);

                //시군구 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.SiGunGuList = new ObservableCollection<CommonCodeInfoDtoViewModel>(this.QueryFilterBySuyonggaInfoVM.SiGunGuList);

                //행정담당자 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.MeterManList = new ObservableCollection<MeterManInfoDtoViewModel>(this.QueryFilterBySuyonggaInfoVM.MeterManList);

                //지자체계획량 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.TargetProjectList = new ObservableCollection<TreeViewItemByProjectInfoViewModel>(this.QueryFilterByRemoteUnitVM.TargetProjectList);
                // Copies the project list and carries the remote-unit filter's current selection
                // over unchanged.
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.SelectedTargetProject = this.QueryFilterByRemoteUnitVM.SelectedTargetProject;

                //모뎀통신방식 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.IspCommTypeListSource = this.QueryFilterByRemoteUnitVM.IspCommTypeListSource;
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.IspCommTypeList = new ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel>(this.QueryFilterByRemoteUnitVM.IspCommTypeList);
                // Selects the first entry of the freshly copied communication-type list, or null
                // when the source list is empty.
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.SelectedIspCommType = this.QueryFilterByAsCompanyStatusOnMeterUnitVM.IspCommTypeList.FirstOrDefault();

                //통신규약 리스트 바인딩               
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.ProtocolTypeListSource = this.QueryFilterByRemoteUnitVM.ProtocolTypeListSource;
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.ProtocolTypeList = new ObservableCollection<TreeViewItemByProtocolTypeInfoViewModel>();
                // The displayed protocol list starts empty while only its source is shared, so the
                // selection here is null.
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.SelectedProtocolType = this.QueryFilterByAsCompanyStatusOnMeterUnitVM.ProtocolTypeList.FirstOrDefault();

                //원격검침장치별 작업자 그룹 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.RemoteUnitWorkerList = new ObservableCollection<TreeViewItemByUserInfoViewModel>(this.QueryFilterByRemoteUnitVM.RemoteUnitWorkerList);
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.RemoteUnitWorkerListSource = this.QueryFilterByRemoteUnitVM.RemoteUnitWorkerListSource;
                // Selects the first entry of the freshly copied worker list, or null when it is
                // empty.
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.SelectedRemoteUnitWorker = this.QueryFilterByAsCompanyStatusOnMeterUnitVM.RemoteUnitWorkerList.FirstOrDefault();

                //원격검침장치 이력 비고 타입 리스트 바인딩
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.RemoteUnitRemarkTypeListSource = CommonCodeByRemoteUnitRemarkList;
                // The placeholder for the remark-type list, which is rebuilt in place on the
                // existing collection.
                var commonCodeVM_dummy = new CommonCodeInfoDtoViewModel(null)
                {
                    MstType = default,
                    MstIndex = default,
                    MstName = "-----",
                    MstDisplayName = "-----",
                    IsDummy = true
                };
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.RemoteUnitRemarkTypeList.Clear();
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.RemoteUnitRemarkTypeList.Add(commonCodeVM_dummy);
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.RemoteUnitRemarkTypeList.AddRange(CommonCodeByRemoteUnitRemarkList);
                // Resets the remark-type selection to the '-----' placeholder on every refresh.
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.SelectedRemoteUnitRemarkType = this.QueryFilterByAsCompanyStatusOnMeterUnitVM.RemoteUnitRemarkTypeList.FirstOrDefault();

                //바인딩할 조회조건GroupType설정
                this.QueryFilterByAsCompanyStatusOnMeterUnitVM.QueryFilterGroup = QueryFilterGroupType.수용가 |
                                                                       QueryFilterGroupType.원격단말기 |
                                                                       QueryFilterGroupType.원격단말기 |
                                                                       QueryFilterGroupType.DATETIME_BEGIN_END;

                // Returns the initial success result. The mask above combines the 수용가, 원격단말기 and
                // DATETIME_BEGIN_END flags.
                return (result);

            }
            catch (Exception err)
            {
                errLog = err.Message;
                LogUtil.AddLog(errLog, LogType.ERROR, LogSrcType.PC);

                var newResult = new RunResult(false, $"{err.GetType().ToString()}\r\n{err.Message}")
                {
                    ErrorLog = errLog
                };

                return (newResult);
            }
        }
    }
}
