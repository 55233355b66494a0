/*
 * Converts between view models and transport DTOs for blocks, si-gun-gu codes, local-government
 * codes, companies and a project record. Each single-item pair first moves the audit fields
 * through ToBaseDml or FromBaseDml, which use different property names on each side, then copies
 * the entity fields. List converters go two ways. Toward DTOs, they wrap a sequence in a response
 * DTO that reports one page. From DTOs, they check the response, drop null or blank-key items and
 * map the rest. Single-item converters from the DTO side return null on a blank key, and the list
 * filter removes those items before mapping.
 */
using FensaTia;
using LanvoRix;
using PellaRen;

namespace NorveVio;

public static partial class DtoExtensions
{
    #region BlockInfoDtoViewModel <-> BlockInfo

    /// <summary>
    /// The audit values come from the object built by ToBaseDml, under the DTO names (RegisterDt,
    /// LastUpdateDt and so on), rather than from the view model's own audit properties. Every other
    /// field is copied as it is, and no key check is made.
    /// </summary>
    public static BlockInfo ToDtoType(this BlockInfoDtoViewModel self)
    {
        var baseDml = self.ToBaseDml();
        var param = new BlockInfo
        {
            RegisterDt = baseDml.RegisterDt,
            RegisterUser = baseDml.RegisterUser,
            RegisterUserSeqId = baseDml.RegisterUserSeqId,
            LastUpdateDt = baseDml.LastUpdateDt,
            LastUpdateUser = baseDml.LastUpdateUser,
            LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
            RegisterUserInfo = baseDml.RegisterUserInfo,
            LastUpdateUserInfo = baseDml.LastUpdateUserInfo,
            BlockId = self.BlockId,
            BlockKey = self.BlockKey,
            Block1Code = self.Block1Code,
            Block2Code = self.Block2Code,
            Block3Code = self.Block3Code,
            BlockName = self.BlockName,
            BlockDisplayName = self.BlockDisplayName,
            BlockDesc = self.BlockDesc,
            BlockType = self.BlockType,
            BlockStep = self.BlockStep,
            FixedLoss = self.FixedLoss,
            DivisionId = self.DivisionId,
            DivisionName = self.DivisionName
        };
        return param;
    }

    public static IEnumerable<BlockInfoDtoViewModel> ToQuarelixBasicType(this BlockResponseDTO self)
    {
        // Any response that IsValidGetResponseBaseDTO rejects gives an empty sequence, never null,
        // so callers can enumerate the result without a check.
        if (!self.IsValidGetResponseBaseDTO<BlockInfo>()) return [];

        // Drops null entries and entries whose key is blank. For example, a DataList of items
        // keyed "K1", null and "  " maps only the "K1" item.
        var filteredList = self.DataList.Where(i => i is not null && !string.IsNullOrWhiteSpace(i.BlockKey));
        // Any() enumerates the filter once. The non-empty branch returns a deferred Select, so the
        // filter and the mapping run again every time the caller enumerates the result.
        return filteredList.Any() ? filteredList.Select(i => i.ToQuarelixBasicType()) : [];
    }

    #endregion

    #region IEnumerable<BlockInfoDtoViewModel> <-> BlockResponseDTO

    /// <summary>
    /// The whole sequence is reported as one page. Five items give TotalCount 5,
    /// FilteredResultCount 5, TotalPageCount 1 and PageIndex 1. An empty input gives counts of 0
    /// but still TotalPageCount 1. The input is enumerated by each Count and again whenever
    /// DataList is read, so it should be a collection that can be enumerated repeatedly.
    /// </summary>
    public static BlockResponseDTO ToDtoType(this IEnumerable<BlockInfoDtoViewModel> self)
    {
        var response = new BlockResponseDTO
        {
            TotalCount = self.Count(),
            FilteredResultCount = self.Count(),
            TotalPageCount = 1,
            PageIndex = 1,
            DataList = self.Select(i => i.ToDtoType())
        };
        return response;
    }

    #endregion

    #region SiGunGuCodeInfo <-> SiGunGuCodeInfoDtoViewModel

