/*
 * Records the result of the AS requests tied to the 수용가 targets passed in, and can file a
 * follow-up AS request. LoadAsync turns the target list into AfterServiceItemList, re-reads the
 * first request by its AsBoardKey and stores it in AfterServiceItem. The property setters are
 * chained: picking a status fills the fault-reason list and selects its first entry, that
 * selection fills the handling list, and each step raises NeedRegisterAS. AfterServiceItem and
 * AsTypeByCommonCodeSelected also set the guide message and the AS-type flags. Ok validates the
 * choices, stamps reply data and attachments onto every request, saves them through MainVM, sends
 * a reload message and may then insert a re-registered request before closing. The link commands
 * open other screens for the first target, and the delete command removes the requests and closes
 * the dialog.
 */
using AutoUpdaterDotNET;
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using JalbeNex;
using AlraVio;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using FenteTro;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xaml;
using System.Xml.Serialization;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace NorveVio
{
    #region AfterServiceResultRoutingViewModel
    /// <summary>
    /// AS결과접수-결과결정 화면입니다.
    /// </summary>
    public class AfterServiceResultRoutingViewModel : DialogViewModel
    {
        #region 필드(Fields)

        /// <summary>
        /// 다중대상여부
        /// </summary>
        private bool _isMultiTarget;

        /// <summary>
        /// 대상 수용가
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _targetSuyonggaInfo;

        /// <summary>
        /// 대상 수용가 리스트
        /// </summary>
        private IEnumerable<SuyonggaTotalInfoDtoViewModel> _targetSuyonggaInfoList;

        /// <summary>
        /// AS 요청 객체
        /// </summary>
        private AfterServiceItemDtoViewModel _afterServiceItem;

        /// <summary>
        /// AS 요청 리스트
        /// </summary>
        private List<AfterServiceItemDtoViewModel> _afterServiceItemList;

        /// <summary>
        /// AS처리 목록
        /// </summary>
        private IEnumerable<AsStatus> _asStatusList;

        /// <summary>
        /// AS처리 선택
        /// </summary>
        private AsStatus _asStatusSelected;

        /// <summary>
        /// 장애사유 목록
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _asFaultReasonList;

        /// <summary>
        /// 장애사유 선택
        /// </summary>
        private CommonCodeInfoDtoViewModel _asFaultReasonSelected;

        /// <summary>
        /// 장애사유에 의한 처리항목 목록
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _asFaultHandleList;

        /// <summary>
        /// 장애사유에 의한 처리항목 선택
        /// </summary>
        private CommonCodeInfoDtoViewModel _asFaultHandleSelected;


        /// <summary>
        /// AS재접수 필요여부
        /// </summary>
        private bool _needRegisterAS;

        /// <summary>
        /// AS접수 요청구분 CommonCode
        /// </summary>
        private IEnumerable<CommonCodeInfoDtoViewModel> _asTypeByCommonCodeList;

        /// <summary>
        /// AS접수 요청구분 CommonCode 선택
        /// </summary>
        private CommonCodeInfoDtoViewModel  _asTypeByCommonCodeSelected;

        /// <summary>
        /// AS구분이 단말기AS여부
        /// </summary>
        private bool _isAsReqTypeRemoteUnit;

        /// <summary>
        /// AS구분이 계량기AS여부
        /// </summary>
        private bool _isAsReqTypeMeterUnit;

        /// <summary>
        /// AS구분이 단말기(현장)AS여부
        /// </summary>
        private bool _isAsReqTypeRemoteUnitBySiteAs;

        /// <summary>
        /// AS구분이 계량기(현장)AS여부
        /// </summary>
        private bool _isAsReqTypeMeterUnitBySiteAs;

        /// <summary>
        /// AS구분이 계량기설비AS여부
        /// </summary>
        private bool _isAsReqTypeMeterUnitEquip;

        /// <summary>
        /// AS접수 요청구분 안내메시지
        /// </summary>
        private string _asTypeByCommonCodeSelectedGuideMessage;

        /// <summary>
        /// AS요청게시판사용자 이력 삭제여부
        /// </summary>
        private bool _canRequestDelete;

        /// <summary>
        /// AS요청게시판사용자 이력 수정여부
        /// </summary>
        private bool _canRequestModify;

        /// <summary>
        /// AS결과등록 화면 열기
        /// </summary>
        private RelayCommand<object> _registerASResultLinkCommand;

        /// <summary>
        /// 단말기설치정보 화면 열기
        /// </summary>
        private RelayCommand<object> _remoteUnitInstallInfoLinkCommand;

        /// <summary>
        /// 계량기 작업정보 화면 열기
        /// </summary>
        private RelayCommand<object> _meterUnitWorkInfoLinkCommand;

        /// <summary>
        /// 계량기설비작업등록 화면 열기
        /// </summary>
        private RelayCommand<object> _registerMeterUnitFacilityWorkLinkCommand;

        /// <summary>
        /// 통신시험 화면 열기
        /// </summary>
        private RelayCommand<object> _commTestLinkCommand;

        /// <summary>
        /// AS요청 수정
        /// </summary>
        private RelayCommand<object> _modifyASRequestCommand;

        /// <summary>
        /// AS요청 삭제
        /// </summary>
        private RelayCommand<object> _deleteASRequestCommand;

        #endregion

        #region 속성(Properties)

        /// <summary>
        /// 메인화면 ViewModel
        /// </summary>
        public ViewModelMain MainVM { get; init;}

        /// <summary>
        /// 사용자정보
        /// </summary>
        public UserItemInfo UserInfo { get; set; }
 
        /// <summary>
        /// 다중대상여부
        /// </summary>
        public bool IsMultiTarget
        {
            get { return _isMultiTarget; }
            set { SetProperty(ref _isMultiTarget, value); }
        }

        /// <summary>
        /// 대상 수용가
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel TargetSuyonggaInfo
        {
            get { return _targetSuyonggaInfo; }
            set { SetProperty(ref _targetSuyonggaInfo, value); }
        }

        /// <summary>
        /// 대상 수용가 리스트
        /// </summary>
        public IEnumerable<SuyonggaTotalInfoDtoViewModel> TargetSuyonggaInfoList
        {
            get { return _targetSuyonggaInfoList; }
            set { SetProperty(ref _targetSuyonggaInfoList, value); }
        }

        /// <summary>
        /// AS 요청 객체
        /// </summary>
        public AfterServiceItemDtoViewModel AfterServiceItem
        {
            get { return _afterServiceItem; }
            set 
            {
                // SetProperty returns true only when the new reference differs from the stored
                // one, so the guide message and type flags are recomputed only when a different
                // request object is assigned; assigning the same instance again leaves them as
                // they are.
                if (SetProperty(ref _afterServiceItem, value))
                {
                    // Empty-state guard: a null request, a request without type code info, a dummy
                    // type, or an empty AS-type code list on MainVM all give the "AS정보 없음" message
                    // and clear all five type flags, including the two site flags that the later
                    // branches do not always touch.
                    if (AfterServiceItem?.AsTypeCodeInfo == null || AfterServiceItem.AsTypeCodeInfo.IsDummy || MainVM.CommonCodeByAsTypeList.IsNullOrEmpty())
                    {
                        AsTypeByCommonCodeSelectedGuideMessage = "AS정보 없음";

                        IsAsReqTypeRemoteUnit = false;
                        IsAsReqTypeMeterUnit = false;
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitEquip = false;
                        return;
                    }

                    // Once the guard above has returned for an empty list, this test holds on
                    // every path that reaches it, so the branch chain below runs for every real
                    // request type.
                    if (MainVM.CommonCodeByAsTypeList.IsNullOrEmpty() == false)
                    {
                        var acsRemoteUnitList = MainVM.CommonCodeByAsTypeOnRemoteUnitList;
                        var acsMeterUnitList = MainVM.CommonCodeByAsTypeOnMeterUnitList;
                        var acsMeterUnitEquipList = MainVM.CommonCodeByAsTypeOnMeterUnitEquipList;

                        // The tests run in order and the first match wins. A type whose
                        // remote-unit flag is true takes this branch whatever its site flag is.
                        // The site-remote branch is reached only when the remote-unit flag is not
                        // true. For example, a remote-unit flag of null with a site flag of true
                        // sets both IsAsReqTypeRemoteUnit and IsAsReqTypeRemoteUnitBySiteAs.
                        if (AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == true)
                        {
                            this.AsTypeByCommonCodeSelectedGuideMessage = "단말기 AS업체로 요청됩니다";

                            IsAsReqTypeRemoteUnit = true;
                            IsAsReqTypeMeterUnit = false;
                            IsAsReqTypeMeterUnitEquip = false;
                        }
                        else if (AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeBySiteAsRemoteUnit == true)
                        {
                            this.AsTypeByCommonCodeSelectedGuideMessage = "단말기 AS업체로 요청됩니다(현장)";

                            IsAsReqTypeRemoteUnit = true;
                            IsAsReqTypeRemoteUnitBySiteAs = true;

                            IsAsReqTypeMeterUnit = false;
                            IsAsReqTypeMeterUnitEquip = false;
                        }
                        else if (AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == false)
                        {
                            // A remote-unit flag of false lands here before the site-flag-false
                            // test below is reached, so this branch sets only the meter flag and
                            // leaves IsAsReqTypeMeterUnitBySiteAs unchanged.
                            this.AsTypeByCommonCodeSelectedGuideMessage = "계량기 AS업체로 요청됩니다";

                            IsAsReqTypeRemoteUnit = false;
                            IsAsReqTypeMeterUnit = true;
                            IsAsReqTypeMeterUnitEquip = false;
                        }
                        else if (AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeBySiteAsRemoteUnit == false)
                        {
                            this.AsTypeByCommonCodeSelectedGuideMessage = "계량기 AS업체로 요청됩니다(현장)";

                            IsAsReqTypeRemoteUnit = false;

                            IsAsReqTypeMeterUnit = true;
                            IsAsReqTypeMeterUnitBySiteAs = true;

                            IsAsReqTypeMeterUnitEquip = false;
                        }
                        else if (AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeMeterUnitEquip == true)
                        {
                            this.AsTypeByCommonCodeSelectedGuideMessage = "계량기 AS업체로 요청됩니다(설비)";

                            IsAsReqTypeRemoteUnit = false;
                            IsAsReqTypeMeterUnit = false;
                            IsAsReqTypeMeterUnitEquip = true;
                        }
                        else
                        {
                            // Fallback when no flag test above matched. All three main type flags
                            // are cleared, and the message says the AS company will be assigned by
                            // an administrator on approval.
                            this.AsTypeByCommonCodeSelectedGuideMessage = "AS업체 구분 미지정으로, AS접수 승인 시에 관리자가 지정합니다";

                            IsAsReqTypeRemoteUnit = false;
                            IsAsReqTypeMeterUnit = false;
                            IsAsReqTypeMeterUnitEquip = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// AS 요청 리스트
        /// </summary>
        public List<AfterServiceItemDtoViewModel> AfterServiceItemList
        {
            get { return _afterServiceItemList; }
            set { SetProperty(ref _afterServiceItemList, value); }
        }

        /// <summary>
        /// AS처리 목록
        /// </summary>
        public IEnumerable<AsStatus> AsStatusList
        {
            get { return _asStatusList; }
            set { SetProperty(ref _asStatusList, value); }
        }

        /// <summary>
        /// AS처리 선택
        /// </summary>
        public AsStatus AsStatusSelected
        {
            get { return _asStatusSelected; }
            set 
            {
                // The return value of SetProperty is ignored, so the rest of this setter runs even
                // when the same status is chosen again, and the fault reason is reset to the first
                // entry of the rebuilt list.
                SetProperty(ref _asStatusSelected, value);

                // For 완료, the reason list is narrowed to the side of the current request. If
                // MainVM has no fault-reason codes, the reason list and the current selection are
                // left untouched.
                if (this._asStatusSelected == AsStatus.완료)
                {
                    //장애사유
                    if(MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty() == false)
                    {
                        var removeRemoteUnitList = MainVM.CommonCodeByAsFaultReasonOnRemoteUnitList;
                        var removeMeterUnitList = MainVM.CommonCodeByAsFaultReasonOnMeterUnitList;

                        // The request's remote-unit flag is nullable: true gives the remote-unit
                        // reasons, false gives the meter reasons, and null falls through to the
                        // unfiltered list. This dereferences AfterServiceItem.AsTypeCodeInfo, so
                        // LoadAsync or QueryAsync must have set a request before 완료 is chosen.
                        if (AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == true)
                        {
                            AsFaultReasonList = removeRemoteUnitList;
                        }
                        else if (AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == false)
                        {
                            AsFaultReasonList = removeMeterUnitList;
                        }
                        else
                        {
                            AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList;
                        }

                        // Assigning the first reason runs the AsFaultReasonSelected setter, which
                        // rebuilds AsFaultHandleList and selects its first entry. FirstOrDefault
                        // yields null on an empty list, and that setter then skips its list
                        // rebuilding.
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }
                else if (this._asStatusSelected == AsStatus.처리불가)
                {

                    // For 처리불가 every reason is offered regardless of AS type, minus the entries
                    // flagged IsAsReqTypeMeterTime, so a reason of the other type can be chosen
                    // and later trigger a re-registration.
                    if (MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty() == false)
                    {
                        //계량기시간오차갱신은 타입에 상관없이 대상에서 제거
                        AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList.Where(i => i.IsAsReqTypeMeterTime == false);

                        // AsFaultReasonList now holds a deferred Where query. It is re-evaluated
                        // against MainVM's list on each enumeration, and the IList cast in Dispose
                        // does not match it.
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }
                else
                {
                    //기타는 전체
                    if (MainVM.CommonCodeByAsFaultReasonList.IsNullOrEmpty()==false)
                    {
                        // Statuses other than 완료 and 처리불가 get the whole reason list, with its
                        // first entry selected.
                        AsFaultReasonList = MainVM.CommonCodeByAsFaultReasonList;
                        AsFaultReasonSelected = AsFaultReasonList.FirstOrDefault();
                    }
                }

                // NeedRegisterAS has no backing setter and is computed from the status, so the
                // view is told to re-read it after every status change.
                this.OnPropertyChanged(nameof(NeedRegisterAS));
            }
        }

        /// <summary>
        /// 장애사유 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> AsFaultReasonList
        {
            get { return _asFaultReasonList; }
            set { SetProperty(ref _asFaultReasonList, value); }
        }

        /// <summary>
        /// 장애사유 선택
        /// </summary>
        public CommonCodeInfoDtoViewModel AsFaultReasonSelected
        {
            get { return _asFaultReasonSelected; }
            set 
            {
                // As with the status setter, the cascade below runs on every assignment, including
                // re-assignment of the same reason and assignment of null.
                SetProperty(ref _asFaultReasonSelected, value);

                //타입에 따른 처리
                if (this._asFaultReasonSelected != null && !this._asFaultReasonSelected.IsDummy
                    && MainVM.CommonCodeByAsFaultReasonHandleList.IsNullOrEmpty() == false)
                {
                    // The first block picks the handling list from the reason's own type. A null
                    // or dummy reason, or an empty handling code list on MainVM, skips it and
                    // leaves the previous handling list and selection in place.
                    var handleRemoteUnitList = MainVM.CommonCodeByAsFaultReasonHandleOnRemoteUnitList;
                    var handleMeterUnitList = MainVM.CommonCodeByAsFaultReasonHandleOnMeterUnitList;

                    // The reason's nullable remote-unit flag chooses the handling list: true gives
                    // the remote-unit handles, false gives the meter handles, and null gives every
                    // handle code.
                    if (this._asFaultReasonSelected.IsAsReqTypeRemoteUnit == true)
                    {
                        AsFaultHandleList = handleRemoteUnitList;

                    }
                    else if (this._asFaultReasonSelected.IsAsReqTypeRemoteUnit == false)
                    {
                        AsFaultHandleList = handleMeterUnitList;
                    }
                    else
                    {
                        AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleList;
                    }
                    // The first handle becomes the default selection, or null on an empty list. Ok
                    // rejects a null handle for 완료 and 처리불가.
                    AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                }


                //재등록인 경우에 대한 조치항목 처리
                if (this.AsStatusSelected == AsStatus.처리불가 && this._asFaultReasonSelected != null && !this._asFaultReasonSelected.IsDummy)
                {
                    // For 처리불가 this second block replaces the handling list chosen above. Example:
                    // a meter request (remote-unit flag false) with a remote-unit reason gets the
                    // remote-unit re-register handles, while a remote-unit request with a
                    // remote-unit reason gets the unresolvable list. If the request's flag is
                    // null, neither inner branch assigns a list, and the first entry of the list
                    // from the first block is selected again.
                    if(this._asFaultReasonSelected.IsAsReqTypeRemoteUnit == true) //단말기AS
                    {
                        if (this.AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == false) //계량기AS
                        {
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByReRegisterOnRemoteUnitList;
                        }
                        else if (this.AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == true) //단말기AS
                        {
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByUnresolvableList;   //변경할 조치사항 없음
                        }
                        AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                    }
                    else if (this._asFaultReasonSelected.IsAsReqTypeRemoteUnit == false) //계량기AS
                    {
                        if (this.AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == true) //단말기AS
                        {
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByReRegisterOnMeterUnitList;
                        }
                        else if (this.AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit == false) //계량기AS
                        {
                            AsFaultHandleList = MainVM.CommonCodeByAsFaultReasonHandleByUnresolvableList;   //변경할 조치사항 없음
                        }
                        AsFaultHandleSelected = AsFaultHandleList.FirstOrDefault();
                    }

                }

                // Whether a re-registration is needed depends on the reason's type, so the view is
                // told to re-read NeedRegisterAS after each reason change.
                this.OnPropertyChanged(nameof(NeedRegisterAS));
            }
        }


        /// <summary>
        /// 장애사유에 의한 처리항목 목록
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> AsFaultHandleList
        {
            get { return _asFaultHandleList; }
            set { SetProperty(ref _asFaultHandleList, value); }
        }

        /// <summary>
        /// 장애사유에 의한 처리항목 선택
        /// </summary>
        public CommonCodeInfoDtoViewModel AsFaultHandleSelected
        {
            get { return _asFaultHandleSelected; }
            set
            {
                SetProperty(ref _asFaultHandleSelected, value);
            }
        }

        /// <summary>
        /// AS재접수 필요여부
        /// </summary>
        public bool NeedRegisterAS
        {
            get
            {
                // Computed on every read, and the backing field only keeps the last answer. A
                // missing or dummy request type always gives false.
                if(AfterServiceItem?.AsTypeCodeInfo == null || AfterServiceItem.AsTypeCodeInfo.IsDummy)
                {
                    _needRegisterAS = false;
                    return _needRegisterAS;
                }

                // With no real fault reason there is nothing to compare against, so no
                // re-registration is asked for.
                if(AsFaultReasonSelected == null || AsFaultReasonSelected.IsDummy)
                {
                    _needRegisterAS = false;
                    return _needRegisterAS;
                }

                // True only for 처리불가 with a reason whose remote-unit flag is set and differs from
                // the request's flag. Example: request flag false (meter) and reason flag true
                // (remote unit) give true. Both true give false. A reason flag of null gives false
                // because of the null test. A request flag of null against a reason flag of false
                // gives true, since nullable inequality treats null as different from false.
                if(this.AsStatusSelected == AsStatus.처리불가
                    && AsFaultReasonSelected.IsAsReqTypeRemoteUnit != null)
                {
                    _needRegisterAS = AfterServiceItem.AsTypeCodeInfo.IsAsReqTypeRemoteUnit != AsFaultReasonSelected.IsAsReqTypeRemoteUnit;
                }
                else
                {
                    _needRegisterAS = false;
                }
                return _needRegisterAS; 
            }
        }


        /// <summary>
        /// AS접수 요청구분 CommonCode
        /// </summary>
        public IEnumerable<CommonCodeInfoDtoViewModel> AsTypeByCommonCodeList
        {
            get { return _asTypeByCommonCodeList; }
            set { SetProperty(ref _asTypeByCommonCodeList, value); }
        }

        /// <summary>
        /// AS접수 요청구분 CommonCode 선택
        /// </summary>
        public CommonCodeInfoDtoViewModel AsTypeByCommonCodeSelected
        {
            get { return _asTypeByCommonCodeSelected; }
            set 
            {
                // Used for the type of the request that Ok may re-register. Like the other
                // cascading setters, the logic below runs on every assignment.
                SetProperty(ref _asTypeByCommonCodeSelected, value);
                // A null or dummy choice sets the message to null and clears the three main type
                // flags. The two site flags keep whatever values they had before.
                if (_asTypeByCommonCodeSelected == null || _asTypeByCommonCodeSelected.IsDummy)
                {
                    AsTypeByCommonCodeSelectedGuideMessage = null;

                    IsAsReqTypeRemoteUnit = false;
                    IsAsReqTypeMeterUnit = false;
                    IsAsReqTypeMeterUnitEquip = false;
                    return;
                }

                // A remote-unit type turns on only the remote-unit flag. The nested test then sets
                // the site flags from the type's nullable site flag, and the same three-way
                // pattern repeats in every branch below.
                if (_asTypeByCommonCodeSelected.IsAsReqTypeRemoteUnit == true)
                {
                    AsTypeByCommonCodeSelectedGuideMessage = "단말기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = true;
                    IsAsReqTypeMeterUnit = false;
                    IsAsReqTypeMeterUnitEquip = false;

                    // Site flag true marks remote-unit site AS, false marks meter site AS, and
                    // null clears both. The site flags are set independently of the main flag, so
                    // a remote-unit type can end up with the meter site flag on.
                    if(_asTypeByCommonCodeSelected.IsAsReqTypeBySiteAsRemoteUnit == true)
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = true;
                        IsAsReqTypeMeterUnitBySiteAs = false;
                    }
                    else if (_asTypeByCommonCodeSelected.IsAsReqTypeBySiteAsRemoteUnit == false)
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = true;
                    }
                    else
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = false;
                    }
                }
                else if (_asTypeByCommonCodeSelected.IsAsReqTypeRemoteUnit == false)
                {
                    // A meter type turns on only IsAsReqTypeMeterUnit; the site flags follow the
                    // same nested pattern as the remote-unit branch.
                    AsTypeByCommonCodeSelectedGuideMessage = "계량기 AS업체로 요청됩니다";
                    IsAsReqTypeRemoteUnit = false;
                    IsAsReqTypeMeterUnit = true;
                    IsAsReqTypeMeterUnitEquip = false;


                    if (_asTypeByCommonCodeSelected.IsAsReqTypeBySiteAsRemoteUnit == true)
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = true;
                        IsAsReqTypeMeterUnitBySiteAs = false;
                    }
                    else if (_asTypeByCommonCodeSelected.IsAsReqTypeBySiteAsRemoteUnit == false)
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = true;
                    }
                    else
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = false;
                    }
                }
                else if (this._asTypeByCommonCodeSelected.IsAsReqTypeMeterUnitEquip == true)
                {
                    // Reached only when the remote-unit flag is null, since true and false were
                    // taken above. Only the equipment flag is turned on.
                    AsTypeByCommonCodeSelectedGuideMessage = "계량기 AS업체로 요청됩니다(설비)";
                    IsAsReqTypeRemoteUnit = false;
                    IsAsReqTypeMeterUnit = false;
                    IsAsReqTypeMeterUnitEquip = true;

                    if (_asTypeByCommonCodeSelected.IsAsReqTypeBySiteAsRemoteUnit == true)
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = true;
                        IsAsReqTypeMeterUnitBySiteAs = false;
                    }
                    else if (_asTypeByCommonCodeSelected.IsAsReqTypeBySiteAsRemoteUnit == false)
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = true;
                    }
                    else
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = false;
                    }
                }
                else
                {
                    // With no AS company type, the site flag also picks the main flag. Site true
                    // turns on IsAsReqTypeRemoteUnit, site false turns on IsAsReqTypeMeterUnit,
                    // and null leaves all flags off, even though the message says the type is
                    // unspecified.
                    AsTypeByCommonCodeSelectedGuideMessage = "AS업체 구분 미지정으로, AS접수 승인 시에 관리자가 지정합니다";
                    IsAsReqTypeRemoteUnit = false;
                    IsAsReqTypeMeterUnit = false;
                    IsAsReqTypeMeterUnitEquip = false;

                    //AS구분 미지정인 경우는 현장구분이 기본값!
                    if (_asTypeByCommonCodeSelected.IsAsReqTypeBySiteAsRemoteUnit == true)
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = true;
                        IsAsReqTypeMeterUnitBySiteAs = false;

                        IsAsReqTypeRemoteUnit = true;
                    }
                    else if (_asTypeByCommonCodeSelected.IsAsReqTypeBySiteAsRemoteUnit == false)
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = true;

                        IsAsReqTypeMeterUnit = true;
                    }
                    else
                    {
                        IsAsReqTypeRemoteUnitBySiteAs = false;
                        IsAsReqTypeMeterUnitBySiteAs = false;
                    }
                }
            }
        }

        /// <summary>
        /// AS구분이 단말기AS여부
        /// </summary>
        public bool IsAsReqTypeRemoteUnit
        {
            get { return _isAsReqTypeRemoteUnit; }
            set { SetProperty(ref _isAsReqTypeRemoteUnit, value); }
        }

        /// <summary>
        /// AS구분이 계량기AS여부
        /// </summary>
        public bool IsAsReqTypeMeterUnit
        {
            get { return _isAsReqTypeMeterUnit; }
            set { SetProperty(ref _isAsReqTypeMeterUnit, value); }
        }

        /// <summary>
        /// AS구분이 단말기(현장)AS여부
        /// </summary>
        public bool IsAsReqTypeRemoteUnitBySiteAs
        {
            get { return _isAsReqTypeRemoteUnitBySiteAs; }
            set { SetProperty(ref _isAsReqTypeRemoteUnitBySiteAs, value); }
        }

        /// <summary>
        /// AS구분이 계량기(현장)AS여부
        /// </summary>
        public bool IsAsReqTypeMeterUnitBySiteAs
        {
            get { return _isAsReqTypeMeterUnitBySiteAs; }
            set { SetProperty(ref _isAsReqTypeMeterUnitBySiteAs, value); }
        }

        /// <summary>
        /// AS구분이 계량기설비AS여부
        /// </summary>
        public bool IsAsReqTypeMeterUnitEquip
        {
            get { return _isAsReqTypeMeterUnitEquip; }
            set { SetProperty(ref _isAsReqTypeMeterUnitEquip, value); }
        }

        /// <summary>
        /// AS접수 요청구분 안내메시지
        /// </summary>
        public string AsTypeByCommonCodeSelectedGuideMessage
        {
            get { return _asTypeByCommonCodeSelectedGuideMessage; }
            set { SetProperty(ref _asTypeByCommonCodeSelectedGuideMessage, value); }
        }

        /// <summary>
        /// AS요청게시판사용자 이력 수정여부
        /// </summary>
        public bool CanRequestModify
        {
            get { return _canRequestModify; }
            set { SetProperty(ref _canRequestModify, value); }
        }

        /// <summary>
        /// AS요청게시판사용자 이력 삭제여부
        /// </summary>
        public bool CanRequestDelete
        {
            get { return _canRequestDelete; }
            set { SetProperty(ref _canRequestDelete, value); }
        }

        #endregion

        #region 명령(Commands)

        /// <summary>
        /// AS결과등록 화면 열기
        /// </summary>
        public ICommand RegisterASResultLinkCommand
        {
            get
            {
                // The ??= creates the command on first read, so every binding gets the same
                // instance. The same pattern is used for each command below.
                _registerASResultLinkCommand ??= new RelayCommand<object>(OnRegisterASResultLink, CanRegisterASResultLink);
                return _registerASResultLinkCommand;
            }
        }

        /// <summary>
        /// 단말기설치정보 화면 열기
        /// </summary>
        public ICommand RemoteUnitInstallInfoLinkCommand
        {
            get
            {
                _remoteUnitInstallInfoLinkCommand ??= new RelayCommand<object>(OnRemoteUnitInstallInfoLinkLink, CanRemoteUnitInstallInfoLinkLink);
                return _remoteUnitInstallInfoLinkCommand;
            }
        }

        /// <summary>
        /// 계량기 작업정보 화면 열기
        /// </summary>
        public ICommand MeterUnitWorkInfoLinkCommand
        {
            get
            {
                _meterUnitWorkInfoLinkCommand ??= new RelayCommand<object>(OnMeterUnitWorkInfoLink, CanMeterUnitWorkInfoLink);
                return _meterUnitWorkInfoLinkCommand;
            }
        }

        /// <summary>
        /// 계량기설비작업등록 화면 열기
        /// </summary>
        public ICommand RegisterMeterUnitFacilityWorkLinkCommand
        {
            get
            {
                _registerMeterUnitFacilityWorkLinkCommand ??= new RelayCommand<object>(OnRegisterMeterUnitFacilityWorkLink, CanRegisterMeterUnitFacilityWorkLink);
                return _registerMeterUnitFacilityWorkLinkCommand;
            }
        }

        /// <summary>
        /// 통신시험 화면 열기
        /// </summary>
        public ICommand CommTestLinkCommand
        {
            get
            {
                _commTestLinkCommand ??= new RelayCommand<object>(OnCommTestLink, CanCommTestLink);
                return _commTestLinkCommand;
            }
        }

        /// <summary>
        /// AS요청 수정
        /// </summary>
        public ICommand ModifyASRequestCommand
        {
            get
            {
                // This command is wired to the same execute and can-execute handlers as
                // RegisterASResultLinkCommand, so invoking it opens the result registration
                // screen.
                _modifyASRequestCommand ??= new RelayCommand<object>(OnRegisterASResultLink, CanRegisterASResultLink);
                return _modifyASRequestCommand;
            }
        }

        /// <summary>
        /// AS요청 삭제
        /// </summary>
        public ICommand DeleteASRequestCommand
        {
            get
            {
                // Can-execute reads CanRequestDelete, and OnDeleteASRequest re-checks the same
                // predicate before doing anything.
                _deleteASRequestCommand ??= new RelayCommand<object>(OnDeleteASRequest, CanDeleteASRequest);
                return _deleteASRequestCommand;
            }
        }

        #endregion 명령(Commands)

        #region Public 메서드(Methods)

        #region IOverlayViewModel 멤버

        #region MANUAL

        /// <summary>
        /// 1)사전 도움말(MANUAL) 도구모음 보기 명령를 실행할 수 있는지를 결정합니다.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool CanManualView(object obj)
        {
            // Adds nothing to the base check. It is kept next to OnManualView, which does add
            // behaviour.
            return base.CanManualView(obj);
        }

        /// <summary>
        /// 1)사전 도움말(MANUAL) 도구모음 보기 명령을 실행합니다.
        /// </summary>
        /// <param name="obj"></param>
        public override void OnManualView(object obj)
        {
            base.OnManualView(obj);
            // After the base handling, the manual page is requested as a MANUAL_WEB menu using
            // this view model's ManualLinkUrl.
            this.Overlay.RequestMenu(MenuType.MANUAL_WEB, null, false, null, MenuType.NONE, this.ManualLinkUrl);
        }

        #endregion

        #endregion
 
        #region 명령 핸들러

        #region RegisterASResultLinkCommand
        /// <summary>
        /// AS결과등록 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterASResultLink(object obj)
        {
            // Always returns true, so the permission re-check in OnRegisterASResultLink never
            // stops it.
            return true;
        }

        /// <summary>
        /// AS결과등록 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegisterASResultLink(object obj)
        {
            try
            {
                //권한체크
                if (!this.CanRegisterASResultLink(obj))
                {
                    return;
                }
                // The handlers below share one pattern: re-check the can-execute predicate, log,
                // act on the first entry of TargetSuyonggaInfoList, and show a toast when the list
                // is null, empty or starts with a null entry.
                LogUtil.AddLog($"링크: AS결과 등록: obj={obj}", LogType.INFO);
                if (TargetSuyonggaInfoList.IsNullOrEmpty() == false)
                {
                    // Only the first target is examined here, but the whole TargetSuyonggaInfoList
                    // is handed to the next screen below.
                    var suyongga = TargetSuyonggaInfoList.FirstOrDefault();
                    if (suyongga != null)
                    {
                        var originalAsItem = suyongga.AfterServiceItem;
                        // The target's edit copy is cleared before the null checks, so it is reset
                        // even when the toast below ends the call.
                        suyongga.AfterServiceItemEdit = null;
                        // Both the target's own request and the dialog's loaded request must
                        // exist. The toast shows both values so the missing one can be identified.
                        if (originalAsItem == null || this.AfterServiceItem == null)
                        {
                            Overlay.ToastAsync($"원본 AS 객체가 없습니다! -> 불가: asItem={originalAsItem} / AfterServiceItem={AfterServiceItem}");
                            return;
                        }

                        // The payload is a tuple of the full target list and EditModeType.NEW; the
                        // result registration screen receives it as its load parameter.
                        await Overlay.RequestMenu(MenuType.AS요청게시판_결과등록, null,
                            false, null, MenuType.NONE, (TargetSuyonggaInfoList, EditModeType.NEW));
                    }
                    else
                    {
                        Overlay.ToastAsync("수용가 정보가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                // async void handler: exceptions are logged here and go no further, and the user
                // gets no message for them.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region RemoteUnitInstallInfoLinkCommand
        /// <summary>
        /// 단말기설치정보 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRemoteUnitInstallInfoLinkLink(object obj)
        {
            // Always returns true, so the guard in the matching handler never returns early.
            return true;
        }

        /// <summary>
        /// 단말기설치정보 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRemoteUnitInstallInfoLinkLink(object obj)
        {
            try
            {
                //권한체크
                if (!this.CanRemoteUnitInstallInfoLinkLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"링크: 단말기 설치정보: obj={obj}", LogType.INFO);
                if (TargetSuyonggaInfoList.IsNullOrEmpty() == false)
                {
                    var suyongga = TargetSuyonggaInfoList.FirstOrDefault();
                    if (suyongga != null)
                    {
                        // The install-info screen is opened in the AS처리 management mode, as part
                        // of this AS flow.
                        var remoteUnitBasicMngType = MngType.AS처리;   //단말기설치정보관리

                        var remoteUnitInstallInfomationManagementQueryParameter
                            = new RemoteUnitInstallInfomationManagementQueryParameterDtoViewModel()
                            {
                                SuyonggaTotalInfo = suyongga,
                                MngType = remoteUnitBasicMngType,
                            };

                        // Only the first target is passed, wrapped in the query parameter object
                        // together with the management mode.
                        await Overlay.RequestMenu(MenuType.단말기설치정보, null,
                            false, null, MenuType.NONE, remoteUnitInstallInfomationManagementQueryParameter);
                    }
                    else
                    {
                            Overlay.ToastAsync("수용가 정보가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region MeterUnitWorkInfoLinkCommand
        /// <summary>
        /// 계량기 작업정보 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanMeterUnitWorkInfoLink(object obj)
        {
            // Always returns true; the check in OnMeterUnitWorkInfoLink never stops the call.
            return true;
        }

        /// <summary>
        /// 계량기 작업정보 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnMeterUnitWorkInfoLink(object obj)
        {
            try
            {
                //권한체크
                if (!this.CanMeterUnitWorkInfoLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"링크: 계량기 작업정보: obj={obj}", LogType.INFO);
                if (TargetSuyonggaInfoList.IsNullOrEmpty() == false)
                {
                    var suyongga = TargetSuyonggaInfoList.FirstOrDefault();
                    if (suyongga != null)
                    {
                        // The meter work screen is opened in NEW mode for the first target; the
                        // target object itself is passed, not a copy.
                        var meterUnitWorkInfoManagementQueryParameter
                            = new MeterUnitWorkInfoManagementQueryParameterDtoViewModel()
                            {
                                EditMode = EditModeType.NEW,
                                SuyonggaTotalInfo = suyongga,
                            };

                        await Overlay.RequestMenu(MenuType.계량기_작업정보, null,
                            false, null, MenuType.NONE, meterUnitWorkInfoManagementQueryParameter);
                    }
                    else
                    {
                            Overlay.ToastAsync("수용가 정보가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region RegisterMeterUnitFacilityWorkLinkCommand
        /// <summary>
        /// 계량기설비작업등록 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanRegisterMeterUnitFacilityWorkLink(object obj)
        {
            // Always returns true, so the facility-work link is never blocked by this check.
            return true;
        }

        /// <summary>
        /// 계량기설비작업등록 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnRegisterMeterUnitFacilityWorkLink(object obj)
        {
            try
            {
                //권한체크
                if (!this.CanRegisterMeterUnitFacilityWorkLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"링크: 계량기설비작업등록: obj={obj}", LogType.INFO);
                if (TargetSuyonggaInfoList.IsNullOrEmpty() == false)
                {
                    var targetSuyonggaInfo = TargetSuyonggaInfoList.FirstOrDefault();
                    if (targetSuyonggaInfo != null)
                    {
                        var meterUnitId = targetSuyonggaInfo.MeterUnitInfo?.MeterUnitId;
                        var meterUnitKey = targetSuyonggaInfo.MeterUnitInfo?.MeterUnitKey;
                        // A separate 수용가 object is built for the facility-work screen. CityCdInfo
                        // is shared by reference, while every other part is deep-copied with
                        // ?.DeepCopy, so null parts stay null and edits on that screen do not
                        // reach the target shown here.
                        var suyonggaQp = new SuyonggaTotalInfoDtoViewModel()
                        {
                            //공통코드목록객체 : 별도로 조회해서 넘기내부적으로 헤당 객체만 참조수정
                            CityCdInfo = targetSuyonggaInfo.CityCdInfo,

                            //인터페이스내용을 클라이언트 객체타입으로 별도 가공하여 구성된 객체==> 깊은복사하기
                            SuyonggaInfo = targetSuyonggaInfo.SuyonggaInfo?.DeepCopy(),
                            HistoryBySuyonggaMaintenance = targetSuyonggaInfo.HistoryBySuyonggaMaintenance?.DeepCopy(),

                            MeterUnitInfo = targetSuyonggaInfo.MeterUnitInfo?.DeepCopy(),
                            MeterModelInfo = targetSuyonggaInfo.MeterModelInfo?.DeepCopy(),
                            MeterManInfo = targetSuyonggaInfo.MeterManInfo?.DeepCopy(),
                            MeterCaliberInfo = targetSuyonggaInfo.MeterCaliberInfo?.DeepCopy(),
                            ProjectCompanyInfoByMeterUnit = targetSuyonggaInfo.ProjectCompanyInfoByMeterUnit?.DeepCopy(),
                            HistoryByMeterUnitMaintenance = targetSuyonggaInfo.HistoryByMeterUnitMaintenance?.DeepCopy(),

                            SuyonggaPhotoOutputItem = targetSuyonggaInfo.SuyonggaPhotoOutputItem?.DeepCopy(),
                            SuyonggaPhotoOutputItem2 = targetSuyonggaInfo.SuyonggaPhotoOutputItem2?.DeepCopy(),
                        };

                        // True only when the second photo output item exists and its SaveStatus is
                        // 완료. A null item gives null, which compares unequal, so isDataOut is
                        // false.
                        var isDataOut = suyonggaQp.SuyonggaPhotoOutputItem2?.SaveStatus == ImgOutStatus.완료;

                        // FacilityType and Memo come from the copied maintenance history's MngType
                        // and MngNote, both null when that history is absent, and the screen opens
                        // in NEW mode.
                        var meterUnitFacilityWorkQp
                            = new MeterUnitFacilityWorkQueryParameterDtoViewModel()
                            {
                                SuyonggaTotalInfo = suyonggaQp,
                                FacilityType = suyonggaQp.HistoryBySuyonggaMaintenance?.MngType,
                                IsDataOut = isDataOut,
                                Memo = suyonggaQp.HistoryBySuyonggaMaintenance?.MngNote,
                                EditMode = EditModeType.NEW
                            };

                        await Overlay.RequestMenu(MenuType.계량기_설비작업_등록, null,
                            false, null, MenuType.NONE, meterUnitFacilityWorkQp);
                    }
                    else
                    {
                            Overlay.ToastAsync("수용가 정보가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region CommTestLinkCommand
        /// <summary>
        /// 통신시험 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private bool CanCommTestLink(object obj)
        {
            // Always returns true; the communication test link is never blocked.
            return true;
        }

        /// <summary>
        /// 통신시험 화면 열기
        /// </summary>
        /// <param name="obj"></param>
        private async void OnCommTestLink(object obj)
        {
            try
            {
                //권한체크
                if (!this.CanCommTestLink(obj))
                {
                    return;
                }

                LogUtil.AddLog($"링크: 통신시험: obj={obj}", LogType.INFO);
                if (TargetSuyonggaInfoList.IsNullOrEmpty() == false)
                {
                    var targetSuyonggaInfo = TargetSuyonggaInfoList.FirstOrDefault();
                    if (targetSuyonggaInfo != null)
                    {
                        // The communication test screen receives the first target object directly,
                        // not a copy.
                        await Overlay.RequestMenu(MenuType.통신시험, null,
                            false, null, MenuType.NONE, targetSuyonggaInfo);
                    }
                    else
                    {
                            Overlay.ToastAsync("수용가 정보가 없습니다!");
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #region DeleteASRequestCommand

        /// <summary>
        /// AS요청 삭제
        /// </summary>
        /// <param name="obj"></param>
        private bool CanDeleteASRequest(object obj)
        {
            // Returns the CanRequestDelete flag. The handler calls this again, so a stale command
            // state still cannot run a delete once the flag is false.
            return this.CanRequestDelete;
        }

        /// <summary>
        /// AS요청 삭제
        /// </summary>
        /// <param name="obj"></param>
        private async void OnDeleteASRequest(object obj)
        {

            // Written inside the progress lambda and read after it has been awaited. A non-empty
            // value means the delete failed and the dialog stays open.
            string errorLog = null;

            try
            {
                //권한체크
                if (!this.CanDeleteASRequest(obj))
                {
                    return;
                }

                LogUtil.AddLog($"AS요청 삭제: obj={obj}", LogType.INFO);
                // The target list only gates the action. What gets deleted is every request in
                // AfterServiceItemList.
                if (TargetSuyonggaInfoList.IsNullOrEmpty() == false)
                {
                    SuyonggaTotalInfoDtoViewModel targetSuyonggaInfo = TargetSuyonggaInfoList.FirstOrDefault();
                    
                    //확인메시지
                    var msgState = DialogManager.ConfirmSave(Overlay, Res.common_DeleteAsk);
                    Console.WriteLine($"확인메시지 결과={msgState}");

                    // Any answer other than YES ends the handler without changes.
                    if (msgState == DialogReturnType.YES)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");

                            var setType = SetType.DELETE;
                            var requestDmlDetailBy = BoardDmlDetailType.요청_삭제;
                            var requestDmlDetailByHint = "AS요청 삭제";

                            progress?.Report(requestDmlDetailByHint);

                            // The whole AfterServiceItemList is sent with SetType.DELETE and
                            // detail 요청_삭제, and no attachment list.
                            var queryByAfterServiceResultResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(
                                AfterServiceItemList,
                                false,
                                false,
                                setType: setType,
                                setDetailType: requestDmlDetailBy,
                                attatchedPhotoFileInfoList: null);

                            var queryByAfterServiceResultRunResult = queryByAfterServiceResultResult.QueryResult;

                            // IsSuccess covers the call as a whole. A partial failure only raises
                            // an alert with the counts; errorLog stays empty, so the dialog still
                            // closes afterwards.
                            if (queryByAfterServiceResultRunResult.IsSuccess)
                            {
                                var successList = queryByAfterServiceResultResult.ResultData.SuccessList;
                                var failList = queryByAfterServiceResultResult.ResultData.FailList;
                                LogUtil.AddLog($"successList={successList?.Count()} / failList={failList?.Count()}", LogType.INFO);
                                if (failList?.Any() == true)
                                {
                                    DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList?.Count()} / 실패: {failList?.Count()}");
                                }

                                //ViewModel 다시 불러오기
                                var reloadData = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                                {
                                    MenuType.AS결과_처리등록_연결안내
                                }.Distinct().ToList(), MenuType.AS요청게시판_결과등록);
                                // The reload message names only the AS결과_처리등록_연결안내 menu as target
                                // and AS요청게시판_결과등록 as sender, so other open screens do not reload
                                // on a delete.
                                MessagingService.SendMessage(reloadData);
                            }
                            else
                            {
                                // On failure errorLog is built from the returned error log plus
                                // the result code, displayed error code and reason, and it then
                                // blocks the close below.
                                errorLog = queryByAfterServiceResultResult.ErrorLog;

                                if (string.IsNullOrWhiteSpace(errorLog))
                                    errorLog = $"{errorLog}\r\n- {queryByAfterServiceResultRunResult.ResultCode}({Res.common_ErrorCode}: {queryByAfterServiceResultRunResult.ResultErrorCodeDisplay})\r\n- {queryByAfterServiceResultRunResult.Reason}";
                                else
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryByAfterServiceResultRunResult.ResultCode}({Res.common_ErrorCode}: {queryByAfterServiceResultRunResult.ResultErrorCodeDisplay})\r\n- {queryByAfterServiceResultRunResult.Reason}";
                            }

                            progress?.Report(Res.common_End ?? "");

                            return;
                        },
                        message: Res.common_OnQuery);

                        // An error is logged and shown and the dialog stays open. Otherwise the
                        // base Ok runs, which closes the dialog.
                        if (!string.IsNullOrWhiteSpace(errorLog))
                        {
                            LogUtil.AddLog(errorLog, LogType.ERROR);
                            DialogManager.Alert(Overlay, errorLog);
                        }
                        else
                        {
                            //close
                            base.Ok(obj);
                        }
                    }
                }
                else
                {
                    Overlay.ToastAsync(Res.common_NoSelectedItems);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
        }
        #endregion

        #endregion 명령 처리기(Command Handlers)

        #region 메서드(Methods)

        /// <summary>
        /// 변경사항을 적용합니다.
        /// </summary>
        /// <param name="obj"></param>
        public override async void Ok(object obj)
        {
            // Filled inside the save lambdas and checked after each await to decide whether to go
            // on to re-registration and closing.
            string errorLog = null;
            try
            {
                LogUtil.AddLog($" {base.OkContents}", LogType.INFO);
                // EditModeType.MODIFY means an existing reply is being edited; every other mode is
                // handled as a new reply.
                var mode = base.EditMode;

                // The logged-in user is the default author. In MODIFY mode it is replaced by the
                // request's existing reply user.
                var user = this.UserInfo;
                var now = DateTime.Now;

                // The checks below alert and return before anything is changed or saved.
                if (this.AfterServiceItem == null)
                {
                    DialogManager.Alert(Overlay, Res.common_InputIsNullOrEmpty ?? "");
                    return;
                }

                if (this.AfterServiceItemList.IsNullOrEmpty())
                {
                    DialogManager.Alert(Overlay, $"AfterServiceItemList is EMPTY!");
                    return;
                }

                //결과
                if (this.AsStatusSelected == AsStatus.NONE
                    || (int)this.AsStatusSelected == -1 || (int)this.AsStatusSelected == 999)
                {
                    // Rejects AsStatus.NONE and two raw integer values as "no result chosen".
                    DialogManager.Alert(Overlay, $"결과가 선택되지 않았습니다.");
                    return;
                }

                // The chosen status is written to the loaded request before any other check, so a
                // later validation failure still leaves it set in memory.
                this.AfterServiceItem.AsStatus = this.AsStatusSelected;

                // Only 완료 and 처리불가 require a fault reason and a handling item. Other statuses skip
                // these checks and leave the reply code fields as they were.
                if (this.AsStatusSelected == AsStatus.완료
                    || this.AsStatusSelected == AsStatus.처리불가
                    )
                {
                    //장애사유
                    if (this.AsFaultReasonList.IsNullOrEmpty())
                    {
                        DialogManager.Alert(Overlay, $"장애사유 목록이 없습니다!");
                        return;
                    }

                    if (this.AsFaultReasonSelected == null)
                    {
                        DialogManager.Alert(Overlay, $"장애사유가 선택되지 않았습니다.");
                        return;
                    }

                    // The reason code and display name are written only to AfterServiceItem, not
                    // to the other requests in AfterServiceItemList.
                    AfterServiceItem.ReplyReasonCode = this.AsFaultReasonSelected.MstCode;
                    AfterServiceItem.ReplyReasonInfo = this.AsFaultReasonSelected.MstDisplayName;

                    //처리항목
                    if (this.AsFaultHandleList.IsNullOrEmpty())
                    {
                        // An empty handling list blocks the save. This can happen when the reason
                        // setter found no handling codes on MainVM.
                        DialogManager.Alert(Overlay, $"처리항목 목록이 없습니다!");
                        return;
                    }

                    if (this.AsFaultHandleSelected == null)
                    {
                        DialogManager.Alert(Overlay, $"처리항목이 선택되지 않았습니다.");
                        return;
                    }

                    AfterServiceItem.ReplyProcessCode = this.AsFaultHandleSelected.MstCode;
                    AfterServiceItem.ReplyProcessInfo = this.AsFaultHandleSelected.MstDisplayName;
                }

                // A re-registration needs a real request type. This is checked before the save, so
                // a missing type stops everything rather than leaving a saved result without its
                // follow-up request.
                if (this.NeedRegisterAS)
                {
                    if (this.AsTypeByCommonCodeSelected == null || this.AsTypeByCommonCodeSelected.IsDummy)
                    {
                        DialogManager.Alert(Overlay, $"AS접수를 위한 요청타입을 선택하세요");
                        return;
                    }
                }

                //이후 AS요청의 처리자의 AS결과코드 업데이트
                this.AfterServiceItem.AsStatus = this.AsStatusSelected;

                //처리 업데이트
                if (mode == EditModeType.MODIFY)
                {
                    // In MODIFY mode the modify time is refreshed and the existing reply user
                    // becomes the author. In NEW mode the request's existing ModifyTime is kept
                    // and then used as both the DML time and the reply time for every item below.
                    this.AfterServiceItem.ModifyTime = now;

                    //수정자 정보
                    user = this.AfterServiceItem.ReplyUserInfo;
                }

                //선택된 것만 추가! => 투명객체로 인하여 변경이력까지 불일치하는 버그발생하므로(2025. 07. 14)
                var attatchedPhotoFileInfoByReplyList = AfterServiceItem.AttatchedPhotoFileInfoByReplyList.Where(i => i.IsDummy == false);

                //신규객체는 비우ㅅ기
                var fileInfoByReplyListForRegister = new List<FileInfoViewModel>();

                //객체 일괄설정
                for (int i = 0; i < AfterServiceItemList.Count(); i++)
                {
                    // A fresh list is built on each pass so each request owns its own attachment
                    // copies. After the loop the variable holds the copies made for the last
                    // request, and that is the list the save call below receives.
                    fileInfoByReplyListForRegister = new List<FileInfoViewModel>();

                    // ElementAtOrDefault walks the list by index. The list was checked non-empty
                    // above, and its entries come from AfterServiceItemDtoViewModel.From.
                    var asItem = AfterServiceItemList.ElementAtOrDefault(i);

                    if(mode != EditModeType.MODIFY) //신규입력은 처리응답결과키만 신규
                    {
                        // New replies get a fresh ReplyKey per request. In MODIFY mode the
                        // existing key is kept so the stored reply is updated rather than
                        // duplicated.
                        asItem.ReplyKey = Util.CreateUniqueKeyOnUUID();
                    }

                    //처리결과
                    asItem.UpdateBaseDmlData(user.UserID, user.UserSeqId, AfterServiceItem.ModifyTime, user);
                    // Reply user, time and content are copied from the loaded request onto every
                    // request, so one dialog entry is applied to all targets.
                    asItem.ReplyUserInfo = user;
                    asItem.ReplyDateTime = AfterServiceItem.ModifyTime;
                    asItem.ReplyContent = AfterServiceItem.ReplyContent;

                    //처리결과 첨부파일
                    if (attatchedPhotoFileInfoByReplyList.IsNullOrEmpty() == false)
                    {
                        // attatchedPhotoFileInfoByReplyList is a deferred Where over the list
                        // instance read before the loop. Replacing a request's
                        // AttatchedPhotoFileInfoByReplyList later in the loop does not change what
                        // this query enumerates.
                        foreach (var item in attatchedPhotoFileInfoByReplyList)
                        {
                            // Each attachment is deep-copied per request, linked to that request
                            // through CustomKey = ReplyKey, and given a new FileKey. Example: two
                            // requests with three non-dummy photos yield two lists of three copies
                            // each, with different CustomKeys.
                            var dt = item.DeepCopy();

                            dt.CustomKey = asItem.ReplyKey;
                            dt.FileKey = Util.CreateUniqueKeyOnUUID();

                            if (mode != EditModeType.MODIFY)
                            {
                                // FileID is reset to 0 for new replies; in MODIFY mode the copied
                                // FileID is kept.
                                dt.FileID = 0;
                            }


                            fileInfoByReplyListForRegister.Add(dt);
                        }
                    }

                    // The loop has already changed the in-memory requests at this point, so
                    // answering anything but YES in the confirmation below leaves these changes
                    // unsaved but still applied.
                    asItem.AttatchedPhotoFileInfoByReplyList = fileInfoByReplyListForRegister;
                }

                //확인메시지
                var msgState = DialogManager.ConfirmSave(Overlay, Res.common_SaveAsk);
                Console.WriteLine($"확인메시지 결과={msgState}");
                // Only YES saves. Any other answer skips the save, the re-registration and the
                // close, and leaves the dialog open.
                if (msgState == DialogReturnType.YES)
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");
                        // The result is saved as an UPDATE of the existing requests; the detail
                        // type tells the server whether a reply is being added or edited.
                        var setType = SetType.UPDATE;

                        var replyDmlDetailBy = BoardDmlDetailType.처리_추가;

                        if (mode == EditModeType.MODIFY)
                        {
                            replyDmlDetailBy = BoardDmlDetailType.처리_수정;
                        }
                        else
                        {
                            replyDmlDetailBy = BoardDmlDetailType.처리_추가;
                        }


                        //요청처리 결과 저장
                        var replyDmlDetailByHint = "AS처리 등록";   //: 새로고침 하면 등록한 내역이 갱신되지 않으므로 의도를 불명확하지 않도록 'AS결과' -> 'AS처리'로 변경(2025.07.23)

                        progress?.Report(replyDmlDetailByHint);

                        // The whole AfterServiceItemList is sent, together with the attachment
                        // list built on the last pass of the loop above.
                        var queryByAfterServiceResultResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(
                            AfterServiceItemList,
                            false,
                            false,
                            setType: setType,
                            setDetailType: replyDmlDetailBy,
                            attatchedPhotoFileInfoList: fileInfoByReplyListForRegister);

                        var queryByAfterServiceResultRunResult = queryByAfterServiceResultResult.QueryResult;

                        // As in the delete path, a partial failure only alerts with the success
                        // and failure counts and does not set errorLog, so processing continues to
                        // re-registration and closing.
                        if (queryByAfterServiceResultRunResult.IsSuccess)
                        {
                            var successList = queryByAfterServiceResultResult.ResultData.SuccessList;
                            var failList = queryByAfterServiceResultResult.ResultData.FailList;
                            LogUtil.AddLog($"successList={successList?.Count()} / failList={failList?.Count()}", LogType.INFO);
                            if (failList?.Any() == true)
                            {
                                DialogManager.Alert(Overlay, $"일부 항목 처리 실패\r\n- 성공: {successList?.Count()} / 실패: {failList?.Count()}");
                            }

                            //ViewModel 다시 불러오기
                            var reloadData = new DataReloadRequestMessageWithTarget<MenuType>(new List<MenuType>
                            {
                                MenuType.AS결과_처리등록_연결안내,
                                MenuType.유지관리종합정보_AS요청게시판
                            }.Distinct().ToList(), MenuType.AS요청게시판_결과등록);
                            // The reload message names the connection guide menu and the AS
                            // request board menu as targets, with the result registration menu as
                            // sender.
                            MessagingService.SendMessage(reloadData);
                        }
                        else
                        {
                            // Same error text layout as the delete path; a non-empty errorLog
                            // stops the re-registration and keeps the dialog open.
                            errorLog = queryByAfterServiceResultResult.ErrorLog;

                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {queryByAfterServiceResultRunResult.ResultCode}({Res.common_ErrorCode}: {queryByAfterServiceResultRunResult.ResultErrorCodeDisplay})\r\n- {queryByAfterServiceResultRunResult.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryByAfterServiceResultRunResult.ResultCode}({Res.common_ErrorCode}: {queryByAfterServiceResultRunResult.ResultErrorCodeDisplay})\r\n- {queryByAfterServiceResultRunResult.Reason}";
                        }

                        progress?.Report(Res.common_End ?? "");

                        return;
                    },
                    message: Res.common_OnQuery);

                    // A failed result save is logged and shown, and nothing further runs. On
                    // success the flow may go on to re-register a request, then closes.
                    if (!string.IsNullOrWhiteSpace(errorLog))
                    {
                        LogUtil.AddLog(errorLog, LogType.ERROR);
                        DialogManager.Alert(Overlay, errorLog);
                    }
                    else
                    {
                        //계속하여 AS접수 여부에 따른 처리
                        if (this.NeedRegisterAS 
                            && this.AsTypeByCommonCodeSelected != null && !this.AsTypeByCommonCodeSelected.IsDummy
                            && this.AfterServiceItemList.IsNullOrEmpty() == false
                            && this.AfterServiceItem != null)
                        {
                            //원본 getFromOriginal
                            var afterServiceItemForRegister
                            = AfterServiceItemDtoViewModel.From(this.AfterServiceItem);
                            // The follow-up request is built from a copy made by From, then turned
                            // into a new, waiting request. The conditions above ensure
                            // NeedRegisterAS still holds, a real type is selected and the source
                            // request exists.
                            if (afterServiceItemForRegister != null)
                            {
                                /// 클론데이터 수정 - START ///

                                //업체정보
                                afterServiceItemForRegister.CompanyId = 0;
                                // Company data is cleared so the new request is not tied to the
                                // company of the original request.
                                afterServiceItemForRegister.CompanyInfo = null;

                                //입력: null값 처리
                                afterServiceItemForRegister.UpdateBaseDmlData(user.UserID, user.UserSeqId, now, user, updateSaveInfo: true);

                                //AS아이디
                                //: 단말기AS는 서버DB의 시퀀스키 번호를 DTO에 할당, 계량기AS는 처리접수번호(yyMMddXXX)를 DTO에 할당(여기선 부여 안함)
                                afterServiceItemForRegister.AsBoardId = 0;

                                //AS고유키
                                afterServiceItemForRegister.AsBoardKey = Util.CreateUniqueKeyOnUUID();

                                //AS처리구분 미처리상태
                                afterServiceItemForRegister.AsStatus = AsStatus.대기;

                                //요청구분
                                afterServiceItemForRegister.AsTypeCode = this.AsTypeByCommonCodeSelected.MstCode;

                                //요청키
                                afterServiceItemForRegister.ReqKey = Util.CreateUniqueKeyOnUUID();

                                //A/S처리 요청정보
                                afterServiceItemForRegister.ReqUserSeqId = user.UserSeqId;
                                // The requester is the author chosen above, so in MODIFY mode this
                                // is the existing reply user, not the logged-in user.
                                afterServiceItemForRegister.RequestDateTime = now;
                                afterServiceItemForRegister.RequestUserInfo = user;
                                // NeedRegisterAS is true only for 처리불가, and Ok already rejected
                                // 처리불가 without a selected reason and handle, so both names are
                                // available for the template.
                                var template = $"장애사유:{this.AsFaultReasonSelected.MstDisplayName}" +
                                                    $"\r\n처리항목:{this.AsFaultHandleSelected.MstDisplayName}";
                                afterServiceItemForRegister.ReqContent = template;

                                //요청 첨부파일
                                IEnumerable<FileInfoViewModel> fileInfoByReqListForRegister = null;
                                // Request attachments copied by From are stamped as new files: DML
                                // data for the author, CustomKey pointing at the new ReqKey, a
                                // fresh FileKey and FileID 0. The same list is later passed as the
                                // attachment argument of the insert.
                                if (!afterServiceItemForRegister.AttatchedPhotoFileInfoByRequestList.IsNullOrEmpty())
                                {
                                    fileInfoByReqListForRegister = afterServiceItemForRegister.AttatchedPhotoFileInfoByRequestList.ToList();

                                    foreach (var item in fileInfoByReqListForRegister)
                                    {
                                        item.UpdateBaseDmlData(user.UserID, user.UserSeqId, now, user, updateSaveInfo: true);

                                        //: 등록 수행시 공통프로시저 내에서 "SPLIT" FileID, FileKey 할당
                                        item.CustomKey = afterServiceItemForRegister.ReqKey;         //키 : ReqKey
                                        item.FileKey = Util.CreateUniqueKeyOnUUID();    
                                        item.FileID = 0;                                //첨부파일 아이디는 0으로 리셋
                                    }

                                    afterServiceItemForRegister.AttatchedPhotoFileInfoByRequestList = fileInfoByReqListForRegister;
                                }

                                //A/S처리 응답정보
                                afterServiceItemForRegister.ReplyKey = Util.CreateUniqueKeyOnUUID();
                                // All reply fields are reset so the new request starts unanswered,
                                // with a new ReplyKey and ReplyDateTime at default(DateTime).
                                afterServiceItemForRegister.ReplyUserSeqId = 0;
                                afterServiceItemForRegister.ReplyDateTime = default(DateTime);
                                afterServiceItemForRegister.ReplyUserInfo = null;
                                afterServiceItemForRegister.ReplyContent = null;
                                afterServiceItemForRegister.ReplyReasonCode = null;
                                afterServiceItemForRegister.ReplyReasonInfo = null;
                                afterServiceItemForRegister.ReplyProcessCode = null;
                                afterServiceItemForRegister.ReplyProcessInfo = null;
                                afterServiceItemForRegister.AttatchedPhotoFileInfoByReplyList = null;

                                /// 클론데이터 수정 - END ///
                                var afterServiceItemListForRegister
                                    = new List<AfterServiceItemDtoViewModel>()
                                    {
                                      afterServiceItemForRegister
                                    };

                                // A second progress run inserts the single new request with
                                // SetType.INSERT and detail 요청_추가.
                                await RunActionInProgressAsync(async (progress) =>
                                {
                                    LogUtil.AddLog($"RunActionInProgressAsync:  (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                                    progress?.Report(Res.common_Begin ?? "");

                                    var setType = SetType.INSERT;

                                    //AS요청 시에는 모든 항목이 '완료'항목이므로 그외에 필터 미적용
                                    var getAfterServiceRegisterDmlDetailBy = BoardDmlDetailType.요청_추가;
                                    var getAfterServiceRegisterDmlDetailByHint = "AS요청 등록";

                                    progress?.Report(getAfterServiceRegisterDmlDetailByHint);

                                    // Unlike the update and delete calls, the two boolean
                                    // arguments are true here, and the request attachments are
                                    // passed for registration.
                                    var getQueryByAfterServiceRegisterResult = await MainVM.DataQueryMaintenanceManagementAfterServiceRegister(
                                        afterServiceItemListForRegister,
                                        true,
                                        true,
                                        setType: setType,
                                        setDetailType: getAfterServiceRegisterDmlDetailBy,
                                        attatchedPhotoFileInfoList: afterServiceItemForRegister.AttatchedPhotoFileInfoByRequestList);

                                    var getQueryByAfterServiceRegisterRunResult = getQueryByAfterServiceRegisterResult.QueryResult;

                                    // On success one alert reports either the failure and success
                                    // counts or the completion message, which notes that identical
                                    // requests are excluded.
                                    if (getQueryByAfterServiceRegisterRunResult.IsSuccess)
                                    {
                                        var successList = getQueryByAfterServiceRegisterResult.ResultData.SuccessList;
                                        var failList = getQueryByAfterServiceRegisterResult.ResultData.FailList;
                                        LogUtil.AddLog($"successList={successList?.Count()} / failList={failList?.Count()}", LogType.INFO);

                                        var msgStr = $"AS요청 재접수 처리 완료 되었습니다.(동일건: 접수제외)";
                                        DialogManager.Alert(Overlay, failList?.Any() == true ? $"AS요청 재접수 처리 실패: {failList.Count()}건 (성공: {successList?.Count()}건)" : msgStr);
                                    }
                                    else
                                    {
                                        errorLog = getQueryByAfterServiceRegisterResult.ErrorLog;

                                        if (string.IsNullOrWhiteSpace(errorLog))
                                            errorLog = $"{errorLog}\r\n- {getQueryByAfterServiceRegisterRunResult.ResultCode}({Res.common_ErrorCode}: {getQueryByAfterServiceRegisterRunResult.ResultErrorCodeDisplay})\r\n- {getQueryByAfterServiceRegisterRunResult.Reason}";
                                        else
                                            errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {getQueryByAfterServiceRegisterRunResult.ResultCode}({Res.common_ErrorCode}: {getQueryByAfterServiceRegisterRunResult.ResultErrorCodeDisplay})\r\n- {getQueryByAfterServiceRegisterRunResult.Reason}";
                                    }

                                    progress?.Report(Res.common_End ?? "");

                                    return;
                                },
                                message: Res.common_OnQuery);

                                // A re-registration error is logged and shown, but it does not
                                // stop the close below, because the result save already succeeded.
                                if (!string.IsNullOrWhiteSpace(errorLog))
                                {
                                    LogUtil.AddLog(errorLog, LogType.ERROR);
                                    DialogManager.Alert(Overlay, errorLog);
                                }
                            }

                        }

                        // Closes the dialog after a successful result save, whether or not a
                        // re-registration ran or failed.
                        base.Ok(obj);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions end the method without closing, so the dialog stays open, and the
                // finally block below clears the busy state.
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
            }
            finally
            {
                // Runs on every exit, including the early validation returns, so the busy
                // indicator and log text never stay set.
                LogStr = "";
                IsBusy = false;
            }
        }

        public override void Cancel(object obj)
        {
            // Adds nothing to the base cancel; nothing is saved or reverted here.
            base.Cancel(obj);
        }


        /// <summary>
        /// ViewModel 초기화 처리
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Initialisation is left entirely to the base class; the target state is set in
            // LoadAsync.
            base.InitiaizeVM(caller: caller);
        }



        /// <summary>
        /// (Custom) ViewModel 로딩 처리
        /// </summary>
        /// <param name="loadParam"></param>
        /// <param name="caller"></param>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Errors here are reported through LogStr, which the inner lambda writes and the code
            // after the await reads.
            string errorLog = null;
            try
            {
                // The base load runs first; IsBusy is set afterwards and is reset in the finally
                // block.
                await base.LoadAsync(loadParam, caller: caller);

                errorLog = null;

                IsBusy = true;

                var source = new CancellationTokenSource();
                var startDate = DateTime.Now;


                //최초로드 파라미터
                if (loadParam is IEnumerable<SuyonggaTotalInfoDtoViewModel> targetSuyonggaInfoList)
                {
                    //대상 수용가리스트
                    this.TargetSuyonggaInfoList = targetSuyonggaInfoList.ToList(); //객체에 대한 강한 참조

                    //대상 단일 수용가
                    this.TargetSuyonggaInfo = TargetSuyonggaInfoList.FirstOrDefault();

                    //대상 AS요청리스트
                    this.AfterServiceItemList = TargetSuyonggaInfoList.Select(i => AfterServiceItemDtoViewModel.From(i.AfterServiceItem)).ToList();

                    //대상 AS요청
                    this.AfterServiceItem = this.AfterServiceItemList.FirstOrDefault();

                    // Before this point the load parameter has been copied to a list, its first
                    // entry is the single target, AfterServiceItemList holds a From copy of each
                    // target's request, and AfterServiceItem is the first copy, which has run the
                    // guide-message setter. AfterServiceItem is null when the list is empty or the
                    // first copy is null.
                    if (this.AfterServiceItem != null)
                    {
                        await RunActionInProgressAsync(async (progress) =>
                        {
                            LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                            progress?.Report(Res.common_Begin ?? "");

                            var afterServiceItem = this.AfterServiceItem;
                            // The first request is re-read by its AsBoardKey; the second argument
                            // is passed as null.
                            var queryFromEdmsAfterServiceResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetail(
                                afterServiceItem.AsBoardKey,
                                null);

                            var queryFromEdmsAfterServiceRunResult = queryFromEdmsAfterServiceResult.QueryResult;

                            if (queryFromEdmsAfterServiceRunResult.IsSuccess)
                            {
                                var asItem = queryFromEdmsAfterServiceResult.ResultData;
                                // A successful call can still return no item. The toast and LogStr
                                // report it, and the request built from the load parameter stays
                                // in place.
                                if (asItem == null)
                                {
                                    errorLog = "응답 AS 객체가 NULL입니다";
                                    this.Overlay.ToastAsync(errorLog);
                                    this.LogStr = errorLog;
                                    progress?.Report(Res.common_End ?? "");
                                    return;

                                }
                                // Assigning the fresh item runs the AfterServiceItem setter again,
                                // so the guide message and type flags reflect the re-read type
                                // code.
                                this.AfterServiceItem = asItem;
                                // After a successful read, the re-read item replaces the first
                                // entry. The other requests the caller passed in stay in the list.
                                this.AfterServiceItemList[0] = AfterServiceItem;
                            }
                            else
                            {
                                // A failed read leaves the From copies in place and puts the
                                // combined error text into LogStr for the alert below.
                                errorLog = queryFromEdmsAfterServiceResult.ErrorLog;

                                if (string.IsNullOrWhiteSpace(errorLog))
                                    errorLog = $"{errorLog}\r\n- {queryFromEdmsAfterServiceRunResult.ResultCode}({Res.common_ErrorCode}: {queryFromEdmsAfterServiceRunResult.ResultErrorCodeDisplay})\r\n- {queryFromEdmsAfterServiceRunResult.Reason}";
                                else
                                    errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryFromEdmsAfterServiceRunResult.ResultCode}({Res.common_ErrorCode}: {queryFromEdmsAfterServiceRunResult.ResultErrorCodeDisplay})\r\n- {queryFromEdmsAfterServiceRunResult.Reason}";

                                this.LogStr = errorLog;
                            }

                            progress?.Report(Res.common_End ?? "");

                            return;
                        },
                        message: Res.common_OnQuery);

                    }
                    else
                    {
                        // No request could be built from the targets, so the alert below reports
                        // it.
                        LogStr = "AS 객체가 없습니다.";
                    }
                }
                else
                {
                    // Any load parameter that is not a sequence of SuyonggaTotalInfoDtoViewModel
                    // is rejected; the targets and requests stay unset.
                    this.IsMultiTarget = false;

                    LogStr = $"loadParam type mismatch: {loadParam}";
                }

                //오류출력
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // LogStr is shown as an alert whenever a step above set it; the finally block
                    // then clears it.
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr is cleared on every exit, so load messages exist only while this method
                // runs.
                this.LogStr = "";
                IsBusy = false;
                this.LogStr = null;
            }

        }

        public override async Task ReLoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // The loadParam argument is not forwarded; the base reload receives the stored
            // LoadParam property.
            await base.ReLoadAsync(loadParam: LoadParam, caller: caller);
        }

        #region Messaging

        public override void InitMessaging([CallerMemberName] string caller = "")
        {
            base.InitMessaging(caller);

            // The shared MessagingManager instance replaces whatever MessagingService the base set
            // up.
            MessagingService = FensaTia.MessagingManager.Instance;

            //ViewModel 다시 불러오기 메시지수신 메서드 등록
            MessagingService.RegisterMessage<DataReloadRequestMessageWithTarget<MenuType>>(this, async (recipient, message) =>
            {
                // The reload handler only logs the message; it does not reload this view model.
                // Dispose unregisters it.
                LogUtil.AddLog($"recipient={recipient} / sender={message.Sender} / message={message} / ClassInstanceID={this.ClassInstanceID}", LogType.INFO);
            });

        }
        #endregion

        #region 종료
        public override void Destroyed()
        {
            // The base Dispose runs before base Destroyed, so this class's Dispose override runs
            // before the base teardown.
            base.Dispose();

            base.Destroyed();
        }
        /// <summary>
        /// This code added to correctly implement the disposable pattern.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposedValue makes repeated calls skip the cleanup here, while the base Dispose
            // below still runs.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The targets are dropped, not disposed, because they belong to the caller
                    // that passed them in.
                    this.TargetSuyonggaInfo = null;

                    this.TargetSuyonggaInfoList = null;

                    // The loaded request is also the first entry of AfterServiceItemList after a
                    // successful load, so that object may be disposed twice, once here and once in
                    // the loop below.
                    this.AfterServiceItem?.Dispose();
                    this.AfterServiceItem = null;

                    // Each request copy is disposed, then the list is cleared and dropped.
                    if (!this.AfterServiceItemList.IsNullOrEmpty())
                    {
                        foreach (var item in this.AfterServiceItemList)
                        {
                            item?.Dispose();
                        }

                        this.AfterServiceItemList.Clear();
                        this.AfterServiceItemList = null;
                    }

                    if (!this.AsFaultReasonList.IsNullOrEmpty())
                    {
                        // Items are reached by index through ElementAtOrDefault, so a deferred
                        // Where query is re-evaluated against MainVM's list on each step. The
                        // disposed objects are then MainVM's own code entries.
                        var length = this.AsFaultReasonList.Count();
                        for (int i = 0; i < length; i++)
                        {
                            var item = this.AsFaultReasonList.ElementAtOrDefault(i);
                            if (item != null)
                            {
                                item?.Dispose();
                                item = null;
                            }

                        }

                        //지연실행 제거!! : 강참조문제
                        (this.AsFaultReasonList as IList<CommonCodeInfoDtoViewModel>)?.Clear();
                        // The Clear above runs only when the list is an IList, which a deferred
                        // Where query is not; the reference is dropped in every case.
                        this.AsFaultReasonList = null;
                    }
                    // The selected reason is disposed as well, and it is usually also an entry of
                    // the reason list.
                    this.AsFaultReasonSelected?.Dispose();
                    this.AsFaultReasonSelected = null;

                    if (!this.AsFaultHandleList.IsNullOrEmpty())
                    {
                        // Same per-item disposal as for the reason list; the handling list may be
                        // one of MainVM's lists, so its entries are disposed here too.
                        var length = this.AsFaultHandleList.Count();
                        for (int i = 0; i < length; i++)
                        {
                            var item = this.AsFaultHandleList.ElementAtOrDefault(i);
                            if (item != null)
                            {
                                item?.Dispose();
                                item = null;
                            }

                        }

                        //지연실행 제거!! : 강참조문제
                        (this.AsFaultHandleList as IList<CommonCodeInfoDtoViewModel>)?.Clear();
                        this.AsFaultHandleList = null;
                    }
                    // After the selections are released, this view model's reload registrations
                    // are removed from the messaging service.
                    this.AsFaultHandleSelected?.Dispose();
                    this.AsFaultHandleSelected = null;



                    //메시징 등록해제
                    this.MessagingService.UnregisterAllMessages<DataReloadRequestMessageWithTarget<MenuType>>(this);
                }
            }
            // The base Dispose runs on every call, whether or not this class had already cleaned
            // up.
            base.Dispose(disposing);
        }

        #endregion

        #endregion

        #region 질의기능

        /// <summary>
        /// AS대상 조회
        /// </summary>
        /// <param name="queryParam"></param>
        /// <returns></returns>
        public async Task QueryAsync(SuyonggaTotalInfoDtoViewModel queryParam)
        {
            // Kept for a parity with the other query paths, it is copied into LogStr after the
            // await.
            string errorLog = null;

            try
            {
                // LogStr starts empty so that only messages from this call are shown.
                this.LogStr = null;

                errorLog = null;

                // Checked in order: missing parameter, missing 수용가 info, missing request. Each
                // sets LogStr, and no query runs.
                if (queryParam == null)
                {
                    LogStr = $"조회 파라미터가 없습니다!";
                }
                else if (queryParam.SuyonggaInfo == null)
                {
                    LogStr = Res.common_NoSelectedSuyongga ?? "";
                }
                else if (queryParam.AfterServiceItemLoadaram == null)
                {
                    LogStr = "AS 요청 객체가 없습니다!";
                }
                else
                {
                    await RunActionInProgressAsync(async (progress) =>
                    {
                        LogUtil.AddLog($" (ThreadId: {Thread.CurrentThread.ManagedThreadId} / IsBackground: {Thread.CurrentThread.IsBackground})", LogType.DEBUG);

                        progress?.Report(Res.common_Begin ?? "");

                        // The request to read comes from AfterServiceItemLoadaram, and its
                        // AsBoardKey is used for the detail query.
                        var afterServiceItem = queryParam.AfterServiceItemLoadaram;
                        var queryFromEdmsAfterServiceResult = await MainVM.DataQueryMaintenanceManagementAfterServiceDetail(
                            afterServiceItem.AsBoardKey,
                            null);

                        var queryFromEdmsAfterServiceRunResult = queryFromEdmsAfterServiceResult.QueryResult;

                        if (queryFromEdmsAfterServiceRunResult.IsSuccess)
                        {
                            // Assigning the result runs the AfterServiceItem setter, which
                            // recomputes the guide message and flags. AfterServiceItemList is not
                            // updated here.
                            this.AfterServiceItem = queryFromEdmsAfterServiceResult.ResultData;
                            // A null result has already cleared the type flags through the
                            // setter's guard. The toast reports it, and the OK button state is
                            // left unchanged.
                            if (AfterServiceItem == null)
                            {
                                Overlay.ToastAsync($"응답 AS 객체가 NULL입니다.");
                                progress?.Report(Res.common_End ?? "");
                                return;
                            }

                            #region 버튼상태 갱신 처리

                            //버튼상태 갱신 처리
                            var isAsDone = AfterServiceItem.IsDone;

                            #region '완료'인 경우는, 무조건 수정/삭제 불가로 처리

                            // A finished request hides the OK button, so its result cannot be
                            // saved again from this dialog.
                            if (isAsDone)
                            {
                                //버튼숨김
                                base.IsOkButtonVisible = false;
                            }
                            else
                            {

                                //버튼표시
                                base.IsOkButtonVisible = true;
                                // For an open request the OK button is shown and relabelled
                                // "처리등록".
                                base.OkContents = "처리등록";
                            }

                            #endregion

                            #endregion
                        }
                        else
                        {
                            // The failure text is built as in the other query paths and passed to
                            // LogStr after the await.
                            errorLog = queryFromEdmsAfterServiceResult.ErrorLog;

                            if (string.IsNullOrWhiteSpace(errorLog))
                                errorLog = $"{errorLog}\r\n- {queryFromEdmsAfterServiceRunResult.ResultCode}({Res.common_ErrorCode}: {queryFromEdmsAfterServiceRunResult.ResultErrorCodeDisplay})\r\n- {queryFromEdmsAfterServiceRunResult.Reason}";
                            else
                                errorLog += $"\r\n---------------\r\n{errorLog}\r\n- {queryFromEdmsAfterServiceRunResult.ResultCode}({Res.common_ErrorCode}: {queryFromEdmsAfterServiceRunResult.ResultErrorCodeDisplay})\r\n- {queryFromEdmsAfterServiceRunResult.Reason}";
                        }

                        progress?.Report(Res.common_End ?? "");

                        return;
                    },
                    message: Res.common_OnQuery);
                    // errorLog stays null on success and on a null result, so no alert follows in
                    // those cases.
                    LogStr = errorLog;
                }

                //오류출력
                if (!string.IsNullOrWhiteSpace(LogStr))
                {
                    // IsBusy is cleared before the alert so the dialog is not left looking busy
                    // behind it.
                    IsBusy = false;
                    LogUtil.AddLog(LogStr, LogType.ERROR);
                    DialogManager.Alert(Overlay, LogStr);
                    return;
                }
            }
            catch (Exception e)
            {
                LogUtil.AddLog($"{e.GetType()}\r\n{e.Message}\r\n{e.StackTrace}", LogType.ERROR);
                IsBusy = false;
            }
            finally
            {
                // LogStr and IsBusy are reset on every exit, including after an exception.
                this.LogStr = "";
                IsBusy = false;
            }
        }

        #endregion

        #endregion 메서드(Methods)
    }
    #endregion
}
