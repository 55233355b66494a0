/*
 * Converts between the service DTOs reached through the Calvotix alias and this program's view
 * models for project status overviews, project-company maps, company lists, project content and
 * work board items. Response-level converters first run the shared IsValidGetResponseBaseDTO check
 * and return null or an empty sequence when it fails. Record converters return null when the
 * record's key is blank, and the list converters drop blank-keyed records before converting. Most
 * collection fields are filled by deferred Select calls, so the per-item conversion runs each time
 * a caller enumerates the result, not when the view model is built.
 */
using Calvotix = PellaRen;

namespace NorveVio;

public static partial class DtoExtensions
{
    /// <summary>
    /// Maps the per-protocol overview row field by field. The remote unit company names are copied
    /// into a new list with ToList. The four status lists are assigned as they are, so the DTO and
    /// the view model share those list objects.
    /// </summary>
    public static Calvotix.ProjectStatusProtocolOverviewInfo ToDtoType(this ProjectManagementOverallByProtocolDtoViewModel self) => new()
    {
        RowNumber = self.RowNumber,
        ProtocolType = self.ProtocolType,
        RmUnitAssetCnt = self.RemoteUnitAssetCount,
        RmUnitCompanyList = self.RemoteUnitCompanyList.ToList(),
        ReserveCnt = self.RegisterCount,
        ReservePer = self.ReserveRatio,
        OperationCnt = self.OperationCount,
        OperationPer = self.OperationRatio,
        DisposeCnt = self.DumpedCount,
        DisposePer = self.DumpedRatio,
        UnsubscribeCnt = self.UnsubscribeCount,
        UnsubscribePer = self.UnsubscribeRatio,
        ProtocolSpecDownloadUrl = self.ProtocolSpecDownloadUrl,
        ProjectStatusList = self.ProjectStatusList,
        RmUnitVendorStatusList = self.RemoteUnitCompanyStatusList,
        IspCommTypeStatusList = self.CommunicationTypeStatusList,
        CommStatusList = self.CommunicationStatusList,
    };

    /// <summary>
    /// A missing overview list on the response stays null in the view model rather than becoming
    /// empty. Each non-null list is wrapped in a lazy Select over the item converters.
    /// </summary>
    public static ProjectManagementOverallDtoViewModel ToQuarelixBasicType(this Calvotix.ProjectStatusOverviewListResponseDTO self) => new()
    {
        DataByProject = self.ProjectOverviewList?.Select(i => i.ToQuarelixBasicType()),
        DataByRemoteUnitCompany = self.CompanyOverviewList?.Select(i => i.ToQuarelixBasicType()),
        DataByCommunicationType = self.IspCommTypeOverviewList?.Select(i => i.ToQuarelixBasicType()),
        DataByProtocolType = self.ProtocolOverviewList?.Select(i => i.ToQuarelixBasicType()),
    };

    /// <summary>
    /// Mirrors the converter above in the other direction, with the same null passthrough and
    /// deferred conversion.
    /// </summary>
    public static Calvotix.ProjectStatusOverviewListResponseDTO ToDtoType(this ProjectManagementOverallDtoViewModel self) => new()
    {
        ProjectOverviewList = self.DataByProject?.Select(i => i.ToDtoType()),
        CompanyOverviewList = self.DataByRemoteUnitCompany?.Select(i => i.ToDtoType()),
        IspCommTypeOverviewList = self.DataByCommunicationType?.Select(i => i.ToDtoType()),
        ProtocolOverviewList = self.DataByProtocolType?.Select(i => i.ToDtoType()),
    };