    public static SiGunGuCodeInfoDtoViewModel ToQuarelixBasicType(this SiGunGuCodeInfo self)
    {
        // A blank key returns null even though the return type is non-nullable; null! only
        // silences the warning. The list converter filters out blank keys first, so its output
        // holds no such nulls.
        if (string.IsNullOrWhiteSpace(self.SiGunGuKey)) return null!;

        var baseDmlVM = self.FromBaseDml();
        // The DTO's prefixed names map to short view-model names: SiGunGuId becomes Id,
        // SiGunGuCode becomes Code, SiGunGuName becomes Name and SiGunGuDesc becomes Desc.
        var siGunGuCodeInfo = new SiGunGuCodeInfoDtoViewModel
        {
            SaveTime = baseDmlVM.SaveTime,
            SaveUserID = baseDmlVM.SaveUserID,
            SaveUserSequenceID = baseDmlVM.SaveUserSequenceID,
            ModifyTime = baseDmlVM.ModifyTime,
            ModifyUserID = baseDmlVM.ModifyUserID,
            ModifyUserSequenceID = baseDmlVM.ModifyUserSequenceID,
            SaveUserInfo = baseDmlVM.SaveUserInfo,
            ModifyUserInfo = baseDmlVM.ModifyUserInfo,
            Id = self.SiGunGuId,
            SiGunGuKey = self.SiGunGuKey,
            Code = self.SiGunGuCode,
            Name = self.SiGunGuName,
            Desc = self.SiGunGuDesc,
            DivisionId = self.DivisionId
        };

        return siGunGuCodeInfo;
    }

    /// <summary>
    /// This is the reverse of the mapping above. There is no key check here, so a view model with a
    /// blank key still produces a DTO.
    /// </summary>
    public static SiGunGuCodeInfo ToDtoType(this SiGunGuCodeInfoDtoViewModel self)
    {
        var baseDmlInfo = self.ToBaseDml();
        var siGunGuCodeInfo = new SiGunGuCodeInfo
        {
            RegisterDt = baseDmlInfo.RegisterDt,
            RegisterUser = baseDmlInfo.RegisterUser,
            RegisterUserSeqId = baseDmlInfo.RegisterUserSeqId,
            LastUpdateDt = baseDmlInfo.LastUpdateDt,
            LastUpdateUser = baseDmlInfo.LastUpdateUser,
            LastUpdateUserSeqId = baseDmlInfo.LastUpdateUserSeqId,
            RegisterUserInfo = baseDmlInfo.RegisterUserInfo,
            LastUpdateUserInfo = baseDmlInfo.LastUpdateUserInfo,
            SiGunGuId = self.Id,
            SiGunGuKey = self.SiGunGuKey,
            SiGunGuCode = self.Code,
            SiGunGuName = self.Name,
            SiGunGuDesc = self.Desc,
            DivisionId = self.DivisionId,
        };

        return siGunGuCodeInfo;
    }

    #endregion

    #region SiGunGuCodeResponseDTO <-> IEnumerable<SiGunGuCodeInfoDtoViewModel>

    public static IEnumerable<SiGunGuCodeInfoDtoViewModel> ToQuarelixBasicType(this SiGunGuCodeResponseDTO self)
    {
        if (!self.IsValidGetResponseBaseDTO<SiGunGuCodeInfo>()) return [];

        var filteredList = self.DataList.Where(i => i is not null && !string.IsNullOrWhiteSpace(i.SiGunGuKey));
        return filteredList.Any() ? filteredList.Select(i => i.ToQuarelixBasicType()) : [];
    }

    public static SiGunGuCodeResponseDTO ToDtoType(this IEnumerable<SiGunGuCodeInfoDtoViewModel> self)
    {
        // Uses the same one-page counts as the block list converter. DataList stays a deferred
        // Select over the input.
        var businessResult = new SiGunGuCodeResponseDTO
        {
            TotalCount = self.Count(),
            FilteredResultCount = self.Count(),
            TotalPageCount = 1,
            PageIndex = 1,
            DataList = self.Select(i => i.ToDtoType())
        };

        return businessResult;
    }

    #endregion

    #region LocGovCodeInfoDtoViewModel <-> LocGovCodeResponseDTO

