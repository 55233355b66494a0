/*
 * Converts between service-side DTOs and the view models the rest of the program uses for
 * meter-unit projects, maintenance history, communication statistics and maintenance file lists.
 * The ToQuarelixBasicType overloads read DTOs into view models, and the two ToDtoType overloads
 * write project and install-maintenance view models back. Dates arrive as text in yyyyMMdd or
 * yyyyMMddHHmmss form and become DateTime values, with a fallback value when parsing fails. The
 * writers turn those fallback values back into empty strings. Audit fields go through FromBaseDml
 * and ToBaseDml, and nested user and code objects go through their own conversions.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Wraps one page of maintenance file entries in a pagination result, carrying over the
        /// filtered count, total page count and page index from the response and converting each
        /// entry with its own ToQuarelixBasicType.
        /// </summary>
        public static PaginationQueryResultItemViewModel<FileInfoViewModel> ToQuarelixBasicType(this ProjectMaintenanceFileListResponseDTO self)
        {
            // A response that fails the shared validity check yields null rather than an empty
            // page, so callers must handle a null result.
            if(IsValidGetResponseBaseDTO(self) == false) { return null; }

            // Select is deferred, so each entry's conversion runs when the sequence is enumerated,
            // not at this point.
            var fileList = self.DataList.Select(i => i.ToQuarelixBasicType());

            return new PaginationQueryResultItemViewModel<FileInfoViewModel>(self.FilteredResultCount
                                                                                   , self.TotalPageCount
                                                                                   , self.PageIndex
                                                                                   , fileList);
        }

        /// <summary>
        /// Copies one day's communication statistics into a view model. There is no null guard, so
        /// a null argument fails at the first property read.
        /// </summary>
        public static CommunicationHistoryTotalDtoViewModel ToQuarelixBasicType(this CommunicationStatisticsData self)
        {
            var currentDTO = new CommunicationHistoryTotalDtoViewModel();

            // A null BaseDay becomes an empty string before parsing, and a value that is empty or
            // not exactly in yyyyMMdd form falls back to the Unix epoch, not to default(DateTime).
            currentDTO.BaseDateTime = (self.BaseDay ?? "").TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.UnixEpoch;
            // The source's TotalOperationCount is what fills TotalCompleteCount.
            currentDTO.TotalCompleteCount = self.TotalOperationCount;
            currentDTO.ReceiveSuccessCount = self.ReceiveSuccessCount;
            // Rates are copied as given and are not recomputed from the counts, so a rate and its
            // count can disagree if the source does.
            currentDTO.ReceiveSuccessRate = self.ReceiveSuccessRate;
            currentDTO.CommunicationSuccessCount = self.CommunicationSuccessCount;
            currentDTO.CommunicationSuccessRate = self.CommunicationSuccessRate;
            currentDTO.GumchimSuccessRate = self.GumchimSuccessRate;
            currentDTO.GumchimSuccessCount = self.GumchimSuccessCount;

            return currentDTO;
        }
        /// <summary>
        /// Builds a project view model from a project status record. A null record throws
        /// ArgumentNullException, while a record without a usable key returns null, so callers see
        /// two different outcomes for missing data.
        /// </summary>
        public static ProjectInfoByMeterUnitDtoViewModel ToQuarelixBasicType(this ProjectStatusForMeterJob self)
        {
            if(self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            // A key that is null, empty or only whitespace means no project, and the method
            // returns null before any other field is read.
            if(string.IsNullOrWhiteSpace(self.ProjectKey)) { return null; }

            // Save and modify audit fields and their user info come from the shared base
            // conversion, not from this method.
            var serviceBaseVM = self.FromBaseDml();
            // Unparsable or missing dates become default(DateTime), year 1, not the Unix epoch
            // used by the history conversions. Writing back then sends an empty string for such
            // dates.
            var startDate = (self.StartDt.TryParseExtractWithFormat("yyyyMMdd") ?? default);
            var endDate = (self.EndDt.TryParseExtractWithFormat("yyyyMMdd") ?? default);
            var completeDueDate = (self.CompleteDueDt.TryParseExtractWithFormat("yyyyMMdd") ?? default);
            var completeDate = (self.CompleteDt.TryParseExtractWithFormat("yyyyMMdd") ?? default);
            // The three flat budget fields always become a list of exactly three entries, even
            // when some of them are empty.
            var budgetItems = new List<BudgetItemInfo>()
            {
                new BudgetItemInfo()
                {
                    BudgetItem = self.BudgetItem1,
                    BudgetCost = self.BudgetCost1
                }
                , new BudgetItemInfo()
                {
                    BudgetItem = self.BudgetItem2,
                    BudgetCost = self.BudgetCost2
                }
                , new BudgetItemInfo()
                {
                    BudgetItem = self.BudgetItem3,
                    BudgetCost = self.BudgetCost3
                }
            };

            // The manager's name, department and phone number are grouped into one object, which
            // ToDtoType later splits back into the three flat fields.
            var projectManagerInfo = new PersonInChargeViewModel()
            {
                Name = self.MngName,
                Department = self.MngDepartment,
                Contact = self.MngTelNo
            };

            // StartDt feeds both StartDate and ContractDate, and SuyCnt feeds both SuyonggaCount
            // and ContractCount, so each pair starts out equal.
            var currentDTO = new ProjectInfoByMeterUnitDtoViewModel()
            {
                // Base
                SaveTime = serviceBaseVM.SaveTime,
                SaveUserID = serviceBaseVM.SaveUserID,
                SaveUserSequenceID = serviceBaseVM.SaveUserSequenceID,

                ModifyTime = serviceBaseVM.ModifyTime,
                ModifyUserID = serviceBaseVM.ModifyUserID,
                ModifyUserSequenceID = serviceBaseVM.ModifyUserSequenceID,

                SaveUserInfo = serviceBaseVM.SaveUserInfo,
                ModifyUserInfo = serviceBaseVM.ModifyUserInfo,

                // Specific data
                ProjectId = self.ProjectId,

                ProjectKey = self.ProjectKey,
                ProjectName = self.ProjectName,
                ProjectDesc = self.ProjectDesc,
                ProjectType = self.ProjectType,

                StartDate = startDate,
                EndDate = endDate,
                ContractDate = startDate,
                CompleteDueDate = completeDueDate,
                CompleteDate = completeDate,

                BudgetItems = budgetItems,

                SuyonggaCount = self.SuyCnt,
                ContractCount = self.SuyCnt,
                Memo = self.Note,

                ProjectManagerInfo = projectManagerInfo,
                ClusureJobCnt = self.ClusureJobCnt,
                ReplaceJobCnt = self.ReplaceJobCnt
            };


            return currentDTO;
        }
        /// <summary>
        /// Turns a project view model back into the flat status record. It throws
        /// ArgumentNullException for a null argument and produces the field layout that the
        /// ToQuarelixBasicType overload for ProjectStatusForMeterJob reads.
        /// </summary>
        public static ProjectStatusForMeterJob ToDtoType(this ProjectInfoByMeterUnitDtoViewModel self)
        {
            if(self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            // Budget
            var budgetItems = self.BudgetItems?.ToList();
            // The list's length decides which of the three budget slots are filled. A null or
            // empty list leaves it at zero, and every slot then gets an empty name and a zero
            // cost.
            int budgetLength = 0;
            if(budgetItems.IsNullOrEmpty() == false)
            {
                budgetLength = budgetItems.Count;
            }

            // Register and last-update audit fields come from the shared base conversion of the
            // view model.
            var baseDml = self.ToBaseDml();

            // StartDt is written from ContractDate, not StartDate, so only ContractDate reaches
            // the record, and SuyCnt comes from ContractCount rather than SuyonggaCount. A date
            // equal to default(DateTime) is written as an empty string. For budgets, a two-item
            // list fills slots 1 and 2, gives slot 3 an empty name and a zero cost, and drops any
            // item past the third. A null item gives an empty name and a zero cost.
            // ProjectManagerInfo must not be null, because its members are read directly.
            var currentDTO = new ProjectStatusForMeterJob()
            {
                // Base
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,

                // Specific data
                ProjectId = self.ProjectId,

                ProjectKey = self.ProjectKey,
                ProjectName = self.ProjectName,
                ProjectDesc = self.ProjectDesc,
                ProjectType = self.ProjectType,

                StartDt = self.ContractDate == default ? "" : self.ContractDate.ToString("yyyyMMdd"),
                EndDt = self.EndDate == default ? "" : self.EndDate.ToString("yyyyMMdd"),
                CompleteDt = self.CompleteDate == default ? "" : self.CompleteDate.ToString("yyyyMMdd"),
                CompleteDueDt = self.CompleteDueDate == default ? "" : self.CompleteDueDate.ToString("yyyyMMdd"),

                BudgetItem1 = budgetLength <= 0 ? "" : budgetItems?[0]?.BudgetItem ?? "",
                BudgetCost1 = budgetLength <= 0 ? 0 : budgetItems?[0]?.BudgetCost ?? 0,
                BudgetItem2 = budgetLength <= 1 ? "" : budgetItems?[1]?.BudgetItem ?? "",
                BudgetCost2 = budgetLength <= 1 ? 0 : budgetItems?[1]?.BudgetCost ?? 0,
                BudgetItem3 = budgetLength <= 2 ? "" : budgetItems?[2]?.BudgetItem ?? "",
                BudgetCost3 = budgetLength <= 2 ? 0 : budgetItems?[2]?.BudgetCost ?? 0,

                SuyCnt = self.ContractCount,
                Note = self.Memo,

                MngDepartment = self.ProjectManagerInfo.Department,
                MngName = self.ProjectManagerInfo.Name,
                MngTelNo = self.ProjectManagerInfo.Contact,

                ClusureJobCnt = self.ClusureJobCnt,
                ReplaceJobCnt = self.ReplaceJobCnt
            };


            return currentDTO;
        }
        /// <summary>
        /// Converts a meter-to-supply map history row into a view model. A null row throws and a
        /// row with a blank map key returns null. Nested user and code objects are converted only
        /// when present and stay null otherwise.
        /// </summary>
        public static HistoryByMeterUnitMaintenanceDtoViewModel ToQuarelixBasicType(this HisMeterSuyonggaMap self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));

            if (string.IsNullOrWhiteSpace(self.MeterSuyonggaMapKey)) { return null; }


            // Audit fields come from the shared base conversion, so this row's save and modify
            // values match the other history conversions.
            var serviceBaseVM = self.FromBaseDml();
            // ApprovalDt must be a 14-digit yyyyMMddHHmmss value. Anything else, including a
            // date-only yyyyMMdd string, becomes the Unix epoch.
            var approvalDt = self.ApprovalDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            // DataOutDt and DataOut2Dt are copied as they are, with no parsing, unlike ApprovalDt.
            var currentDTO = new HistoryByMeterUnitMaintenanceDtoViewModel()
            {
                // Base
                SaveTime = serviceBaseVM.SaveTime,
                SaveUserID = serviceBaseVM.SaveUserID,
                SaveUserSequenceID = serviceBaseVM.SaveUserSequenceID,
                SaveUserInfo = serviceBaseVM.SaveUserInfo,

                ModifyTime = serviceBaseVM.ModifyTime,
                ModifyUserID = serviceBaseVM.ModifyUserID,
                ModifyUserSequenceID = serviceBaseVM.ModifyUserSequenceID,
                ModifyUserInfo = serviceBaseVM.ModifyUserInfo,

                MeterSuyonggaMapId = self.MeterSuyonggaMapId,
                MeterSuyonggaMapKey = self.MeterSuyonggaMapKey,
                ProjectCompanyMapId = self.ProjectCompanyMapId,
                SuyPkMain = self.SuyPkMain,
                MeterUserSeqId = self.MeterUserSeqId,
                MeterUserInfo = self.MeterUserInfo?.ToQuarelixBasicType(),
                MeterType = self.MeterType,
                MeterStatus = self.MeterStatus,
                MngType = self.MngType,
                MngReplaceType = self.MngReplaceType,
                MeterWorkerType = self.MeterWorkerType,
                ReqReason = self.ReqReason,
                WorkDivisionCode = self.WorkDivisionCode,
                WorkDivisionCodeInfo = self.WorkDivisionCodeInfo?.ToQuarelixBasicType(),
                WorkReasonCode = self.WorkReasonCode,
                WorkReasonCodeInfo = self.WorkReasonCodeInfo?.ToQuarelixBasicType(),
                DataOutDt = self.DataOutDt,
                DataOutUsrSeqId = self.DataOutUsrSeqId,
                DataOutUsrInfo = self.DataOutUsrInfo?.ToQuarelixBasicType(),

                DataOut2Dt = self.DataOut2Dt,
                DataOut2UsrSeqId = self.DataOut2UsrSeqId,
                DataOut2UsrInfo = self.DataOut2UsrInfo?.ToQuarelixBasicType(),
                WorkReason2CodeInfo = self.WorkReason2CodeInfo?.ToQuarelixBasicType(),

                MeterAddInfo = self.MeterAddInfo,
                MeterAddIndex = self.MeterAddIndex,
                RecentMaintenanceKey = self.RecentMaintenanceKey,
                RecentMeterJobKey = self.RecentMeterJobKey,
                IsComplete = self.IsComplete,
                IsActive = self.IsActive,

                ApprovalStatus = self.ApprovalStatus,
                ApprovalDt = approvalDt,
                ApprovalUsrSeqId = self.ApprovalUsrSeqId,
                ApprovalUsrInfo = self.ApprovalUsrInfo?.ToQuarelixBasicType(),
            };


            return currentDTO;
        }
        /// <summary>
        /// Converts a meter install-maintenance history row into a view model. A null row throws
        /// and a row with a blank maintenance key returns null. Its output is the input of the
        /// ToDtoType overload that writes HisMeterMaintenance.
        /// </summary>
        public static HistoryByMeterUnitInstallMaintenanceDtoViewModel ToQuarelixBasicType(this HisMeterMaintenance self)
        {
            if (self is null) throw new ArgumentNullException(nameof(self));

            if (string.IsNullOrWhiteSpace(self.MeterMaintenanceKey)) { return null; }

            var serviceBaseVM = self.FromBaseDml();
            // The null-conditional call means a null ApprovalDt or ReqDt skips parsing and, like
            // an unparsable value, ends up as the Unix epoch.
            var approvalDate = self.ApprovalDt?.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var reqDate = self.ReqDt?.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            // Request and approval user infos are converted only when present, and the origin and
            // target keys and flags are copied unchanged.
            var currentDTO = new HistoryByMeterUnitInstallMaintenanceDtoViewModel()
            {
                // Base
                SaveTime = serviceBaseVM.SaveTime,
                SaveUserID = serviceBaseVM.SaveUserID,
                SaveUserSequenceID = serviceBaseVM.SaveUserSequenceID,
                SaveUserInfo = serviceBaseVM.SaveUserInfo,

                ModifyTime = serviceBaseVM.ModifyTime,
                ModifyUserID = serviceBaseVM.ModifyUserID,
                ModifyUserSequenceID = serviceBaseVM.ModifyUserSequenceID,
                ModifyUserInfo = serviceBaseVM.ModifyUserInfo,


                MeterMaintenanceKey = self.MeterMaintenanceKey,
                MeterMaintenanceId = self.MeterMaintenanceId,
                TransferFlag = self.TransferFlag,
                TaskType = self.TaskType,
                TaskStatus = self.TaskStatus,
                TaskFailLog = self.TaskFailLog,

                OriSuyPkMain = self.OriSuyPkMain,
                TgtSuyPkMain = self.TgtSuyPkMain,
                OriMeterMapKey = self.OriMeterMapKey,
                TgtMeterMapKey = self.TgtMeterMapKey,

                ReqDate = reqDate,
                ReqUserSeqId = self.ReqUserSeqId,
                ReqNote = self.ReqNote,
                ReqUserInfo = self.ReqUserInfo?.ToQuarelixBasicType(),

                ApprovalDate = approvalDate,
                ApprovalUserSeqId = self.ApprovalUserSeqId,
                ApprovalNote = self.ApprovalNote,
                ApprovalUserInfo = self.ApprovalUserInfo?.ToQuarelixBasicType(),

                OriApprovalKey = self.OriApprovalKey,
                TgtApprovalKey = self.TgtApprovalKey,
                OriMaintenanceKey = self.OriMaintenanceKey,
                TgtMaintenanceKey = self.TgtMaintenanceKey,
                IsTransImg = self.IsTransImg,
                IsTransMeter = self.IsTransMeter,
                IsAutoApproval = self.IsAutoApproval,
                IsMeterUnitRecall = self.IsMeterUnitRecall,

                RecallLocation = self.RecallLocation,
                RecallLocationNote = self.RecallLocationNote
            };


            return currentDTO;
        }
        /// <summary>
        /// Writes an install-maintenance view model back to the history row and reverses the epoch
        /// fallback used when reading it.
        /// </summary>
        public static HisMeterMaintenance ToDtoType(this HistoryByMeterUnitInstallMaintenanceDtoViewModel self)
        {
            // A null argument is reported here as a NullReferenceException, unlike the
            // ArgumentNullException the other methods in this class throw.
            if (self is null)
            {
                throw new NullReferenceException(nameof(self));
            }

            // Register and last-update audit fields come from the shared base conversion.
            var baseDml = self.ToBaseDml();
            // Any date at or before the Unix epoch is written as an empty string. A missing or
            // unparsable date therefore reads as the epoch and writes back as empty, and a real
            // date before 1970 is also written as empty.
            var approvalDate = (self.ApprovalDate <= DateTime.UnixEpoch) ? "" : self.ApprovalDate.ToString("yyyyMMddHHmmss");
            var reqDate = (self.ReqDate <= DateTime.UnixEpoch) ? "" : self.ReqDate.ToString("yyyyMMddHHmmss");
            // Nested request and approval users go back through ToUserBasicDataDtoType and stay
            // null when absent. The remaining fields copy one to one, matching the reading method
            // field for field.
            var currentDTO = new HisMeterMaintenance()
            {
                // Base
                RegisterDt = baseDml.RegisterDt,
                RegisterUser = baseDml.RegisterUser,
                RegisterUserSeqId = baseDml.RegisterUserSeqId,
                LastUpdateDt = baseDml.LastUpdateDt,
                LastUpdateUser = baseDml.LastUpdateUser,
                LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
                RegisterUserInfo = baseDml.RegisterUserInfo,
                LastUpdateUserInfo = baseDml.LastUpdateUserInfo,


                MeterMaintenanceKey = self.MeterMaintenanceKey,
                MeterMaintenanceId = self.MeterMaintenanceId,
                TransferFlag = self.TransferFlag,
                TaskType = self.TaskType,
                TaskStatus = self.TaskStatus,
                TaskFailLog = self.TaskFailLog,

                OriSuyPkMain = self.OriSuyPkMain,
                TgtSuyPkMain = self.TgtSuyPkMain,
                OriMeterMapKey = self.OriMeterMapKey,
                TgtMeterMapKey = self.TgtMeterMapKey,
                ReqDt = reqDate,
                ReqUserSeqId = self.ReqUserSeqId,
                ReqNote = self.ReqNote,
                ReqUserInfo = self.ReqUserInfo?.ToUserBasicDataDtoType(),

                ApprovalDt = approvalDate,
                ApprovalUserSeqId = self.ApprovalUserSeqId,
                ApprovalNote = self.ApprovalNote,
                ApprovalUserInfo = self.ApprovalUserInfo?.ToUserBasicDataDtoType(),

                OriApprovalKey = self.OriApprovalKey,
                TgtApprovalKey = self.TgtApprovalKey,
                OriMaintenanceKey = self.OriMaintenanceKey,
                TgtMaintenanceKey = self.TgtMaintenanceKey,
                IsTransImg = self.IsTransImg,
                IsTransMeter = self.IsTransMeter,
                IsAutoApproval = self.IsAutoApproval,
                IsMeterUnitRecall = self.IsMeterUnitRecall,

                RecallLocation = self.RecallLocation,
                RecallLocationNote = self.RecallLocationNote,
            };


            return currentDTO;
        }
    }
}