    /// <summary>
    /// Builds the company's project info from its project-company map and then overlays that
    /// company's counts onto the DetailByCompany part. Returns null when the map is missing or its
    /// key is blank.
    /// </summary>
    public static ProjectCompanyInfoDtoViewModel? ToQuarelixBasicType(this Calvotix.ProjectStatusPerCompanyInfo self)
    {
        var detailVM = self.HisProjectCompanyMap?.ToQuarelixBasicType();
        if (detailVM != null)
        {
            // The counts below change the object that the map conversion just returned; no
            // separate copy is made.
            var detailByCompanyVM = detailVM.DetailByCompany;

            detailByCompanyVM.ContractCount = self.ContractCnt;
            detailByCompanyVM.ContractRatio = self.ContractPer;
            detailByCompanyVM.InstallCount = self.InstallCnt;
            detailByCompanyVM.InstallRatio = self.InstallPer;
            detailByCompanyVM.OperationCount = self.OperationCnt;
            detailByCompanyVM.OperationRatio = self.OperationPer;
            detailByCompanyVM.ClosureJobCnt = self.ClusureJobCnt;
            detailByCompanyVM.ReplaceJobCnt = self.ReplaceJobCnt;
            // Rows with the same (ItemType, ItemName) pair are merged. For example, two rows with
            // Cnt1 3 and 4 and Per1 0.1 and 0.2 give the text "7", a ratio of 0.1 + 0.2 and a
            // count of 7. The label is only ItemName, so rows with the same name but different
            // types produce separate entries with the same label.
            detailByCompanyVM.FaucetInstallCountByCommTypeLabelVMListVM = self.IspCommTypeInstallStatusList.GroupBy(i => (i.ItemType, i.ItemName))
                .Select(g =>
                {
                    var label = g.Key.ItemName;
                    return new DorleZo.LabelValueRatioItemViewModel(label,
                        $"{g.Sum(i => i.Cnt1)}",
                        g.Sum(i => i.Per1),
                        g.Sum(i => i.Cnt1));
                });
            // Same grouping and summing as the install list above, applied to the operation status
            // rows.
            detailByCompanyVM.FaucetOperationCountByCommTypeLabelVMListVM = self.IspCommTypeOperationStatusList.GroupBy(i => (i.ItemType, i.ItemName))
                .Select(g =>
                {
                    var label = g.Key.ItemName;
                    return new DorleZo.LabelValueRatioItemViewModel(label,
                        $"{g.Sum(i => i.Cnt1)}",
                        g.Sum(i => i.Per1),
                        g.Sum(i => i.Cnt1));
                });
        }
        return detailVM;
    }

    // COMPANY METHODS ----------
    public static ProjectInfoDetailByCompanyDtoViewModel? ToQuarelixBasicType(this Calvotix.ProjectStatusDetailPerCompanyResponseDTO self)
    {
        // Returns null when the response fails the shared validity check; the project and list are
        // only read after it passes.
        if (!IsValidGetResponseBaseDTO(self)) return null;

        // A valid response without a project still yields null, so callers get no view model
        // without project info.
        var hisProject = self.HisProject;
        if (hisProject == null) return null;
        var projectInfoVM = hisProject.ToQuarelixBasicType()!;
        // Each company entry is converted lazily when ProjectCompayInfoList is enumerated.
        var projectCompayInfoVMList = self.DataList.Select(i => i.ToQuarelixBasicType()!);
        return new ProjectInfoDetailByCompanyDtoViewModel
        {
            ProjectInfo = projectInfoVM,
            ProjectCompayInfoList = projectCompayInfoVMList,
        };
    }

    // PROJECT & PROJECT + PROJECT_COMPANY_MAP METHODS ----------
    public static ProjectInfoDtoViewModel? ToQuarelixBasicType(this Calvotix.HisProjectResponseDetailDTO self)
    {
        // A missing project passes through as null instead of failing.
        return self.HisProject?.ToQuarelixBasicType();
    }

