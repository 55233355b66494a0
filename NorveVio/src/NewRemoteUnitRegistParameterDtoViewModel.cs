/*
 * Holds the input state for registering new remote units and keeps the dependent choices
 * consistent through cascading property setters. Choosing a company fills the comm-type list and
 * picks its first entry. Choosing a comm type rebuilds the protocol and charge lists from MainVM
 * data and picks the first entry of each. Choosing a protocol sets the report period and switches
 * DB-file upload on or off, and switching it off clears the DB-file fields. The date setters
 * recompute DateTimeRangeCheck and, for a valid range, the year/month gap text; the constructor
 * seeds everything from the ViewModelMain singleton, and the order of its steps matters.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using JalbeNex;
using DorleZo;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace NorveVio
{
    //∴ 원격 단말기 종합 정보   ☆  STx_CF_BHJ  ☆
    public class NewRemoteUnitRegistParameterDtoViewModel : ServiceBaseViewModel
    {
        #region 필수 생성 멤버 (신규 서비스별 개별 생성)
        /// <summary>
        /// Set in the constructor from ViewModelMain.Instance; every list and setting read by this
        /// class comes from it.
        /// </summary>
        public ViewModelMain MainVM { get; init; }
        public UserItemInfo UserInfo { get; set; }
        #endregion

        /// <summary>
        /// 업체 리스트
        /// </summary>
        private ObservableCollection<TreeViewItemByCompanyInfoViewModel> _companyList = new();
        public ObservableCollection<TreeViewItemByCompanyInfoViewModel> CompanyList
        {
            get => _companyList;
            set => SetProperty(ref _companyList, value);
        }

        /// <summary>
        /// 선택된 업체
        /// </summary>
        private TreeViewItemByCompanyInfoViewModel _selectedCompany;
        public TreeViewItemByCompanyInfoViewModel SelectedCompany
        {
            get => _selectedCompany;
            set
            {
                // SetProperty returns false for an unchanged value, so reselecting the same
                // company rebuilds nothing and keeps the downstream selections.
                if (!SetProperty(ref _selectedCompany, value)) return;
                // Assigning null stores it but leaves CommtypeList and every later selection as
                // they were.
                if (_selectedCompany != null)
                {
                    // Cast is deferred and throws InvalidCastException on enumeration, which the
                    // next statement triggers, if any child node is of another type.
                    var commTypeList = _selectedCompany.ChildrenNodeItems.Cast<TreeViewItemByIspCommTypeInfoViewModel>();
                    // A new collection replaces the old one, so bindings see a change of the
                    // CommtypeList property rather than per-item changes.
                    CommtypeList = new ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel>(commTypeList);

                    // An empty comm-type list clears the comm type, protocol and charge
                    // selections together with their lists.
                    if (CommtypeList.Count > 0)
                    {
                        // Selecting the first comm type runs its setter, which calls
                        // UpdateListsByCommType and so refreshes protocols and charges for this
                        // company.
                        SelectedComtype = CommtypeList.First();
                    }
                    else
                    {
                        SelectedComtype = null;
                        // Here the protocol list is cleared in place, whereas
                        // UpdateListsByCommType replaces it with a new instance.
                        ProtocolList.Clear();
                        SelectedProtocolType = null;
                        CommChargeModelInfoList = Enumerable.Empty<CommChargeInfoDtoViewModel>();
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the protocol and charge lists for the current company and comm type and selects
        /// the first entry of each. Both _selectedCompany and SelectedComtype must be non-null,
        /// because their Payload is read without a check; the SelectedComtype setter calls this
        /// only when the comm type is non-null.
        /// </summary>
        public void UpdateListsByCommType()
        {
            //프로토콜 목록
            var protocolTypeList = MainVM.HierarchicalCustomerInfoVM.CustomerByProtocolTypeNode.ChildrenNodeItems.Cast<TreeViewItemByCompanyInfoViewModel>();
            // Protocols are the MainVM.AllCompanyTypeInfoList entries that match both the
            // company's CompanyId and the comm type; e.g. two matching entries give two protocols,
            // and the first one becomes selected.
            var protocolTypes = MainVM.AllCompanyTypeInfoList.Where(c => c.CompanyId == _selectedCompany.Payload.CompanyId && c.IspCommType == SelectedComtype.Payload.IspCommType);
            ProtocolList = new ObservableCollection<CompanyInfoDtoViewModel>();
            if (protocolTypes.Any())
            {
                ProtocolList.AddRange(protocolTypes);
                SelectedProtocolType = ProtocolList.FirstOrDefault();
            }
            else
            {
                // A null protocol leaves SelectedPeriod and IsUseDBfileUpload at the values set by
                // the previous protocol, since the protocol setter acts only on non-null values.
                SelectedProtocolType = null;
            }

            //요금정보
            var comChargeList = MainVM.CommChargeModelInfoList.Where(c => c.IspCommType == _selectedComtype.Payload.IspCommType);
            CommChargeModelInfoList = comChargeList;  //null이라도 할당
            // Count() enumerates the filtered query; when nothing matches, the charge selection is
            // cleared.
            if (CommChargeModelInfoList.Count() > 0)
            {
                SelectedCommCharge = CommChargeModelInfoList.FirstOrDefault();
            }
            else
            {
                SelectedCommCharge = null;
            }
        }

        /// <summary>
        /// 배달방법 선택
        /// </summary>
        private IEnumerable<DeliveryMethod> _deliveryTypes = Enum.GetValues<DeliveryMethod>().Where(c => c != DeliveryMethod.전체);
        /// <summary>
        /// Offers every DeliveryMethod value except 전체.
        /// </summary>
        public IEnumerable<DeliveryMethod> DeliveryTypes
        {
            get => _deliveryTypes;
            set => SetProperty(ref _deliveryTypes, value);
        }

        /// <summary>
        /// 선택된 배달방법
        /// </summary>
        private DeliveryMethod _selectedDeliveryType;
        public DeliveryMethod SelectedDeliveryType
        {
            get => _selectedDeliveryType;
            set
            {
                SetProperty(ref _selectedDeliveryType, value);
            }
        }

        /// <summary>
        /// 통신방식 리스트
        /// </summary>
        private ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel> _commtypeList = new();
        public ObservableCollection<TreeViewItemByIspCommTypeInfoViewModel> CommtypeList
        {
            get => _commtypeList;
            set => SetProperty(ref _commtypeList, value);
        }

        /// <summary>
        /// 통신방식 선택
        /// </summary>
        private TreeViewItemByIspCommTypeInfoViewModel _selectedComtype;
        public TreeViewItemByIspCommTypeInfoViewModel SelectedComtype
        {
            get => _selectedComtype;
            set
            {
                // Same-value assignments stop here, so protocols and charges are rebuilt only when
                // a different comm type object is assigned.
                if (!SetProperty(ref _selectedComtype, value)) return;
                if (_selectedComtype != null)
                {
                    UpdateListsByCommType();
                }
                else
                {
                    // Only the charge selection is cleared here; ProtocolList,
                    // SelectedProtocolType and the charge list keep their contents.
                    SelectedCommCharge = null;
                }
            }
        }

        /// <summary>
        /// 프로토콜 리스트
        /// </summary>
        private ObservableCollection<CompanyInfoDtoViewModel> _protocolList = new();
        public ObservableCollection<CompanyInfoDtoViewModel> ProtocolList
        {
            get => _protocolList;
            set => SetProperty(ref _protocolList, value);
        }

        /// <summary>
        /// 프로토콜 선택
        /// </summary>
        private CompanyInfoDtoViewModel _selectedProtocolType;
        public CompanyInfoDtoViewModel SelectedProtocolType
        {
            get => _selectedProtocolType;
            set
            {
                if (SetProperty(ref _selectedProtocolType, value))
                {
                    if (_selectedProtocolType != null)
                    {
                        // The period follows the protocol's comm type: 영상검침 gives 1 and any other
                        // gives 6, and both values appear in ComReportPeriodList.
                        if (_selectedProtocolType.IspCommType == IspCommType.영상검침)
                        {
                            //푸천만 월간
                            SelectedPeriod = 1;
                        }
                        else
                        {
                            //나머지는 6개월
                            SelectedPeriod = 6;
                        }

                        // DB-file upload is on only for the 레오테크_암호화_v1_5 protocol; any other
                        // protocol sets it false, which clears the DB-file selection, path, name
                        // and data.
                        IsUseDBfileUpload = _selectedProtocolType.ProtocolType == ProtocolType.레오테크_암호화_v1_5;

                    }
                }
            }
        }

        /// <summary>
        /// 선택된 통신요금 정보
        /// </summary>
        private IEnumerable<CommChargeInfoDtoViewModel> _comChargeModelInfoList = Enumerable.Empty<CommChargeInfoDtoViewModel>();
        /// <summary>
        /// Holds whatever enumerable is assigned, including the deferred query from
        /// UpdateListsByCommType, so its contents follow MainVM.CommChargeModelInfoList when it is
        /// enumerated again.
        /// </summary>
        public IEnumerable<CommChargeInfoDtoViewModel> CommChargeModelInfoList
        {
            get => _comChargeModelInfoList;
            set => SetProperty(ref _comChargeModelInfoList, value);
        }

        /// <summary>
        /// 선택된 통신요금
        /// </summary>
        private CommChargeInfoDtoViewModel _selectedCommCharge;
        public CommChargeInfoDtoViewModel SelectedCommCharge
        {
            get => _selectedCommCharge;
            set => SetProperty(ref _selectedCommCharge, value);
        }

        /// <summary>
        /// 리포트 배송 주기
        /// </summary>
        private IEnumerable<int> _comReportPeriodList = new List<int> { 1, 2, 3, 4, 5, 6, 12, 24 };
        public IEnumerable<int> ComReportPeriodList
        {
            get => _comReportPeriodList;
            set => SetProperty(ref _comReportPeriodList, value);
        }

        /// <summary>
        /// 선택된 리포트 배송주기
        /// </summary>
        private int _selectedPeriod;
        public int SelectedPeriod
        {
            get => _selectedPeriod;
            set => SetProperty(ref _selectedPeriod, value);
        }

        /// <summary>
        /// 그래프 목록
        /// </summary>
        private IEnumerable<DisplayType> _displayTypeList = Enum.GetValues<DisplayType>().Where(c => c.GetDisplayAttributeInfo(DisplayAttrType.NAME) != "-----");
        /// <summary>
        /// Holds a deferred query over the DisplayType values that leaves out those whose NAME
        /// display attribute is the dash placeholder.
        /// </summary>
        public IEnumerable<DisplayType> DisplayTypeList
        {
            get => _displayTypeList;
            set => SetProperty(ref _displayTypeList, value);
        }

        /// <summary>
        /// 선택된 그래프 타입
        /// </summary>
        private DisplayType _selectedDisplayType = DisplayType.표시형;
        public DisplayType SelectedDisplayType
        {
            get => _selectedDisplayType;
            set => SetProperty(ref _selectedDisplayType, value);
        }

        #region 날짜 유효성 체크
        /// <summary>
        /// 날짜체크
        /// </summary>
        private bool? _dateRangeCheck = false;
        /// <summary>
        /// Written by the StartDate and EndDate setters. Every assignment of true recomputes
        /// DateTimeRangeGap, even when the flag was already true, so the gap text follows the
        /// latest dates.
        /// </summary>
        public bool? DateTimeRangeCheck
        {
            get => _dateRangeCheck;
            set
            {
                SetProperty(ref _dateRangeCheck, value);

                if (_dateRangeCheck == true)
                {
                    int year;
                    int months;
                    // Only years and months are compared; e.g. a start of today and an end three
                    // years later give year 3, months 0 and the text 3년0개월.
                    CalculateDifference(StartDate, EndDate, out year, out months);
                    DateTimeRangeGap = $"{year}년{months}개월";
                }
            }
        }

        /// <summary>
        /// 날짜 범위 차이
        /// </summary>
        private string _dateTimeRangeGap;
        public string DateTimeRangeGap
        {
            get => _dateTimeRangeGap;
            set => SetProperty(ref _dateTimeRangeGap, value);
        }

        /// <summary>
        /// 유효 시작일초기값 (SQLSever DateTime 문제 방지...)
        /// </summary>
        private DateTime _initDateTimeStart = new DateTime(1970, 1, 1);
        public DateTime InitDateTimeStart
        {
            get => _initDateTimeStart;
            set => SetProperty(ref _initDateTimeStart, value);
        }

        private int _startDateValidYear;
        /// <summary>
        /// Number of years before today that the start date may lie. It stays 0 until the
        /// constructor sets 1 after its date assignments, so those assignments check against today
        /// itself.
        /// </summary>
        public int StartDateValidYear
        {
            get => _startDateValidYear;
            set => SetProperty(ref _startDateValidYear, value);
        }
        private int _endDateValidYear;
        public int EndDateValidYear
        {
            get => _endDateValidYear;
            set => SetProperty(ref _endDateValidYear, value);
        }
        private DateTime _startDate;
        public DateTime StartDate
        {
            get => _startDate;
            set
            {
                // The value is stored before validation, so an out-of-range date is kept and only
                // DateTimeRangeCheck reports it.
                SetProperty(ref _startDate, value);

                // Example with StartDateValidYear at 1: a start date one year and one day before
                // today fails here.
                if (_startDate < DateTime.Today.AddYears(StartDateValidYear * -1))
                {
                    DateTimeRangeCheck = false;
                    return;
                }

                // Compares against the stored end; a start after it fails, and any later EndDate
                // assignment runs all checks again.
                if (_startDate > _endDate)
                {
                    DateTimeRangeCheck = false;
                    return;
                }

                DateTimeRangeCheck = true;
            }
        }

        private DateTime _endDate;
        public DateTime EndDate
        {
            get => _endDate;
            set
            {
                // The end setter repeats the start-age check, so a range with a start that is too
                // old stays invalid when only the end changes.
                SetProperty(ref _endDate, value);

                if (_startDate < DateTime.Today.AddYears(StartDateValidYear * -1))
                {
                    DateTimeRangeCheck = false;
                    return;
                }
                // Ranges longer than ten years fail; exactly ten years passes because the test is
                // strictly greater.
                if (_endDate > _startDate.AddYears(10))
                {
                    DateTimeRangeCheck = false;
                    return;
                }
                if (_endDate < _startDate)
                {
                    DateTimeRangeCheck = false;
                    return;
                }
                DateTimeRangeCheck = true;
            }
        }


        private DateTime _expiredDate;
        public DateTime ExpiredDate
        {
            get => _expiredDate;
            set
            {
                SetProperty(ref _expiredDate, value);
            }
        }

        private bool _isFixExpiredDate;
        public bool IsFixExpiredDate
        {
            get => _isFixExpiredDate;
            set
            {
                SetProperty(ref _isFixExpiredDate, value);
            }
        }
        private DateTime _fixExpiredDate;
        public DateTime FixExpiredDate
        {
            get => _fixExpiredDate;
            set
            {
                SetProperty(ref _fixExpiredDate, value);
            }
        }

        private int _defectExpirationYear = 2;
        public int DefectExpirationYear
        {
            get => _defectExpirationYear;
            set
            {
                SetProperty(ref _defectExpirationYear, value);
                // ExpiredDate is recomputed on every assignment, even an unchanged one, from
                // FixExpiredDate; with FixExpiredDate at now, a value of 3 gives now plus 3 years.
                ExpiredDate = _fixExpiredDate.AddYears(_defectExpirationYear);
            }
        }
        #endregion

        #region 파일업로드
        /// <summary>
        /// 선택된 파일의 경로
        /// </summary>
        private string _upLoadFilePath;
        public string UpLoadFilePath
        {
            get => _upLoadFilePath;
            set => SetProperty(ref _upLoadFilePath, value);
        }

        /// <summary>
        /// 선택된 파일명
        /// </summary>
        private string _upLoadFileName;
        public string UpLoadFileName
        {
            get => _upLoadFileName;
            set => SetProperty(ref _upLoadFileName, value);
        }

        /// <summary>
        /// 업로드되는 원격단말기 데이타
        /// </summary>
        private IEnumerable<RmUnitUploadRow> _upLoadDataList = new List<RmUnitUploadRow>();
        public IEnumerable<RmUnitUploadRow> UpLoadDataList
        {
            get => _upLoadDataList;
            set => SetProperty(ref _upLoadDataList, value);
        }

        /// <summary>
        /// 업로드 허용 수
        /// </summary>
        private int _maxUploadLimit;
        public int MaxUploadLimit
        {
            get => _maxUploadLimit;
            set => SetProperty(ref _maxUploadLimit, value);
        }

        /// <summary>
        /// 결과메시지
        /// </summary>
        private string _resultMessage;
        public string ResultMessage
        {
            get => _resultMessage;
            set => SetProperty(ref _resultMessage, value);
        }

        #endregion
        /// <summary>
        /// 연/월 차이 계산
        /// </summary>
        private void CalculateDifference(DateTime startDate, DateTime endDate, out int years, out int months)
        {
            // 날짜를 계산하여 연도와 월 차이를 구한다.
            years = endDate.Year - startDate.Year;
            // Days are ignored: start month 11 and end month 2 of the following year give years 1
            // and months -9, which the step below turns into 0 years and 3 months.
            months = endDate.Month - startDate.Month;

            // 월 차이가 음수일 경우 연도를 줄이고 월을 더한다.
            if (months < 0)
            {
                years--;
                months += 12;
            }
        }


        /// <summary>
        /// 생성자
        /// </summary>
        public NewRemoteUnitRegistParameterDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            WhoAmI = "원격단말기 종합정보 DTO 공용정보  VM";
            // Everything below reads the singleton's customer tree, company type list, charge list
            // and global settings.
            MainVM = ViewModelMain.Instance;

            // Companies come from the comm-type node of the customer tree, while
            // UpdateListsByCommType takes protocols from AllCompanyTypeInfoList.
            var companyTypeList = MainVM.HierarchicalCustomerInfoVM.CustomerByCommTypeNode.ChildrenNodeItems.Cast<TreeViewItemByCompanyInfoViewModel>();
            CompanyList = new ObservableCollection<TreeViewItemByCompanyInfoViewModel>(companyTypeList);
            //로그인 업체로 Init
            SelectedCompany = CompanyList.FirstOrDefault();

            //유효 시작일초기값 (SQLSever DateTime 문제 방지...)
            StartDate = InitDateTimeStart;
            // With StartDateValidYear still 0, these two assignments are checked against today and
            // leave DateTimeRangeCheck false.
            EndDate = InitDateTimeStart;

            // Trace: StartDate today fails because the end is still the early value; EndDate three
            // years on then passes every check, sets DateTimeRangeCheck to true and the gap to
            // 3년0개월.
            StartDate = DateTime.Today;
            EndDate = DateTime.Today.AddYears(3);

            // Set after the dates, so the one-year limit applies only to later date changes.
            StartDateValidYear = 1;
            EndDateValidYear = 10;

            MaxUploadLimit = 1000;
            DateTime nowDate = DateTime.Now;
            FixExpiredDate = nowDate;
            // The default expiry is two years from now, taken from the field's initial value of 2.
            ExpiredDate = nowDate.AddYears(DefectExpirationYear);

            // Looks up the global setting with MstCode RM_DEFECT_EXPIRATION_YEAR; the first match
            // is used and its MstName holds the number of years.
            var domCode = MainVM.CommonCodeByGlobalSettingList.Where(c => c.MstCode == "RM_DEFECT_EXPIRATION_YEAR").FirstOrDefault();
            if (domCode != null)
            {
                int setValue = 0;
                if (!string.IsNullOrEmpty(domCode?.MstName))
                {
                    // The global setting overrides the default of 2 years only when it parses as
                    // an integer. Otherwise ExpiredDate keeps the default of now plus 2 years.
                    if (int.TryParse(domCode.MstName, out setValue)) { DefectExpirationYear = setValue; }
                }
            }
        }

        #region DB파일업로드 (푸천)
        /// <summary>
        /// DB파일 사용 여부
        /// </summary>
        private bool _isUseDBfileUpload;
        public bool IsUseDBfileUpload
        {
            get => _isUseDBfileUpload;
            set
            {
                // Assigning false clears the DB-file fields every time, even when the flag was
                // already false, so switching to any other protocol discards a selected file.
                SetProperty(ref _isUseDBfileUpload, value);
                if (_isUseDBfileUpload == false)
                {
                    IsDBfileSelect = false;
                    UpLoadDBFilePath = string.Empty;
                    UpLoadDBFileName = string.Empty;
                    DBFileData = Array.Empty<byte>(); ;
                }
            }
        }


        /// <summary>
        /// DB파일 업로드 버튼 클릭 여부
        /// </summary>
        private bool _isDBfileSelect;
        public bool IsDBfileSelect
        {
            get => _isDBfileSelect;
            set
            {
                // The notification that follows refreshes UpLoadDBFileName, whose getter depends
                // on this flag.
                SetProperty(ref _isDBfileSelect, value);
                //파일명이 초기화됨
                this.OnPropertyChanged("UpLoadDBFileName");
            }
        }
        /// <summary>
        /// 선택된 파일의 경로
        /// </summary>
        private string _upLoadDBFilePath;
        public string UpLoadDBFilePath
        {
            get => _upLoadDBFilePath;
            set => SetProperty(ref _upLoadDBFilePath, value);
        }

        /// <summary>
        /// 선택된 파일명
        /// </summary>
        private string _upLoadDBFileName;
        public string UpLoadDBFileName
        {
            get
            {
                // Until a file is selected, the fixed 선택파일없음 text is returned instead of the
                // stored name.
                if (IsDBfileSelect == false)
                {
                    return "선택파일없음";
                }
                return _upLoadDBFileName;
            }
            set => SetProperty(ref _upLoadDBFileName, value);
        }
        /// <summary>
        /// Auto-property without change notification; it is reset to an empty array when DB-file
        /// upload is switched off.
        /// </summary>
        public byte[] DBFileData { get; set; }

        /// <summary>
        /// DB파일의 경우 등록 예상수
        /// </summary>
        private int _rmunitUploadRegisterCount;
        public int RmunitUploadRegisterCount
        {
            get => _rmunitUploadRegisterCount;
            set => SetProperty(ref _rmunitUploadRegisterCount, value);
        }


        #endregion
    }
}
