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
    /// 월과금 연계(전송) 이력 기본 항목 DTO VM 클래스 정의
    /// </summary>
    public class MonthlyChargeLinkHistoryItemDtoViewModel : ServiceBaseViewModel
    {
        /// <summary>
        ///  VM 객체 초기화
        /// </summary>
        /// <param name="parentViewModel">부모 뷰모델 객체(기본: null)</param>  
        public MonthlyChargeLinkHistoryItemDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // The name is set before any base logging or initialisation can read it.
            WhoAmI = "월과금 연계(전송) 이력 기본 항목 DTO VM";
        }

        /// <summary>
        /// 검침일자 : 기준일
        /// </summary>
        public DateTime BaseDateTime
        {
            get => _baseDateTime;
            set => SetProperty(ref _baseDateTime, value);
        }
        /// <summary>
        /// This defaults to DateTime.MinValue until it is assigned, so an unset row shows that
        /// value and not an empty cell.
        /// </summary>
        private DateTime _baseDateTime;

        /// <summary>
        /// 이상유무
        /// </summary>
        public string AbnormalStatus
        {
            get => _abnormalStatus;
            set => SetProperty(ref _abnormalStatus, value);
        }
        /// <summary>
        /// This stays null until assigned; bindings then show nothing.
        /// </summary>
        private string _abnormalStatus;

        /// <summary> 월과금 연계 (검침) 송신 세부 항목 DTO VM </summary>
        public MonthlyChargeLinkHistoryIDetailtemDtoViewModel MonthChargeGumchimSend
        {
            get => _monthChargeGumchimSend;
            set => SetProperty(ref _monthChargeGumchimSend, value);
        }
        /// <summary>
        /// The detail record is held by reference and starts as null; bind with a null-tolerant
        /// path or set it before the view reads its members.
        /// </summary>
        MonthlyChargeLinkHistoryIDetailtemDtoViewModel _monthChargeGumchimSend;



        /// <summary> VM을 초기화 </summary>
        /// <param name="caller"> 호출자</param>
        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            // This only delegates to the base class.
            base.InitiaizeVM(caller);
        }

        /// <summary>비동기 초기화 객체를 로드(등록) </summary>
        /// <param name="loadParam">초기화 인자</param>
        /// <param name="caller">호출자</param>
        public override Task LoadAsync(object? loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string? caller = "")
        {
            // The base task is returned unchanged.
            return base.LoadAsync(loadParam, caller);
        }
    }
}
