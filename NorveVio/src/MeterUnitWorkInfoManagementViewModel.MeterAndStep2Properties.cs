/*
 * Holds the bindable state of the two-step meter replacement dialog and turns each input change
 * into validation flags. Text inputs are parsed into numbers, selections and serial numbers are
 * checked for blank or dummy entries, and each check writes a HasErrorBy... flag through its
 * property setter. The step 1 flag setters recompute IsStep1Success from twelve backing fields.
 * The communication-test flags and IsStep2CommTestDone recompute the nullable IsStep2Success,
 * whose setter resets the step 2 error list and re-announces derived properties. IsWorkReasonClose
 * and IsStep2SuccessOverride suppress errors, so a flag can read false even when the input behind
 * it is bad.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using FensaTia;
using DorleZo;
using LanvoRix;

namespace NorveVio
{
    public partial class MeterUnitWorkInfoManagementViewModel : DialogViewModel
    {
        #region Step 1 Property

        #region HasError Step 1
        /// <summary>
        /// 신규용 검교체계량기 검침지침값 이상 치(범위) 입력함
        /// </summary>
        public bool HasErrorByNewMeterValueInvalid
        {
            get { return _hasErrorByNewMeterValueInvalid; }
            set
            {
                // The value is stored through SetProperty first. The checks below may then rewrite
                // the backing field, so the field, not the incoming value, is what feeds
                // IsStep1Success.
                SetProperty(ref _hasErrorByNewMeterValueInvalid, value);

                // 03: 시공불량 재시공(보강검침) 시는 에러 체크 하지 않고, 작업결과 저장 요청 후 서버에서의 검침이력 업데이트 하지 않음
                if (IsWorkReasonClose is true)
                {
                    // While IsWorkReasonClose is true, the flag is cleared directly on the backing
                    // field after SetProperty. The aggregate below then treats the new-meter
                    // reading as valid whatever the caller passed.
                    _hasErrorByNewMeterValueInvalid = false;
                }

                // true 시 검침값 or 만료년월 에러 메시지 초기화
                if (_hasErrorByNewMeterValueInvalid)
                {
                    // Keeps the two new-meter reading flags apart: once the value is missing, the
                    // below-baseline flag is cleared, so at most one of the pair describes the
                    // reading. Assigning through the property also reruns that setter and its own
                    // IsStep1Success recomputation.
                    HasErrorByNewMeterValueInvalidInput = false;
                }

                // Step 1 passes only when all twelve backing flags are false; for example, a
                // single true _hasErrorByCaliberType makes it false. The same conjunction is
                // repeated in each of the six setters in this region, so a new step 1 flag has to
                // be added to every copy to take part.
                IsStep1Success = !_hasErrorByOldMeterValueInvalid
                                 && !_hasErrorByOldMeterValueInvalidInput
                                 && !_hasErrorByFrozenBurstWithBuilding
                                 && !_hasErrorByFrozenBurstWithReason
                                 && !_hasErrorByFrozenBurstWithLaggingType
                                 && !_hasErrorByMeterSerialNumberInvalid
                                 && !_hasErrorByNewMeterValueInvalid
                                 && !_hasErrorByNewMeterValueInvalidInput
                                 && !_hasErrorByNewMeterExpireDate
                                 && !_hasErrorByProductionCompany
                                 && !_hasErrorByMeterUnitType
                                 && !_hasErrorByCaliberType
                    ;
            }
        }

        /// <summary>
        /// 신규용 검교체계량기 검침지침값이 – 와 숫자 외의 입력이 포함 되어 있음
        /// </summary>
        public bool HasErrorByNewMeterValueInvalidInput
        {
            get { return _hasErrorByNewMeterValueInvalidInput; }
            set
            {
                // The setter does not check whether SetProperty saw a change, so it always
                // recomputes IsStep1Success, even for a repeated value.
                SetProperty(ref _hasErrorByNewMeterValueInvalidInput, value);

                // 03: 시공불량 재시공(보강검침) 시는 에러 체크 하지 않고, 작업결과 저장 요청 후 서버에서의 검침이력 업데이트 하지 않음
                if (IsWorkReasonClose is true)
                {
                    // Cleared on the field under IsWorkReasonClose, so a below-baseline new
                    // reading never blocks step 1 in that case.
                    _hasErrorByNewMeterValueInvalidInput = false;
                }

                IsStep1Success = !_hasErrorByOldMeterValueInvalid
                                 && !_hasErrorByOldMeterValueInvalidInput
                                 && !_hasErrorByFrozenBurstWithBuilding
                                 && !_hasErrorByFrozenBurstWithReason
                                 && !_hasErrorByFrozenBurstWithLaggingType
                                 && !_hasErrorByMeterSerialNumberInvalid
                                 && !_hasErrorByNewMeterValueInvalid
                                 && !_hasErrorByNewMeterValueInvalidInput
                                 && !_hasErrorByNewMeterExpireDate
                                 && !_hasErrorByProductionCompany
                                 && !_hasErrorByMeterUnitType
                                 && !_hasErrorByCaliberType
                    ;
            }
        }

        /// <summary>
        /// 신규용 검교체계량기 만료년월 미입력
        /// </summary>
        public bool HasErrorByNewMeterExpireDate
        {
            get { return _hasErrorByNewMeterExpireDate; }
            set
            {
                SetProperty(ref _hasErrorByNewMeterExpireDate, value);

                // 03: 시공불량 재시공(보강검침) 시는 에러 체크 하지 않고, 작업결과 저장 요청 후 서버에서의 검침이력 업데이트 하지 않음
                if (IsWorkReasonClose is true)
                {
                    // Under IsWorkReasonClose, a missing expiry date is not counted as a step 1
                    // error.
                    _hasErrorByNewMeterExpireDate = false;
                }

                IsStep1Success = !_hasErrorByOldMeterValueInvalid
                                 && !_hasErrorByOldMeterValueInvalidInput
                                 && !_hasErrorByFrozenBurstWithBuilding
                                 && !_hasErrorByFrozenBurstWithReason
                                 && !_hasErrorByFrozenBurstWithLaggingType
                                 && !_hasErrorByMeterSerialNumberInvalid
                                 && !_hasErrorByNewMeterValueInvalid
                                 && !_hasErrorByNewMeterValueInvalidInput
                                 && !_hasErrorByNewMeterExpireDate
                                 && !_hasErrorByProductionCompany
                                 && !_hasErrorByMeterUnitType
                                 && !_hasErrorByCaliberType
                    ;
            }
        }

        /// <summary>
        /// 신규용 검교체계량기 제작회사 미입력
        /// </summary>
        public bool HasErrorByProductionCompany
        {
            get { return _hasErrorByProductionCompany; }
            set
            {
                // The production company, meter type and caliber flags follow the same pattern:
                // store the value, clear it under IsWorkReasonClose, then recompute
                // IsStep1Success.
                SetProperty(ref _hasErrorByProductionCompany, value);

                // 03: 시공불량 재시공(보강검침) 시는 에러 체크 하지 않고, 작업결과 저장 요청 후 서버에서의 검침이력 업데이트 하지 않음
                if (IsWorkReasonClose is true)
                {
                    _hasErrorByProductionCompany = false;
                }

                IsStep1Success = !_hasErrorByOldMeterValueInvalid
                                 && !_hasErrorByOldMeterValueInvalidInput
                                 && !_hasErrorByFrozenBurstWithBuilding
                                 && !_hasErrorByFrozenBurstWithReason
                                 && !_hasErrorByFrozenBurstWithLaggingType
                                 && !_hasErrorByMeterSerialNumberInvalid
                                 && !_hasErrorByNewMeterValueInvalid
                                 && !_hasErrorByNewMeterValueInvalidInput
                                 && !_hasErrorByNewMeterExpireDate
                                 && !_hasErrorByProductionCompany
                                 && !_hasErrorByMeterUnitType
                                 && !_hasErrorByCaliberType
                    ;
            }
        }

        /// <summary>
        /// 신규용 검교체계량기 종류 미입력
        /// </summary>
        public bool HasErrorByMeterUnitType
        {
            get { return _hasErrorByMeterUnitType; }
            set
            {
                SetProperty(ref _hasErrorByMeterUnitType, value);

                // 03: 시공불량 재시공(보강검침) 시는 에러 체크 하지 않고, 작업결과 저장 요청 후 서버에서의 검침이력 업데이트 하지 않음
                if (IsWorkReasonClose is true)
                {
                    _hasErrorByMeterUnitType = false;
                }

                IsStep1Success = !_hasErrorByOldMeterValueInvalid
                                 && !_hasErrorByOldMeterValueInvalidInput
                                 && !_hasErrorByFrozenBurstWithBuilding
                                 && !_hasErrorByFrozenBurstWithReason
                                 && !_hasErrorByFrozenBurstWithLaggingType
                                 && !_hasErrorByMeterSerialNumberInvalid
                                 && !_hasErrorByNewMeterValueInvalid
                                 && !_hasErrorByNewMeterValueInvalidInput
                                 && !_hasErrorByNewMeterExpireDate
                                 && !_hasErrorByProductionCompany
                                 && !_hasErrorByMeterUnitType
                                 && !_hasErrorByCaliberType
                    ;
            }
        }

        /// <summary>
        /// 신규용 검교체계량기 호경 미입력
        /// </summary>
        public bool HasErrorByCaliberType
        {
            get { return _hasErrorByCaliberType; }
            set
            {
                SetProperty(ref _hasErrorByCaliberType, value);

                // 03: 시공불량 재시공(보강검침) 시는 에러 체크 하지 않고, 작업결과 저장 요청 후 서버에서의 검침이력 업데이트 하지 않음
                if (IsWorkReasonClose is true)
                {
                    _hasErrorByCaliberType = false;
                }

                IsStep1Success = !_hasErrorByOldMeterValueInvalid
                                 && !_hasErrorByOldMeterValueInvalidInput
                                 && !_hasErrorByFrozenBurstWithBuilding
                                 && !_hasErrorByFrozenBurstWithReason
                                 && !_hasErrorByFrozenBurstWithLaggingType
                                 && !_hasErrorByMeterSerialNumberInvalid
                                 && !_hasErrorByNewMeterValueInvalid
                                 && !_hasErrorByNewMeterValueInvalidInput
                                 && !_hasErrorByNewMeterExpireDate
                                 && !_hasErrorByProductionCompany
                                 && !_hasErrorByMeterUnitType
                                 && !_hasErrorByCaliberType
                    ;
            }
        }
        #endregion

        /// <summary>
        /// 교체계량기 계기번호
        /// </summary>
        public string MeterSerialNumber
        {
            get { return _meterSerialNumber; }
            set { SetProperty(ref _meterSerialNumber, value); }
        }

        /// <summary>
        /// 작성일 전월 업무처리서 검침일시
        /// </summary>
        public DateTime? LastMonthTaxMeterDate
        {
            get { return _lastMonthTaxMeterDate; }
            set { SetProperty(ref _lastMonthTaxMeterDate, value); }
        }

        /// <summary>
        /// 작성일 전월 업무처리서 검침지침값
        /// </summary>
        public double? LastMonthTaxMeterValue
        {
            get { return _lastMonthTaxMeterValue; }
            set { SetProperty(ref _lastMonthTaxMeterValue, value); }
        }

        /// <summary>
        /// 작성일 전월 업무처리서 사용량
        /// </summary>
        public double? LastMonthUsagedValue
        {
            get { return _lastMonthUsagedValue; }
            set { SetProperty(ref _lastMonthUsagedValue, value); }
        }

        /// <summary>
        /// 사용자 설정 자릿수에 맞게 입력된 교체전 검침지침값
        /// </summary>
        public string OldMeterValueText
        {
            get { return _oldMeterValueText; }
            set
            {
                // Parsing runs only when the text actually changes. An unchanged assignment leaves
                // OldMeterValue and its flags as they were.
                if (SetProperty(ref _oldMeterValueText, value))
                {
                    // NumberStyles.Any with the current culture accepts signs, thousands
                    // separators, currency symbols, parentheses and exponents. Under an en-US
                    // culture, "1,234.5" becomes 1234.5 and "(12)" becomes -12. Empty, null or
                    // unparsable text fails and yields null, which the OldMeterValue setter
                    // reports as a missing reading.
                    if (double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out double oldMeterValue))
                    {
                        OldMeterValue = oldMeterValue;
                    }
                    else
                    {
                        OldMeterValue = null;
                    }
                }
            }
        }

        /// <summary>
        /// 입력된 교체전 도시가스 검침지침값
        /// </summary>
        public double? OldMeterValue
        {
            get { return _oldMeterValue; }
            set
            {
                // Flags are updated only when the parsed value differs from the stored one.
                // Setting null while it is already null, for example two different unparsable
                // texts in a row, leaves both flags unchanged.
                if (SetProperty(ref _oldMeterValue, value))
                {
                    // A missing value and a below-baseline value are mutually exclusive errors:
                    // null sets the missing flag and clears the baseline flag.
                    if (!_oldMeterValue.HasValue)
                    {
                        HasErrorByOldMeterValueInvalid = true;
                        HasErrorByOldMeterValueInvalidInput = false;
                    }
                    else
                    {
                        HasErrorByOldMeterValueInvalid = false;

                        // The comparison with meterValueBaseLine is a strict less-than, so a
                        // reading exactly equal to the baseline is accepted.
                        if (_oldMeterValue < meterValueBaseLine)
                        {
                            HasErrorByOldMeterValueInvalidInput = true;
                        }
                        else
                        {
                            HasErrorByOldMeterValueInvalidInput = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 식별 번호에 수기 문제로 인한 교체전 검침지침값 이력 조회가 안되는 경우 검침지침값 검증 체크 비활성화
        /// </summary>
        public bool CanNotReadMeterValue
        {
            get { return _canNotReadMeterValue; }
            set
            {
                if (SetProperty(ref _canNotReadMeterValue, value))
                {
                    // When the text was not already null, clearing it runs the parse chain first:
                    // null text fails to parse, OldMeterValue becomes null, and the
                    // missing-reading flag goes true. The branch below must come after this, so
                    // that it has the last word on both flags.
                    OldMeterValueText = null;

                    if (_canNotReadMeterValue)
                    {
                        // Switching the check on clears both old-reading errors, overwriting what
                        // the text reset just produced.
                        HasErrorByOldMeterValueInvalid = false;
                        HasErrorByOldMeterValueInvalidInput = false;
                    }
                    else
                    {
                        // Switching back demands a fresh reading. With the text now empty, the
                        // reading counts as missing until the user types one.
                        HasErrorByOldMeterValueInvalid = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// 동파상황 체크 여부 속성 값
        /// </summary>
        public bool HasFrozenBurst
        {
            get { return _hasFrozenBurst; }
            set
            {
                if (SetProperty(ref _hasFrozenBurst, value))
                {
                    if (!_hasFrozenBurst)
                    {
                        // Unchecking frozen burst drops all three frozen-burst errors without
                        // touching the current selections.
                        HasErrorByFrozenBurstWithBuilding = false;
                        HasErrorByFrozenBurstWithReason = false;
                        HasErrorByFrozenBurstWithLaggingType = false;
                    }
                    else
                    {
                        // Checking it resets each selection to the first list entry, or to null
                        // for an empty list. The three lists must be non-null here, since
                        // FirstOrDefault throws on a null source.
                        BuildingUseSelected = BuildingUseList.FirstOrDefault();
                        FrozenBurstReasonSelected = FrozenBurstReasonList.FirstOrDefault();
                        LaggingTypeSelected = LaggingTypeList.FirstOrDefault();

                        // The flags are forced true after the selections, overriding whatever the
                        // selection setters just computed. Because those setters act only on a
                        // change, choosing the entry that is already selected does not clear its
                        // flag; a different non-dummy entry has to be chosen.
                        HasErrorByFrozenBurstWithBuilding = true;
                        HasErrorByFrozenBurstWithReason = true;
                        HasErrorByFrozenBurstWithLaggingType = true;
                    }
                }
            }
        }
        
        public ObservableCollection<CommonCodeInfoDtoViewModel> BuildingUseList
        {
            get { return _buildingUseList; }
            set { SetProperty(ref _buildingUseList, value); }
        }

        public CommonCodeInfoDtoViewModel BuildingUseSelected
        {
            get { return _buildingUseSelected; }
            set
            {
                if (SetProperty(ref _buildingUseSelected, value))
                {
                    // A null selection and a placeholder item marked IsDummy both count as no
                    // building use chosen.
                    if (_buildingUseSelected is null || _buildingUseSelected.IsDummy)
                    {
                        HasErrorByFrozenBurstWithBuilding = true;
                    }
                    else
                    {
                        HasErrorByFrozenBurstWithBuilding = false;
                    }
                }
            }
        }

        public ObservableCollection<CommonCodeInfoDtoViewModel> FrozenBurstReasonList
        {
            get { return _frozenBurstReasonList; }
            set { SetProperty(ref _frozenBurstReasonList, value); }
        }

        public CommonCodeInfoDtoViewModel FrozenBurstReasonSelected
        {
            get { return _frozenBurstReasonSelected; }
            set
            {
                if (SetProperty(ref _frozenBurstReasonSelected, value))
                {
                    // The same null-or-IsDummy rule as the building use selection, here driving
                    // the frozen-burst reason flag.
                    if (_frozenBurstReasonSelected is null || _frozenBurstReasonSelected.IsDummy)
                    {
                        HasErrorByFrozenBurstWithReason = true;
                    }
                    else
                    {
                        HasErrorByFrozenBurstWithReason = false;
                    }
                }
            }
        }

        public ObservableCollection<CommonCodeInfoDtoViewModel> LaggingTypeList
        {
            get { return _laggingTypeList; }
            set { SetProperty(ref _laggingTypeList, value); }
        }

        public CommonCodeInfoDtoViewModel LaggingTypeSelected
        {
            get { return _laggingTypeSelected; }
            set
            {
                if (SetProperty(ref _laggingTypeSelected, value))
                {
                    if (_laggingTypeSelected is null || _laggingTypeSelected.IsDummy)
                    {
                        HasErrorByFrozenBurstWithLaggingType = true;
                    }
                    else
                    {
                        HasErrorByFrozenBurstWithLaggingType = false;
                    }
                }
            }
        }

        /// <summary>
        /// 신규용 검교체계량기 계기번호 수기 입력
        /// </summary>
        public string MeterSerialNumberAsNew
        {
            get { return _meterSerialNumberAsNew; }
            set
            {
                if (SetProperty(ref _meterSerialNumberAsNew, value))
                {
                    // Whitespace-only input counts as blank, so "  " raises the serial number
                    // error just as null does.
                    if (string.IsNullOrWhiteSpace(_meterSerialNumberAsNew))
                    {
                        HasErrorByMeterSerialNumberInvalid = true;
                    }
                    else
                    {
                        HasErrorByMeterSerialNumberInvalid = false;
                    }

                    // The normalized form is derived from the typed text and CustomerSite through
                    // ExtractMeterUnitSerialNumber. A null input skips the call through the
                    // null-conditional operator and stores null. Assigning the result runs the
                    // comparison against _testMeterSerialNoInternal.
                    MeterSerialNumberAsNewInternal = _meterSerialNumberAsNew?.ExtractMeterUnitSerialNumber(CustomerSite, false);
                }
            }
        }

        public string MeterSerialNumberAsNewInternal
        {
            get { return _meterSerialNumberAsNewInternal; }
            set
            {
                // The comparison below runs on every assignment, including an unchanged value,
                // because the SetProperty result is not checked.
                SetProperty(ref _meterSerialNumberAsNewInternal, value);

                // Two blank serials are not a mismatch; for example, null against "" counts as
                // both blank.
                if (string.IsNullOrWhiteSpace(_testMeterSerialNoInternal) && string.IsNullOrWhiteSpace(_meterSerialNumberAsNewInternal))
                {
                    HasErrorByThingNumberMismatch = false;
                }
                else if (_testMeterSerialNoInternal != _meterSerialNumberAsNewInternal)
                {
                    // Otherwise any difference is a mismatch under ordinal, case-sensitive string
                    // equality. For example, "AB12" against "ab12", or against null, raises the
                    // flag, which in turn updates MeterSerialNoMisMatch and IsStep2Success.
                    HasErrorByThingNumberMismatch = true;
                }
                else
                {
                    HasErrorByThingNumberMismatch = false;
                }
            }
        }

        public string NewMeterValueText
        {
            get { return _newMeterValueText; }
            set
            {
                if (SetProperty(ref _newMeterValueText, value))
                {
                    // Uses the same culture-aware parse as the old reading. A failed parse stores
                    // null, so the missing-reading flag is raised for the new meter.
                    if (double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out double newMeterValue))
                    {
                        NewMeterValue = newMeterValue;
                    }
                    else
                    {
                        NewMeterValue = null;
                    }
                }
            }
        }

        public double? NewMeterValue
        {
            get { return _newMeterValue; }
            set
            {
                if (SetProperty(ref _newMeterValue, value))
                {
                    if (!_newMeterValue.HasValue)
                    {
                        HasErrorByNewMeterValueInvalid = true;
                        HasErrorByNewMeterValueInvalidInput = false;
                    }
                    else
                    {
                        HasErrorByNewMeterValueInvalid = false;

                        // Uses the same strict baseline rule as the old reading. Under
                        // IsWorkReasonClose, the flag setters clear both results again.
                        if (_newMeterValue < meterValueBaseLine)
                        {
                            HasErrorByNewMeterValueInvalidInput = true;
                        }
                        else
                        {
                            HasErrorByNewMeterValueInvalidInput = false;
                        }
                    }
                }
            }
        }

        public DateTime NewMeterExpireDate
        {
            get { return _newMeterExpireDate; }
            set
            {
                if (SetProperty(ref _newMeterExpireDate, value))
                {
                    // DateTime.UnixEpoch serves as the empty marker: default(DateTime) and any
                    // date up to and including the epoch are treated as not entered. The
                    // comparison looks only at ticks, so the Kind of the incoming date does not
                    // matter.
                    if (_newMeterExpireDate > DateTime.UnixEpoch)
                    {
                        // The defect expiration is derived once, when the expiry date changes, as
                        // expiry plus DefectExpirationYear years. DefectExpirationYear therefore
                        // has to be set before the expiry date, since changing it later does not
                        // recompute this. With a year count of 2, an expiry on 29 February lands
                        // on 28 February, because AddYears clamps to the month's last day.
                        DefectExpirationDate = _newMeterExpireDate.AddYears(DefectExpirationYear);
                        HasErrorByNewMeterExpireDate = false;
                    }
                    else
                    {
                        // An unset expiry resets the derived date to the same epoch marker.
                        DefectExpirationDate = DateTime.UnixEpoch;
                        HasErrorByNewMeterExpireDate = true;
                    }
                }
            }
        }

        public DateTime DefectExpirationDate
        {
            get { return _defectExpirationDate; }
            set { SetProperty(ref _defectExpirationDate, value); }
        }

        public int DefectExpirationYear
        {
            get { return _defectExpirationYear; }
            set { SetProperty(ref _defectExpirationYear, value); }
        }

        public ObservableCollection<MeterUnitModelInfoDtoViewModel> ProductionCompanyList
        {
            get { return _productionCompanyList; }
            set { SetProperty(ref _productionCompanyList, value); }
        }

        public MeterUnitModelInfoDtoViewModel ProductionCompanySelected
        {
            get { return _productionCompanySelected; }
            set
            {
                if (SetProperty(ref _productionCompanySelected, value))
                {
                    // The production company, new meter type and caliber selections all use the
                    // null-or-IsDummy test, each feeding its own step 1 flag.
                    if (_productionCompanySelected is null || _productionCompanySelected.IsDummy)
                    {
                        HasErrorByProductionCompany = true;
                    }
                    else
                    {
                        HasErrorByProductionCompany = false;
                    }
                }
            }
        }

        public ObservableCollection<CommonCodeInfoDtoViewModel> MeterUnitTypeAsNewList
        {
            get { return _meterUnitTypeAsNewList; }
            set { SetProperty(ref _meterUnitTypeAsNewList, value); }
        }

        public CommonCodeInfoDtoViewModel MeterUnitTypeAsNewSelected
        {
            get { return _meterUnitTypeAsNewSelected; }
            set
            {
                if (SetProperty(ref _meterUnitTypeAsNewSelected, value))
                {
                    if (_meterUnitTypeAsNewSelected is null || _meterUnitTypeAsNewSelected.IsDummy)
                    {
                        HasErrorByMeterUnitType = true;
                    }
                    else
                    {
                        HasErrorByMeterUnitType = false;
                    }
                }
            }
        }

        public ObservableCollection<MeterCaliberInfoDtoViewModel> CaliberTypeList
        {
            get { return _caliberTypeList; }
            set { SetProperty(ref _caliberTypeList, value); }
        }

        public MeterCaliberInfoDtoViewModel SelectedCaliberType
        {
            get { return _selectedCaliberType; }
            set
            {
                if (SetProperty(ref _selectedCaliberType, value))
                {
                    if (_selectedCaliberType is null || _selectedCaliberType.IsDummy)
                    {
                        HasErrorByCaliberType = true;
                    }
                    else
                    {
                        HasErrorByCaliberType = false;
                    }
                }
            }
        }

        public string SealNumber
        {
            get { return _sealNumber; }
            set { SetProperty(ref _sealNumber, value); }
        }

        public bool IsFocusedOldMeterValueInput
        {
            get { return _isFocusedOldMeterValueInput; }
            set { SetProperty(ref _isFocusedOldMeterValueInput, value); }
        }

        public bool IsFocusedNewMeterValueInput
        {
            get { return _isFocusedNewMeterValueInput; }
            set { SetProperty(ref _isFocusedNewMeterValueInput, value); }
        }
        #endregion

        #region Step 2 Property

        public bool IsStep2Enabled
        {
            get { return _isStep2Enabled; }
            set { SetProperty(ref _isStep2Enabled, value); }
        }

        public bool? IsStep2Success
        {
            get { return _isStep2Success; }
            set
            {
                // SetProperty's result is ignored, so the list reset, notifications and refresh
                // calls below run on every assignment, even when the value is unchanged.
                SetProperty(ref _isStep2Success, value);

                // Null (no result yet) and true both get an empty sequence. Only false gets a new
                // List instance.
                if (!_isStep2Success.HasValue || _isStep2Success.GetValueOrDefault())
                {
                    ErrorByStep2List = Enumerable.Empty<MeterUnitWorkInfoErrorType>();
                }
                else
                {
                    ErrorByStep2List = new List<MeterUnitWorkInfoErrorType>();
                }

                // IsStep2QuerySuccess, HasErrorByTime and HasErrorByMeterValue are computed
                // getters with no setters, so this is where bound views are told to re-read them.
                OnPropertyChanged(nameof(IsStep2QuerySuccess));
                OnPropertyChanged(nameof(HasErrorByTime));
                OnPropertyChanged(nameof(HasErrorByMeterValue));
                RefreshWorkPhotoStatus();
                RefreshWorkResult();
            }
        }

        public bool IsStep2SuccessOverride
        {
            get { return _isStep2SuccessOverride; }
            set
            {
                if (SetProperty(ref _isStep2SuccessOverride, value))
                {
                    // By the time these run, the override field is already stored, so the three
                    // error setters force false anyway. Each change recomputes IsStep2Success, and
                    // both skip flags are then set true.
                    if (_isStep2SuccessOverride)
                    {
                        HasErrorByCommTestReceiveFailed = false;
                        HasErrorByCommTestMeterFailed = false;
                        HasErrorByThingNumberMismatch = false;
                        IsEnvCommTestSkip = true;
                        IsEnvCommTestSnSkip = true;
                    }
                    else
                    {
                        // Turning the override off only clears the skip flags. The error flags
                        // stay false until the next test result is assigned.
                        IsEnvCommTestSkip = false;
                        IsEnvCommTestSnSkip = false;
                    }
                }
            }
        }

        public bool IsStep2QuerySuccess
        {
            get
            {
                // Computed on each read from the receive and meter failure flags only; a serial
                // mismatch does not affect it. The backing field just caches the last result.
                _isStep2QuerySuccess = !HasErrorByCommTestReceiveFailed && !HasErrorByCommTestMeterFailed;
                return _isStep2QuerySuccess;
            }
        }

        public bool IsStep2CommTestDone
        {
            get { return _isStep2CommTestDone; }
            set
            {
                // Any change, to true or false, recomputes IsStep2Success as a plain boolean, so
                // after this it is never null. For example, with no failure flags set it becomes
                // true.
                if (SetProperty(ref _isStep2CommTestDone, value))
                {
                    IsStep2Success = !_hasErrorByCommTestReceiveFailed
                                     && !_hasErrorByCommTestMeterFailed
                                     && !_hasErrorByThingNumberMismatch
                        ;
                }
            }
        }

        public IEnumerable<MeterUnitWorkInfoErrorType> ErrorByStep2List
        {
            get { return _errorByStep2List; }
            set { SetProperty(ref _errorByStep2List, value); }
        }

        #region HasError Step 2
        public bool HasErrorByCommTestReceiveFailed
        {
            get { return _hasErrorByCommTestReceiveFailed; }
            set
            {
                var newValue = value;

                // While the override is on, any incoming error is replaced by false, so a failed
                // test result cannot bring back step 2 errors.
                if (IsStep2SuccessOverride) { newValue = false; }

                // IsStep2Success is recomputed only when the stored flag actually changes.
                if (SetProperty(ref _hasErrorByCommTestReceiveFailed, newValue))
                {
                    IsStep2Success = !_hasErrorByCommTestReceiveFailed
                                     && !_hasErrorByCommTestMeterFailed
                                     && !_hasErrorByThingNumberMismatch
                        ;
                }
            }
        }

        public bool HasErrorByCommTestMeterFailed
        {
            get { return _hasErrorByCommTestMeterFailed; }
            set
            {
                var newValue = value;

                if (IsStep2SuccessOverride) { newValue = false; }

                if (SetProperty(ref _hasErrorByCommTestMeterFailed, newValue))
                {
                    IsStep2Success = !_hasErrorByCommTestReceiveFailed
                                     && !_hasErrorByCommTestMeterFailed
                                     && !_hasErrorByThingNumberMismatch
                        ;
                }
            }
        }

        /// <summary>
        /// Stored only; it takes no part in the IsStep2Success computation.
        /// </summary>
        public bool HasErrorByEtcAsStep2
        {
            get { return _hasErrorByEtcAsStep2; }
            set { SetProperty(ref _hasErrorByEtcAsStep2, value); }
        }

        public bool HasErrorByTime
        {
            // Recomputed on every read as the receive-time error OR the reset-time error; the
            // field only caches it. The sub-flags' setters raise no change for this property, so
            // bound views update when IsStep2Success is next assigned.
            get { return _hasErrorByTime = HasErrorByReceiveTime || HasErrorByMeteringResetTime; }
        }

        /// <summary>
        /// Written by the MeteringDate setter and read by HasErrorByTime.
        /// </summary>
        public bool HasErrorByReceiveTime
        {
            get { return _hasErrorByReceiveTime; }
            set { SetProperty(ref _hasErrorByReceiveTime, value); }
        }

        public bool HasErrorByMeteringResetTime
        {
            get { return _hasErrorByMeteringResetTime; }
            set { SetProperty(ref _hasErrorByMeteringResetTime, value); }
        }

        public bool HasErrorByMeterValue
        {
            // Follows the same pattern as HasErrorByTime, combining the missing-metering-data and
            // manual-meter-value errors.
            get { return _hasErrorByMeterValue = HasErrorByNoMeteringData || HasErrorByManualMeterValue; }
        }

        public bool HasErrorByNoMeteringData
        {
            get { return _hasErrorByNoMeteringData; }
            set { SetProperty(ref _hasErrorByNoMeteringData, value); }
        }

        public bool HasErrorByManualMeterValue
        {
            get { return _hasErrorByManualMeterValue; }
            set { SetProperty(ref _hasErrorByManualMeterValue, value); }
        }

        /// <summary>
        /// 장비 정보 화면에 입력된 신규용 교체계량기 계기 번호와 통신 모듈에서 수신한 계기 번호가 다를 경우
        /// </summary>
        public bool HasErrorByThingNumberMismatch
        {
            get { return _hasErrorByThingNumberMismatch; }
            set
            {
                var newValue = value;

                // The override forces false here too, so a serial mismatch is ignored while it is
                // on.
                if (IsStep2SuccessOverride) { newValue = false; }

                if (SetProperty(ref _hasErrorByThingNumberMismatch, newValue))
                {
                    // Mirrors the flag into MeterSerialNoMisMatch, and only when the flag changes:
                    // true maps to MisMatchType.체크 and false to MisMatchType.미체크.
                    if (_hasErrorByThingNumberMismatch)
                    {
                        MeterSerialNoMisMatch = MisMatchType.체크;
                    }
                    else
                    {
                        MeterSerialNoMisMatch = MisMatchType.미체크;
                    }

                    IsStep2Success = !_hasErrorByCommTestReceiveFailed
                                     && !_hasErrorByCommTestMeterFailed
                                     && !_hasErrorByThingNumberMismatch
                        ;
                }
            }
        }

        /// <summary>
        /// Stored without side effects, unlike MeterSerialNoMisMatch, which
        /// HasErrorByThingNumberMismatch drives.
        /// </summary>
        public MisMatchType MeterTypeMismatch
        {
            get { return _meterTypeMismatch; }
            set { SetProperty(ref _meterTypeMismatch, value); }
        }

        public MisMatchType MeterSerialNoMisMatch
        {
            get { return _meterSerialNoMisMatch; }
            set { SetProperty(ref _meterSerialNoMisMatch, value); }
        }

        /// <summary>
        /// 시스템 검증이 되었캇는지 사용자 선택으로 체크해제 되었는지 여부
        /// </summary>
        public bool IsEnvMeterTypeSkip
        {
            // A plain flag, not tied to IsStep2SuccessOverride, unlike the two comm-test skip
            // flags below.
            get { return _isEnvMeterTypeSkip; }
            set { SetProperty(ref _isEnvMeterTypeSkip, value); }
        }

        /// 시스템 검증이 되었캇는지 사용자 선택으로 체크해제 되었는지 여부
        public bool IsEnvCommTestSkip
        {
            get { return _isEnvCommTestSkip; }
            set
            {
                if (SetProperty(ref _isEnvCommTestSkip, value))
                {
                    // While the override is on, the field is put back to true after SetProperty
                    // has run, so reading it still gives true even if false was assigned.
                    if (IsStep2SuccessOverride)
                    {
                        _isEnvCommTestSkip = true;
                    }
                }
            }
        }

        /// 시스템 검증이 되었캇는지 사용자 선택으로 체크해제 되었는지 여부
        public bool IsEnvCommTestSnSkip
        {
            get { return _isEnvCommTestSnSkip; }
            set
            {
                if (SetProperty(ref _isEnvCommTestSnSkip, value))
                {
                    // Same rule as IsEnvCommTestSkip: the override pins this flag to true.
                    if (IsStep2SuccessOverride)
                    {
                        _isEnvCommTestSnSkip = true;
                    }
                }
            }
        }

        /// <summary>
        /// 장비 검사 후 수신한 전체 데이터
        /// </summary>
        public string RcvTotalData
        {
            get { return _rcvTotalData; }
            set { SetProperty(ref _rcvTotalData, value); }
        }
        #endregion

        #region HasError Step 2 - Time/MeteringValue
        public DateTime? MeteringDate
        {
            get { return _meteringDate; }
            set
            {
                // Both time checks rerun on every assignment, using _receiveDate and _testDate as
                // they are at that moment. Those two must therefore be set before MeteringDate for
                // the flags to reflect them.
                SetProperty(ref _meteringDate, value);

                // Without both dates there is nothing to compare, so the receive-time error is
                // cleared rather than kept.
                if (_receiveDate.HasValue && _meteringDate.HasValue)
                {
                    // The gap from metering to receipt, minus _receiveTimeErrorCriterion hours,
                    // must not be positive. With a 3-hour criterion, a receipt 5 hours after
                    // metering leaves 2 hours and raises the flag. Exactly 3 hours leaves zero and
                    // passes, and a receipt before the metering time gives a negative gap and
                    // passes.
                    var receiveTimeGapUntilMeterDate = _receiveDate - _meteringDate;
                    var criterion = TimeSpan.FromHours(_receiveTimeErrorCriterion);
                    var receiveTimeGap = receiveTimeGapUntilMeterDate - criterion;
                    var spareTime = TimeSpan.Zero;

                    // Both dates were checked, so the nullable subtraction holds a value and this
                    // is a real comparison against zero.
                    if (receiveTimeGap > spareTime)
                    {
                        HasErrorByReceiveTime = true;
                    }
                    else
                    {
                        HasErrorByReceiveTime = false;
                    }
                }
                else
                {
                    HasErrorByReceiveTime = false;
                }

                if (_testDate.HasValue && _meteringDate.HasValue)
                {
                    // The reset-time check uses a fixed one-hour allowance after _testDate.
                    // Metering 90 minutes after the test leaves 30 minutes and raises the flag.
                    // Metering 45 minutes after leaves a negative span and passes, and metering
                    // before the test always passes.
                    var gapUntilMeterDate = _meteringDate - _testDate;
                    var criterion = TimeSpan.FromHours(1);
                    var meteringResetTime = gapUntilMeterDate - criterion;
                    var spareTime = TimeSpan.Zero;

                    if (meteringResetTime > spareTime)
                    {
                        HasErrorByMeteringResetTime = true;
                    }
                    else
                    {
                        HasErrorByMeteringResetTime = false;
                    }
                }
                else
                {
                    // Without both a test date and a metering date, the reset-time error is
                    // cleared.
                    HasErrorByMeteringResetTime = false;
                }
            }
        }
        #endregion
        #endregion
    }
}