    public static ProjectCompanyInfoDtoViewModel? ToQuarelixBasicType(this Calvotix.HisProjectCompanyMap self)
    {
        // A blank map key is the only case that returns null, which is why the list converter
        // below filters on this key before converting.
        if (string.IsNullOrWhiteSpace(self.ProjectCompanyMapKey)) return null;

        // An empty or unparsable yyyyMMdd text becomes default(DateTime) rather than failing.
        // Writing such a value back through ToDtoType gives an empty text again.
        var contractDate = self.ContractDt.TryParseExtractWithFormat("yyyyMMdd") ?? default;
        var completeDueDate = self.CompleteDueDt.TryParseExtractWithFormat("yyyyMMdd") ?? default;
        var completeDate = self.CompleteDt.TryParseExtractWithFormat("yyyyMMdd") ?? default;
        // Only the cost is carried into the budget item; no other budget fields come from this
        // record.
        var projectBudget = new LanvoRix.BudgetItemInfo
        {
            BudgetCost = self.BudgetCost,
        };
        // The sales manager's name and phone become the project manager. The field manager below
        // is mapped the same way from its own pair.
        var projectManagerInfo = new FensaTia.PersonInChargeViewModel
        {
            Name = self.SalesMngName,
            Contact = self.SalesMngTelNo,
        };
        var fieldManagerInfo = new FensaTia.PersonInChargeViewModel
        {
            Name = self.FieldMngName,
            Contact = self.FieldMngTelNo,
        };
        // Audit fields come from the shared base conversion and are copied one by one into the
        // Save and Modify properties below.
        var commonInfo = self.FromBaseDml();
        return new ProjectCompanyInfoDtoViewModel()
        {
            // vvvvvvvvvvvv COMMON.
            SaveTime = commonInfo.SaveTime,
            SaveUserID = commonInfo.SaveUserID,
            SaveUserSequenceID = commonInfo.SaveUserSequenceID,
            ModifyTime = commonInfo.ModifyTime,
            ModifyUserID = commonInfo.ModifyUserID,
            ModifyUserSequenceID = commonInfo.ModifyUserSequenceID,
            SaveUserInfo = commonInfo.SaveUserInfo,
            ModifyUserInfo = commonInfo.ModifyUserInfo,
            // vvvvvvvvvvvv Project Company Map.
            ProjectCompanyMapId = self.ProjectCompanyMapId,
            ProjectCompanyMapKey = self.ProjectCompanyMapKey,
            ProjectId = self.ProjectId,
            ProjectName = self.ProjectName,
            BuildCompanyId = self.ConsCompanyId,
            BuildCompanyName = self.ConsCompanyName,
            ManufacturerCompanyId = self.ManuCompanyId,
            ManufacturerCompanyName = self.ManuCompanyName,
            CompanyAddress = self.ConsAddress,
            ManufacturerCompanyAddress = self.ManuAddress,
            CommunicationPlan = self.ContractInfo,
            ProgressStatus = self.ProgressStatus,
            ContractDate = contractDate,
            CompleteDueDate = completeDueDate,
            CompleteDate = completeDate,
            ProjectBudget = projectBudget,
            ContractCount = self.SuyCnt,
            Memo = self.Note,
            ProjectManagerInfo = projectManagerInfo,
            FieldManagerInfo = fieldManagerInfo,
            ObjectiveReceiveRate = self.TargetRcvRate,
            CompletionReasonByInstallCount = self.InstallCntCompletionReasion,
            CompletionReasonByReceiveRate = self.RcvRateCompletionReasion,
            JurisdictionArea = self.JurisdictionArea,
        };
    }

    /// <summary>
    /// A value that was never set goes out as an empty text in the three date fields. A missing budget
    /// is sent as 0, and missing managers are sent as null names and contacts.
    /// </summary>
    public static Calvotix.HisProjectCompanyMap ToDtoType(this ProjectCompanyInfoDtoViewModel self)
    {
        // ToBaseDml turns the view model's Save and Modify values back into the register and
        // last-update audit fields that the DTO expects.
        var baseDml = self.ToBaseDml();
        return new()
        {
            RegisterDt = baseDml.RegisterDt,
            RegisterUser = baseDml.RegisterUser,
            RegisterUserSeqId = baseDml.RegisterUserSeqId,
            LastUpdateDt = baseDml.LastUpdateDt,
            LastUpdateUser = baseDml.LastUpdateUser,
            LastUpdateUserSeqId = baseDml.LastUpdateUserSeqId,
            RegisterUserInfo = baseDml.RegisterUserInfo,
            LastUpdateUserInfo = baseDml.LastUpdateUserInfo,
            ProjectCompanyMapId = self.ProjectCompanyMapId,
            ProjectCompanyMapKey = self.ProjectCompanyMapKey,
            ProjectId = self.ProjectId,
            ProjectName = self.ProjectName,
            ConsCompanyId = self.BuildCompanyId,
            ConsCompanyName = self.BuildCompanyName,
            ManuCompanyId = self.ManufacturerCompanyId,
            ManuCompanyName = self.ManufacturerCompanyName,
            ConsAddress = self.CompanyAddress,
            ManuAddress = self.ManufacturerCompanyAddress,
            ContractInfo = self.CommunicationPlan,
            ProgressStatus = self.ProgressStatus,
            ContractDt = self.ContractDate == default ? "" : self.ContractDate.ToString("yyyyMMdd"),
            CompleteDueDt = self.CompleteDueDate == default ? "" : self.CompleteDueDate.ToString("yyyyMMdd"),
            CompleteDt = self.CompleteDate == default ? "" : self.CompleteDate.ToString("yyyyMMdd"),
            BudgetCost = self.ProjectBudget?.BudgetCost ?? 0,
            SuyCnt = self.ContractCount,
            Note = self.Memo,
            SalesMngName = self.ProjectManagerInfo?.Name,
            SalesMngTelNo = self.ProjectManagerInfo?.Contact,
            FieldMngName = self.FieldManagerInfo?.Name,
            FieldMngTelNo = self.FieldManagerInfo?.Contact,
            TargetRcvRate = self.ObjectiveReceiveRate,
            InstallCntCompletionReasion = self.CompletionReasonByInstallCount,
            RcvRateCompletionReasion = self.CompletionReasonByReceiveRate,
            JurisdictionArea = self.JurisdictionArea,
        };
    }

