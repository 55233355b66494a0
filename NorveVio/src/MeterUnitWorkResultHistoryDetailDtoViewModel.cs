/*
 * Holds one meter unit's work-result history detail: the combined consumer and meter info,
 * attached photos, previous-month reading values and three install-override flags. It also
 * converts that detail into a registration item for saving. Every property raises change
 * notification through SetProperty. Dispose disposes each attached photo item and drops the list.
 * The extension method reads SuyonggaTotalInfo, the photo list and the flags, and its item shares
 * the same photo instances, so call it before this view model is destroyed.
 */
using LanvoRix;
using FensaTia;
using FensaTia.Localization;
using EldaVio;
using MelvaNex;
using PellaRen;
using ObvoTo;
using JalbeNex;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NorveVio
{
    public class MeterUnitWorkResultHistoryDetailDtoViewModel : ServiceBaseViewModel
    {
        #region Property

        #region TwoWayProperty

        private SuyonggaTotalInfoDtoViewModel _suyonggaTotalInfo;
        private IEnumerable<FileInfoViewModel> _attatchedPhotoFileInfoList;
        private DateTime? _beforeMonthGumchimDt;
        private double? _beforeMonthMeterValue;
        private double? _beforeMonthUsagedValue;

        /// <summary>
        /// These three flags feed the registration conversion, which copies them into the IsEnv*
        /// skip flags of MeterUnitInstallInfo.
        /// </summary>
        private bool _isCanInstallWithDisplayTypeMismatch;
        private bool _isCanInstallWithCommTestSkip;
        private bool _isCanInstallWithSerialNoMismatch;

        #endregion

        #region OneWayProperty

        #region Single Property

        public SuyonggaTotalInfoDtoViewModel SuyonggaTotalInfo
        {
            get => _suyonggaTotalInfo;
            set => SetProperty(ref _suyonggaTotalInfo, value);
        }

        public IEnumerable<FileInfoViewModel> AttatchedPhotoFileInfoList
        {
            get => _attatchedPhotoFileInfoList;
            set => SetProperty(ref _attatchedPhotoFileInfoList, value);
        }
        public DateTime? BeforeMonthGumchimDt { get => _beforeMonthGumchimDt; set => SetProperty(ref _beforeMonthGumchimDt, value); }
        public double? BeforeMonthMeterValue { get => _beforeMonthMeterValue; set => SetProperty(ref _beforeMonthMeterValue, value); }
        public double? BeforeMonthUsagedValue { get => _beforeMonthUsagedValue; set => SetProperty(ref _beforeMonthUsagedValue, value); }

        public bool IsCanInstallWithDisplayTypeMismatch
        {
            get => _isCanInstallWithDisplayTypeMismatch;
            set => SetProperty(ref _isCanInstallWithDisplayTypeMismatch, value);
        }

        public bool IsCanInstallWithCommTestSkip
        {
            get => _isCanInstallWithCommTestSkip;
            set => SetProperty(ref _isCanInstallWithCommTestSkip, value);
        }

        public bool IsCanInstallWithSerialNoMismatch
        {
            get => _isCanInstallWithSerialNoMismatch;
            set => SetProperty(ref _isCanInstallWithSerialNoMismatch, value);
        }
        #endregion






        #endregion
        #endregion

        public MeterUnitWorkResultHistoryDetailDtoViewModel(ViewModelBase parentViewModel = null)
               : base(parentViewModel)
        {
            // WhoAmI is a descriptive label for this view model instance, set once at
            // construction.
            WhoAmI = "계량기자산관리 계량기 작업결과이력 상세조회 결과 DTO VM";
        }

        #region Command Method

        #region Initiaize Method

        public override void InitiaizeVM([System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            base.InitiaizeVM(caller);

        }

        #endregion


        #region Load Method

        public override Task LoadAsync(object loadParam = null, [System.Runtime.CompilerServices.CallerMemberName] string caller = "")
        {
            return base.LoadAsync(loadParam, caller);
        }

        #endregion

        #region Destroyed Method
        public override void Destroyed()
        {
            Dispose();

            base.Destroyed();
        }

        /// <summary>
        /// The disposedValue guard means a second call skips the cleanup and goes straight to
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    #region 변경불가 리스소
                    // Each photo item is disposed before the list is cleared, because after Clear
                    // the enumeration would yield nothing to dispose.
                    if (AttatchedPhotoFileInfoList.IsNullOrEmpty() == false)
                    {
                        foreach (var item in AttatchedPhotoFileInfoList)
                        {
                            item?.Dispose();
                        }

                        // The list is emptied in place only when the runtime collection implements
                        // IList; other sequences are just released on the next line.
                        if (AttatchedPhotoFileInfoList is System.Collections.IList list)
                            list.Clear();

                        // Assigning through the property raises change notification, and a later
                        // call finds the list null and skips this block.
                        AttatchedPhotoFileInfoList = null;
                    }
                    #endregion
                }
            }

            base.Dispose(disposing);
        }
        #endregion

        #endregion
    }

    public static class MeterUnitWorkResultHistoryDetailDtoViewModelExtensions
    {
        /// <summary>
        /// Builds a registration item from this detail, or returns null when the detail or its
        /// SuyonggaTotalInfo is null, so callers must check the result. When a save type other than
        /// 정보변경저장 is passed, MeterSuyonggaMapKey is left null.
        /// </summary>
        public static RegisterMeterUnitWorkResultItemDtoViewModel ToRegisterMeterUnitWorkResultItemDtoViewModel(this MeterUnitWorkResultHistoryDetailDtoViewModel self, MeterInstallMngSaveType saveType = MeterInstallMngSaveType.정보변경저장)
        {
            if (self == null)
                return null;

            if (self.SuyonggaTotalInfo == null)
                return null;

            // The new item has no parent view model and is always marked as not a temporary
            // consumer.
            RegisterMeterUnitWorkResultItemDtoViewModel vm = new RegisterMeterUnitWorkResultItemDtoViewModel(null);
            vm.IsTempSuyongga = false;

            vm.InstallMngSaveType = saveType;
            vm.MeterSuyonggaMapKey = saveType == MeterInstallMngSaveType.정보변경저장 ? self.SuyonggaTotalInfo.HistoryByMeterUnitMaintenance?.MeterSuyonggaMapKey : null;

            // With an install result, MeterUnitInstallInfo is built from it. Otherwise it gets
            // empty keys, zero coordinates, default dates and the flag defaults shown. Either way
            // the three IsEnv* flags are replaced further down.
            if (self.SuyonggaTotalInfo.MeterModelInstallRstInfo != null)
            {
                vm.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel(self.SuyonggaTotalInfo.MeterModelInstallRstInfo);
            }
            else
            {
                vm.MeterUnitInstallInfo = new MeterUnitInstallInfoDtoViewModel()
                {
                    MaintenanceKey = "",
                    MeterUnitKey = "",
                    BeforeMeterUnitKey = "",
                    WorkMeterType = "",
                    WorkOrder = "",
                    IsEnvMeterTypeSkip = true,  //probe 없는문제 쉬운설비교체 기능 추가요청건 으로 인해 디폴트 true 로 변경
                    IsEnvCommTestSkip = true,  //probe 없는문제 쉬운설비교체 기능 추가요청건 으로 인해 디폴트 true 로 변경 수정하지 않고 저장할시 (BIT)1(TRUE) 가 저장되게
                    IsEnvCommTestSnSkip = true,  //probe 없는문제 쉬운설비교체 기능 추가요청건 으로 인해 디폴트 true 로 변경 수정하지 않고 저장할시 (BIT)1(TRUE) 가 저장되게
                    RcvTotalData = null,  //입력값
                    MeteringDate = default,
                    ReceiveDate = default,
                    TestDate = default,
                    IsImpossibleMeterValue = true,   // 기본값으로 YES(default) NO 저장되는걸 방지하고자 함
                    IsFrozenBreak = false,
                    OriGisX = 0,
                    OriGisY = 0,
                    LastGisX = 0,
                    LastGisY = 0,
                };
            }
           
            // No communication test result is carried into the registration item; it always starts
            // null.
            vm.CommTestResult = null;

            if (self.AttatchedPhotoFileInfoList.IsNullOrEmpty() == false)
            {
                // The new list copies references, so ImgList holds the same FileInfoViewModel
                // instances that this detail's Dispose later disposes.
                vm.ImgList = new List<FileInfoViewModel>(self.AttatchedPhotoFileInfoList);
            }

            vm.AsReplyReasonCode = self.SuyonggaTotalInfo.AfterServiceItemInfo?.ReplyReasonCode;
            vm.AsReplyProcessCode = self.SuyonggaTotalInfo.AfterServiceItemInfo?.ReplyProcessCode;
            vm.TempSuyonggaInfo = self.SuyonggaTotalInfo.ToTempSuyonggaInfo();

            // Missing project and company info gives 0 for the numeric ids and null for the names,
            // and the same holds for MeterUserSeqId below.
            vm.ProjectId = self.SuyonggaTotalInfo.ProjectCompanyInfoByMeterUnit?.ProjectId ?? 0;
            vm.ProjectCompanyMapId = self.SuyonggaTotalInfo.ProjectCompanyInfoByMeterUnit?.ProjectCompanyMapId ?? 0;
            vm.ProjectName = self.SuyonggaTotalInfo.ProjectCompanyInfoByMeterUnit?.ProjectName;
            vm.BuildCompanyId = self.SuyonggaTotalInfo.ProjectCompanyInfoByMeterUnit?.BuildCompanyId ?? 0;
            vm.BuildCompanyName = self.SuyonggaTotalInfo.ProjectCompanyInfoByMeterUnit?.BuildCompanyName;
            vm.MeterUserSeqId = self.SuyonggaTotalInfo.HistoryByMeterUnitMaintenance?.MeterUserSeqId ?? 0;

            // Without suyongga maintenance history, MngRst becomes the value -1 cast to MngRst,
            // and the note index and note become null.
            vm.MeterUnitInstallInfo.MngRst = self.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngRst ?? (MngRst)(-1);
            vm.MeterUnitInstallInfo.MngNoteIndex = self.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngNoteIndex;
            vm.MeterUnitInstallInfo.MngNote = self.SuyonggaTotalInfo.HistoryBySuyonggaMaintenance?.MngNote;

            // A missing MeterUnitInfo gives DateTime.UnixEpoch, the same fallback the next
            // statement uses for RetisterDate when no SaveTime is available.
            vm.DefectExpirationDate = self.SuyonggaTotalInfo.MeterUnitInfo?.DefectExpirationDate ?? DateTime.UnixEpoch;

            // 작업완료일자는 수행 저장시간으로.
            vm.RetisterDate = vm.MeterUnitInstallInfo?.SaveTime ?? DateTime.UnixEpoch;

           // These assignments run after both branches above, so the three IsEnv* flags always end
           // up equal to this detail's IsCanInstallWith* values; for example, the true defaults of
           // the empty branch become false when the detail's flags are false.
           vm.MeterUnitInstallInfo.IsEnvMeterTypeSkip = self.IsCanInstallWithDisplayTypeMismatch;
            vm.MeterUnitInstallInfo.IsEnvCommTestSkip = self.IsCanInstallWithCommTestSkip;
            vm.MeterUnitInstallInfo.IsEnvCommTestSnSkip = self.IsCanInstallWithSerialNoMismatch;

            return vm;
        }
    }
}
