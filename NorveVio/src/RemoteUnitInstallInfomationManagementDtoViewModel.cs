using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoRix;
using FensaTia;
using DorleZo;
using EldaVio;
using MelvaNex;
using PellaRen;
using FenteTro;
using System.Collections;
using System.Runtime.CompilerServices;
using System;
using System.Windows;
using System.Windows.Controls;
using BelraRia;

namespace NorveVio
{
    /// <summary>
    /// DTO : 단말기설치정보 DTO
    /// </summary>
    public class RemoteUnitInstallInfomationManagementDtoViewModel : ServiceBaseViewModel
    {

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="parentViewModel"></param>
        public RemoteUnitInstallInfomationManagementDtoViewModel(ViewModelBase parentViewModel = null) : base(parentViewModel)
        {
            // WhoAmI holds a fixed display name for this instance; it says nothing of the
            // contract, result or readings it carries.
            WhoAmI = "단말기설치정보 DTO VM";
            // MainVM is init-only, so the shared main view model is captured once here and can't
            // be swapped after construction.
            MainVM = ViewModelMain.Instance;
        }


        /// <summary>
        /// 메인 VM
        /// </summary>
        public ViewModelMain MainVM { get; init; }

        /// <summary>
        /// 수용가계약정보
        /// </summary>
        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;

        /// <summary>
        /// 수용가계약정보
        /// </summary>
        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo { get => _suyonggaTotalInfo; set => SetProperty(ref _suyonggaTotalInfo, value); }


        /// <summary>
        /// 단말기 설치 결과
        /// </summary>
        private RemoteUnitInstallResultInfoDtoViewModel _remoteUnitInstallResultInfo;

        /// <summary>
        /// 단말기 설치 결과
        /// </summary>
        public RemoteUnitInstallResultInfoDtoViewModel RemoteUnitInstallResultInfo { get => _remoteUnitInstallResultInfo; set => SetProperty(ref _remoteUnitInstallResultInfo, value); }


        /// <summary>
        /// AS 정보
        /// </summary>
        private AfterServiceItemDtoViewModel _afterServiceItemInfo;

        /// <summary>
        /// AS 정보
        /// </summary>
        public AfterServiceItemDtoViewModel AfterServiceItemInfo { get => _afterServiceItemInfo; set => SetProperty(ref _afterServiceItemInfo, value); }


        // 단말기 설치 후 통신 테스트

        private IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> _remoteUnitInstallCommTestResultInfoList;


        /// <summary>
        /// 단말기 설치 후 통신 테스트 
        /// </summary>
        public IEnumerable<RemoteUnitInstallCommTestResultInfoDtoViewModel> RemoteUnitInstallCommTestResultInfoList { get => _remoteUnitInstallCommTestResultInfoList; set => SetProperty(ref _remoteUnitInstallCommTestResultInfoList, value); }


        // 단말기 해지 후 통신 테스트

        private RemoteUnitCommTestResultByParseResultInfoDtoViewModel _remoteUnitCommTestResultByParseResultInfo;


        /// <summary>
        /// 단말기 해지 후 통신 테스트 
        /// </summary>
        public RemoteUnitCommTestResultByParseResultInfoDtoViewModel RemoteUnitCommTestResultByParseResultInfo { get => _remoteUnitCommTestResultByParseResultInfo; set => SetProperty(ref _remoteUnitCommTestResultByParseResultInfo, value); }


        /// <summary>
        /// 수용가 유지보수 첨부 파일 리스트
        /// </summary>
        private IEnumerable<FileInfoViewModel> _suyonggaMaintenanceAttatchedFileList;

        /// <summary>
        /// 수용가 유지보수 첨부 파일 리스트
        /// </summary>
        public IEnumerable<FileInfoViewModel> SuyonggaMaintenanceAttatchedFileList { get => _suyonggaMaintenanceAttatchedFileList; set => SetProperty(ref _suyonggaMaintenanceAttatchedFileList, value); }





