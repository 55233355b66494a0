/*
 * Carries one detailed record of a monthly charge link transmission for display. It holds the base
 * day, the two customer keys, the metering cycle, the charge base day, the link type, previous and
 * current readings and usage, the transmission and abnormal statuses, and the creation date. Each
 * property is a plain field wrapped by the base SetProperty, with no checks or derived values.
 * Because the readings and usages are nullable, a missing value stays distinct from zero.
 * Initialization and loading are passed to the base view model.
 */
using DorleZo;
using FenteTro;
using CommunityToolkit.Mvvm.Input;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using static LanvoRix.LogUtil;
using FensaTia;
using JalbeNex;

namespace NorveVio
{
    /// <summary>
    /// 월과금 연계(전송) 이력 상세 항목 DTO VM 클래스 정의
    /// </summary>
    public class MonthlyChargeLinkHistoryIDetailtemDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        ///  VM 객체 초기화
        /// </summary>
        /// <param name="parentViewModel">부모 뷰모델 객체(기본: null)</param>  
        public MonthlyChargeLinkHistoryIDetailtemDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // This is set after the base constructor has received the parent view model.
            WhoAmI = "월과금 연계(전송) 이력 상세 항목 DTO VM";
        }

        /// <summary>
        /// 검침일자 : 기준일
        /// </summary>
        public DateTime BaseDay
        {
            get => _baseDay;
            set => SetProperty(ref _baseDay, value);
        }
        /// <summary>
        /// Until it is assigned, this holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        DateTime _baseDay;

        /// <summary>
        /// 검침일자 : Suyong_pk1
        /// </summary>
        public string SuyPkMain
        {
            get => _suyPkMain;
            set => SetProperty(ref _suyPkMain, value);
        }
        /// <summary>
        /// This key is stored as given; nothing here checks it for null or empty.
        /// </summary>
        string _suyPkMain;

        /// <summary>
        /// 검침일자 : Suyong_pk2
        /// </summary>
        public string SuyPkRm
        {
            get => _suyPkRm;
            set => SetProperty(ref _suyPkRm, value);
        }
        string _suyPkRm;
        /// <summary>
        /// 검침주기
        /// </summary>
        public GumJugi MeteringPeriod
        {
            get => _meteringPeriod;
            set => SetProperty(ref _meteringPeriod, value);
        }
        /// <summary>
        /// Until it is assigned, this enum holds its zero value, whether or not that is a named
        /// member.
        /// </summary>
        GumJugi _meteringPeriod;

        /// <summary>
        /// 검침 기준일 : 원격수용가이력에 요금계산일자컬럼
        /// </summary>
        public int ChargeBaseDay
        {
            get => _chargeBaseDay;
            set => SetProperty(ref _chargeBaseDay, value);
        }
        /// <summary>
        /// This is a plain int with no range check, so it stays 0 until it is set.
        /// </summary>
        int _chargeBaseDay;

        /// <summary>
        /// 이상유무
        /// </summary>
        public string AbnormalStatus
        {
            get => _abnormalStatus;
            set => SetProperty(ref _abnormalStatus, value);
        }
        string _abnormalStatus;

        /// <summary>
        /// 연계구분
        /// </summary>
        public TaxGumChimSendType TaxMeteringSendType
        {
            get => _taxMeteringSendType;
            set => SetProperty(ref _taxMeteringSendType, value);
        }
        TaxGumChimSendType _taxMeteringSendType;

        /// <summary>
        /// 이전검침코드
        /// </summary>
        public string BeforeMeteringCode
        {
            get => _beforeMeteringCode;
            set => SetProperty(ref _beforeMeteringCode, value);
        }
        string _beforeMeteringCode;

        /// <summary>
        /// 이전지침
        /// </summary>
        public double? BeforeMeteringValue
        {
            get => _beforeMeteringValue;
            set => SetProperty(ref _beforeMeteringValue, value);
        }
        /// <summary>
        /// Because this is nullable, null means no previous reading, which is distinct from a
        /// reading of 0.
        /// </summary>
        double? _beforeMeteringValue;

        /// <summary>
        /// 이전사용량
        /// </summary>
        public double? BeforeUsage
        {
            get => _beforeUsage;
            set => SetProperty(ref _beforeUsage, value);
        }
        /// <summary>
        /// A null previous usage is kept as null and is never turned into 0.
        /// </summary>
        double? _beforeUsage;

        /// <summary>
        /// 금회 검침일자
        /// </summary>
        public DateTime MeteringDate
        {
            get => _meteringDate;
            set => SetProperty(ref _meteringDate, value);
        }
        DateTime _meteringDate;

        /// <summary>
        /// 금회지침
        /// </summary>
        public double? NowMeteringValue
        {
            get => _nowMeteringValue;
            set => SetProperty(ref _nowMeteringValue, value);
        }
        /// <summary>
        /// Like the previous reading, null here means no current reading value.
        /// </summary>
        double? _nowMeteringValue;

        /// <summary>
        /// 금회 사용량
        /// </summary>
        public double? NowUsage
        {
            get => _nowUsage;
            set => SetProperty(ref _nowUsage, value);
        }
        /// <summary>
        /// This is not computed from the current and previous readings; it only holds whatever
        /// value is assigned.
        /// </summary>
        double? _nowUsage;

        /// <summary>
        /// 전송상황
        /// </summary>
        public TaxGumChimSendStatus TaxMeteringSendStatus
        {
            get => _taxMeteringSendStatus;
            set => SetProperty(ref _taxMeteringSendStatus, value);
        }
        /// <summary>
        /// This enum starts at its zero value until the transmission status is set.
        /// </summary>
        TaxGumChimSendStatus _taxMeteringSendStatus;

        /// <summary>
        /// 이상상황
        /// </summary>
        public TaxGumChimAbnormalStatus TaxMeteringAbnormalStatus
        {
            get => _taxMeteringAbnormalStatus;
            set => SetProperty(ref _taxMeteringAbnormalStatus, value);
        }
        TaxGumChimAbnormalStatus _taxMeteringAbnormalStatus;

        /// <summary>
        /// 데이터 생성일자
        /// </summary>
        public DateTime DataSaveDate
        {
            get => _dataSaveDate;
            set => SetProperty(ref _dataSaveDate, value);
        }
        /// <summary>
        /// This also defaults to DateTime.MinValue until a creation date is assigned.
        /// </summary>
        DateTime _dataSaveDate;

        /// <summary> VM을 초기화 </summary>
        /// <param name="caller"> 호출자</param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // The caller name comes from CallerMemberName unless it is passed explicitly.
            base.InitiaizeVM(caller);
        }

        /// <summary>비동기 초기화 객체를 로드(등록) </summary>
        /// <param name="loadParam">초기화 인자</param>
        /// <param name="caller">호출자</param>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string? caller = "")
        {
            // The base load task is returned unchanged, so any fault surfaces where it is awaited.
            return base.LoadAsync(loadParam, caller);
        }
    }
}
