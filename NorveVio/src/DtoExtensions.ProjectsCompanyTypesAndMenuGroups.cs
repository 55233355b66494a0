/*
 * Converts between the PellaRen response DTOs and the client's view models for projects,
 * project-company maps, company types, menu groups, target and remote-unit search lists, and
 * maintenance images. Single-record converters take the audit fields from ToBaseDml or FromBaseDml
 * and then map the record fields one by one. Inbound list converters first call
 * IsValidGetResponseBaseDTO and return an empty sequence or null when it fails. Most of them then
 * drop entries that are null or have a blank key. Outbound list converters wrap the whole sequence
 * as a single page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.Json.Nodes;

using LanvoRix;
using DorleZo;
using CommunityToolkit.Mvvm.Input;

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Flattens a project view model into a HisProject record: up to three budget items go into
    /// fixed slots, and dates become text.
    /// </summary>
    public static PellaRen.HisProject ToDtoType(this ProjectInfoDtoViewModel self)
    {
        // Materializes BudgetItems once, so the count and the indexed reads below see the same
        // list. It stays null when BudgetItems is null.
        var budgetItems = self.BudgetItems?.ToList();

        // The count guards each fixed slot. With two budget items, slots 1 and 2 take items 0 and
        // 1, slot 3 gets "" and 0, and no item after the third is carried over. Inside a slot, ??
        // binds tighter than ?:, so a null entry or a null name still yields "" or 0.
        var budgetItemCount = 0;
        if (!budgetItems.IsNullOrEmpty())
        {
            budgetItemCount = budgetItems.Count;
        }

        // Rest.Item1 below reads the eighth element of the tuple that ToBaseDml returns, because
        // C# nests tuple elements past the seventh under Rest.
        var result = ToBaseDml(self);

        // A default date is written as an empty string and any other date as eight digits in
        // yyyyMMdd order. ProjectManagerInfo is read without a null check, so it must be set
        // before this call.
        var dtoValue = new PellaRen.HisProject()
        {
            // Base Info
            RegisterDt = result.RegisterDt,
            RegisterUser = result.RegisterUser,
            RegisterUserSeqId = result.RegisterUserSeqId,
            LastUpdateDt = result.LastUpdateDt,
            LastUpdateUser = result.LastUpdateUser,
            LastUpdateUserSeqId = result.LastUpdateUserSeqId,
            RegisterUserInfo = result.RegisterUserInfo,
            LastUpdateUserInfo = result.Rest.Item1,

            // Custom Data
            ProjectId = self.ProjectId,
            ProjectKey = self.ProjectKey,
            ProjectName = self.ProjectName,
            ProjectDesc = self.ProjectDesc,
            ProjectType = self.ProjectType,
            StartDt = self.ContractDate == default ? "" : self.ContractDate.ToString("yyyyMMdd"),
            EndDt = self.EndDate == default ? "" : self.EndDate.ToString("yyyyMMdd"),
            CompleteDt = self.CompleteDate == default ? "" : self.CompleteDate.ToString("yyyyMMdd"),
            CompleteDueDt = self.CompleteDueDate == default ? "" : self.CompleteDueDate.ToString("yyyyMMdd"),
            BudgetItem1 = budgetItemCount <= 0 ? "" : budgetItems?[0]?.BudgetItem ?? "",
            BudgetCost1 = budgetItemCount <= 0 ? 0 : budgetItems?[0]?.BudgetCost ?? 0,
            BudgetItem2 = budgetItemCount <= 1 ? "" : budgetItems?[1]?.BudgetItem ?? "",
            BudgetCost2 = budgetItemCount <= 1 ? 0 : budgetItems?[1]?.BudgetCost ?? 0,
            BudgetItem3 = budgetItemCount <= 2 ? "" : budgetItems?[2]?.BudgetItem ?? "",
            BudgetCost3 = budgetItemCount <= 2 ? 0 : budgetItems?[2]?.BudgetCost ?? 0,
            SuyCnt = self.ContractCount,
            Note = self.Memo,
            MngDepartment = self.ProjectManagerInfo.Department,
            MngName = self.ProjectManagerInfo.Name,
            MngTelNo = self.ProjectManagerInfo.Contact,
        };

        return dtoValue;
    }

    public static System.Collections.Generic.IEnumerable<ProjectInfoDtoViewModel> ToQuarelixBasicType(this PellaRen.HisProjectResponseDTO self)
    {
        // A response that fails the validity check yields an empty sequence rather than null.
        if (!self.IsValidGetResponseBaseDTO())
        {
            return Enumerable.Empty<ProjectInfoDtoViewModel>();
        }

        // Entries that are null or have a blank ProjectKey are dropped. Any() runs the filter only
        // up to the first match. The returned Select is lazy, so conversions run when the caller
        // enumerates it, and they run again on every re-enumeration.
        var validDataList = self.DataList.Where(i => i is not null && !string.IsNullOrWhiteSpace(i.ProjectKey));
        if (validDataList.Any())
        {
            return validDataList.Select(i => i.ToQuarelixBasicType());
        }

        return Enumerable.Empty<ProjectInfoDtoViewModel>();
    }

    public static PellaRen.HisProjectResponseDTO ToDtoType(this IEnumerable<ProjectInfoDtoViewModel> self)
    {
        // Count() walks the source sequence, here twice. DataList stays a lazy Select over self,
        // so each enumeration of DataList re-reads the source and converts every item again. The
        // whole sequence is presented as page 1 of 1.
        var result = new PellaRen.HisProjectResponseDTO()
        {
            // SY_API Compatiables
            TotalCount = self.Count(),
            FilteredResultCount = self.Count(),
            TotalPageCount = 1,
            PageIndex = 1,
            DataList = self.Select(i => i.ToDtoType()),
        };

        return result;
    }

    public static System.Collections.Generic.IEnumerable<ProjectCompanyInfoDtoViewModel> ToQuarelixBasicType(this PellaRen.HisProjectCompanyMapResponseDTO self)
    {
        // Unlike the project overload, this one throws on a null response before the validity
        // check runs. The parameter name it reports is the type name.
        if (self is null) { throw new ArgumentNullException("HisProjectCompanyMapResponseDTO"); }

        if (!self.IsValidGetResponseBaseDTO())
        {
            return Enumerable.Empty<ProjectCompanyInfoDtoViewModel>();
        }

        // Filters as the project converter does, keyed on ProjectCompanyMapKey.
        var validDataList = self.DataList.Where(i => i is not null && !string.IsNullOrWhiteSpace(i.ProjectCompanyMapKey));
        if (validDataList.Any())
        {
            return validDataList.Select(i => i.ToQuarelixBasicType());
        }

        return Enumerable.Empty<ProjectCompanyInfoDtoViewModel>();
    }

    public static PellaRen.HisProjectCompanyMapResponseDTO ToDtoType(this IEnumerable<ProjectCompanyInfoDtoViewModel> self)
    {
        // Uses the same single-page wrapping and lazy DataList as the project list converter.
        var result = new PellaRen.HisProjectCompanyMapResponseDTO()
        {
            // SY_API Compatiables
            TotalCount = self.Count(),
            FilteredResultCount = self.Count(),
            TotalPageCount = 1,
            PageIndex = 1,
            DataList = self.Select(i => i.ToDtoType()),
        };

        return result;
    }

    /// <summary>
    /// Returns null for a null record or a blank CompanyTypeKey, so direct callers of this
    /// single-record form must handle null.
    /// </summary>
    public static CompanyInfoDtoViewModel? ToQuarelixBasicType(this PellaRen.CompanyType self)
    {
        if (self is null)
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(self.CompanyTypeKey))
        {
            return null;
        }

        // FromBaseDml supplies the audit values that are copied into the Save* and Modify*
        // properties. The record's Note is read into CompanyTypeMemo, while ToCompanyTypeDtoType
        // writes Note from Memo.
        var baseInfo = FromBaseDml(self);

        var result = new CompanyInfoDtoViewModel(null)
        {
            // Base Info
            SaveTime = baseInfo.SaveTime,
            SaveUserID = baseInfo.SaveUserID,
            SaveUserSequenceID = baseInfo.SaveUserSequenceID,
            ModifyTime = baseInfo.ModifyTime,
            ModifyUserID = baseInfo.ModifyUserID,
            ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
            SaveUserInfo = baseInfo.SaveUserInfo,
            ModifyUserInfo = baseInfo.ModifyUserInfo,

            // Custom Data
            CompanyId = self.CompanyId,
            CompanyTypeKey = self.CompanyTypeKey,
            CompanyTypeId = self.CompanyTypeId,
            CompanyTypeMemo = self.Note,
            IspType = self.IspType,
            CommType = self.CommType,
            ProtocolType = self.ProtocolType,
            IspCommType = self.IspCommType,
            CompanyName = self.CompanyName,
            CompanyAddress = self.Address,
        };

        return result;
    }

    public static PellaRen.CompanyType ToCompanyTypeDtoType(this CompanyInfoDtoViewModel self)
    {
        // Audit fields come from ToBaseDml, and the tuple is read the same way as in the project
        // converter.
        var result = ToBaseDml(self);

        var dtoValue = new PellaRen.CompanyType()
        {
            // Base Info
            RegisterDt = result.RegisterDt,
            RegisterUser = result.RegisterUser,
            RegisterUserSeqId = result.RegisterUserSeqId,
            LastUpdateDt = result.LastUpdateDt,
            LastUpdateUser = result.LastUpdateUser,
            LastUpdateUserSeqId = result.LastUpdateUserSeqId,
            RegisterUserInfo = result.RegisterUserInfo,
            LastUpdateUserInfo = result.Rest.Item1,

            // Custom Data
            CompanyId = self.CompanyId,
            CompanyTypeKey = self.CompanyTypeKey,
            CompanyTypeId = self.CompanyTypeId,
            Note = self.Memo,
            IspType = self.IspType,
            CommType = self.CommType,
            ProtocolType = self.ProtocolType,
            CompanyName = self.CompanyName,
            Address = self.CompanyAddress,
        };

        return dtoValue;
    }

    public static System.Collections.Generic.IEnumerable<CompanyInfoDtoViewModel> ToQuarelixBasicType(this PellaRen.CompanyTypeResponseDTO self)
    {
        // A null response throws; a response that fails the validity check returns an empty
        // sequence.
        if (self is null) { throw new ArgumentNullException("CompanyTypeResponseDTO"); }

        if (!self.IsValidGetResponseBaseDTO())
        {
            return Enumerable.Empty<CompanyInfoDtoViewModel>();
        }

        // The filter guarantees a non-null record with a non-blank CompanyTypeKey. The nullable
        // single-record converter therefore never returns null for the entries selected here.
        var validDataList = self.DataList.Where(i => i is not null && !string.IsNullOrWhiteSpace(i.CompanyTypeKey));
        if (validDataList.Any())
        {
            return validDataList.Select(i => i.ToQuarelixBasicType());
        }

        return Enumerable.Empty<CompanyInfoDtoViewModel>();
    }

    public static PellaRen.CompanyTypeResponseDTO ToCompanyTypeDtoType(this IEnumerable<CompanyInfoDtoViewModel> self)
    {
        // Uses single-page wrapping. Each element goes through ToCompanyTypeDtoType rather than a
        // ToDtoType overload.
        var result = new PellaRen.CompanyTypeResponseDTO()
        {
            // SY_API Compatiables
            TotalCount = self.Count(),
            FilteredResultCount = self.Count(),
            TotalPageCount = 1,
            PageIndex = 1,
            DataList = self.Select(i => i.ToCompanyTypeDtoType()),
        };

        return result;
    }

    public static System.Collections.Generic.IEnumerable<SelectableItemViewModel<MenuGroupItemInfo>> ToQuarelixBasicType(this PellaRen.MenuGroupResponseDTO self)
    {
        if (!self.IsValidGetResponseBaseDTO())
        {
            return Enumerable.Empty<SelectableItemViewModel<MenuGroupItemInfo>>();
        }
        // Nothing is filtered here. Every entry is wrapped, labelled with its MenuGroupName and
        // carrying its converted MenuGroupItemInfo as payload. DataList entries must therefore be
        // non-null when the sequence is enumerated.
        return self.DataList.Select(i => new SelectableItemViewModel<MenuGroupItemInfo>(i.MenuGroupName, false, i.ToQuarelixBasicType(), true));
    }

    public static PellaRen.MenuGroupResponseDTO ToDtoType(this IEnumerable<SelectableItemViewModel<MenuGroupItemInfo>> self)
    {
        // Only each wrapper's Payload is converted back. The wrapper's label and flag values are
        // not part of the result.
        var result = new PellaRen.MenuGroupResponseDTO()
        {
            // SY_API Compatiables
            TotalCount = self.Count(),
            FilteredResultCount = self.Count(),
            TotalPageCount = 1,
            PageIndex = 1,
            DataList = self.Select(i => i.Payload.ToDtoType()),
        };

        return result;
    }

    public static DorleZo.PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? ToQuarelixBasicType(this PellaRen.TargetListResponseDTO self)
    {
        // The result starts as null, so an invalid response returns null instead of an empty page.
        DorleZo.PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? result = null;

        if (!self.IsValidGetResponseBaseDTO())
        {
            return result;
        }

        // The paging values are passed on as received, with FilteredResultCount as the count. Rows
        // are converted lazily and are not filtered.
        result = new DorleZo.PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, self.DataList.Select(i => i.ToQuarelixBasicSuyonggaTotalInfoType()));
        return result;
    }

    public static DorleZo.PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? ToQuarelixBasicType(this PellaRen.RmUnitSearchListResponseDTO self)
    {
        DorleZo.PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>? result = null;

        if (!self.IsValidGetResponseBaseDTO())
        {
            return result;
        }

        // Works the same as the target list converter, but each row goes through
        // ToQuarelixBasicRemoteUnitSuyonggaTotalInfoType.
        result = new DorleZo.PaginationQueryResultItemViewModel<SuyonggaTotalInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, self.DataList.Select(i => i.ToQuarelixBasicRemoteUnitSuyonggaTotalInfoType()));
        return result;
    }

    public static SuyonggaMaintenanceImageResultDtoViewModel? ToQuarelixBasicType(this PellaRen.SuyonggaMaintenanceImgResponseDTO self)
    {
        SuyonggaMaintenanceImageResultDtoViewModel? result = null;

        // A null response throws, while a response that fails the validity check returns null.
        if (self is null)
        {
            throw new ArgumentNullException(nameof(self));
        }

        if (!self.IsValidGetResponseBaseDTO())
        {
            return result;
        }

        // listImages stays empty when DataList is null or empty, and a result is still built in
        // that case.
        var listImages = new List<FensaTia.FileInfoViewModel>();
        if (!self.DataList.IsNullOrEmpty())
        {
            foreach (var item in self.DataList!)
            {
                // Skips null items and items with a blank FileGroupKey. Each kept file has its
                // FileGroupKey copied into CustomKey.
                if (item is not null && !string.IsNullOrWhiteSpace(item.FileGroupKey))
                {
                    var convItem = item.ToQuarelixBasicType();
                    var uniqueKey = item.FileGroupKey;
                    convItem.CustomKey = uniqueKey;
                    listImages.Add(convItem);
                }
            }
        }

        // Either history value is null when its source property is null, and the result carries it
        // unchanged.
        var historyBySuyonggaMaintenance = self?.HisSuyonggaMaintenance?.ToQuarelixBasicType();
        var historyBySuyonggaMaintenanceThumbnailList = self?.HisSuyonggaMaintenanceThumb?.ToQuarelixBasicType();

        result = new SuyonggaMaintenanceImageResultDtoViewModel(null) { HistoryBySuyonggaMaintenance = historyBySuyonggaMaintenance, HistoryBySuyonggaMaintenanceThumbnailList = historyBySuyonggaMaintenanceThumbnailList, HistoryBySuyonggaMaintenanceImageList = listImages };
        return result;
    }
}