        /// <summary>
        /// 설치완료시 에러 유형리스트
        /// </summary>
        private IEnumerable<InstallCompletionInfoErrorType> _installCompletionInfoErrorTypeList = Enumerable.Empty<InstallCompletionInfoErrorType>();


        /// <summary>
        /// 설치완료시 에러 유형리스트
        /// </summary>
        public IEnumerable<InstallCompletionInfoErrorType> InstallCompletionInfoErrorTypeList { get => _installCompletionInfoErrorTypeList; set => SetProperty(ref _installCompletionInfoErrorTypeList, value); }



        /// <summary>
        /// 지난달 검침(계산서용)의 확정값
        /// </summary>
        private double? _lastMonthTaxMeterValue;

        /// <summary>
        /// 지난달 검침(계산서용)의 확정값
        /// </summary>
        public double? LastMonthTaxMeterValue { get => _lastMonthTaxMeterValue; set => SetProperty(ref _lastMonthTaxMeterValue, value); }


        /// <summary>
        /// 지난달 검침(계산서용) 검침일시
        /// </summary>
        private DateTime _lastMonthTaxMeterDate;

        /// <summary>
        /// 지난달 검침(계산서용) 검침일시
        /// </summary>
        public DateTime LastMonthTaxMeterDate { get => _lastMonthTaxMeterDate; set => SetProperty(ref _lastMonthTaxMeterDate, value); }


        /// <summary>
        /// 지지난달 검침(계산서용)의 확정값
        /// </summary>
        private double? _twoMonthAgoTaxMeterValue;

        /// <summary>
        /// 지지난달 검침(계산서용)의 확정값
        /// </summary>
        public double? TwoMonthAgoTaxMeterValue { get => _twoMonthAgoTaxMeterValue; set => SetProperty(ref _twoMonthAgoTaxMeterValue, value); }


        /// <summary>
        /// 지지난달 검침(계산서용) 검침일시
        /// </summary>
        private DateTime _twoMonthAgoTaxMeterDate;

        /// <summary>
        /// 지지난달 검침(계산서용) 검침일시
        /// </summary>
        public DateTime TwoMonthAgoTaxMeterDate { get => _twoMonthAgoTaxMeterDate; set => SetProperty(ref _twoMonthAgoTaxMeterDate, value); }





        /// <summary>
        /// DataContext를 위한 ViewModel초기화
        /// </summary>
        public override void InitiaizeVM([CallerMemberName] string caller = "")
        {
            // Only forwards to the base; caller defaults through CallerMemberName to the calling
            // member's name, so the base receives that name unless one is passed.
            base.InitiaizeVM(caller);
        }

        /// <summary>
        /// ViewModelBase -> ServiceViewModelBase 순서로 호출됨
        /// ViewModel 및 화면에 Bind 되는 데이터 로딩
        /// </summary>
        public override async Task LoadAsync(object loadParam = null, [CallerMemberName] string caller = "")
        {
            // Loads nothing of its own: every DTO property stays as assigned until a caller sets
            // it, and the two tax-reading values stay null meaning no confirmed reading.
            await base.LoadAsync(loadParam, caller);
        }


        /// <summary>
        /// 화면 종료 처리
        /// </summary>
        /// <remarks>
        /// 화면이 전체에서 제거될 때 한번만 호출됨
        /// 화면이동으로 특정 화면이 보이지 않게 되는 것과 무관한 것에 주의
        /// </remarks>
        public override void Destroyed()
        {
            // 정리할 Resources 처리
            Dispose();

            // Dispose runs before base.Destroyed, so this instance's disposal is done before the
            // base does its own teardown; this runs once, when the screen is removed for good, not
            // when it is merely hidden.
            base.Destroyed();
        }

        #region IDisposable

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // No resources of this class are released here yet; the check keeps any later release
            // to a single pass guarded by the base's disposedValue flag.
            if (!disposedValue)
            {
            }

            // Always forwards, whether or not disposal already happened, so the base keeps its own
            // repeat rule.
            base.Dispose(disposing);
        }

        #endregion // IDisposable



    }
}