    /// <summary>
    /// Converts a map list response into project-company view models, returning an empty sequence
    /// when the response is invalid.
    /// </summary>
    public static IEnumerable<ProjectCompanyInfoDtoViewModel> ToQuarelixBasicType(this Calvotix.HisProjectCompanyMapListResponseDTO self)
    {
        if (!IsValidGetResponseBaseDTO(self)) return [];

        // Filtering out blank keys first ensures the map converter never returns null here, so the
        // null-forgiving operator in the Select holds.
        var hisProjectCompanyMaps = self.DataList.Where(i => !string.IsNullOrWhiteSpace(i.ProjectCompanyMapKey));
        // Any() runs the filter once to choose between the converted sequence and an empty one.
        // The filter runs again when the caller enumerates the result.
        return hisProjectCompanyMaps.Any()
            ? hisProjectCompanyMaps.Select(i => i.ToQuarelixBasicType()!)
            : [];
    }

    // LINE OPERATION METHODS ----------
    public static IEnumerable<CompanyInfoDtoViewModel> ToQuarelixBasicType(this Calvotix.CompanyResponseListDTO self)
    {
        // Returns an empty sequence for an invalid company list response.
        if (!IsValidGetResponseBaseDTO(self)) return [];

        // Null entries and entries with a blank CompanyKey are skipped before conversion.
        var rItems = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.CompanyKey));
        return rItems.Any()
            ? rItems.Select(i => i.ToQuarelixBasicType()!)
            : [];
    }

    // PROJECT MAP METHODS ----------
    public static ProjectContentDtoViewModel? ToQuarelixBasicType(this Calvotix.ProjectContentResponseDTO self)
    {
        // Both an invalid response and a response whose project converts to null give null
        // content.
        if (!IsValidGetResponseBaseDTO(self)) return null;

        var projectInfoVM = self.HisProject?.ToQuarelixBasicType();
        if (projectInfoVM == null) return null;

        var contractCount = self.ContractCnt;
        var registeredCount = self.RegistCnt;
        // Build status is converted without a null check on the response's overview info.
        var buildStatusInfoVM = self.BuildStatusOverviewInfo.ToQuarelixBasicType();
        // Company entries are converted lazily when ProjectCompayInfoList is enumerated.
        var projectCompayInfoVMList = self.DataList.Select(i => i.ToQuarelixBasicType()!);
        return new ProjectContentDtoViewModel()
        {
            ProjectInfo = projectInfoVM,
            ContractCount = contractCount,
            RegisteredCount = registeredCount,
            BuildStatusInfo = buildStatusInfoVM,
            ProjectCompayInfoList = projectCompayInfoVMList,
        };
    }

    // WORKBOARD METHODS ----------
    public static ProjectWorkBoardItemDtoViewModel? ToQuarelixBasicType(this Calvotix.ProjectWorkBoardInfo self)
    {
        // The audit fields are converted before the key check, so they are computed even for a
        // record that then returns null.
        var commonInfo = self.FromBaseDml();
        // A work board item without a key yields null.
        if (string.IsNullOrWhiteSpace(self.WorkBoardKey)) return null;

        // The base month is read as yyyyMM text, and an empty or unparsable value becomes
        // default(DateTime).
        var baseYearMonth = self.BaseMonth.TryParseExtractWithFormat("yyyyMM") ?? default;
        // Attached file info is converted by its own extension and stored in the view model
        // alongside the raw FileCnt count.
        var attachedFileInfoList = self.ProjectWorkBoardFileInfo.ToQuarelixBasicType();
        return new ProjectWorkBoardItemDtoViewModel()
        {
            // vvvvvvvvvvvv COMMON.
            SaveTime = commonInfo.SaveTime,
            SaveUserID = commonInfo.SaveUserID,
            SaveUserSequenceID = commonInfo.SaveUserSequenceID,
            ModifyTime = commonInfo.ModifyTime,
            ModifyUserID = commonInfo.ModifyUserID,
            ModifyUserSequenceID = commonInfo.ModifyUserSequenceID,
            SaveUserInfo = commonInfo.SaveUserInfo,
            ModifyUserInfo = commonInfo.ModifyUserInfo,
            // vvvvvvvvvvvv Project Work Board.
            WorkBoardId = self.WorkBoardId,
            WorkBoardKey = self.WorkBoardKey,
            ProjectId = self.ProjectId,
            ProjectName = self.ProjectName,
            BaseYearMonth = baseYearMonth,
            Title = self.BoardTitle,
            Content = self.BoardContent,
            WorkBoardItemType = self.WorkBoardType,
            AttachedFileCount = self.FileCnt,
            AttachedFileInfoList = attachedFileInfoList,
        };
    }
}
