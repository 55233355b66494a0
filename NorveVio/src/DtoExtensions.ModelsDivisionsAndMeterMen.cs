/*
 * Converts data between response DTOs and their view models, in both directions, for common codes,
 * models, calibers, divisions, meter men and blocks. Inbound methods check a response with
 * IsValidGetResponseBaseDTO, sometimes drop entries with a null or blank key, and map each
 * remaining item to a view model. Outbound methods wrap a sequence of view models in a single-page
 * response. Audit fields go through FromBaseDml one way and ToBaseDml the other, while entity
 * fields are copied one by one. Every list result is a deferred LINQ query, so items are converted
 * only when enumerated, and again on each enumeration.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorveVio;
public static partial class DtoExtensions
{    
    #region CommonCode 관련 타입별 변환
    /// <summary>
    /// Builds a one-page response in which both counts equal the item count; for example, 3 view
    /// models give TotalCount 3, FilteredResultCount 3, TotalPageCount 1 and PageIndex 1. A null
    /// sequence throws ArgumentNullException from Count.
    /// </summary>
    public static CommonCodeResponseDTO ToDtoType(this IEnumerable<CommonCodeInfoDtoViewModel> self)
    {
        var dtoData = new CommonCodeResponseDTO();
        // Each Count call enumerates the source, so the sequence is walked twice here and again
        // whenever DataList is read.
        dtoData.TotalCount = self.Count();
        dtoData.FilteredResultCount = self.Count();
        dtoData.TotalPageCount = 1;
        dtoData.PageIndex = 1;
        // DataList holds a deferred Select rather than a materialized list, so changes to the
        // source after this call still show up when the response is enumerated.
        dtoData.DataList = self.Select(i => i.ToDtoType());

        return dtoData;
    }
    #endregion

    #region Model 관련 타입별 변환
    /// <summary>
    /// A null response throws, an invalid response gives an empty sequence, and entries that are
    /// null or have a blank ModelKey are dropped before conversion.
    /// </summary>
    public static IEnumerable<MeterUnitModelInfoDtoViewModel> ToQuarelixBasicType(this ModelResponseDTO self)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(ModelResponseDTO));

        if (!self.IsValidGetResponseBaseDTO())
            return [];

        // For example, entries [key "M1", null, key "  "] leave only the "M1" entry. The filter is
        // deferred, so Any evaluates it up to the first match and Select runs it again in full.
        var dataList = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.ModelKey));
        // When no entry passes, the empty collection expression is returned instead of the empty
        // query; both enumerate to nothing.
        if (dataList.Any())
            return dataList.Select(i => i.ToQuarelixBasicType());

        return [];
    }
    /// <summary>
    /// Same single-page wrapping as the common-code conversion; both counts reflect every view
    /// model passed in, since nothing is filtered.
    /// </summary>
    public static ModelResponseDTO ToDtoType(this IEnumerable<MeterUnitModelInfoDtoViewModel> self)
    {
        var dtoData = new ModelResponseDTO();
        dtoData.TotalCount = self.Count();
        dtoData.FilteredResultCount = self.Count();
        dtoData.TotalPageCount = 1;
        dtoData.PageIndex = 1;
        dtoData.DataList = self.Select(i => i.ToDtoType());

        return dtoData;
    }
    #endregion

    #region MeterGuDefine(구경) 관련 타입별 변환
    /// <summary>
    /// Unlike the model conversion, no entries are filtered here, so every DataList element, null
    /// ones included, is passed to the item conversion.
    /// </summary>
    public static IEnumerable<MeterCaliberInfoDtoViewModel> ToQuarelixBasicType(this MeterGuDefineResponseDTO self)
    {
        if (!self.IsValidGetResponseBaseDTO())
            return [];

        return self.DataList.Select(i => i.ToQuarelixBasicType());
    }
    /// <summary>
    /// Same single-page wrapping as the other outbound conversions.
    /// </summary>
    public static MeterGuDefineResponseDTO ToDtoType(this IEnumerable<MeterCaliberInfoDtoViewModel> self)
    {
        var dtoData = new MeterGuDefineResponseDTO();
        dtoData.TotalCount = self.Count();
        dtoData.FilteredResultCount = self.Count();
        dtoData.TotalPageCount = 1;
        dtoData.PageIndex = 1;
        dtoData.DataList = self.Select(i => i.ToDtoType());

        return dtoData;
    }
    #endregion

    #region Division 관련 타입별 변환
    /// <summary>
    /// Returns null instead of a view model when DivisionKey is null, empty or whitespace, so
    /// callers of this nullable result must handle that case; only a null input throws.
    /// </summary>
    public static DivisionInfoDtoViewModel? ToQuarelixBasicType(this DivisionInfo self)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(DivisionInfo));

        if (string.IsNullOrWhiteSpace(self.DivisionKey))
            return null;
        
        var serviceBaseViewModel = self.FromBaseDml();
        // The four flat Mng fields are grouped into one manager object, which is always created,
        // even when all four values are null, so ManagerInfo is never null on this path.
        var managerInfo = new UserItemInfo()
        {
            UserName = self.MngName,
            Department = self.MngDepartment,
            UserPhoneNumber = self.MngPhoneNo,
            DepartmentPhoneNumber = self.MngTelNo
        };
        // The eight count properties are left at their defaults here; the DivisionInfoExtension
        // overload fills them in after calling this method.
        var result = new DivisionInfoDtoViewModel(null)
        {
            SaveTime = serviceBaseViewModel.SaveTime,
            SaveUserID = serviceBaseViewModel.SaveUserID,                          //비교 //RegisterUser
            SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,          //비교 //RegisterUserSeqId
            ModifyTime = serviceBaseViewModel.ModifyTime,                          //비교 //LastUpdateDt
            ModifyUserID = serviceBaseViewModel.ModifyUserID,                      //비교 //LastUpdateUser
            ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,      //비교 //LastUpdateUserSeqId
            SaveUserInfo = serviceBaseViewModel.SaveUserInfo,                      //비교 //RegisterUserInfo
            ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,                  //비교 //LastUpdateUserInfo
            DivisionId = self.DivisionId,                                          //비교 //DivisionId
            DivisionKey = self.DivisionKey,                                        //비교 //DivisionKey
            DivisionName = self.DivisionName,                                      //비교 //DivisionName
            DivisionDesc = self.DivisionDesc,                                      //비교 //DivisionDesc
            WTutCode = self.WTutCode,                                              //비교 //WTutCode
            Address = self.Address,                                                //비교 //Address
            RoleDesc = self.RoleDesc,                                              //비교 //RoleDesc
            ManagerInfo = managerInfo,
            Note = self.Note,                                                      //비교 //Note
            IsUse = self.IsUse,                                                    //비교 //IsUse
        };
        return result;
    }
    /// <summary>
    /// Reverses the division mapping by flattening ManagerInfo back into the four Mng fields; a
    /// null ManagerInfo leaves all four null through the null-conditional access instead of
    /// throwing.
    /// </summary>
    public static DivisionInfo ToDtoType(this DivisionInfoDtoViewModel self)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(DivisionInfoDtoViewModel));

        // Tuple deconstruction is positional, so these eight names must stay in the order that
        // ToBaseDml returns its values, or audit values would be swapped without any compile
        // error.
        var (RegisterDt, RegisterUser, RegisterUserSeqId,
             LastUpdateDt, LastUpdateUser, LastUpdateUserSeqId,
             RegisterUserInfo, LastUpdateUserInfo) = self.ToBaseDml();
        var result = new DivisionInfo
        {
            RegisterDt = RegisterDt,
            RegisterUser = RegisterUser,
            RegisterUserSeqId = RegisterUserSeqId,
            LastUpdateDt = LastUpdateDt,
            LastUpdateUser = LastUpdateUser,
            LastUpdateUserSeqId = LastUpdateUserSeqId,
            RegisterUserInfo = RegisterUserInfo,
            LastUpdateUserInfo = LastUpdateUserInfo,
            DivisionId = self.DivisionId,                               //비교 //DivisionId
            DivisionKey = self.DivisionKey,                             //비교 //DivisionKey
            DivisionName = self.DivisionName,                           //비교 //DivisionName
            DivisionDesc = self.DivisionDesc,                           //비교 //DivisionDesc
            WTutCode = self.WTutCode,                                   //비교 //WTutCode
            Address = self.Address,                                     //비교 //Address
            RoleDesc = self.RoleDesc,                                   //비교 //RoleDesc
            MngName = self.ManagerInfo?.UserName,
            MngDepartment = self.ManagerInfo?.Department,
            MngPhoneNo = self.ManagerInfo?.UserPhoneNumber,
            MngTelNo = self.ManagerInfo?.DepartmentPhoneNumber,
            Note = self.Note,                                           //비교 //Note
            IsUse = self.IsUse,                                         //비교 //IsUse
        };
        return result;
    }

    /// <summary>
    /// Reuses the DivisionInfo conversion, then adds the eight count fields, so a blank DivisionKey
    /// makes this return null as well and no counts are copied.
    /// </summary>
    public static DivisionInfoDtoViewModel? ToQuarelixBasicType(this DivisionInfoExtension self)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(DivisionInfoExtension));

        // The type pattern on the result also serves as a null check: when the base conversion
        // returns null the pattern fails and the method falls through to return null.
        if (self is DivisionInfo divisionInfo && divisionInfo.ToQuarelixBasicType() is DivisionInfoDtoViewModel model)
        {
            model.MeterManCount = self.MeterManCnt;
            model.MeterManTotalCount = self.MeterManTotalCnt;
            model.BlockCount = self.BlockCnt;
            model.BlockTotalCount = self.BlockTotalCnt;
            model.DistrictByAdminCount = self.EmdCnt;
            model.DistrictByAdminTotalCount = self.EmdTotalCnt;
            model.DistrictByLegalCount = self.BEmdCnt;
            model.DistrictByLegalTotalCount = self.BEmdTotalCnt;
            return model;
        }
        return null;
    }
    /// <summary>
    /// Repeats the whole DivisionInfo field mapping instead of calling ToDtoType, so any change to
    /// that mapping must be made here too; it then adds the eight counts, mapping the Emd fields to
    /// DistrictByAdmin and the BEmd fields to DistrictByLegal.
    /// </summary>
    public static DivisionInfoExtension ToDtoDivisionInfoExtensionType(this DivisionInfoDtoViewModel self)
    {
        if (self == null)
            throw new ArgumentNullException(nameof(DivisionInfoDtoViewModel));

        var (RegisterDt, RegisterUser, RegisterUserSeqId,
             LastUpdateDt, LastUpdateUser, LastUpdateUserSeqId,
             RegisterUserInfo, LastUpdateUserInfo) = self.ToBaseDml();
        var result = new DivisionInfoExtension
        {
            RegisterDt = RegisterDt,
            RegisterUser = RegisterUser,
            RegisterUserSeqId = RegisterUserSeqId,
            LastUpdateDt = LastUpdateDt,
            LastUpdateUser = LastUpdateUser,
            LastUpdateUserSeqId = LastUpdateUserSeqId,
            RegisterUserInfo = RegisterUserInfo,
            LastUpdateUserInfo = LastUpdateUserInfo,
            DivisionId = self.DivisionId,                               //비교 //DivisionId
            DivisionKey = self.DivisionKey,                             //비교 //DivisionKey
            DivisionName = self.DivisionName,                           //비교 //DivisionName
            DivisionDesc = self.DivisionDesc,                           //비교 //DivisionDesc
            WTutCode = self.WTutCode,                                   //비교 //WTutCode
            Address = self.Address,                                     //비교 //Address
            RoleDesc = self.RoleDesc,                                   //비교 //RoleDesc
            MngName = self.ManagerInfo?.UserName,
            MngDepartment = self.ManagerInfo?.Department,
            MngPhoneNo = self.ManagerInfo?.UserPhoneNumber,
            MngTelNo = self.ManagerInfo?.DepartmentPhoneNumber,
            Note = self.Note,                                           //비교 //Note
            IsUse = self.IsUse,                                         //비교 //IsUse
            MeterManCnt= self.MeterManCount,
            MeterManTotalCnt= self.MeterManTotalCount,
            BlockCnt = self.BlockCount,
            BlockTotalCnt = self.BlockTotalCount,
            EmdCnt = self.DistrictByAdminCount,
            EmdTotalCnt = self.DistrictByAdminTotalCount,
            BEmdCnt = self.DistrictByLegalCount,
            BEmdTotalCnt = self.DistrictByLegalTotalCount,
        };
        return result;
    }
    /// <summary>
    /// Entries with a blank DivisionKey are dropped before conversion, so the item conversion's
    /// null return for blank keys never reaches this result.
    /// </summary>
    public static IEnumerable<DivisionInfoDtoViewModel> ToQuarelixBasicType(this DivisionResponseDTO self)
    {
        if (!self.IsValidGetResponseBaseDTO())
            return [];

        var dataList = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.DivisionKey));
        if (dataList.Any())
            return dataList.Select(i => i.ToQuarelixBasicType());

        return [];
    }
    /// <summary>
    /// Each item goes through the DivisionInfo conversion, so the eight count properties are not
    /// carried into this response; ToDtoDivisionInfoExtensionType is the path that keeps them.
    /// </summary>
    public static DivisionResponseDTO ToDtoType(this IEnumerable<DivisionInfoDtoViewModel> self)
    {
        var dtoData = new DivisionResponseDTO();
        dtoData.TotalCount = self.Count();
        dtoData.FilteredResultCount = self.Count();
        dtoData.TotalPageCount = 1;
        dtoData.PageIndex = 1;
        dtoData.DataList = self.Select(i => i.ToDtoType());

        return dtoData;
    }
    #endregion

    #region MeterMan 관련 타입별 변환
    /// <summary>
    /// Has no null check and no key check, so every meter man is converted; a null input fails on
    /// its first member access. The telephone field is renamed to MeterManContact, and the reverse
    /// mapping must keep that pairing.
    /// </summary>
    public static MeterManInfoDtoViewModel ToQuarelixBasicType(this MeterManInfo self)
    {
        var serviceBaseViewModel = self.FromBaseDml();
        var result = new MeterManInfoDtoViewModel(null)
        {
            SaveTime = serviceBaseViewModel.SaveTime,
            SaveUserID = serviceBaseViewModel.SaveUserID,                          //비교 //RegisterUser
            SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,          //비교 //RegisterUserSeqId
            ModifyTime = serviceBaseViewModel.ModifyTime,                          //비교 //LastUpdateDt
            ModifyUserID = serviceBaseViewModel.ModifyUserID,                      //비교 //LastUpdateUser
            ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,      //비교 //LastUpdateUserSeqId
            SaveUserInfo = serviceBaseViewModel.SaveUserInfo,                      //비교 //RegisterUserInfo
            ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,                  //비교 //LastUpdateUserInfo
            MeterManId = self.MeterManId,                                         //비교 //MeterManId
            MeterManKey = self.MeterManKey,                                       //비교 //MeterManKey
            MeterManCode = self.MeterManCode,                                     //비교 //MeterManCode
            MeterManName = self.MeterManName,                                     //비교 //MeterManName
            MeterManDisplayName = self.MeterManDisplayName,                       //비교 //MeterManDisplayName
            MeterManContact = self.MeterManTelNo,                                //비교 //MeterManTelNo
            MeterManDesc = self.MeterManDesc,                                     //비교 //MeterManDesc
            DivisionId = self.DivisionId,                                          //비교 //DivisionId
            DivisionName = self.DivisionName,                                      //비교 //DivisionName
            IsUse = self.IsUse,                                                    //비교 //IsUse
        };
        return result;
    }
    /// <summary>
    /// The tuple names must follow the order of ToBaseDml's return values, for the same positional
    /// reason as in the division mapping.
    /// </summary>
    public static MeterManInfo ToDtoType(this MeterManInfoDtoViewModel self)
    {
        var (RegisterDt, RegisterUser, RegisterUserSeqId,
             LastUpdateDt, LastUpdateUser, LastUpdateUserSeqId,
             RegisterUserInfo, LastUpdateUserInfo) = self.ToBaseDml();
        var result = new MeterManInfo
        {
            RegisterDt = RegisterDt,
            RegisterUser = RegisterUser,
            RegisterUserSeqId = RegisterUserSeqId,
            LastUpdateDt = LastUpdateDt,
            LastUpdateUser = LastUpdateUser,
            LastUpdateUserSeqId = LastUpdateUserSeqId,
            RegisterUserInfo = RegisterUserInfo,
            LastUpdateUserInfo = LastUpdateUserInfo,
            MeterManId = self.MeterManId,                                        //비교 //MeterManId
            MeterManKey = self.MeterManKey,                                      //비교 //MeterManKey
            MeterManCode = self.MeterManCode,                                    //비교 //MeterManCode
            MeterManName = self.MeterManName,                                    //비교 //MeterManName
            MeterManDisplayName = self.MeterManDisplayName,                      //비교 //MeterManDisplayName
            MeterManTelNo = self.MeterManContact,                               //비교 //MeterManTelNo
            MeterManDesc = self.MeterManDesc,                                   //비교 //MeterManDesc
            DivisionId = self.DivisionId,                                        //비교 //DivisionId
            DivisionName = self.DivisionName,                                    //비교 //DivisionName
            IsUse = self.IsUse,                                                  //비교 //IsUse
        };
        return result;
    }
    /// <summary>
    /// Converts every DataList entry without filtering, unlike the division and model conversions.
    /// </summary>
    public static IEnumerable<MeterManInfoDtoViewModel> ToQuarelixBasicType(this MeterManResponseDTO self)
    {
        if (!self.IsValidGetResponseBaseDTO())
            return [];

        return self.DataList.Select(i => i.ToQuarelixBasicType());
    }
    /// <summary>
    /// Same single-page wrapping as the other outbound conversions.
    /// </summary>
    public static MeterManResponseDTO ToDtoType(this IEnumerable<MeterManInfoDtoViewModel> self)
    {
        var dtoData = new MeterManResponseDTO();
        dtoData.TotalCount = self.Count();
        dtoData.FilteredResultCount = self.Count();
        dtoData.TotalPageCount = 1;
        dtoData.PageIndex = 1;
        dtoData.DataList = self.Select(i => i.ToDtoType());

        return dtoData;
    }
    #endregion

    #region Block 관련 타입별 변환    
    /// <summary>
    /// Returns null for a blank BlockKey, but a null input throws NullReferenceException when
    /// BlockKey is read, since there is no explicit null check.
    /// </summary>
    public static BlockInfoDtoViewModel? ToQuarelixBasicType(this BlockInfo self)
    {
        if (string.IsNullOrWhiteSpace(self.BlockKey))
            return null;

        var serviceBaseViewModel = self.FromBaseDml();
        // Block fields are copied one to one, including the three level codes, type, step and
        // FixedLoss, with no manager grouping.
        var result = new BlockInfoDtoViewModel(null)
        {
            SaveTime = serviceBaseViewModel.SaveTime,
            SaveUserID = serviceBaseViewModel.SaveUserID,                          //비교 //RegisterUser
            SaveUserSequenceID = serviceBaseViewModel.SaveUserSequenceID,          //비교 //RegisterUserSeqId
            ModifyTime = serviceBaseViewModel.ModifyTime,                          //비교 //LastUpdateDt
            ModifyUserID = serviceBaseViewModel.ModifyUserID,                      //비교 //LastUpdateUser
            ModifyUserSequenceID = serviceBaseViewModel.ModifyUserSequenceID,      //비교 //LastUpdateUserSeqId
            SaveUserInfo = serviceBaseViewModel.SaveUserInfo,                      //비교 //RegisterUserInfo
            ModifyUserInfo = serviceBaseViewModel.ModifyUserInfo,                  //비교 //LastUpdateUserInfo
            BlockId = self.BlockId,                                               //비교 //BlockId
            BlockKey = self.BlockKey,                                             //비교 //BlockKey
            Block1Code = self.Block1Code,                                         //비교 //Block1Code
            Block2Code = self.Block2Code,                                         //비교 //Block2Code
            Block3Code = self.Block3Code,                                         //비교 //Block3Code
            BlockName = self.BlockName,                                           //비교 //BlockName
            BlockDisplayName = self.BlockDisplayName,                             //비교 //BlockDisplayName
            BlockDesc = self.BlockDesc,                                           //비교 //BlockDesc
            BlockType = self.BlockType,                                           //비교 //BlockType
            BlockStep = self.BlockStep,                                           //비교 //BlockStep
            FixedLoss = self.FixedLoss,                                           //비교 //FixedLoss
            DivisionId = self.DivisionId,                                         //비교 //DivisionId
            DivisionName = self.DivisionName,                                     //비교 //DivisionName
        };
        return result;
    }
    #endregion
}