    public static LocGovCodeInfoDtoViewModel ToQuarelixBasicType(this LocGovCodeInfo self)
    {
        // A null input throws ArgumentNullException. Because nameof is given the type, the
        // exception's parameter name is "LocGovCodeInfo", not "self". A non-null input with a
        // blank key returns null instead of throwing.
        ArgumentNullException.ThrowIfNull(self, nameof(LocGovCodeInfo));
        if (string.IsNullOrWhiteSpace(self.LocGovKey)) return null!;

        var baseDmlVM = self.FromBaseDml();
        var locGovCodeInfoDtoViewModel = new LocGovCodeInfoDtoViewModel
        {
            SaveTime = baseDmlVM.SaveTime,
            SaveUserID = baseDmlVM.SaveUserID,
            SaveUserSequenceID = baseDmlVM.SaveUserSequenceID,
            ModifyTime = baseDmlVM.ModifyTime,
            ModifyUserID = baseDmlVM.ModifyUserID,
            ModifyUserSequenceID = baseDmlVM.ModifyUserSequenceID,
            SaveUserInfo = baseDmlVM.SaveUserInfo,
            ModifyUserInfo = baseDmlVM.ModifyUserInfo,
            LocGovId = self.LocGovId,
            LocGovKey = self.LocGovKey,
            LocGovCode = self.LocGovCode,
            LocGovName = self.LocGovName,
            LocGovDesc = self.LocGovDesc,
            UpLocGovCode = self.UpLocGovCode,
            LocGovType = self.LocGovType,
            DivisionId = self.DivisionId,
            DivisionName = self.DivisionName
        };

        return locGovCodeInfoDtoViewModel;
    }

    /// <summary>
    /// Builds and returns a new instance on every call, whatever the key holds. UpLocGovCode and
    /// DivisionName are carried over together with the code fields.
    /// </summary>
    public static LocGovCodeInfo? ToDtoType(this LocGovCodeInfoDtoViewModel self)
    {
        var baseDmlInfo = self.ToBaseDml();
        var param = new LocGovCodeInfo
        {
            RegisterDt = baseDmlInfo.RegisterDt,
            RegisterUser = baseDmlInfo.RegisterUser,
            RegisterUserSeqId = baseDmlInfo.RegisterUserSeqId,
            LastUpdateDt = baseDmlInfo.LastUpdateDt,
            LastUpdateUser = baseDmlInfo.LastUpdateUser,
            LastUpdateUserSeqId = baseDmlInfo.LastUpdateUserSeqId,
            RegisterUserInfo = baseDmlInfo.RegisterUserInfo,
            LastUpdateUserInfo = baseDmlInfo.LastUpdateUserInfo,
            LocGovId = self.LocGovId,
            LocGovKey = self.LocGovKey,
            LocGovCode = self.LocGovCode,
            LocGovName = self.LocGovName,
            LocGovDesc = self.LocGovDesc,
            UpLocGovCode = self.UpLocGovCode,
            LocGovType = self.LocGovType,
            DivisionId = self.DivisionId,
            DivisionName = self.DivisionName
        };
        return param;
    }

    /// <summary>
    /// Follows the same validate, filter and map steps as the other list converters. The filter key
    /// is LocGovKey.
    /// </summary>
    public static IEnumerable<LocGovCodeInfoDtoViewModel> ToQuarelixBasicType(this LogGovCodeResponseDTO self)
    {
        if (!self.IsValidGetResponseBaseDTO<LocGovCodeInfo>()) return [];

        var filteredList = self.DataList.Where(i => i is not null && !string.IsNullOrWhiteSpace(i.LocGovKey));
        return filteredList.Any() ? filteredList.Select(i => i.ToQuarelixBasicType()) : [];
    }

    /// <summary>
    /// DataList elements come from the item converter above, which is declared as returning
    /// LocGovCodeInfo?.
    /// </summary>
    public static LogGovCodeResponseDTO ToDtoType(this IEnumerable<LocGovCodeInfoDtoViewModel> self)
    {
        var locGovCodeResponseDTO = new LogGovCodeResponseDTO
        {
            TotalCount = self.Count(),
            FilteredResultCount = self.Count(),
            TotalPageCount = 1,
            PageIndex = 1,
            DataList = self.Select(i => i.ToDtoType())
        };
        return locGovCodeResponseDTO;
    }

    #endregion

    #region CompanyInfoDtoViewModel <-> CmpResponseDTO

