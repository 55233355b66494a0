/*
 * Extension methods that turn the data-layer records for communication monitoring, meter units,
 * job cancellation requests and change uploads into UI view models, and turn a few view models
 * back into records. Each method rejects a null source by throwing, then builds a new object by
 * copying properties. Summary conversions call the other overloads on their nested items, and the
 * trend overloads pass their TrendType argument down to each data point. Date strings are parsed
 * with fixed formats, and some fall back to DateTime.UnixEpoch. The ToDtoType methods copy back
 * the same fields that their ToQuarelixBasicType counterparts read.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using PellaRen.Model.NoneDB;

using System;
using System.Data;
using System.Linq;


namespace NorveVio
{
    // 1_UI v.0.0.9.1 비정상 호출 좋은조치 정보
    // ReSharper disable once InconsistentNaming
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Builds the abnormal-communication row for one customer record. The nested SuyonggaInfo
        /// is converted only when it is present, and stays null otherwise.
        /// </summary>
        public static CommunicationAbnormalDtoViewModel ToQuarelixBasicType(
            this CommunicationAbnormalState self)
        {
            if (self is null) throw new ArgumentNullException(nameof(CommunicationAbnormalState));

            // ChangeDateTime is kept twice: unparsed in StrChangeDateTime for display, and parsed
            // as yyyyMMddHHmmss in ChangeDateTime. A null source string gives DateTime.UnixEpoch
            // instead of a null date.
            var dtoVM = new CommunicationAbnormalDtoViewModel
            {
                SuyonggaInfo = self.SuyonggaInfo?.ToQuarelixBasicType(),
                JoJungCode = self.JoJungCode,
                StrChangeDateTime = self.ChangeDateTime,
                ChangeDateTime = self.ChangeDateTime?.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch,
                MeterType = self.MeterType,
                IsClosure = self.isClosure,
                IsSmartMeter = self.isSmartMeter,
            };
            return dtoVM;
        }
        /// <summary>
        /// Builds a per-company summary of receive, metering and communication success rates and
        /// their differences. Each entry of CommunicationStatisticsData goes through the
        /// ToQuarelixBasicType overload that matches its element type.
        /// </summary>
        public static CommunicationHistoryTotalDtoViewModel ToQuarelixBasicType(this PellaRen.CommunicationSuddenDropCompany self)
        {
            if (self is null) throw new ArgumentNullException(nameof(CommunicationAbnormalState));

            var dtoVM = new CommunicationHistoryTotalDtoViewModel
            {
                CompanyName = self.CompanyName,
                TotalOperatingCount = self.OperationCount,
                ReceiveSuccessRate = self.ReceiveSuccessRate,
                ReceiveRateDiff = self.ReceiveRateDiff,
                GumchimSuccessRate = self.GumchimSuccessRate,
                GumchimRateDiff = self.GumchimRateDiff,
                CommunicationSuccessRate = self.CommunicationSuccessRate,
                CommunicationRateDiff = self.CommunicationRateDiff,
                DataList = self.CommunicationStatisticsData.Select(c => c.ToQuarelixBasicType()),
            };
            // DropLabelInit runs only after every property above has been assigned, so anything it
            // derives is based on the copied values.
            dtoVM.DropLabelInit();
            return dtoVM;
        }
        /// <summary>
        /// Same summary as the per-company overload, but keyed by communication type instead of
        /// company name.
        /// </summary>
        public static CommunicationHistoryTotalDtoViewModel ToQuarelixBasicType(this PellaRen.CommunicationSuddenDropIspCommType self)
        {
            if (self is null) throw new ArgumentNullException(nameof(CommunicationAbnormalState));

            var dtoVM = new CommunicationHistoryTotalDtoViewModel
            {
                IspCommType = self.IspCommType!.Value,
                TotalOperatingCount = self.OperationCount,
                ReceiveSuccessRate = self.ReceiveSuccessRate,
                ReceiveRateDiff = self.ReceiveRateDiff,
                GumchimSuccessRate = self.GumchimSuccessRate,
                GumchimRateDiff = self.GumchimRateDiff,
                CommunicationSuccessRate = self.CommunicationSuccessRate,
                CommunicationRateDiff = self.CommunicationRateDiff,
                DataList = self.CommunicationStatisticsData.Select(c => c.ToQuarelixBasicType()),
            };
            dtoVM.DropLabelInit();
            return dtoVM;
        }
        /// <summary>
        /// Converts an analysis record into customer detail only when the record is actually a
        /// TargetInfo. Any other runtime type yields null without logging.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicType(
            this PellaRen.CommunicationStatusAnalysis self)
        {
#region Validate
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));
#endregion
            SuyonggaTotalInfoDtoViewModel? dtoVM = null;
            // TargetInfo를 다운캐스팅하여 SuyonggaTotalInfoType를 받아옵니다.
            if (self is PellaRen.TargetInfo targetInfo)
            {
                // The base customer fields come from the TargetInfo conversion. The
                // communication-status fields below are laid on top only when that conversion
                // returns a value.
                dtoVM = targetInfo.ToQuarelixBasicSuyonggaTotalInfoType();
                if (dtoVM is null)
                {
                    // A null base conversion is logged and the method returns null, so callers
                    // must handle a null result.
                    LogUtil.AddLog("suyonggaTotalInfoDtoVM is NULL");
                }
                else
                {
                    dtoVM.CommunicationStatusType = self.CommunicationStatusType;
                    dtoVM.CommStatusType = self.CommStatusType;
                    // The parse format is chosen by the length of the string. Twelve characters
                    // are read as yyyyMMddHHmm; fourteen characters, or any other length, are read
                    // as yyyyMMddHHmmss. A null string gives a null date. LastMeterDate below
                    // follows the same rule.
                    dtoVM.LastReceiveDate = self.LastReceiveDate?.Length == 12 ? self.LastReceiveDate?.TryParseExtractWithFormat("yyyyMMddHHmm") : self.LastReceiveDate?.TryParseExtractWithFormat("yyyyMMddHHmmss");
                    dtoVM.LastMeterDate = self.LastMeterDate?.Length == 12 ? self.LastMeterDate?.TryParseExtractWithFormat("yyyyMMddHHmm") : self.LastMeterDate?.TryParseExtractWithFormat("yyyyMMddHHmmss");
                    dtoVM.LastMeterValue = self.LastMeterValue;
                    dtoVM.AbnormalContinuousCount = self.AbnormalContinuousCount;
                    dtoVM.RecoveryNote = self.RecoveryNote;
                }
            }

            return dtoVM;
        }
        /// <summary>
        /// Maps one day of communication statistics into a graph point tagged DAY, including the
        /// weekday and the count and rate for each of the three measures.
        /// </summary>
        public static CommunicationHistoryTotalDtoViewModel? ToQuarelixBasicType(
            this PellaRen.CommunicationStatisticsDailyGraph self)
        {

#region Validate
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));
#endregion
            return new CommunicationHistoryTotalDtoViewModel
            {
                DataType = MeteringResultDataType.DAY,
                BaseDateTime = self.BaseDateTime,
                DayOfWeek = self.DayOfWeek,
                TotalOperatingCount = self.TotalOperatingCount,
                ReceiveSuccessCount = self.ReceiveSuccessCount,
                ReceiveSuccessRate = self.ReceiveSuccessRate,
                GumchimSuccessCount = self.GumchimSuccessCount,
                GumchimSuccessRate = self.GumchimSuccessRate,
                CommunicationSuccessCount = self.CommunicationSuccessCount,
                CommunicationSuccessRate = self.CommunicationSuccessRate,
            };
        }
        /// <summary>
        /// The hourly point is tagged HOUR. It carries only receive and metering counts and rates,
        /// so DayOfWeek and the communication count and rate keep their default values.
        /// </summary>
        public static CommunicationHistoryTotalDtoViewModel? ToQuarelixBasicType(
            this PellaRen.CommunicationStatisticsHourlyGraph self)
        {

#region Validate
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));
#endregion
            return new CommunicationHistoryTotalDtoViewModel
            {
                DataType = MeteringResultDataType.HOUR,
                BaseDateTime = self.BaseDateTime,
                TotalOperatingCount = self.TotalOperatingCount,
                ReceiveSuccessCount = self.ReceiveSuccessCount,
                ReceiveSuccessRate = self.ReceiveSuccessRate,
                GumchimSuccessCount = self.GumchimSuccessCount,
                GumchimSuccessRate = self.GumchimSuccessRate,
            };
        }
        /// <summary>
        /// Builds one trend row per communication type. ToList converts every data point
        /// immediately, so a null point makes this call throw.
        /// </summary>
        public static CommunicationStatusPeriodRowData? ToQuarelixBasicType(
            this PellaRen.CommunicationTrendByIspCommType self, TrendType type)
        {
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));

            return new CommunicationStatusPeriodRowData
            {
                IspCommType = self.IspCommType,
                TrendType = type,
                CommunicationHistoryTotalDtoVM = self.CommunicationTrendData.Select(i => i.ToQuarelixBasicType(type)).ToList(),
            };
        }
        /// <summary>
        /// Converts one trend data point. The TrendType is supplied by the row that owns the point.
        /// </summary>
        public static CommunicationHistoryTotalDtoViewModel? ToQuarelixBasicType(
            this PellaRen.CommunicationTrendData self, TrendType type)
        {

#region Validate
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));
#endregion
            var dtoVM = new CommunicationHistoryTotalDtoViewModel
            {
                TrendType = type,
                BaseDateTime = self.Date,
            };
            // DayOfWeek is read from BaseDateTime after the initializer has set it from self.Date.
            // If this line moved above the initializer, it would read the default date.
            dtoVM.DayOfWeek = dtoVM.BaseDateTime.DayOfWeek;
            dtoVM.ReceiveSuccessRate = self.ReceiveRate;
            dtoVM.GumchimSuccessRate = self.GumchimRate;
            dtoVM.CommunicationSuccessRate = self.CommunicationRate;
            dtoVM.TotalOperatingCount = self.OperationCount;
            dtoVM.RegAckRate = self.RegAckRate;
            dtoVM.RegAckSuccessRate = self.RegAckSuccessRate;
            dtoVM.RegAckFailRate = self.RegAckFailRate;
            // The over/under results are copied as they are, next to their matching rates.
            dtoVM.ReceiveRateOverUnderResult = self.ReceiveRateOverUnderResult;
            dtoVM.GumchimRateOverUnderResult = self.GumchimRateOverUnderResult;
            dtoVM.CommunicationRateOverUnderResult = self.CommunicationRateOverUnderResult;
            return dtoVM;
        }

        /// <summary>
        /// Like the per-communication-type row, but it also carries the company id and name. All
        /// points are converted eagerly with the given TrendType.
        /// </summary>
        public static CommunicationStatusPeriodRowData? ToQuarelixBasicType(
            this PellaRen.CommunicationTrendByCompany self, TrendType type)
        {
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));

            return new CommunicationStatusPeriodRowData
            {
                CompanyId = self.CompanyId,
                CompanyNm = self.CompanyNm,
                TrendType = type,
                IspCommType = self.IspCommType,
                CommunicationHistoryTotalDtoVM = self.CommunicationTrendData.Select(i => i.ToQuarelixBasicType(type)).ToList()
            };
        }

        /// <summary>
        /// Builds the per-project, per-company trend view. The trend and statistics collections are
        /// assigned as they are, without the per-item conversion that the other trend overloads
        /// use.
        /// </summary>
        public static CommunicationTrendByProjectCompanyViewModel? ToQuarelixBasicType(
            this PellaRen.CommunicationTrendByProjectCompany self)
        {

#region Validate
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));
#endregion
            return new CommunicationTrendByProjectCompanyViewModel
            {
                ProjectName = self.ProjectName,
                ProjectId = self.ProjectId,
                CompanyId = self.CompanyId,
                CompanyName = self.CompanyName,
                CompleteDateTime = self.CompleteDateTime,
                CompleteCount = self.CompleteCount,
                TrendData = self.CommunicationTrendData,
                CompleteTrendData = self.CommunicationTrendDataByComplete,
                CommunicationStatisticsByComplete = self.CommunicationStatisticsByComplete,
                CommunicationStatisticsByOperation = self.CommunicationStatisticsByOperation,
            };
        }

        /// <summary>
        /// Daily graph point for the completion-based view. The dt argument becomes
        /// StandardCompleteDateTime, and no DataType is assigned.
        /// </summary>
        public static CommunicationHistoryTotalDtoViewModel? ToQuarelixBasicType(
            this PellaRen.CommunicationStatisticsDailyGraphExtension self, DateTime dt)
        {
#region Validate
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));
#endregion
            return new CommunicationHistoryTotalDtoViewModel
            {
                BaseDateTime = self.BaseDateTime,
                DayOfWeek = self.DayOfWeek,
                TotalOperatingCount = self.TotalOperatingCount,
                ReceiveSuccessCount = self.ReceiveSuccessCount,
                ReceiveSuccessRate = self.ReceiveSuccessRate,
                GumchimSuccessCount = self.GumchimSuccessCount,
                GumchimSuccessRate = self.GumchimSuccessRate,
                CommunicationSuccessCount = self.CommunicationSuccessCount,
                CommunicationSuccessRate = self.CommunicationSuccessRate,
                TotalCompleteCount = self.TotalOperatingCount,
                StandardCompleteDateTime = dt,
                ReceiveRateOverUnderResult = self.ReceiveSuccessRateOverUnderResult,
                GumchimRateOverUnderResult = self.GumchimSuccessRateOverUnderResult,
                CommunicationRateOverUnderResult = self.CommunicationSuccessRateOverUnderResult,
            };
        }


        /// <summary>
        /// Builds customer detail plus a daily communication history. The base fields come from the
        /// customer conversion, and the history is added to that result.
        /// </summary>
        public static SuyonggaTotalInfoDtoViewModel? ToQuarelixBasicType(
            this PellaRen.CommunicationStatusAnalysisBySuyongga self)
        {
#region Validate
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));
#endregion
            // Unlike the TargetInfo path above, this result is used without a null check before
            // CommHistoryList is assigned.
            var dtoVM = self.ToQuarelixBasicSuyonggaTotalInfoType();
            // ToList converts every day immediately, so a null day entry throws
            // ArgumentNullException from the DailyCommunicationData overload.
            dtoVM.CommHistoryList = self.DailyCommunications.Select(c => c.ToQuarelixBasicType()).ToList();
            return dtoVM;
        }



        /// <summary>
        /// Daily history point with rates and over/under results only. Every count stays at its
        /// default value.
        /// </summary>
        public static CommunicationHistoryTotalDtoViewModel? ToQuarelixBasicType(
            this PellaRen.DailyCommunicationData self)
        {

#region Validate
            if (self is null) throw new ArgumentNullException(nameof(RealTimeGumchimData));
#endregion
            return new CommunicationHistoryTotalDtoViewModel
            {
                BaseDateTime = self.BaseDateTime,
                DayOfWeek = self.DayOfWeek,
                ReceiveSuccessRate = self.ReceiveRate,
                GumchimSuccessRate = self.GumchimRate,
                CommunicationSuccessRate = self.CommunicationRate,
                ReceiveRateOverUnderResult = self.ReceiveRateOverUnderResult,
                GumchimRateOverUnderResult = self.GumchimRateOverUnderResult,
                CommunicationRateOverUnderResult = self.CommunicationRateOverUnderResult,
            };
        }

#region 8_UI Contract
        /// <summary>
        /// Maps a communication-charge change record. Content becomes Note and Count becomes
        /// ChangeCount.
        /// </summary>
        public static CommChargeInfoDtoViewModel ToQuarelixBasicType(
            this PellaRen.CommChargeChanges self)
        {
            // Uses a throw expression, so the null check and the construction form a single
            // return.
            return self is null
                ? throw new ArgumentNullException(nameof(CommChargeInfoDtoViewModel))
                : new CommChargeInfoDtoViewModel
                {
                    ChangeDateTime = self.ChangeDateTime?.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch,
                    MngType = self.MngType,
                    Note = self.Content,
                    ChangeCount = self.Count,
                };
        }
#endregion

#region 3_ISSP 계량기 자산별 교체명세
        /// <summary>
        /// 계량기 유닛 정보를 개체로 변환합니다.
        /// </summary>
        /// <param name="self">계량기 유닛 정보 개체를 찾을 수 없는 경우 ArgumentNullException 발생합니다.</param>
        public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicType(this MeterUnitAssetInfo self)
        {
            if (self is null) throw new ArgumentNullException(nameof(ListNoticeMeterValue));
            // The base record is read once and used only for SaveUserInfo.
            var baseDml = self.FromBaseDml();
            // ModelInfo and MeterGuDefine are optional. When either one is null, MeterModelInfo or
            // MeterCaliberInfo stays null instead of throwing.
            var suyonggaTotalInfo = new SuyonggaTotalInfoDtoViewModel
            {
                MeterUnitInfo = self.ToQuarelixBasicMeterUnitInfoType(),
                MeterModelInfo = self.ModelInfo?.ToQuarelixBasicType(),
                MeterCaliberInfo = self.MeterGuDefine?.ToQuarelixBasicType(),
                SaveUserInfo = baseDml.SaveUserInfo,
            };
            return suyonggaTotalInfo;
        }

        /// <summary>
        /// 계량기 유닛 정보 VM으로 변환합니다.
        /// </summary>
        /// <param name="self">계량기 유닛 정보 개체입니다.</param>
        public static MeterUnitInfoDtoViewModel ToQuarelixBasicMeterUnitInfoType(this MeterUnitAssetInfo self)
        {
            // This method has no null check of its own. When it is reached through the
            // MeterUnitAssetInfo overload, the source has already been checked.
            var baseDml = self.FromBaseDml();
            var dtoVM = new MeterUnitInfoDtoViewModel
            {
                MeterUnitAssetId = self.MeterUnitAssetId,
                MeterUnitAssetKey = self.MeterUnitAssetKey,
                MeterUnitAssetType = self.MeterUnitAssetType,
                MeterModelID = self.ModelId,
                MeterType = self.MeterType,
                Caliber = self.MeterGuNo,
                RegistDate = self.RegistDt?.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch,
                Cnt = self.Cnt,
                HalfYear = self.HalfYear,
                Note = self.Note,
                HalfYearName = self.HalfYearName,
                SaveUserInfo = baseDml.SaveUserInfo,
            };
            return dtoVM;
        }
#endregion

        #region 4_UI 계량기 잔존내구수명
        /// <summary>
        /// The parameter is declared nullable but is still rejected with ArgumentNullException. A
        /// successful call therefore always returns an object, despite the nullable return type.
        /// </summary>
        public static MeterRemainingDurabilityInfoItemDtoViewModel? ToQuarelixBasicType(this MeterRemainingDurabilityInfo? self)
        {
            if (self is null) throw new ArgumentNullException(nameof(MeterRemainingDurabilityInfo));
            var resultVM = new MeterRemainingDurabilityInfoItemDtoViewModel
            {
                ItemType = self.ItemType,
                ItemId = self.ItemId,
                ItemCode = self.ItemCode,
                ItemName = self.ItemName,
                TotalCount = self.TotalCount,
                TotalRate = self.TotalRate,
                RemainingDurabilityCount = self.RemainingDurabilityCount,
                RemainingDurabilityRate = self.RemainingDurabilityRate,
            };
            return resultVM;
        }
        /// <summary>
        /// Reverse of the conversion above. It copies the same eight fields, so a round trip
        /// through both methods keeps them unchanged.
        /// </summary>
        public static MeterRemainingDurabilityInfo? ToDtoType(this MeterRemainingDurabilityInfoItemDtoViewModel self)
        {
            if (self is null) throw new ArgumentNullException(nameof(MeterRemainingDurabilityInfoItemDtoViewModel));
            self.ToBaseDml();
            return new MeterRemainingDurabilityInfo
            {
                ItemType = self.ItemType,
                ItemId = self.ItemId,
                ItemCode = self.ItemCode,
                ItemName = self.ItemName,
                TotalCount = self.TotalCount,
                TotalRate = self.TotalRate,
                RemainingDurabilityCount = self.RemainingDurabilityCount,
                RemainingDurabilityRate = self.RemainingDurabilityRate,
            };
        }
        #endregion

        #region 7 기변경 작업취소요청서
        /// <summary>
        /// Copies the cancellation reason, the recall location, their notes and the recall flag
        /// into the view model.
        /// </summary>
        public static JobCancelRequestInfoDtoViewModel? ToQuarelixBasicType(this JobCancelRequestInfo? self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            var dtoVM = new JobCancelRequestInfoDtoViewModel
            {
                JobCancelReason = self.JobCancelReason,
                JobCancelReasonNote = self.JobCancelReasonNote,
                MeterUnitRecallLocation = self.MeterUnitRecallLocation,
                MeterUnitRecallLocationNote = self.MeterUnitRecallLocationNote,
                IsMeterUnitRecall = self.IsMeterUnitRecall,
            };
            return dtoVM;
        }
        public static JobCancelRequestInfo? ToDtoType(this JobCancelRequestInfoDtoViewModel self)
        {
            // The ToDtoType methods throw NullReferenceException on null, while the
            // ToQuarelixBasicType methods throw ArgumentNullException; callers catching one type
            // will not catch the other.
            if (self is null) throw new NullReferenceException(nameof(self));
            self.ToBaseDml();
            // The record gets exactly the five fields that ToQuarelixBasicType reads, so the two
            // conversions mirror each other.
            var dml = new JobCancelRequestInfo
            {
                JobCancelReason = self.JobCancelReason,
                JobCancelReasonNote = self.JobCancelReasonNote,
                MeterUnitRecallLocation = self.MeterUnitRecallLocation,
                MeterUnitRecallLocationNote = self.MeterUnitRecallLocationNote,
                IsMeterUnitRecall = self.IsMeterUnitRecall,
            };
            return dml;
        }
        #endregion


        #region 7_UI 전체교체명세서 등록회수 업로드

        /// <summary>
        /// Copies the five verification counters of an upload check: duplicates, non-targets,
        /// errors in the JoJung column, other errors, and successes.
        /// </summary>
        public static MeterUnitChangeUploadVerificationResultDtoViewModel?
            ToQuarelixBasicType(this MeterChangeUploadVerificationResult? self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            var dtoVM = new MeterUnitChangeUploadVerificationResultDtoViewModel
            {
                DuplicateListCount = self.DuplicateListCount,
                NoneTargetCount = self.NoneTargetCount,
                JoJungErrorCount = self.JoJungErrorCount,
                OtherErrorsCount = self.OtherErrorsCount,
                VerificationSuccessCount = self.VerificationSuccessCount
            };
            return dtoVM;
        }

        /// <summary>
        /// Reverse of the verification-result conversion, with the same five counters.
        /// </summary>
        public static MeterChangeUploadVerificationResult? ToDtoType(this MeterUnitChangeUploadVerificationResultDtoViewModel? self)
        {
            if (self is null) throw new NullReferenceException(nameof(self));
            var resultDml = new MeterChangeUploadVerificationResult
            {
                DuplicateListCount = self.DuplicateListCount,
                NoneTargetCount = self.NoneTargetCount,
                JoJungErrorCount = self.JoJungErrorCount,
                OtherErrorsCount = self.OtherErrorsCount,
                VerificationSuccessCount = self.VerificationSuccessCount
            };
            return resultDml;
        }

        /// <summary>
        /// Copies one uploaded change row: four identifying fields for the old meter and four for
        /// the new one, paired field by field.
        /// </summary>
        public static MeterUnitChangeUploadRowDtoViewModel? ToQuarelixBasicType(this MeterUnitChangeUploadRow? self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            var dtoVm = new MeterUnitChangeUploadRowDtoViewModel
            {
                OldSiGunGuCode = self.OldSiGunGuCode,
                OldSuyMngNo = self.OldSuyMngNo,
                OldThingNo = self.OldThingNo,
                OldSuJungNo = self.OldSuJungNo,
                NewSiGunGuCode = self.NewSiGunGuCode,
                NewSuyMngNo = self.NewSuyMngNo,
                NewThingNo = self.NewThingNo,
                NewSuJungNo = self.NewSuJungNo
            };
            return dtoVm;
        }

        /// <summary>
        /// Reverse of the upload-row conversion. Old and new fields map onto their same-named
        /// counterparts.
        /// </summary>
        public static MeterUnitChangeUploadRow? ToDtoType(this MeterUnitChangeUploadRowDtoViewModel? self)
        {
            if (self is null) throw new NullReferenceException(nameof(self));
            var resultDml = new MeterUnitChangeUploadRow
            {
                OldSiGunGuCode = self.OldSiGunGuCode,
                OldSuyMngNo = self.OldSuyMngNo,
                OldThingNo = self.OldThingNo,
                OldSuJungNo = self.OldSuJungNo,
                NewSiGunGuCode = self.NewSiGunGuCode,
                NewSuyMngNo = self.NewSuyMngNo,
                NewThingNo = self.NewThingNo,
                NewSuJungNo = self.NewSuJungNo
            };
            return resultDml;
        }

        /// <summary>
        /// Builds the processed upload row. It combines the save and modify audit fields from the
        /// base record with this row's keys, its upload step and row number, and the validation
        /// status and memo for the old and new sides.
        /// </summary>
        public static MeterUnitChangeUploadRowResultDtoViewModel? ToQuarelixBasicType(this MeterUnitChangeUploadRowInfo? self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));
            // The base record is read once and supplies all eight audit fields below.
            var baseDml = self.FromBaseDml();
            var dtoVM = new MeterUnitChangeUploadRowResultDtoViewModel
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                ChangeUploadRowId = self.ChangeUploadRowId,
                ChangeUploadRowKey = self.ChangeUploadRowKey,
                ChangeUploadKey = self.ChangeUploadKey,
                MeterMaintenanceKey = self.MeterMaintenanceKey,
                UploadStep = self.UploadStep,
                RowNum = self.RowNum,
                OldSuyPkMain = self.OldSuyPkMain,
                NewSuyPkMain = self.NewSuyPkMain,
                OldValidStatus = self.OldValidStatus,
                OldValidStatusMemo = self.OldValidStatusMemo,
                NewValidStatus = self.NewValidStatus,
                NewValidStatusMemo = self.NewValidStatusMemo
            };
            return dtoVM;
        }



        #endregion
    }
}
