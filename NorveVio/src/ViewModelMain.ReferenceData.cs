using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using JalbeNex;
using AlraVio;
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DevExpress.Map;
using Google.Protobuf.Collections;
using Grpc.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace NorveVio
{
    #region Public Class

    public sealed partial class ViewModelMain : WindowViewModel
    {
        /// <summary>
        /// 미니뷰를 위한 메뉴그룹목록
        /// </summary>
        public IEnumerable<MenuTypeMobile> AllMenuGroupByMobileTypeList
        {
            // Each read rebuilds the list from AllMenuGroupByMobileList and overwrites the backing
            // field. The result is a snapshot, so it does not follow later changes to the source
            // collection. No change notification is raised for this property, so bindings refresh
            // only when something else raises PropertyChanged for it.
            get => _allMenuGroupByMobileTypeList = AllMenuGroupByMobileList.Select(i => i.MenuGroupID).ToList();
        }

        /// <summary>
        /// 미니뷰를 위한 메뉴항목목록
        /// </summary>
        public ObservableCollection<BaseFunctionMenuItemViewModel<MenuTypeMobile>> AllMenuByMobileList
        {
            get => _allMenuByMobileList;
            // SetProperty raises PropertyChanged only when the new reference differs from the
            // current one. Changing items inside the same collection is reported by the
            // collection's own events, not by this property.
            set => SetProperty(ref _allMenuByMobileList, value);
        }

        /// <summary>
        /// 미니뷰를 위한 메뉴목록
        /// </summary>
        public IEnumerable<MenuTypeMobile> AllMenuByMobileTypeList
        {
            // Each read projects AllMenuByMobileList to its MenuID values and stores the result in
            // the field. Reading this before AllMenuByMobileList is assigned dereferences a null
            // collection.
            get => _allMenuByMobileTypeList = AllMenuByMobileList.Select(i => i.MenuID).ToList();
        }

        /// <summary>
        /// GIS 모델
        /// </summary>
        public QuarelixMapViewModel MapVM
        {
            get => _mapVM;
            // The map view model is shared by reference. Assigning a new instance notifies
            // bindings, but anything that kept the old reference continues to use the old map.
            set => SetProperty(ref _mapVM, value);
        }

        /// <summary>
        /// UI 언어 모델
        /// </summary>
        public ViewModelUiText UiLangVM
        {
            get => _uiLangVM;
            set => SetProperty(ref _uiLangVM, value);
        }

        /// <summary>
        /// 미니뷰 모델
        /// </summary>
        public MiniViewViewModel MiniViewVM
        {
            get => _miniViewVM;
            set => SetProperty(ref _miniViewVM, value);
        }

        /// <summary>
        /// 인증 모델
        /// </summary>
        public AuthenticationViewModel AuthenticationVM
        {
            get => _authenticationVM;
            // Replacing the authentication model does not move event subscriptions from the old
            // instance to the new one. Anything subscribed to the previous instance stays attached
            // to it.
            set => SetProperty(ref _authenticationVM, value);
        }

        /// <summary>
        /// 로그인 모델
        /// </summary>
        public LoginViewModel LoginVM
        {
            get => _loginVM;
            set => SetProperty(ref _loginVM, value);
        }

        /// <summary>
        /// 관심그룹 관리 모델
        /// </summary>
        public InterestGroupManagementViewModel InterestGroupManagementVM
        {
            get => _interestGroupManagementVM;
            set => SetProperty(ref _interestGroupManagementVM, value);
        }

        /// <summary>
        /// 통신상태 급감소 모델
        /// </summary>
        public CommunicationStatusSharpDeclineViewModel CommStatusSharpDeclineVM
        {
            get => _commStatusSharpDeclineVM;
            set => SetProperty(ref _commStatusSharpDeclineVM, value);
        }

        /// <summary>
        /// 사용자 정보 목록
        /// </summary>
        public IEnumerable<UserItemInfo> UserInfoList
        {
            get => _userInfoList;
            set => SetProperty(ref _userInfoList, value);
        }

        /// <summary>
        /// 자신에게 허락된 업체별 사용자 정보 사전
        /// </summary>
        public Dictionary<int, IEnumerable<UserItemInfo>> UserInfoListDictByCompany
        {
            // The key is a company identifier and each value holds the users of that company that
            // this user is allowed to see. Assigning a new dictionary is the only change that
            // raises a notification. Adding entries to the existing one does not.
            get => _userInfoListDictByCompany;
            set => SetProperty(ref _userInfoListDictByCompany, value);
        }

        /// <summary>
        /// 허가된 사용자 정보 중 사업부 소속인 사용자 정보 목록
        /// </summary>
        public IEnumerable<UserItemInfo> UserInfoByDivisionList
        {
            get => _userInfoByDivisionList;
            set => SetProperty(ref _userInfoByDivisionList, value);
        }

        /// <summary>
        /// 허가된 사용자 정보 중 원격검침단위 회사에 소속된 사용자만 추출
        /// </summary>
        public IEnumerable<UserItemInfo> UserInfoByRemoteUnitCompanyList
        {
            get => _userInfoByRemoteUnitCompanyList;
            set => SetProperty(ref _userInfoByRemoteUnitCompanyList, value);
        }

        /// <summary>
        /// 허가된 사용자 정보 중 검침기(수량계) 회사에 소속된 사용자만 추출
        /// </summary>
        public IEnumerable<UserItemInfo> UserInfoByMeterUnitCompanyList
        {
            get => _userInfoByMeterUnitCompanyList;
            set => SetProperty(ref _userInfoByMeterUnitCompanyList, value);
        }

        /// <summary>
        /// 허가된 사용자 정보 중 운영SW공급사 회사에 소속된 사용자만 추출
        /// </summary>
        public IEnumerable<UserItemInfo> UserInfoBySWCompanyList
        {
            get => _userInfoBySWCompanyList;
            set => SetProperty(ref _userInfoBySWCompanyList, value);
        }

        public IEnumerable<MeterUnitModelInfoDtoViewModel> MeterUnitModelInfoList
        {
            // Assign a new sequence to refresh bindings. Passing the same instance again is
            // treated as unchanged, and no notification is raised.
            get => _meterUnitModelInfoList;
            set => SetProperty(ref _meterUnitModelInfoList, value);
        }

        /// <summary>
        /// 원격단위 제조사 회사 목록
        /// </summary>
        public IEnumerable<CompanyInfoDtoViewModel> ManufacturerCompanyByRemoteUnitList
        {
            get => _manufacturerCompanyByRemoteUnitList;
            set => SetProperty(ref _manufacturerCompanyByRemoteUnitList, value);
        }

        /// <summary>
        /// 검침기(수도계)단위 제조사 회사 목록
        /// </summary>
        public IEnumerable<CompanyInfoDtoViewModel> ManufacturerCompanyByMeterUnitList
        {
            get => _manufacturerCompanyByMeterUnitList;
            set => SetProperty(ref _manufacturerCompanyByMeterUnitList, value);
        }

        public IEnumerable<CompanyInfoDtoViewModel> AllCompanyList
        {
            // All companies, with no manufacturer or contract filter applied. The filtered company
            // lists are kept as separate properties.
            get => _allCompanyList;
            set => SetProperty(ref _allCompanyList, value);
        }

        /// <summary>
        /// 운영SW공급사 계약업체 목록
        /// </summary>
        public IEnumerable<ProjectCompanyInfoDtoViewModel> CompanyByOperationSWList
        {
            get => _companyByOperationSWList;
            set => SetProperty(ref _companyByOperationSWList, value);
        }

        /// <summary>
        /// 검침기 캘리버 정보 목록
        /// </summary>
        public IEnumerable<MeterCaliberInfoDtoViewModel> MeterCaliberInfoList
        {
            get => _meterCaliberInfoList;
            set => SetProperty(ref _meterCaliberInfoList, value);
        }

        public IEnumerable<MeterManInfoDtoViewModel> MeterManInfoList
        {
            // Notification follows the same rule as the other list properties: only a different
            // reference raises PropertyChanged.
            get => _meterManInfoList;
            set => SetProperty(ref _meterManInfoList, value);
        }

        /// <summary>
        /// 계약건 정보 목록
        /// </summary>
        public IEnumerable<ProjectInfoDtoViewModel> ProjectInfoList
        {
            get => _projectInfoList;
            set => SetProperty(ref _projectInfoList, value);
        }

        /// <summary>
        /// 원격검침단위로 조회된 정식 계약건 정보 목록
        /// </summary>
        public IEnumerable<ProjectInfoDtoViewModel> ProjectInfoListByRemoteUnit
        {
            get => _projectInfoListByRemoteUnit;
            set => SetProperty(ref _projectInfoListByRemoteUnit, value);
        }

        /// <summary>
        /// 검침기후 조회된 정식 계약건 정보 목록
        /// </summary>
        public IEnumerable<ProjectInfoDtoViewModel> ProjectInfoListByMeterUnit
        {
            get => _projectInfoListByMeterUnit;
            set => SetProperty(ref _projectInfoListByMeterUnit, value);
        }

        /// <summary>
        /// 계약건과 계약업체 목록
        /// </summary>
        public IEnumerable<ProjectCompanyInfoDtoViewModel> ProjectCompanyInfoList
        {
            get => _projectCompanyInfoList;
            set => SetProperty(ref _projectCompanyInfoList, value);
        }

        /// <summary>
        /// 사용자에게 허가된 전체 메뉴목록 중에서 메뉴그룹만 추출한 목록
        /// </summary>
        public ObservableCollection<SelectableItemViewModel<MenuGroupItemInfo>> MenuGroupInfoList
        {
            get => _menuGroupInfoList;
            // Items are wrapped in SelectableItemViewModel so the selection state lives with each
            // group entry, not in this view model.
            set => SetProperty(ref _menuGroupInfoList, value);
        }

        /// <summary>
        /// 통신비용 모델 목록
        /// </summary>
        public IEnumerable<CommChargeInfoDtoViewModel> CommChargeModelInfoList
        {
            // The backing field is named _comChargeModelInfoList, not _commChargeModelInfoList.
            // Search by that name when tracing where it is assigned.
            get => _comChargeModelInfoList;
            set => SetProperty(ref _comChargeModelInfoList, value);
        }

        /// <summary>
        /// ISP Type 목록
        /// </summary>
        public IEnumerable<IspType> IspTypeList
        {
            get => _ispTypeList;
            set => SetProperty(ref _ispTypeList, value);
        }

        /// <summary>
        /// Comm Type 목록
        /// </summary>
        public IEnumerable<CommType> CommTypeList
        {
            get => _commTypeList;
            set => SetProperty(ref _commTypeList, value);
        }

        /// <summary>
        /// 프로토콜 Type 목록
        /// </summary>
        public IEnumerable<ProtocolType> ProtocolTypeList
        {
            get => _protocolTypeList;
            set => SetProperty(ref _protocolTypeList, value);
        }


        /// <summary>
        /// 원격검침단위 모델 종류 목록
        /// </summary>
        public IEnumerable<DeviceInfoDtoViewModel> DeviceModelInfoList
        {
            get => _deviceModelInfoList;
            set => SetProperty(ref _deviceModelInfoList, value);
        }

        /// <summary>
        /// GIS 레이어 모델 목록
        /// </summary>
        public IEnumerable<GisLayerInfoDtoViewModel> GisLayerModelInfoList
        {
            get => _gisLayerModelInfoList;
            set => SetProperty(ref _gisLayerModelInfoList, value);
        }

        /// <summary>
        /// GIS 기종 모델 목록
        /// </summary>
        public IEnumerable<GisLayerAttMapInfoDtoViewModel> GisLayerAttitudeModelInfoList
        {
            get => _gisLayerAttitudeModelInfoList;
            set => SetProperty(ref _gisLayerAttitudeModelInfoList, value);
        }

        /// <summary>
        /// 공통코드에서 회사종류 코드를 포함한 회사 모델 정보 목록
        /// </summary>
        public IEnumerable<CompanyInfoDtoViewModel> AllCompanyTypeInfoList
        {
            get => _allCompanyTypeInfoList;
            set => SetProperty(ref _allCompanyTypeInfoList, value);
        }

        /// <summary>
        /// 공통코드 모델 목록
        /// </summary>
        public QuarelixObservableCollection<CommonCodeInfoDtoViewModel> CommonCodeList
        {
            get
            {
                // The collection is created lazily on first read and there is no setter, so every
                // consumer shares this one instance for the lifetime of the view model. Replace
                // its contents rather than the collection itself.
                if (_commonCodeList is null)
                {
                    _commonCodeList = [];
                    // Both flags are set before the handler is attached and before any item is
                    // added, so the string-keyed quick-search index covers every item from the
                    // start.
                    _commonCodeList.IsKeyHashEnabled = true;
                    _commonCodeList.IsHashKeyStringType = true;

                    // The handler is attached only once, inside the null check, so adding items
                    // never registers a second handler.
                    _commonCodeList.CollectionChanged += (sender, e) =>
                    {
                        // Only events that carry new items (for example Add or Replace) pass
                        // entries to the index. A Remove or Reset event has no NewItems and does
                        // not call UpdateQuickSearchDictionaryByString here.
                        if (e.NewItems != null)
                        {
                            // The search key joins four fields, each followed by an underscore, so
                            // the key always ends with "_". For example, MstType "A", MstIndex X,
                            // MstCode "01" and MstName "N" give "A_X_01_N_". Two codes that share
                            // all four fields produce the same key.
                            var arg = e.NewItems.Cast<CommonCodeInfoDtoViewModel>().Select(i => ($"{i.MstType}_{i.MstIndex}_{i.MstCode}_{i.MstName}_", i));

                            // The event action is passed through so the index can apply the change
                            // that matches the kind of collection change.
                            _commonCodeList.UpdateQuickSearchDictionaryByString(e.Action, arg);
                        }
                    };
                }
                // The filtered code lists below all read through this getter, so each of them
                // forces creation of the collection on first use.
                return _commonCodeList;
            }
        }

        /// <summary>
        /// 공통코드 모델의 구분자 목록
        /// </summary>
        public IEnumerable<CommonIndex> MstIndexList => CommonCodeList.Select(i => i.MstIndex).Distinct().OrderBy(i => i.GetDisplayAttributeInfo(DisplayAttrType.DESCRIPTION));

        /// <summary>
        /// 공통코드 모델 구분자 원본 목록
        /// </summary>
        public IEnumerable<string> MstIndexOriginList => CommonCodeList.Where(i => !string.IsNullOrWhiteSpace(i.MstIndexOriginValue)).Select(i => i.MstIndexOriginValue).Distinct().Order();

        /// <summary>
        /// 공통코드 모델 일련번호 목록
        /// </summary>
        public IEnumerable<string> MstInnerMngCodeList => CommonCodeList.Where(i => !string.IsNullOrWhiteSpace(i.MstInnerMngCode)).Select(i => i.MstInnerMngCode).Distinct().Order();

        public Dictionary<CommonIndex, HashSet<string>> MstIndexMstInnerMngCodeDict {
            // Each CommonIndex maps to the set of inner management codes that appear under it.
            // Because the values are HashSets, each code appears at most once per index.
            get => _mstIndexMstInnerMngCodeDict;
            set => SetProperty(ref _mstIndexMstInnerMngCodeDict, value);
        }

        /// <summary>
        /// 공통코드 구분자별 공통코드는 내부타입(string할당량 개선을 위함)사전
        /// </summary>
        public Dictionary<CommonIndex, Dictionary<string, string>> CommonIndexCommonCodeInnerTypeDict {
            // The outer key is the code group and the inner dictionary maps a code string to its
            // inner type string. Lookups into a group that was never filled throw
            // KeyNotFoundException unless TryGetValue is used.
            get => _commonIndexCommonCodeInnerTypeDict;
            set => SetProperty(ref _commonIndexCommonCodeInnerTypeDict, value);
        }

        public Dictionary<string, string> MstIndexMstInnerMngCodeDescriptionDict {
            // The keys are plain strings, not CommonIndex values, so callers must build them the
            // same way they were built when the dictionary was filled.
            get => _mstIndexMstInnerMngCodeDescriptionDict;
            set => SetProperty(ref _mstIndexMstInnerMngCodeDescriptionDict, value);
        }

        /// <summary>
        /// 글로벌 설정 공통코드 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByGlobalSettingList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.GlobalSetting).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 공통코드 모델 검침기단위의 측정원리 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByCalibrationCodeList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.JojungCD).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 공통코드 모델 업종코드 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByBusinessSectorCodeList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.UpJong).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 공통코드 모델 수량계(검침기) 종류정보의 구분 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByMeterUnitTypeCodeList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.MeterType).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 공통코드 모델 수량계(검침기) 종류정보의 종류 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByMeterUnitKindCodeList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.MeterKind).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 공통코드 모델 수용가시군구코드 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeBySuyonggaSiGunGuCodeList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.CityCD).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 수용가시군구코드 목록에 아이템이 존재하는지
        /// </summary>
        public bool HasSiGunGuList => !CommonCodeBySuyonggaSiGunGuCodeList.IsNullOrEmpty() && CommonCodeBySuyonggaSiGunGuCodeList.Count(i => i is not null && !i.IsDummy) > 1;

        /// <summary>
        /// 공통코드 모델 검침단위(원격단위) 비고 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByRemoteUnitRemarkList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.RmUnitMngNote).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 공통코드 모델 수량계(검침기) 비고 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByMeterUnitRemarkList => CommonCodeList.Where(i => i.MstIndex == CommonIndex.MeterNote).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 공통코드 As원인 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.AsFaultReason).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 원격검침단위에서 사용하는 As원인 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonOnRemoteUnitList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.AsFaultReason && i.IsAsReqTypeRemoteUnit == true).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 필터설치단위(검침기(수량계))에서 사용하는 As원인 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonOnMeterFilterUnitList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.AsFaultReason && i.IsAsReqTypeRemoteUnit != true).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 원격검침단위(검침기(수량계))에서 사용하는 As원인 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonOnMeterUnitList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.AsFaultReason && (i.IsAsReqTypeRemoteUnit != null && i.IsAsReqTypeRemoteUnit == false)).OrderBy(i => i.MstDisplayName);

        /// <summary>
        /// 공통코드 As처리 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> CommonCodeByAsFaultReasonHandleList => CommonCodeList.Where(i => i.MstIndex is CommonIndex.AsWarrantyClaim).OrderBy(i => i.MstDisplayName);

    }

    #endregion
}