    /// <summary>
    /// Both a null input and a blank CompanyKey return null here; neither throws. Several names
    /// change on the way: Address becomes CompanyAddress, RoleDesc becomes CompanyRole, the Mng
    /// fields become Manager fields and Note becomes Memo.
    /// </summary>
    public static CompanyInfoDtoViewModel? ToQuarelixBasicType(this CompanyInfo self)
    {
        if (self is null) return null;

        if (string.IsNullOrWhiteSpace(self.CompanyKey)) return null;

        // FromBaseDml is called only after the null and key checks, so it never receives a null
        // company.
        var baseDmlVM = self.FromBaseDml();
        // MngTelNo maps to ManagerPhoneNumber and MngPhoneNo maps to ManagerCellPhoneNumber. The
        // nested AgencyCodeInfo is converted through its own ToQuarelixBasicType, and the
        // null-conditional keeps a missing agency as null.
        var param = new CompanyInfoDtoViewModel
        {
            SaveTime = baseDmlVM.SaveTime,
            SaveUserID = baseDmlVM.SaveUserID,
            SaveUserSequenceID = baseDmlVM.SaveUserSequenceID,
            ModifyTime = baseDmlVM.ModifyTime,
            ModifyUserID = baseDmlVM.ModifyUserID,
            ModifyUserSequenceID = baseDmlVM.ModifyUserSequenceID,
            SaveUserInfo = baseDmlVM.SaveUserInfo,
            ModifyUserInfo = baseDmlVM.ModifyUserInfo,
            CompanyId = self.CompanyId,
            CompanyKey = self.CompanyKey,
            CompanyName = self.CompanyName,
            CompanyDesc = self.CompanyDesc,
            DeviceType = self.DeviceType,
            IsUse = self.IsUse,
            CompanyAddress = self.Address,
            CompanyRole = self.RoleDesc,
            ManagerDepartment = self.MngDepartment,
            ManagerName = self.MngName,
            ManagerPhoneNumber = self.MngTelNo,
            ManagerCellPhoneNumber = self.MngPhoneNo,
            Memo = self.Note,
            AffiliationAuthenticationCode = self.AffiliationAuthenticationCode,
            AgencyCode = self.AgencyCode,
            AgencyCodeInfo = self.AgencyCodeInfo?.ToQuarelixBasicType()
        };
        return param;
    }

    /// <summary>
    /// This is the reverse of the company mapping: each renamed property goes back to its DTO name.
    /// The nested AgencyCodeInfo is converted through its own ToDtoType only when it is present.
    /// </summary>
    public static CompanyInfo ToDtoType(this CompanyInfoDtoViewModel self)
    {
        var baseDmlInfo = self.ToBaseDml();
        var param = new CompanyInfo
        {
            RegisterDt = baseDmlInfo.RegisterDt,
            RegisterUser = baseDmlInfo.RegisterUser,
            RegisterUserSeqId = baseDmlInfo.RegisterUserSeqId,
            LastUpdateDt = baseDmlInfo.LastUpdateDt,
            LastUpdateUser = baseDmlInfo.LastUpdateUser,
            LastUpdateUserSeqId = baseDmlInfo.LastUpdateUserSeqId,
            RegisterUserInfo = baseDmlInfo.RegisterUserInfo,
            LastUpdateUserInfo = baseDmlInfo.LastUpdateUserInfo,
            CompanyId = self.CompanyId,
            CompanyKey = self.CompanyKey,
            CompanyName = self.CompanyName,
            CompanyDesc = self.CompanyDesc,
            DeviceType = self.DeviceType,
            IsUse = self.IsUse,
            Address = self.CompanyAddress,
            RoleDesc = self.CompanyRole,
            MngDepartment = self.ManagerDepartment,
            MngName = self.ManagerName,
            MngTelNo = self.ManagerPhoneNumber,
            MngPhoneNo = self.ManagerCellPhoneNumber,
            Note = self.Memo,
            AffiliationAuthenticationCode = self.AffiliationAuthenticationCode,
            AgencyCode = self.AgencyCode,
            AgencyCodeInfo = self.AgencyCodeInfo?.ToDtoType()
        };
        return param;
    }

