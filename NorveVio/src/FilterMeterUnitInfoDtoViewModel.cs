/*
 * Holds a flat copy of a meter query filter: a serial number, value lists taken from master-code,
 * caliber and model selections, a validity date range, a replacement date range and GIS corner
 * coordinates. Each value sits in a private field and is exposed through a property that sets it
 * with SetProperty. From fills the object from a QueryFilterByMeterUnitDtoViewModel. It projects
 * each selected-item collection into a sequence of plain values. It copies a date range only when
 * that range's Use flag is true and otherwise resets both ends to default(DateTime). From never
 * writes the GIS coordinates, so callers must set them through their own properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using NorveVio;
using LanvoRix;
using FensaTia.Localization;
using FensaTia;

namespace NorveVio
{
    /// <summary>
    /// 계량기 정보 필터 DTO ViewModel
    /// </summary>
    public class FilterMeterUnitInfoDtoViewModel : ServiceBaseViewModel
    {
        #region 생성자
        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public FilterMeterUnitInfoDtoViewModel(ViewModelBase? parentViewModel = null) : base(parentViewModel)
        {
            this.WhoAmI = "계량기 정보 필터 DTO VM";
            this.QueryFilterGroup = QueryFilterGroupType.계량기;
        }

        #endregion 생성자

        #region 필드

        /// <summary>
        /// Identifies the filter group. The constructor sets it to 계량기, the same group
        /// QueryFilterByMeterUnitDtoViewModel assigns before its site switch replaces it.
        /// </summary>
        private QueryFilterGroupType  _queryFilterGroup;
        /// <summary>
        /// Starts as an empty string rather than null, so bindings see a usable value before From
        /// runs and copies MeterUnitNumber over it.
        /// </summary>
        private string _meterSerialNumber = "";
        /// <summary>
        /// Every list starts as an empty sequence, not null, so enumerating the filter before From
        /// runs yields zero items instead of throwing.
        /// </summary>
        private IEnumerable<string> _meterTypeList = Enumerable.Empty<string>();
        private IEnumerable<string> _meterKindList = Enumerable.Empty<string>();
        private IEnumerable<int> _caliberList = Enumerable.Empty<int>();
        private IEnumerable<string> _calibrationCodeList = Enumerable.Empty<string>();
        private IEnumerable<string> _businessSectorCodeList = Enumerable.Empty<string>();
        private IEnumerable<int> _meterModelIDList = Enumerable.Empty<int>();
        /// <summary>
        /// The four date bounds start at default(DateTime), which is also what From writes for a
        /// range that is not enabled. A DateTime.MinValue bound therefore means the range was never
        /// set or was switched off.
        /// </summary>
        private DateTime _validDateStart;
        private DateTime _validDateEnd;        
        private DateTime _replaceDateStart;
        private DateTime _replaceDateEnd;        
        /// <summary>
        /// From never writes the GIS bounds, so they stay 0.0 until they are assigned through their
        /// properties.
        /// </summary>
        private double _startGisX;
        private double _startGisY;
        
        private double _endGisX;
        private double _endGisY;
        


        #endregion 필드

        #region 속성

        /// <summary>
        /// 조회필터그룹 식별자 : QueryFilterControlPanelView가 현출할 조회필터 식별
        /// </summary>
        public QueryFilterGroupType QueryFilterGroup
        {
            get
            {
                return _queryFilterGroup;
            }

            set
            {
                // Every property in the class follows this pattern: SetProperty stores the new
                // value in the backing field and raises the change notification that bound views
                // rely on.
                this.SetProperty(ref _queryFilterGroup, value);
            }
        }

        /// <summary>
        /// 계량기 전체를 표현하는 식별번호(원격검침단위번호/계량기 일몰번호/투게더통합 일령번호)
        /// </summary>
        public string MeterSerialNumber
        {
            get
            {
                return _meterSerialNumber;
            }
            set
            {
                this.SetProperty(ref _meterSerialNumber, value);
            }
        }

        /**계량기 형식(=다중 선택)*/
        public IEnumerable<string> MeterTypeList
        { 
            get
            {
                return _meterTypeList;
            }
            set
            {
                this.SetProperty(ref _meterTypeList, value);
            }
        }
        /**계량기종별) (=다중 선택)*/
        public IEnumerable<string> MeterKindList
        {
            get
            {
                return _meterKindList;
            }
            set
            {
                this.SetProperty(ref _meterKindList, value);
            }
        }

        /** 계량구경(=다중 선택)*/
        public IEnumerable<int> CaliberList
        { 
            get
            {
                return _caliberList;
            }
            set
            {
                // Holds the MeterCaliberNumber integers of the selected caliber items, not the
                // items themselves.
                this.SetProperty(ref _caliberList, value);
            }
        }
        /** 밸브상태 (=다중 선택)*/
        public IEnumerable<string> CalibrationCodeList
        { 
            get
            {
                return _calibrationCodeList;
            }
            set
            {
                // From fills this from the MstCode values of the source's
                // SelectedFaucetStatusList.
                this.SetProperty(ref _calibrationCodeList, value);
            }
        }
        /**  계량기업종(=다중 선택)*/
        public IEnumerable<string> BusinessSectorCodeList
        { 
            get
            {
                return _businessSectorCodeList;
            }
            set
            {
                this.SetProperty(ref _businessSectorCodeList, value);
            }
        }
        /** 계량기모델(=다중 선택)*/
        public IEnumerable<int> MeterModelIDList
        {
            get
            {
                return _meterModelIDList;
            }
            set
            {
                // Holds the ModelId of each selected manufacturer item, so this list filters by
                // model ID rather than by manufacturer.
                this.SetProperty(ref _meterModelIDList, value);
            }
        }

        /**유효년월(=시작일/종료일 시간일)*/
        public DateTime ValidDateStart
        { 
            get
            {
                return _validDateStart;
            }
            set
            {
                this.SetProperty(ref _validDateStart, value);
            }
        }

        /// <summary>
        /// Paired with ValidDateStart. From writes both ends together, either both from the
        /// source's first range or both as default(DateTime).
        /// </summary>
        public DateTime ValidDateEnd
        {
            get
            {
                return _validDateEnd;
            }
            set
            {
                this.SetProperty(ref _validDateEnd, value);
            }
        }
        /** 
         * 교체시기 (=시작일/종료일 시간일)
         * 교체시기(installation)이지만,
         * 다른 곳에서는 교체 혹은 최종교체시기로 사용!!! (완전히 동일한 단어 혹은 용어는 아니니, 다른쪽에서 보일 떄 주의를 요함)
         */
        public DateTime ReplaceDateStart
        {
            get
            {
                return _replaceDateStart;
            }
            set
            {
                this.SetProperty(ref _replaceDateStart, value);
            }
        }
        /// <summary>
        /// Paired with ReplaceDateStart in the same way. From copies both from the source's second
        /// range or resets both.
        /// </summary>
        public DateTime ReplaceDateEnd
        {
            get
            {
                return _replaceDateEnd;
            }
            set
            {
                this.SetProperty(ref _replaceDateEnd, value);
            }
        }
        /// <summary>
        /// GIS X시작좌표 EPSG:5174
        /// </summary>
        public double StartGisX
        { 
            get
            {
                return _startGisX;
            }
            set
            {
                this.SetProperty(ref _startGisX, value);
            }
        }
        /// <summary>
        /// GIS Y시작좌표 EPSG:5174
        /// </summary>
        public double StartGisY
        { 
            get
            {
                return _startGisY;
            }
            set
            {
                this.SetProperty(ref _startGisY, value);
            }
        }
        /// <summary>
        /// GIS X종료좌표 EPSG:5174
        /// </summary>
        public double EndGisX
        { 
            get
            {
                return _endGisX;
            }
            set
            {
                this.SetProperty(ref _endGisX, value);
            }
        }
        /// <summary>
        /// GIS Y종료좌표 EPSG:5174
        /// </summary>
        public double EndGisY
        { 
            get
            {
                return _endGisY;
            }
            set
            {
                this.SetProperty(ref _endGisY, value);
            }
        }

        #endregion 속성

        #region 페이지 로딩 override

        /// <summary>
        /// ViewModel 초기화
        /// </summary>
        /// <param name="caller"></param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Passes caller on explicitly, so the base class receives the original caller's member
            // name rather than the name "InitiaizeVM" that CallerMemberName would supply.
            base.InitiaizeVM(caller); // 오버라이드 함수 호출            
        }
        /// <summary>
        /// ViewModel 시작 (필터VM로딩은 상위인 QueryIFilterVM에서 맡으면 됨)
        /// </summary>
        /// <param name="caller"></param>
        /// <returns></returns>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // Does no loading of its own and returns the base task unchanged, so anyone awaiting
            // it sees the base class's completion and exceptions.
            return base.LoadAsync(loadParam, caller);
        }

        #endregion 페이지 로딩 override

        /// <summary>
        /// 다른 곳에서 바로 필터를 가져올 수 있도록 (예시 GIS등)
        /// </summary>
        /// <param name="queryFilterByMeterUnitDtoVM"></param>
        public void From(QueryFilterByMeterUnitDtoViewModel queryFilterByMeterUnitDtoVM)
        {
            // Copies the source's identifier exactly as it is, including an empty string.
            this.MeterSerialNumber = queryFilterByMeterUnitDtoVM.MeterUnitNumber;
            // Select is deferred. Each list keeps a query over the collection that the source
            // property returned at this moment, so its items are computed each time it is
            // enumerated and reflect that collection's contents then, not a snapshot. For example,
            // three selected types yield three MstCode strings.
            this.MeterTypeList = queryFilterByMeterUnitDtoVM.SelectedMeterUnitTypeList.Select(i => i.MstCode);
            this.MeterKindList = queryFilterByMeterUnitDtoVM.SelectedMeterCategoryList.Select(i => i.MstCode);
            // Each selected caliber item becomes its MeterCaliberNumber, so two selected calibers
            // give a two-element int sequence.
            this.CaliberList = queryFilterByMeterUnitDtoVM.SelectedCaliberTypeList.Select(i => i.MeterCaliberNumber);
            this.CalibrationCodeList = queryFilterByMeterUnitDtoVM.SelectedFaucetStatusList.Select(i => i.MstCode);
            this.BusinessSectorCodeList = queryFilterByMeterUnitDtoVM.SelectedMeterCategoryList.Select(i => i.MstCode);
            this.MeterModelIDList = queryFilterByMeterUnitDtoVM.SelectedMeterUnitCompanyList.Select(i => i.ModelId);
            // The validity range is copied only when UseDate is true. Otherwise both bounds are
            // reset, so a range written by an earlier From call does not remain after the user
            // switches the date filter off.
            if (queryFilterByMeterUnitDtoVM.UseDate == true)
            {
                this.ValidDateStart = queryFilterByMeterUnitDtoVM.StartDate;
                this.ValidDateEnd = queryFilterByMeterUnitDtoVM.EndDate;
            }
            else
            {
                this.ValidDateStart =  default(DateTime);
                this.ValidDateEnd = default(DateTime);
            }

            // The source's second date range feeds ReplaceDate. In
            // QueryFilterByMeterUnitDtoViewModel that range carries the final-change title, which
            // is the term difference the ReplaceDate note refers to.
            if (queryFilterByMeterUnitDtoVM.UseDate2 == true)
            {
                this.ReplaceDateStart = queryFilterByMeterUnitDtoVM.StartDate2; 
                this.ReplaceDateEnd = queryFilterByMeterUnitDtoVM.EndDate2;
            }
            else
            {
                this.ReplaceDateStart = default(DateTime); 
                this.ReplaceDateEnd = default(DateTime);
            }
        }


    }
}
