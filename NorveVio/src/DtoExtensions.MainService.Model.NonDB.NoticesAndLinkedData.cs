/*
 * Converts between stored notice, charge-link, install-cancel, block-usage and
 * communication-abnormal records and their view models: each ToQuarelixBasicType turns a record
 * into a view model, and each ToDtoType builds a record back from a view model. Dates are kept in
 * records as compact digit strings ("yyyyMMddHHmmss" or "yyyyMM"). They are parsed into DateTime,
 * with DateTime.UnixEpoch standing in for a missing or unparsable value. In the reverse direction,
 * any date at or before UnixEpoch is written back as an empty string, so an empty stored date
 * survives a round trip. The two nullable notice-hour fields of a record map to and from a list of
 * up to two hours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using LanvoRix;
using EldaVio;
using MelvaNex;
using PellaRen;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Builds the meter-value notice settings view model, copying the customer's name and
        /// addresses out of the nested SuyonggaInfo and reshaping dates, register user and notice
        /// hours along the way.
        /// </summary>
        public static MeteringSnsNotificationHistoryInfoDtoViewModel ToQuarelixBasicType(this ListNoticeMeterValue self)
        {
            if (self is null) throw new ArgumentNullException(nameof(ListNoticeMeterValue));

            self.FromBaseDml();

            // Each 14-digit date string parses to that instant; a null or malformed string yields
            // null from the parser and falls back to UnixEpoch, which ToDtoType turns back into an
            // empty string.
            DateTime SendStartDate = self.SendStartDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            DateTime SendEndDate = self.SendEndDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            // A record with no parsable register date shows UnixEpoch. A missing user shows
            // "-----" for both name and ID.
            DateTime RegisterDate = self.RegisterDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            // The register user is always a new object, even when the record has no user info, so
            // consumers never see a null RegisterUser from this converter.
            UserItemInfo RegisterUserInfo = new()
            {
                UserName = self.RegisterUserInfo?.UserName ?? "-----",
                UserID = self.RegisterUserInfo?.UserId ?? "-----",
            };
            // Hours are added in order and null hours are skipped, so the list holds 0, 1 or 2
            // entries. Example: NoticeHour1 = null and NoticeHour2 = 22 gives [22], and ToDtoType
            // would then write 22 back as NoticeHour1 with NoticeHour2 null.
            List<int> SendConfigTime = [];
            if (self.NoticeHour1 != null)
            {
                SendConfigTime.Add((int)self.NoticeHour1);
            }
            if (self.NoticeHour2 != null)
            {
                SendConfigTime.Add((int)self.NoticeHour2);
            }
            // A missing SuyonggaInfo is only logged; conversion continues and SuyonggaInfo,
            // SuyonggaName, Address and AddressAlt stay null in the result.
            if (self.SuyonggaInfo == null)
            {
                LogUtil.AddLog("self.SuyonggaInfo is NULL");
            }
            // Address takes SuyAddr2 and AddressAlt takes SuyAddr1. Sender is filled from the
            // record's Receiver field, and ToDtoType copies it back the same way.
            MeteringSnsNotificationHistoryInfoDtoViewModel result = new MeteringSnsNotificationHistoryInfoDtoViewModel
            {
                SuyonggaInfo = self.SuyonggaInfo?.ToQuarelixBasicType(),
                CityCodeInfo = self.CityCodeInfo,
                SendStartDate = SendStartDate,
                SendEndDate = SendEndDate,
                SuyonggaName = self.SuyonggaInfo?.SuyName,
                Address = self.SuyonggaInfo?.SuyAddr2,
                AddressAlt = self.SuyonggaInfo?.SuyAddr1,
                Sender = self.Receiver,
                ReceiveTargetNumber = self.TelNo,
                SendConfigTime = SendConfigTime,
                IsHoliday = self.HolidayNoticeYn,
                RegisterDateTime = RegisterDate,
                RegisterUser = RegisterUserInfo,
                ReceiveTargetNumberList = self.TelNoList,
            };
            // CustomerSite is taken from the converted customer info only when one exists;
            // otherwise it keeps the view model's default.
            if (result.SuyonggaInfo != null)
            {
                result.CustomerSite = result.SuyonggaInfo.CustomerSite;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the notice settings record from the view model. SuyonggaInfo is required
        /// because the record's key SuyPkMain is read from it, so a view model without it is
        /// rejected with ArgumentNullException.
        /// </summary>
        public static ListNoticeMeterValue ToDtoType(this MeteringSnsNotificationHistoryInfoDtoViewModel self)
        {
            if (self is null) throw new ArgumentNullException(nameof(MeteringSnsNotificationHistoryInfoDtoViewModel));
            if (self.SuyonggaInfo is null) throw new ArgumentNullException(nameof(SuyonggaInfo));
            // ToBaseDml returns a tuple of base audit fields; Item2 to Item6 fill the register
            // user and last-update fields, while RegisterDt comes from the view model's own
            // RegisterDateTime instead.
            var baseData = self.ToBaseDml();

            // Any date at or before UnixEpoch, including the parse fallback and default(DateTime),
            // is stored as an empty string; any later value is written as 14 digits.
            string strSendStartDate = self.SendStartDate <= DateTime.UnixEpoch ? "" : self.SendStartDate.ToString("yyyyMMddHHmmss");
            string strSendEndDate = self.SendEndDate <= DateTime.UnixEpoch ? "" : self.SendEndDate.ToString("yyyyMMddHHmmss");
            string strRegisterDate = self.RegisterDateTime <= DateTime.UnixEpoch ? "" : self.RegisterDateTime.ToString("yyyyMMddHHmmss");

            int? noticeHour1 = null,    // 24시간 표기 기준, 알림1 전송 시간(예, 12)
                noticeHour2 = null;     // 24시간 표기 기준, 알림2 전송 시간(예, 22)

            // Only a list with at least one element sets hours: the first element becomes
            // NoticeHour1 and the second, if present, NoticeHour2. Entries past the second are
            // dropped, so [12, 22, 7] stores 12 and 22.
            if (!self.SendConfigTime.IsNullOrEmpty() && !self.SendConfigTime.IsNullOrEmpty())
            {
                noticeHour1 = self.SendConfigTime.ElementAtOrDefault(0);
                if (self.SendConfigTime.Count() > 1)
                {
                    noticeHour2 = self.SendConfigTime.ElementAtOrDefault(1);
                }
            }

            return new()
            {
                RegisterDt = strRegisterDate,
                RegisterUser = baseData.Item2,
                RegisterUserSeqId = baseData.Item3,
                LastUpdateDt = baseData.Item4,
                LastUpdateUser = baseData.Item5,
                LastUpdateUserSeqId = baseData.Item6,

                SuyPkMain = self.SuyonggaInfo.SuyPkMain,
                SendStartDt = strSendStartDate,
                SendEndDt = strSendEndDate,
                NoticeHour1 = noticeHour1,
                NoticeHour2 = noticeHour2,
                HolidayNoticeYn = self.IsHoliday,
                TelNoList = self.ReceiveTargetNumberList,
                Receiver = self.Sender,
            };
        }

        /// <summary>
        /// Builds the view model for one sent meter-value notice, including send time, metering
        /// value and time, send result and the customer and meter-reader details.
        /// </summary>
        public static MeteringSnsNotificationInfoDtoViewModel ToQuarelixBasicType(this HisNoticeMeterValue self)
        {
            FromBaseDml(self);

            if (self is null) throw new ArgumentNullException(nameof(HisNoticeMeterValue));

            // The notice time falls back to UnixEpoch when NoticeDt is null or does not parse with
            // the 14-digit format.
            DateTime tempSendDateTime = self.NoticeDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            // Metering time has three outcomes. A blank MeterDt leaves default(DateTime) and the
            // display "-----". A parsable MeterDt sets both the value and a "yyyy-MM-dd HH:mm:ss"
            // display string. A non-blank but unparsable MeterDt sets UnixEpoch while the display
            // stays "-----".
            DateTime tempMeteringDateTime = default;
            string meteringDateTimeDisplayName = "-----";
            if (!string.IsNullOrWhiteSpace(self.MeterDt))
            {
                if (self.MeterDt.TryParseExtractWithFormat("yyyyMMddHHmmss") is { } dt)
                {
                    tempMeteringDateTime = dt;
                    meteringDateTimeDisplayName = dt.ToString("yyyy-MM-dd HH:mm:ss");
                }
                else
                {
                    tempMeteringDateTime = DateTime.UnixEpoch;
                }
            }
            // The nullable success flag becomes a three-state result: null gives NONE, true gives
            // SendSuccess and false gives SendFail.
            SnsSendResult sendResultEnum = self.NoticeSuccessYn == null ? SnsSendResult.NONE :
                                                                          ((bool)self.NoticeSuccessYn) ? SnsSendResult.SendSuccess :
                                                                                                         SnsSendResult.SendFail;

            MeteringSnsNotificationInfoDtoViewModel result = new MeteringSnsNotificationInfoDtoViewModel
            {
                SuyonggaInfo = self.SuyonggaInfo?.ToQuarelixBasicType(),
                CityCodeInfo = self.CityCodeInfo,
                SendDateTime = tempSendDateTime,
                SuyonggaName = self.SuyonggaInfo?.SuyName,
                Address = self.SuyonggaInfo?.SuyAddr2,
                AddressAlt = self.SuyonggaInfo?.SuyAddr1,
                ReceiveTargetNumber = self.PhoneNumber,
                MeterManInfo = self.MeterManInfo.ToQuarelixBasicType(),
                SendResult = sendResultEnum,
                MeteringValue = self.MeterValue,
                MeteringDateTime = tempMeteringDateTime,
                MeteringDateTimeDisplayName = meteringDateTimeDisplayName,
                Message = self.RstNotice,
                MessageBySendResult = self.NoticeSuccessDetail,
            };
            // As in the settings converter, CustomerSite is copied only when customer info was
            // converted.
            if (result.SuyonggaInfo != null)
            {
                result.CustomerSite = result.SuyonggaInfo.CustomerSite;
            }
            return result;
        }

        /// <summary>
        /// Maps one monthly charge-reading send summary into its view model. Only the due month is
        /// reshaped; every other field is copied as is.
        /// </summary>
        public static TaxMonthUsageLinkHistoryItemDtoViewModel ToQuarelixBasicType(this MonthChargeGumchimSendData self)
        {
            if (self is null) throw new ArgumentNullException(nameof(MonthChargeGumchimSendData));

            // BASE-DATA
            DateTime dueDateTemp = self.NabgiDate.TryParseExtractWithFormat("yyyyMM") ?? DateTime.UnixEpoch;

            // NabgiDate is read with the month-only "yyyyMM" format, so a full 14-digit value does
            // not match it and gives UnixEpoch.
            return new TaxMonthUsageLinkHistoryItemDtoViewModel
            {
                DueDate = dueDateTemp, // 납기월
                ChargeSendDate = self.GumchimSendDateTime,
                SendWorkerName = self.SendWorkerName,
                ChargeBaseDay = self.GumchimIl,
                SendCount = self.SendCount,
                TaxMeteringSendStatus = self.TaxGumChimSendStatus,
                Note = self.Note,
            };
        }

        /// <summary>
        /// Builds the monthly send summary record back from its view model, with the due date
        /// reduced to year and month.
        /// </summary>
        public static MonthChargeGumchimSendData ToDtoType(this TaxMonthUsageLinkHistoryItemDtoViewModel self)
        {
            if (self is null) throw new ArgumentNullException(nameof(TaxMonthUsageLinkHistoryItemDtoViewModel));
            self.ToBaseDml(); // dummy for compile

            // BASE-DATA
            string strDueDate = self.DueDate <= DateTime.UnixEpoch ? "" : self.DueDate.ToString("yyyyMM");

            // Formatting with "yyyyMM" drops day and time, and a DueDate at or before UnixEpoch
            // becomes an empty NabgiDate.
            return new MonthChargeGumchimSendData
            {
                NabgiDate = strDueDate,
                GumchimSendDateTime = self.ChargeSendDate,
                SendWorkerName = self.SendWorkerName,
                GumchimIl = self.ChargeBaseDay,
                SendCount = self.SendCount,
                TaxGumChimSendStatus = self.TaxMeteringSendStatus,
                Note = self.Note,
            };
        }

        /// <summary>
        /// Maps one per-customer detail row of a monthly send into its view model. Unlike the
        /// summary converter, the due month is passed through as a string; only the data save time
        /// is parsed.
        /// </summary>
        public static TaxMonthUsageLinkHistoryDetailItemDtoViewModel ToQuarelixBasicType(this MonthChargeGumchimSendDataDetail self)
        {
            if (self is null) throw new ArgumentNullException(nameof(MonthChargeGumchimSendDataDetail));

            // BASE-DATA
            DateTime dataSaveDateTemp = self.DataSaveDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            // Previous and current meter readings, dates, usages and status codes are copied one
            // to one, with only the names changing.
            return new TaxMonthUsageLinkHistoryDetailItemDtoViewModel
            {
                BaseDay = self.BaseDay,
                SuyPkMain = self.SuyPkMain,
                SuyPkRm = self.SuyPkRm,
                DueDate = self.NabgiDate, // 납기월
                SendWorkerName = self.SendWorkerName,
                MeteringPeriod = self.GumJugi,
                ChargeBaseDay = self.TaxGumChimIl,
                AbnormalStatus = self.AbnormalStatus,
                TaxMeteringSendType = self.TaxGumChimSendType,
                BeforeMeteringDate = self.BefGumDate,
                BeforeMeteringCode = self.BefGumCode,
                BeforeMeteringValue = self.BefGumChim,
                BeforeUsage = self.BefUsed,
                MeteringDate = self.NowGumDate,
                NowMeteringValue = self.NowGumChim,
                NowUsage = self.NowUsed,
                TaxMeteringSendStatus = self.TaxGumChimSendStatus,
                TaxMeteringAbnormalStatus = self.TaxGumChimAbnormalStatus,
                DataSaveDate = dataSaveDateTemp,
            };
        }

        /// <summary>
        /// Builds the detail record back from its view model; DataSaveDate at or before UnixEpoch
        /// is stored as an empty string, and every other copied field keeps its value unchanged.
        /// </summary>
        public static MonthChargeGumchimSendDataDetail ToDtoType(this TaxMonthUsageLinkHistoryDetailItemDtoViewModel self)
        {
            if (self is null) throw new ArgumentNullException(nameof(TaxMonthUsageLinkHistoryDetailItemDtoViewModel));
            self.ToBaseDml(); // dummy for compile

            // BASE-DATA
            string strDataSaveDate = self.DataSaveDate <= DateTime.UnixEpoch ? "" : self.DataSaveDate.ToString("yyyyMMddHHmmss");

            return new MonthChargeGumchimSendDataDetail
            {
                BaseDay = self.BaseDay,
                SuyPkRm = self.SuyPkRm,
                NabgiDate = self.DueDate,
                SendWorkerName = self.SendWorkerName,
                GumJugi = self.MeteringPeriod,
                TaxGumChimIl = self.ChargeBaseDay,
                AbnormalStatus = self.AbnormalStatus,
                TaxGumChimSendType = self.TaxMeteringSendType,
                BefGumDate = self.BeforeMeteringDate,
                BefGumCode = self.BeforeMeteringCode,
                BefGumChim = self.BeforeMeteringValue,
                BefUsed = self.BeforeUsage,
                NowGumDate = self.MeteringDate,
                NowGumChim = self.NowMeteringValue,
                NowUsed = self.NowUsage,
                TaxGumChimSendStatus = self.TaxMeteringSendStatus,
                TaxGumChimAbnormalStatus = self.TaxMeteringAbnormalStatus,
                DataSaveDt = strDataSaveDate,
            };
        }

        /// <summary>
        /// Copies the five install-cancel fields (reason, its note, recall location, its note and
        /// the recall flag) into a new view model; a null record raises ArgumentNullException.
        /// </summary>
        public static InstallCancelRequestInfoDtoViewModel ToQuarelixBasicType(this InstallCancelRequestInfo self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));

            return new InstallCancelRequestInfoDtoViewModel
            {
                InstallCancelReason = self.InstallCancelReason,
                InstallCancelReasonNote = self.InstallCancelReasonNote,
                RmUnitRecallLocation = self.RmUnitRecallLocation,
                RmUnitRecallLocationNote = self.RmUnitRecallLocationNote,
                IsRmUnitRecall = self.IsRmUnitRecall,
            };
        }
        /// <summary>
        /// Copies the same five fields back into a new record. A null argument raises
        /// NullReferenceException here, not the ArgumentNullException used by the other converters,
        /// so a caller that catches only ArgumentNullException will not catch it.
        /// </summary>
        public static InstallCancelRequestInfo ToDtoType(this InstallCancelRequestInfoDtoViewModel self)
        {
            if (self is null) throw new NullReferenceException(nameof(self));

            self.ToBaseDml(); // dummy for compile

            return new InstallCancelRequestInfo()
            {
                InstallCancelReason = self.InstallCancelReason,
                InstallCancelReasonNote = self.InstallCancelReasonNote,
                RmUnitRecallLocation = self.RmUnitRecallLocation,
                RmUnitRecallLocationNote = self.RmUnitRecallLocationNote,
                IsRmUnitRecall = self.IsRmUnitRecall,
            };
        }

        /// <summary>
        /// Maps one external tax reference row into its view model. SuyNo is the only field
        /// changed: it is passed through FormatBySuyonggaNumber with ServerCode 40 and true, and
        /// every other field is copied unchanged.
        /// </summary>
        public static TaxMonthUsageHistoryByVelsanixDtoViewModel ToQuarelixBasicType(this TaxRefDataForOut self)
        {
            if (self is null) throw new ArgumentNullException(nameof(TaxMonthUsageHistoryByVelsanixDtoViewModel));

            return new TaxMonthUsageHistoryByVelsanixDtoViewModel
            {
                SuyNo = self.SuyNo.FormatBySuyonggaNumber((ServerCode)40, true),
                GumchimIl = self.GumchimIl,
                SuyName = self.SuyName,
                SuyAddr = self.SuyAddr,
                MeterValue = self.MeterValue,
                UsedValue = self.UsedValue,
                TaxDataApplyNote = self.TaxDataApplyNote,
                MeterLocation = self.MeterLocation,
                SuyTelNo = self.SuyTelNo,
                TaxStatus = self.TaxStatus,
                TaxStatusMemo = self.TaxStatusMemo,
                GumchimKind = self.GumchimKind,
            };
        }
        /// <summary>
        /// Maps one block usage analysis row, with its nested block info, into a view model. Usage
        /// values, counts and percentages are copied as stored; this converter computes none of
        /// them.
        /// </summary>
        public static LinkedAnalysisRevenueWaterRateDtoViewModel ToQuarelixBasicType(this RefBlockUsageResult self)
        {
            if (self is null) throw new ArgumentNullException(nameof(LinkedAnalysisRevenueWaterRateDtoViewModel));

            return new LinkedAnalysisRevenueWaterRateDtoViewModel
            {
                BlockInfoDtoVM = self.BlockInfo.ToQuarelixBasicType(),
                BlockID = self.BlockId,
                BlockName = self.BlockName,
                BaseDt = self.BaseDt,
                FlowMeterValue = self.FlowMeterValue,
                FlowUsagedValue = self.FlowUsagedValue,
                SuyonggaUsagedValue = self.SuyonggaUsagedValue,
                AMRCustomerPer = self.AMRCustomerPer,
                SuyonggaCount = self.SuyonggaCount,
                AllSuyonggaCount = self.AllSuyonggaCount,
                UsagedPer = self.UsagedPer,
                RemoteSuccessCount = self.RemoteSuccessCount,
                PeriodFromDt = self.PeriodFromDt,
                PeriodToDt = self.PeriodToDt,
            };
        }
        /// <summary>
        /// Maps one per-date detail row of a block usage analysis; it carries the same measures as
        /// the summary, but without block identity or the analysis period.
        /// </summary>
        public static LinkedAnalysisRevenueWaterRateDetailDtoViewModel ToQuarelixBasicType(this RefBlockUsageDetail self)
        {
            if (self is null) throw new ArgumentNullException(nameof(LinkedAnalysisRevenueWaterRateDetailDtoViewModel));

            return new LinkedAnalysisRevenueWaterRateDetailDtoViewModel
            {
                BaseDt = self.BaseDt,
                FlowMeterValue = self.FlowMeterValue,
                FlowUsagedValue = self.FlowUsagedValue,
                SuyonggaCount = self.SuyonggaCount,
                SuyonggaUsagedValue = self.SuyonggaUsagedValue,
                UsagedPer = self.UsagedPer,
                AllSuyonggaCount = self.AllSuyonggaCount,
                RemoteSuccessCount = self.RemoteSuccessCount,
            };
        }

        /// <summary>
        /// Builds the view model for after-service status notice settings, including audit fields,
        /// notice hours and paired recipient display lists. RegisterDateTime and RegisterUser are
        /// filled from the modify time and modify user, not from the save values.
        /// </summary>
        public static AsRequestStatusSnsNotificationHistoryInfoDtoViewModel ToQuarelixBasicType(this ListNoticeAsStatus self)
        {
            if (self is null) throw new ArgumentNullException(nameof(ListNoticeAsStatus));

            // BASE-DATA
            var baseData = self.FromBaseDml();

            // Same hour-list rule as the meter-value converter: nulls are skipped and order is
            // kept.
            List<int> SendConfigTime = [];
            if (self.NoticeHour1 != null)
            {
                SendConfigTime.Add((int)self.NoticeHour1);

            }
            if (self.NoticeHour2 != null)
            {
                SendConfigTime.Add((int)self.NoticeHour2);
            }

            var userNameList = self.UserNmList;
            var telNoList = self.TelNoList;

            // A null list counts as 0 so that the mismatch message below can still print both
            // counts.
            int userNameCount = userNameList?.Count() ?? 0;
            int telNoCount = telNoList?.Count() ?? 0;

            // The display lists start empty and the joined strings start null; they are only
            // filled when both source lists are non-empty and equal in length.
            IEnumerable<string> receiveTargetNumberDisplayList = [];
            string? receiveTargetNumberDisplayListStr = null;


            IEnumerable<string> receiveTargetNumberDisplayListUserInput = [];
            string? receiveTargetNumberDisplayListUserInputStr = null;

            string? listLengthNotMatchAlertMessage = null;
            // Case table: both lists null or empty gives no display and no log. Exactly one
            // non-empty list logs a mismatch. Both non-empty with different counts also logs a
            // mismatch, e.g. 3 names and 2 numbers gives "userNmList=3 / telNoList=2". Both
            // non-empty with equal counts builds the paired lists.
            if (userNameList?.IsNullOrEmpty() == false || telNoList?.IsNullOrEmpty() == false)
            {
                if (userNameList?.IsNullOrEmpty() == false && telNoList?.IsNullOrEmpty() == false)
                {
                    if (userNameCount != telNoCount)
                    {
                        listLengthNotMatchAlertMessage = $"수신인 목록 & 수신전화 목록 불일치: userNmList={userNameCount} / telNoList={telNoCount}";
                    }
                    else
                    {
                        // Zip pairs number i with name i, giving entries of the form "tel(user)".
                        // The result is a deferred LINQ query, so it is re-run each time the
                        // view-model property is enumerated.
                        receiveTargetNumberDisplayList = telNoList.
                                                         Zip(userNameList, (tel, user) => $"{tel}({user})");
                        receiveTargetNumberDisplayListStr = receiveTargetNumberDisplayList.AggregatedPrint(printAll: true);

                        // A second pairing uses "tel / user" for the user-input form; it is built
                        // from the same two lists and in the same order.
                        receiveTargetNumberDisplayListUserInput = telNoList.
                                                         Zip(userNameList, (tel, user) => $"{tel} / {user}");
                        receiveTargetNumberDisplayListUserInputStr = receiveTargetNumberDisplayListUserInput.AggregatedPrint(printAll: true);
                    }
                }
                else
                {
                    listLengthNotMatchAlertMessage = $"수신인 목록 & 수신전화 목록 불일치: userNmList={userNameCount} / telNoList={telNoCount}";
                }
            }
            // The mismatch is only logged; the view model is still returned, with empty display
            // lists and null display strings.
            if (!string.IsNullOrWhiteSpace(listLengthNotMatchAlertMessage))
            {
                LogUtil.AddLog(listLengthNotMatchAlertMessage);
            }

            return new AsRequestStatusSnsNotificationHistoryInfoDtoViewModel
            {
                // BASE-DATA
                SaveTime = baseData.SaveTime,
                SaveUserID = baseData.SaveUserID,
                SaveUserSequenceID = baseData.SaveUserSequenceID,
                ModifyTime = baseData.ModifyTime,
                ModifyUserID = baseData.ModifyUserID,
                ModifyUserSequenceID = baseData.ModifyUserSequenceID,
                SaveUserInfo = baseData.SaveUserInfo,
                ModifyUserInfo = baseData.ModifyUserInfo,
                RegisterDateTime = baseData.ModifyTime,
                RegisterUser = baseData.ModifyUserInfo,

                CompanyId = self.CompanyId,
                CompanyInfo = self.CompanyInfo?.ToQuarelixBasicType(),
                ReceiveUserName = self.UserName,
                ReceiveTargetNumber = self.TelNo,
                Sender = self.Receiver,
                IsUseYN = self.IsUseYN,
                SendConfigTime = SendConfigTime,
                IsHoliday = self.HolidayNoticeYn,
                ReceiveTargetUserList = userNameList,
                ReceiveTargetNumberList = telNoList,
                ReceiveTargetNumberDisplayList = receiveTargetNumberDisplayList,
                ReceiveTargetNumberListDisplay = receiveTargetNumberDisplayListStr,

                ReceiveTargetNumberDisplayListUserInput = receiveTargetNumberDisplayListUserInput,
                ReceiveTargetNumberListDisplayUserInput = receiveTargetNumberDisplayListUserInputStr,
            };
        }

        /// <summary>
        /// Rebuilds the status notice settings record. Unlike the meter-value version, RegisterDt
        /// comes from the base tuple's Item1, and both user-info objects (Item7 and Item8) are
        /// carried back as well.
        /// </summary>
        public static ListNoticeAsStatus ToDtoType(this AsRequestStatusSnsNotificationHistoryInfoDtoViewModel self)
        {
            if (self is null) throw new ArgumentNullException(nameof(AsRequestStatusSnsNotificationHistoryInfoDtoViewModel));

            var baseData = self.ToBaseDml();

            int? noticeHour1 = null,    // 24시간 표기 기준, 알림1 전송 시간(예, 12)
                noticeHour2 = null;     // 24시간 표기 기준, 알림2 전송 시간(예, 22)

            // The first list element becomes NoticeHour1 and the second becomes NoticeHour2; an
            // empty or null list leaves both null, and further entries are ignored.
            if (!self.SendConfigTime.IsNullOrEmpty() && !self.SendConfigTime.IsNullOrEmpty())
            {
                noticeHour1 = self.SendConfigTime.ElementAtOrDefault(0);
                if (self.SendConfigTime.Count() > 1)
                {
                    noticeHour2 = self.SendConfigTime.ElementAtOrDefault(1);
                }
            }

            return new()
            {
                RegisterDt = baseData.Item1,
                RegisterUser = baseData.Item2,
                RegisterUserSeqId = baseData.Item3,
                LastUpdateDt = baseData.Item4,
                LastUpdateUser = baseData.Item5,
                LastUpdateUserSeqId = baseData.Item6,
                RegisterUserInfo = baseData.Item7,
                LastUpdateUserInfo = baseData.Item8,

                CompanyId = self.CompanyId,
                NoticeHour1 = noticeHour1,
                NoticeHour2 = noticeHour2,
                HolidayNoticeYn = self.IsHoliday,
                TelNoList = self.ReceiveTargetNumberList,
                UserNmList = self.ReceiveTargetUserList,
                Receiver = self.Sender,
                IsUseYN = self.IsUseYN,
            };
        }

        /// <summary>
        /// Builds the view model for one sent status notice, including queue counts, message ids
        /// and the Biz result fields reported for the message.
        /// </summary>
        public static AsRequestStatusSnsNotificationInfoDtoViewModel ToQuarelixBasicType(this HisNoticeAsStatus self)
        {
            FromBaseDml(self);

            if (self is null) throw new ArgumentNullException(nameof(HisNoticeMeterValue));

            DateTime tempSendDateTime = self.NoticeDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            // Same three-state mapping as the meter-value history: a null flag gives NONE, true
            // gives SendSuccess and false gives SendFail.
            SnsSendResult sendResultEnum = self.NoticeSuccessYn == null ? SnsSendResult.NONE :
                                                                          ((bool)self.NoticeSuccessYn) ? SnsSendResult.SendSuccess :
                                                                                                         SnsSendResult.SendFail;

            // CompanyInfo is converted only when present; all counts, ids and Biz result fields
            // are copied unchanged.
            return new AsRequestStatusSnsNotificationInfoDtoViewModel
            {
                SendDateTime = tempSendDateTime,
                ReceiveTargetUser = self.Receiver,
                ReceiveTargetNumber = self.PhoneNumber,
                NoticeMessage = self.NoticeMessage,
                CompanyId = self.CompanyId,

                CompanyInfo = self.CompanyInfo?.ToQuarelixBasicType(),
                StackReadyCount = self.StackReadyCount,
                StackProcessingCount = self.StackProcessingCount,
                NewCount = self.NewCount,
                NoticeRequestSuccessYn = self.NoticeRequestSuccessYn,
                SendResult = sendResultEnum,
                MessageId = self.MessageId,
                Message = self.RstNotice,
                MessageBySendResult = self.NoticeSuccessDetail,
                ActualMessageId = self.ActualMessageId,
                ActualMessageType = self.ActualMessageType,
                BizFinalResult = self.BizFinalResult,
                BizErrorCode = self.BizErrorCode,
                BizReceiveTime = self.BizReceiveTime,
            };
        }

        /// <summary>
        /// Maps a communication-abnormal record, choosing the parse format for LastDateTime from
        /// its length: 14 characters use the seconds format and 12 use the minutes format.
        /// </summary>
        public static CommunicationAbnormalDtoViewModel ToQuarelixBasicType(this CommunicationAbnormal self)
        {
            if (self is null) throw new ArgumentNullException(nameof(CommunicationAbnormal));

            string tempDateTimeStrFormat = string.Empty;
            // Any other length, including null, leaves an empty format string. A null LastDateTime
            // gives UnixEpoch through the null-conditional and the fallback.
            if (self.LastDateTime?.Length == 14)
            {
                tempDateTimeStrFormat = "yyyyMMddHHmmss";
            }
            else if (self.LastDateTime?.Length == 12)
            {
                tempDateTimeStrFormat = "yyyyMMddHHmm";
            }
            else
            {
                tempDateTimeStrFormat = string.Empty;
            }
            // StrLastDateTime keeps the raw stored string, so the original text is still available
            // when parsing fell back to UnixEpoch.
            return new CommunicationAbnormalDtoViewModel()
            {
                SuyonggaInfo = self.SuyonggaInfo?.ToQuarelixBasicType(),
                CompanyName = self.CompanyName,
                MaintenanceCompanyName = self.MaintenanceCompanyName,
                StrLastDateTime = self.LastDateTime,
                LastDateTime = self.LastDateTime?.TryParseExtractWithFormat(tempDateTimeStrFormat) ?? DateTime.UnixEpoch,
                AsStatus = self.AsStatus,
            };
        }
    }
}
