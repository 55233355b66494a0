/*
 * Maps four kinds of status overview records (per project, company, communication type and
 * protocol) to their view models, and maps the first three back again. The ToQuarelixBasicType
 * methods copy scalar counts and ratios under renamed properties. They wrap the contract price in
 * a BudgetItemInfo and the manager name and phone in PersonInChargeViewModel objects. For projects
 * and companies they also turn each per-type status list into label items, by grouping rows on
 * ItemType plus ItemName and summing Cnt1 and Per1. The ToDtoType methods undo the renaming and
 * unwrap those nested objects, but they do not rebuild anything from the derived label lists.
 */
using LanvoRix;
using MelvaNex;
using PellaRen;
using DorleZo;

using System.Linq;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        /// <summary>
        /// Builds the per-project view model in three steps: the nested budget and manager objects,
        /// then two grouped label sequences (install and operation), then one object initializer
        /// that combines them with the copied fields.
        /// </summary>
        public static ProjectManagementOverallByProjectDtoViewModel ToQuarelixBasicType(this ProjectStatusProjectOverviewInfo self)
        {
            // The contract price is only carried as BudgetCost, and ToDtoType reads it back from
            // the same property.
            var budgetItemInfo = new BudgetItemInfo()
            {
                BudgetCost = self.ContractPrice
            };

            // The project manager's MngName and MngTelNo become Name and Contact; the project
            // ToDtoType unwraps these two properties back into the same fields.
            var projectManagerInfo = new FensaTia.PersonInChargeViewModel()
            {
                Name = self.MngName,
                Contact = self.MngTelNo
            };

            // GroupBy keys on an anonymous type, so two rows fall into one group only when both
            // ItemType and ItemName are equal. If the names match but the types differ, the result
            // holds two items with the same label. Groups come out in the order their keys first
            // appear. GroupBy throws at once if the source list is null. The sums run lazily, each
            // time the result is enumerated, against whatever the list holds then.
            var FaucetInstallCountByCommTypeLabelVMList = self.IspCommTypeInstallStatusList.GroupBy(i => new { i.ItemType, i.ItemName })
                                                                                        .Select(g =>
                                                                                        {
                                                                                            // Only ItemName is used as the label; ItemType
                                                                                            // serves only to keep groups apart.
                                                                                            var itemName = g.Key.ItemName;
                                                                                            // For example, the rows (A, "LTE", Cnt1 3, Per1 10)
                                                                                            // and (A, "LTE", Cnt1 2, Per1 5) give a single item:
                                                                                            // label "LTE", text "5", ratio sum 15, count 5. The
                                                                                            // Cnt1 total is passed twice, once formatted as a
                                                                                            // string and once as a number. An empty list yields
                                                                                            // no items, not a zero item.
                                                                                            return new LabelValueRatioItemViewModel(itemName, $"{g.Sum(i => i.Cnt1)}", g.Sum(i => i.Per1), g.Sum(i => i.Cnt1), isLabelVisible: true);
                                                                                        });

            // Same grouping and summing as the install list above, applied to the operation status
            // rows.
            var FaucetOperationCountByCommTypeLabelVMList = self.IspCommTypeOperationStatusList.GroupBy(i => new { i.ItemType, i.ItemName })
                                                                                               .Select(g =>
                                                                                               {
                                                                                                   var itemName = g.Key.ItemName;
                                                                                                   return new LabelValueRatioItemViewModel(itemName, $"{g.Sum(i => i.Cnt1)}", g.Sum(i => i.Per1), g.Sum(i => i.Cnt1), isLabelVisible: true);
                                                                                               });

            // The grouped sequences are stored as deferred queries, not as materialized lists.
            // Everything else is a direct copy with renames such as ProjectStatus to
            // ProgressStatus and RmUnitVendorStatusList to RemoteUnitCompanyStatusList.
            return new ProjectManagementOverallByProjectDtoViewModel()
            {
                RowNumber = self.RowNumber,
                ProjectId = self.ProjectId,
                ProjectName = self.ProjectName,
                ProgressStatus = self.ProjectStatus,
                ContractDate = self.ContractDate,
                CompleteDueDate = self.CompleteDueDate,
                CompleteDate = self.CompleteDate,
                ContractBudget = budgetItemInfo,
                ContractCount = self.ContractCnt,
                InstallCount = self.InstallCnt,
                InstallRatio = self.InstallPer,
                OperationCount = self.OperationCnt,
                OperationRatio = self.OperationPer,
                ProjectManagerInfo = projectManagerInfo,
                RemoteUnitCompanyStatusList = self.RmUnitVendorStatusList,
                CommunicationTypeStatusList = self.IspCommTypeStatusList,
                ProtocolTypeStatusList = self.ProtocolTypeStatusList,
                CommunicationStatusList = self.CommStatusList,
                FaucetInstallCountByCommTypeLabelVMListVM = FaucetInstallCountByCommTypeLabelVMList,
                FaucetOperationCountByCommTypeLabelVMListVM = FaucetOperationCountByCommTypeLabelVMList
            };
        }

        /// <summary>
        /// Reverses the project mapping. It reads ContractBudget.BudgetCost and
        /// ProjectManagerInfo.Name and Contact, so both nested objects must be non-null or a
        /// NullReferenceException is thrown. The two grouped label sequences are not read, and the
        /// install and operation status lists stay unset on the result.
        /// </summary>
        public static ProjectStatusProjectOverviewInfo ToDtoType(this ProjectManagementOverallByProjectDtoViewModel self)
        {
            // Each property name here is the inverse of the rename in ToQuarelixBasicType, so a
            // round trip restores the same scalar values and the same status list instances.
            return new ProjectStatusProjectOverviewInfo()
            {
                RowNumber = self.RowNumber,
                ProjectId = self.ProjectId,
                ProjectName = self.ProjectName,
                ProjectStatus = self.ProgressStatus,
                ContractDate = self.ContractDate,
                CompleteDueDate = self.CompleteDueDate,
                CompleteDate = self.CompleteDate,
                ContractPrice = self.ContractBudget.BudgetCost,
                ContractCnt = self.ContractCount,
                InstallCnt = self.InstallCount,
                InstallPer = self.InstallRatio,
                OperationCnt = self.OperationCount,
                OperationPer = self.OperationRatio,
                MngName = self.ProjectManagerInfo.Name,
                MngTelNo = self.ProjectManagerInfo.Contact,
                RmUnitVendorStatusList = self.RemoteUnitCompanyStatusList,
                IspCommTypeStatusList = self.CommunicationTypeStatusList,
                ProtocolTypeStatusList = self.ProtocolTypeStatusList,
                CommStatusList = self.CommunicationStatusList
            };
        }

        /// <summary>
        /// Builds the per-company view model. It makes the budget, two person objects and six
        /// grouped label sequences (asset, reserve, operation, repair, dispose and unsubscribe) and
        /// hands them all to one initializer.
        /// </summary>
        public static ProjectManagementOverallByCompanyDtoViewModel ToQuarelixBasicType(this ProjectStatusCompanyOverviewInfo self)
        {
            // As in the project mapping, the contract price lives only in BudgetCost.
            var budgetItemInfo = new LanvoRix.BudgetItemInfo()
            {
                BudgetCost = self.ContractPrice
            };

            // ProjectManagerInfo on the company view model is filled from the sales manager
            // fields, not from any field named after a project manager. The company ToDtoType
            // writes it back to SalesMagName and SalesMagTelNo.
            var projectManagerInfo = new FensaTia.PersonInChargeViewModel()
            {
                Name = self.SalesMagName,
                Contact = self.SalesMagTelNo
            };

            // The field manager is held in a second person object so that the view model can show
            // both contacts. The reverse mapping needs this object to be non-null as well.
            var fieldManagerInfo = new FensaTia.PersonInChargeViewModel()
            {
                Name = self.FieldMngName,
                Contact = self.FieldMngTelNo
            };

            // Each of the six company sequences uses the same rule: group on ItemType plus
            // ItemName, then sum Cnt1 and Per1 per group. Only the source status list changes from
            // one to the next.
            var RemoteUnitAssetCountByCommTypeLabelVMList = self.IspCommTypeAssetStatusList.GroupBy(i => new { i.ItemType, i.ItemName })
                                                                                           .Select(g =>
                                                                                           {
                                                                                               var itemName = g.Key.ItemName;
                                                                                               return new LabelValueRatioItemViewModel( itemName, $"{g.Sum(i => i.Cnt1)}", g.Sum(i => i.Per1), g.Sum(i => i.Cnt1), isLabelVisible: true);
                                                                                           });

            // Reserve rows are grouped and summed the same way as the asset rows.
            var RemoteUnitReserveCountByCommTypeLabelVMList = self.IspCommTypeReserveStatusList.GroupBy(i => new { i.ItemType, i.ItemName })
                                                                                               .Select(g =>
                                                                                               {
                                                                                                   var itemName = g.Key.ItemName;
                                                                                                   return new LabelValueRatioItemViewModel(itemName, $"{g.Sum(i => i.Cnt1)}", g.Sum(i => i.Per1), g.Sum(i => i.Cnt1), isLabelVisible: true);
                                                                                               });

            // Operation rows are grouped and summed the same way; each group sums over rows of the
            // operation list only.
            var RemoteUnitOperationCountByCommTypeLabelVMList = self.IspCommTypeOperationStatusList.GroupBy(i => new { i.ItemType, i.ItemName })
                                                                                                   .Select(g =>
                                                                                                   {
                                                                                                       var itemName = g.Key.ItemName;
                                                                                                       return new LabelValueRatioItemViewModel(itemName, $"{g.Sum(i => i.Cnt1)}", g.Sum(i => i.Per1), g.Sum(i => i.Cnt1), isLabelVisible: true);
                                                                                                   });

            // The repair sequence is built like the others, but no scalar repair count is set on
            // the view model below, so the repair figures appear only in this label list.
            var RemoteUnitRepairCountByCommTypeLabelVMList = self.IspCommTypeRepairStatusList.GroupBy(i => new { i.ItemType, i.ItemName })
                                                                                             .Select(g =>
                                                                                             {
                                                                                                 var itemName = g.Key.ItemName;
                                                                                                 return new LabelValueRatioItemViewModel(itemName, $"{g.Sum(i => i.Cnt1)}", g.Sum(i => i.Per1), g.Sum(i => i.Cnt1), isLabelVisible: true);
                                                                                             });

            // The dispose rows feed the sequence named Dump, matching the rename of DisposeCnt and
            // DisposePer to DumpedCount and DumpedRatio.
            var RemoteUnitDumpCountByCommTypeLabelVMList = self.IspCommTypeDisposeStatusList.GroupBy(i => new { i.ItemType, i.ItemName })
                                                                                            .Select(g =>
                                                                                            {
                                                                                                var itemName = g.Key.ItemName;
                                                                                                return new LabelValueRatioItemViewModel(itemName, $"{g.Sum(i => i.Cnt1)}", g.Sum(i => i.Per1), g.Sum(i => i.Cnt1), isLabelVisible: true);
                                                                                            });

            // Unsubscribe rows are grouped the same way as the others, and the result is the last
            // of the six deferred sequences.
            var RemoteUnitUnsubscribeCountByCommTypeLabelVMList = self.IspCommTypeUnsubscribeStatusList.GroupBy(i => new { i.ItemType, i.ItemName })
                                                                                                       .Select(g =>
                                                                                                       {
                                                                                                           var itemName = g.Key.ItemName;
                                                                                                           return new LabelValueRatioItemViewModel(itemName, $"{g.Sum(i => i.Cnt1)}", g.Sum(i => i.Per1), g.Sum(i => i.Cnt1), isLabelVisible: true);
                                                                                                       });

            // The company ids are renamed here: ManuCompanyId becomes ManufacturerCompanyId and
            // ConsCompanyId becomes BuildCompanyId. ContractInfo is exposed as CommunicationPlan.
            return new ProjectManagementOverallByCompanyDtoViewModel()
            {
                RowNumber = self.RowNumber,
                ManufacturerCompanyId = self.ManuCompanyId,
                BuildCompanyId = self.ConsCompanyId,
                CompanyName = self.CompanyName,
                ContractBudget = budgetItemInfo,
                RemoteUnitAssetCount = self.RmUnitAssetCnt,
                ContractCount = self.ContractCnt,
                ReserveCount = self.ReserveCnt,
                ReserveRatio = self.ReservePer,
                OperationCount = self.OperationCnt,
                OperationRatio = self.OperationPer,
                DumpedCount = self.DisposeCnt,
                DumpedRatio = self.DisposePer,
                UnsubscribeCount = self.UnsubscribeCnt,
                UnsubscribeRatio = self.UnsubscribePer,
                CommunicationPlan = self.ContractInfo,
                ProjectManagerInfo = projectManagerInfo,
                FieldManagerInfo = fieldManagerInfo,
                ProjectStatusList = self.ProjectStatusList,
                CommunicationTypeStatusList = self.IspCommTypeStatusList,
                ProtocolTypeStatusList = self.ProtocolTypeStatusList,
                CommunicationStatusList = self.CommStatusList,
                RemoteUnitAssetCountByCommTypeLabelVMListVM = RemoteUnitAssetCountByCommTypeLabelVMList,
                RemoteUnitReserveCountByCommTypeLabelVMListVM = RemoteUnitReserveCountByCommTypeLabelVMList,
                RemoteUnitOperationCountByCommTypeLabelVMListVM = RemoteUnitOperationCountByCommTypeLabelVMList,
                RemoteUnitRepairCountByCommTypeLabelVMListVM = RemoteUnitRepairCountByCommTypeLabelVMList,
                RemoteUnitDumpCountByCommTypeLabelVMListVM = RemoteUnitDumpCountByCommTypeLabelVMList,
                RemoteUnitUnsubscribeCountByCommTypeLabelVMListVM= RemoteUnitUnsubscribeCountByCommTypeLabelVMList
            };
        }

        /// <summary>
        /// Reverses the company mapping. ProjectManagerInfo and FieldManagerInfo are both
        /// dereferenced, so either one being null throws. None of the six grouped sequences is read
        /// back into a status list.
        /// </summary>
        public static ProjectStatusCompanyOverviewInfo ToDtoType(this ProjectManagementOverallByCompanyDtoViewModel self)
        {
            return new ProjectStatusCompanyOverviewInfo()
            {
                RowNumber = self.RowNumber,
                ManuCompanyId = self.ManufacturerCompanyId,
                ConsCompanyId = self.BuildCompanyId,
                CompanyName = self.CompanyName,
                ContractCnt = self.ContractCount,
                RmUnitAssetCnt = self.RemoteUnitAssetCount,
                ReserveCnt = self.ReserveCount,
                ReservePer = self.ReserveRatio,
                OperationCnt = self.OperationCount,
                OperationPer = self.OperationRatio,
                DisposeCnt = self.DumpedCount,
                DisposePer = self.DumpedRatio,
                UnsubscribeCnt = self.UnsubscribeCount,
                UnsubscribePer = self.UnsubscribeRatio,
                ContractInfo = self.CommunicationPlan,
                SalesMagName = self.ProjectManagerInfo.Name,
                SalesMagTelNo = self.ProjectManagerInfo.Contact,
                FieldMngName = self.FieldManagerInfo.Name,
                FieldMngTelNo = self.FieldManagerInfo.Contact,
                ProjectStatusList = self.ProjectStatusList,
                IspCommTypeStatusList = self.CommunicationTypeStatusList,
                ProtocolTypeStatusList = self.ProtocolTypeStatusList,
                CommStatusList = self.CommunicationStatusList
            };
        }

        /// <summary>
        /// Maps a communication-type overview. It needs no grouping: the company list and company
        /// info pass straight through, along with the counts, ratios and expected price.
        /// </summary>
        public static ProjectManagementOverallByCommunicationTypeDtoViewModel ToQuarelixBasicType(this ProjectStatusIspCommTypeOverviewInfo self)
        {
            // Only the manager name is known for this overview, so Contact keeps its default
            // value.
            var projectManagerInfo = new FensaTia.PersonInChargeViewModel()
            {
                Name = self.MngName
            };

            // The other overviews expose a CommunicationTypeStatusList; this one instead carries
            // the type itself in IspCommType, next to the vendor, protocol and communication
            // status lists.
            return new ProjectManagementOverallByCommunicationTypeDtoViewModel()
            {
                RowNumber = self.RowNumber,
                IspCommType = self.IspCommType,
                RemoteUnitCompanyList = self.RmUnitCompanyList,
                RemoteUnitCompanyInfo = self.RmUnitCompanyInfo,
                RemoteUnitAssetCount = self.RmUnitAssetCnt,
                ReserveCount = self.ReserveCnt,
                ReserveRatio = self.ReservePer,
                OperationCount = self.OperationCnt,
                OperationRatio = self.OperationPer,
                DumpedCount = self.DisposeCnt,
                DumpedRatio = self.DisposePer,
                UnsubscribeCount = self.UnsubscribeCnt,
                UnsubscribeRatio = self.UnsubscribePer,
                ExpectedPrice = self.ExpectedPrice,
                ProjectManagerInfo = projectManagerInfo,
                ProjectStatusList = self.ProjectStatusList,
                RemoteUnitCompanyStatusList = self.RmUnitVendorStatusList,
                ProtocolTypeStatusList = self.ProtocolTypeStatusList,
                CommunicationStatusList = self.CommStatusList
            };
        }
        /// <summary>
        /// Reverses the communication-type mapping. It reads only ProjectManagerInfo.Name, which
        /// must not be null. RemoteUnitCompanyList and RemoteUnitCompanyInfo are not written back.
        /// </summary>
        public static ProjectStatusIspCommTypeOverviewInfo ToDtoType(this ProjectManagementOverallByCommunicationTypeDtoViewModel self)
        {
            return new ProjectStatusIspCommTypeOverviewInfo()
            {
                RowNumber = self.RowNumber,
                IspCommType = self.IspCommType,
                RmUnitAssetCnt = self.RemoteUnitAssetCount,
                ReserveCnt = self.ReserveCount,
                ReservePer = self.ReserveRatio,
                OperationCnt = self.OperationCount,
                OperationPer = self.OperationRatio,
                DisposeCnt = self.DumpedCount,
                DisposePer = self.DumpedRatio,
                UnsubscribeCnt = self.UnsubscribeCount,
                UnsubscribePer = self.UnsubscribeRatio,
                ExpectedPrice = self.ExpectedPrice,
                MngName = self.ProjectManagerInfo.Name,
                ProjectStatusList = self.ProjectStatusList,
                RmUnitVendorStatusList = self.RemoteUnitCompanyStatusList,
                ProtocolTypeStatusList = self.ProtocolTypeStatusList,
                CommStatusList = self.CommunicationStatusList
            };
        }

        /// <summary>
        /// Maps a protocol overview by straight copying, with the same Cnt/Per to Count/Ratio
        /// renames as the company and communication-type mappings.
        /// </summary>
        public static ProjectManagementOverallByProtocolDtoViewModel ToQuarelixBasicType(this ProjectStatusProtocolOverviewInfo self)
        {
            // The protocol view model differs from the others in two ways: it carries
            // IspCommTypeList and ProtocolSpecDownloadUrl, and it has no manager or budget object
            // to build.
            return new ProjectManagementOverallByProtocolDtoViewModel()
            {
                RowNumber = self.RowNumber,
                ProtocolType = self.ProtocolType,
                IspCommTypeList = self.IspCommTypeList,
                RemoteUnitCompanyList = self.RmUnitCompanyList,
                RemoteUnitCompanyInfo = self.RmUnitCompanyInfo,
                RemoteUnitAssetCount = self.RmUnitAssetCnt,
                ReserveCount = self.ReserveCnt,
                ReserveRatio = self.ReservePer,
                OperationCount = self.OperationCnt,
                OperationRatio = self.OperationPer,
                DumpedCount = self.DisposeCnt,
                DumpedRatio = self.DisposePer,
                UnsubscribeCount = self.UnsubscribeCnt,
                UnsubscribeRatio = self.UnsubscribePer,
                ProtocolSpecDownloadUrl = self.ProtocolSpecDownloadUrl,
                ProjectStatusList = self.ProjectStatusList,
                RemoteUnitCompanyStatusList = self.RmUnitVendorStatusList,
                CommunicationTypeStatusList = self.IspCommTypeStatusList,
                CommunicationStatusList = self.CommStatusList
            };
        }
    }
}