    public static IEnumerable<CompanyInfoDtoViewModel> ToQuarelixBasicType(this CompanyResponseDTO self)
    {
        // A null response throws before the validity check. An invalid one gives an empty
        // sequence.
        ArgumentNullException.ThrowIfNull(self, nameof(CompanyResponseDTO));
        if (!self.IsValidGetResponseBaseDTO<CompanyInfo>()) return [];

        var filteredList = self.DataList.Where(i => i is not null && !string.IsNullOrWhiteSpace(i.CompanyKey));
        // The element type is nullable, but the blank-key filter means the item converter's null
        // returns do not occur for the items that pass.
        return filteredList.Any() ? filteredList.Select(i => i.ToQuarelixBasicType()) : [];
    }

    public static CompanyResponseDTO ToDtoType(this IEnumerable<CompanyInfoDtoViewModel> self)
    {
        var resp = new CompanyResponseDTO
        {
            TotalCount = self.Count(),
            FilteredResultCount = self.Count(),
            TotalPageCount = 1,
            PageIndex = 1,
            DataList = self.Select(i => i.ToDtoType())
        };
        return resp;
    }

    #endregion


    /// <summary>
    /// A blank ProjectKey returns null through null!, the same way as the si-gun-gu converter.
    /// </summary>
    public static ProjectInfoDtoViewModel ToQuarelixBasicType(this HisProject self)
    {
        if (string.IsNullOrWhiteSpace(self.ProjectKey)) return null!;

        // Each date is stored as an eight-digit year-month-day string. When parsing yields null,
        // DateTime.MinValue is used instead, so view-model dates are never null and MinValue
        // stands for a missing or unreadable date.
        DateTime startDateValue = self.StartDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.MinValue;
        DateTime endDateValue = self.EndDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.MinValue;
        DateTime completeDueDateValue = self.CompleteDueDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.MinValue;
        DateTime completeDateValue = self.CompleteDt.TryParseExtractWithFormat("yyyyMMdd") ?? DateTime.MinValue;

        // The three numbered item and cost pairs become list positions 0 to 2. The list always has
        // three entries, even when an item or cost is empty.
        var budgetItems = new List<BudgetItemInfo>
        {
            new BudgetItemInfo
            {
                BudgetItem = self.BudgetItem1,
                BudgetCost = self.BudgetCost1
            },
            new BudgetItemInfo
            {
                BudgetItem = self.BudgetItem2,
                BudgetCost = self.BudgetCost2
            },
            new BudgetItemInfo
            {
                BudgetItem = self.BudgetItem3,
                BudgetCost = self.BudgetCost3
            }
        };

        // Only the name, department and MngTelNo reach the person-in-charge view model. MngPhoneNo
        // is not carried over.
        var mngInfoValue = new PersonInChargeViewModel
        {
            Name = self.MngName,
            Department = self.MngDepartment,
            Contact = self.MngTelNo
        };

        var baseDmlVM = self.FromBaseDml();
        // ContractDate gets the parsed start date. SuyonggaCount and ContractCount both get
        // SuyCnt, so each pair always holds equal values after this conversion.
        var param = new ProjectInfoDtoViewModel
        {
            SaveTime = baseDmlVM.SaveTime,
            SaveUserID = baseDmlVM.SaveUserID,
            SaveUserSequenceID = baseDmlVM.SaveUserSequenceID,
            ModifyTime = baseDmlVM.ModifyTime,
            ModifyUserID = baseDmlVM.ModifyUserID,
            ModifyUserSequenceID = baseDmlVM.ModifyUserSequenceID,
            SaveUserInfo = baseDmlVM.SaveUserInfo,
            ModifyUserInfo = baseDmlVM.ModifyUserInfo,
            ProjectId = self.ProjectId,
            ProjectKey = self.ProjectKey,
            ProjectName = self.ProjectName,
            ProjectDesc = self.ProjectDesc,
            ProjectType = self.ProjectType,
            ProgressStatus = self.ProgressStatus,
            ContractInfo = self.ContractInfo,
            StartDate = startDateValue,
            EndDate = endDateValue,
            ContractDate = startDateValue,
            CompleteDueDate = completeDueDateValue,
            CompleteDate = completeDateValue,
            BudgetItems = budgetItems,
            SuyonggaCount = self.SuyCnt,
            ContractCount = self.SuyCnt,
            Memo = self.Note,
            ProjectManagerInfo = mngInfoValue,
        };
        return param;
    }
}
