/*
 * Converts between service-layer DTOs and view models for maintenance history, user favorites and
 * favorite groups, communication charges, and remote-unit and meter-unit upload records.
 * Conversions to view models call FromBaseDml for the audit fields (save and modify time, user,
 * sequence id, user info) and then copy the domain fields. Conversions back call ToBaseDml and
 * fill the register and last-update fields. List responses are checked with
 * IsValidGetResponseBaseDTO, filtered to non-null entries with a non-blank key, and mapped lazily
 * through single-item overloads of the same partial class. Reverse list conversions wrap a
 * sequence in a response that reports it as a single page.
 */
namespace NorveVio;

using LanvoRix;
using FensaTia;
using EldaVio;
using PellaRen;
using DorleZo;

public static partial class DtoExtensions
{
    /// <summary>
    /// Builds the combined history in two matching halves, remote unit and meter unit. Each half
    /// has a history record, a thumbnail and an image list. A null self throws
    /// ArgumentNullException before anything is read. Missing history or thumbnail sub-objects
    /// leave those properties null. The two image lists are never null: they are empty when the
    /// source list is null or empty.
    /// </summary>
    public static SuyonggaMaintenanceTotalHistoryResultDtoViewModel ToQuarelixBasicType(this SuyonggaSubSuyonggaMaintenanceImgResponseDTO self)
    {
        _ = self ?? throw new ArgumentNullException(nameof(self));

        // The null-conditional chain yields null when RmHisSuyonggaMaintenance is absent, so a
        // missing history does not throw.
        var remoteUnitSuyonggaHis = self?.RmHisSuyonggaMaintenance?.ToQuarelixBasicType();

        var remoteUnitSuyonggaHisMainFileInfoList = self?.RmHisSuyonggaMaintenanceThumb?.ToQuarelixBasicType();

        //첨부파일 리스트 로딩
        var remoteUnitSuyonggaHisFileInfoList = new List<FileInfoViewModel>();

        // This guard lets a null or empty source list produce the empty list created above instead
        // of failing in foreach.
        if (self.RmHisSuyonggaMaintenanceImgList.IsNullOrEmpty() == false)
        {
            foreach (var img in self.RmHisSuyonggaMaintenanceImgList)
            {
                // Entries that are null or have a blank FileGroupKey are dropped. For example,
                // three images with one blank key yield two files.
                if (img == null || string.IsNullOrWhiteSpace(img.FileGroupKey)) continue;
                var file = img.ToQuarelixBasicType();
                // CustomKey carries the image's FileGroupKey, so each converted file still records
                // which file group it came from.
                file.CustomKey = img.FileGroupKey;
                remoteUnitSuyonggaHisFileInfoList.Add(file);
            }
        }

        // The meter-unit half repeats the remote-unit steps on the Meter* properties.
        var meterUnitSuyonggaHis = self?.MeterHisSuyonggaMaintenance?.ToQuarelixBasicType();
        var meterUnitSuyonggaHisMainFileInfoList = self?.MeterHisSuyonggaMaintenanceThumb?.ToQuarelixBasicType();

        //첨부파일 리스트 로딩
        var meterUnitSuyonggaHisFileInfoList = new List<FileInfoViewModel>();
        if (self.MeterHisSuyonggaMaintenanceImgList.IsNullOrEmpty() == false)
        {
            foreach (var img in self.MeterHisSuyonggaMaintenanceImgList)
            {
                if (img == null || string.IsNullOrWhiteSpace(img.FileGroupKey)) continue;
                var file = img.ToQuarelixBasicType();
                file.CustomKey = img.FileGroupKey;
                meterUnitSuyonggaHisFileInfoList.Add(file);
            }
        }

        return new SuyonggaMaintenanceTotalHistoryResultDtoViewModel()
        {
            SuyonggaMaintenanceHistoryByRemoteUnit = remoteUnitSuyonggaHis,
            SuyonggaMaintenanceHistoryByRemoteUnitThumbnailList = remoteUnitSuyonggaHisMainFileInfoList,
            SuyonggaMaintenanceHistoryByRemoteUnitImageList = remoteUnitSuyonggaHisFileInfoList,
            SuyonggaMaintenanceHistoryByMeterUnit = meterUnitSuyonggaHis,
            SuyonggaMaintenanceHistoryByMeterUnitThumbnailList = meterUnitSuyonggaHisMainFileInfoList,
            SuyonggaMaintenanceHistoryByMeterUnitImageList = meterUnitSuyonggaHisFileInfoList
        };
    }

    /// <summary>
    /// Returns an empty sequence when the response fails IsValidGetResponseBaseDTO. Otherwise it
    /// keeps entries that are non-null and have a non-blank SuyPkMain, and converts each one
    /// through the single-item overload. Where and Select are deferred, so every enumeration of the
    /// result reruns the filter and the conversions.
    /// </summary>
    public static IEnumerable<SuyonggaTotalInfoDtoViewModel> ToQuarelixBasicType(this SuyonggaUserFavoritesMapListResponseDTO self)
    {
        if (self.IsValidGetResponseBaseDTO() == false)
            return Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();

        var favoritesKeys = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.SuyPkMain));

        // Any() only checks for a first match. When nothing matches, the shared Enumerable.Empty
        // instance is returned instead of the empty filtered query.
        if (favoritesKeys.Any())
            return favoritesKeys.Select(i => ToQuarelixBasicType(i!));

        return Enumerable.Empty<SuyonggaTotalInfoDtoViewModel>();
    }

    /// <summary>
    /// Reports the whole sequence as one page: 5 items give TotalCount 5, FilteredResultCount 5,
    /// TotalPageCount 1 and PageIndex 1. self is enumerated by each Count() call and again whenever
    /// DataList is read, so a deferred source is evaluated several times.
    /// </summary>
    public static SuyonggaUserFavoritesMapListResponseDTO ToDtoType(this IEnumerable<SuyonggaTotalInfoDtoViewModel> self)
    {
        SuyonggaUserFavoritesMapListResponseDTO subset = new SuyonggaUserFavoritesMapListResponseDTO();
        subset.TotalCount = self.Count();
        subset.FilteredResultCount = self.Count();
        subset.TotalPageCount = 1;
        subset.PageIndex = 1;

        // DataList is a lazy projection over self, so each item is converted only when DataList is
        // enumerated.
        subset.DataList = self.Select(i => { return ToSuyonggaUserFavoritesMapDtoType(i); });

        return subset;
    }

    #region 수용가 즐겨찾기 그룹


    /// <summary>
    /// Same validity check, filter and lazy mapping as the favorites list, keyed on
    /// FavoritesGroupKey.
    /// </summary>
    public static IEnumerable<BookMarkGroupViewModel> ToQuarelixBasicType(this SuyonggaUserFavoritesGroupListResponseDTO self)
    {
        if (self.IsValidGetResponseBaseDTO() == false)
            return Enumerable.Empty<BookMarkGroupViewModel>();

        var favorites = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.FavoritesGroupKey));
        if (favorites.Any())
            return favorites.Select(i => ToQuarelixBasicType(i!));

        return Enumerable.Empty<BookMarkGroupViewModel>();
    }

    /// <summary>
    /// Same single-page wrapping as the favorites list. Each group goes through the single-item
    /// ToDtoType overload for BookMarkGroupViewModel.
    /// </summary>
    public static SuyonggaUserFavoritesGroupListResponseDTO ToDtoType(this IEnumerable<BookMarkGroupViewModel> self)
    {
        SuyonggaUserFavoritesGroupListResponseDTO subset = new SuyonggaUserFavoritesGroupListResponseDTO();
        subset.TotalCount = self.Count();
        subset.FilteredResultCount = self.Count();
        subset.TotalPageCount = 1;
        subset.PageIndex = 1;

        subset.DataList = self.Select(i => { return ToDtoType(i); });


        return subset;
    }
    #endregion

    /// <summary>
    /// Same validity check, filter and lazy mapping, keyed on CommChargeKey.
    /// </summary>
    public static IEnumerable<CommChargeInfoDtoViewModel> ToQuarelixBasicType(this CommChargeResponseDTO self)
    {
        if (self.IsValidGetResponseBaseDTO() == false)
            return Enumerable.Empty<CommChargeInfoDtoViewModel>();

        var favorites = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.CommChargeKey));
        if (favorites.Any())
            return favorites.Select(i => ToQuarelixBasicType(i!));

        return Enumerable.Empty<CommChargeInfoDtoViewModel>();
    }

    /// <summary>
    /// Same single-page wrapping. The counts come from enumerating self, and DataList stays a lazy
    /// projection.
    /// </summary>
    public static CommChargeResponseDTO ToDtoType(this IEnumerable<CommChargeInfoDtoViewModel> self)
    {
        CommChargeResponseDTO subset = new CommChargeResponseDTO();
        subset.TotalCount = self.Count();
        subset.FilteredResultCount = self.Count();
        subset.TotalPageCount = 1;
        subset.PageIndex = 1;

        subset.DataList = self.Select(i => { return ToDtoType(i); });


        return subset;
    }
    /// <summary>
    /// Maps one upload record to its view model. Audit fields come from FromBaseDml. RowCount
    /// becomes RequestCount, and the *Dt date properties become the matching *Date properties.
    /// </summary>
    public static RemoteUnitUploadInfoDtoViewModel ToQuarelixBasicType(this RmUnitUploadInfo self)
    {
        var servDml = self.FromBaseDml();

        var ret = new RemoteUnitUploadInfoDtoViewModel()
        {
            SaveTime = servDml.SaveTime,
            SaveUserID = servDml.SaveUserID,
            SaveUserSequenceID = servDml.SaveUserSequenceID,

            ModifyTime = servDml.ModifyTime,
            ModifyUserID = servDml.ModifyUserID,
            ModifyUserSequenceID = servDml.ModifyUserSequenceID,
            SaveUserInfo = servDml.SaveUserInfo,
            ModifyUserInfo = servDml.ModifyUserInfo,

            UploadId = self.UploadId,
            UploadKey = self.UploadKey,
            DisplayType = self.DisplayType,
            DeliveryMethod = self.DeliveryMethod,
            ContractStartDate = self.ContractStartDt,
            ContractEndDate = self.ContractEndDt,
            DefectExpirationDate = self.DefectExpirationDt,
            UploadFileName = self.UploadFileName,
            RequestCount = self.RowCount,
            UploadMemo = self.UploadMemo,
            UploadStep = self.UploadStep,
            UploadStatus = self.UploadStatus,
            CompanyTypeId = self.CompanyTypeId,
            CommChargeId = self.CommChargeId,
            CommInterval = self.CommInterval,
            UploadDbFileName = self.UploadDbFileName,
        };

        return ret;
    }
    /// <summary>
    /// The extension type is mapped to the same view-model fields as RmUnitUploadInfo. Only the
    /// order of the assignments differs.
    /// </summary>
    public static RemoteUnitUploadInfoDtoViewModel ToQuarelixBasicType(this PellaRen.RmUnitUploadInfoExtension self)
    {
        var servDml = self.FromBaseDml();

        var ret = new RemoteUnitUploadInfoDtoViewModel()
        {
            SaveTime = servDml.SaveTime,
            SaveUserID = servDml.SaveUserID,
            SaveUserSequenceID = servDml.SaveUserSequenceID,

            ModifyTime = servDml.ModifyTime,
            ModifyUserID = servDml.ModifyUserID,
            ModifyUserSequenceID = servDml.ModifyUserSequenceID,
            SaveUserInfo = servDml.SaveUserInfo,
            ModifyUserInfo = servDml.ModifyUserInfo,

            UploadId = self.UploadId,
            UploadKey = self.UploadKey,
            DisplayType = self.DisplayType,
            ContractStartDate = self.ContractStartDt,
            ContractEndDate = self.ContractEndDt,
            UploadFileName = self.UploadFileName,
            DefectExpirationDate = self.DefectExpirationDt,
            RequestCount = self.RowCount,
            UploadMemo = self.UploadMemo,
            UploadStep = self.UploadStep,
            UploadStatus = self.UploadStatus,
            CompanyTypeId = self.CompanyTypeId,
            CommChargeId = self.CommChargeId,
            CommInterval = self.CommInterval,
            DeliveryMethod = self.DeliveryMethod,
            UploadDbFileName = self.UploadDbFileName,
        };

        return ret;
    }

    /// <summary>
    /// Reverse mapping: ToBaseDml supplies the register and last-update audit fields. RowCount is
    /// read from the view model's RowCount property, not from RequestCount. DefectExpirationDate
    /// and UploadDbFileName are not copied, so a round trip through the view model drops them.
    /// </summary>
    public static RmUnitUploadInfo ToDtoType(this RemoteUnitUploadInfoDtoViewModel self)
    {
        var BaseDml = self.ToBaseDml();

        var ret = new RmUnitUploadInfo()
        {
            RegisterDt = BaseDml.RegisterDt,
            RegisterUser = BaseDml.RegisterUser,
            RegisterUserSeqId = BaseDml.RegisterUserSeqId,

            LastUpdateDt = BaseDml.LastUpdateDt,
            LastUpdateUser = BaseDml.LastUpdateUser,
            LastUpdateUserSeqId = BaseDml.LastUpdateUserSeqId,
            RegisterUserInfo = BaseDml.RegisterUserInfo,
            LastUpdateUserInfo = BaseDml.LastUpdateUserInfo,

            UploadId = self.UploadId,
            UploadKey = self.UploadKey,
            DisplayType = self.DisplayType,
            DeliveryMethod = self.DeliveryMethod,
            UploadStep = self.UploadStep,
            UploadStatus = self.UploadStatus,
            CompanyTypeId = self.CompanyTypeId,
            CommChargeId = self.CommChargeId,
            CommInterval = self.CommInterval,
            RowCount = self.RowCount,
            UploadMemo = self.UploadMemo,
            UploadFileName = self.UploadFileName,
            ContractStartDt = self.ContractStartDate,
            ContractEndDt = self.ContractEndDate,
        };

        return ret;
    }


    /// <summary>
    /// Maps a change-upload record with its audit fields and counts. The result carries no file
    /// info and no row list.
    /// </summary>
    public static RemoteUnitChangeUploadInfoDtoViewModel ToQuarelixBasicType(this RmUnitChangeUploadInfo self)
    {
        var servDml = self.FromBaseDml();

        var ret = new RemoteUnitChangeUploadInfoDtoViewModel()
        {
            SaveTime = servDml.SaveTime,
            SaveUserID = servDml.SaveUserID,
            SaveUserSequenceID = servDml.SaveUserSequenceID,

            ModifyTime = servDml.ModifyTime,
            ModifyUserID = servDml.ModifyUserID,
            ModifyUserSequenceID = servDml.ModifyUserSequenceID,
            SaveUserInfo = servDml.SaveUserInfo,
            ModifyUserInfo = servDml.ModifyUserInfo,

            ChangeUploadId = self.ChangeUploadId,
            ChangeUploadKey = self.ChangeUploadKey,
            UploadStep = self.UploadStep,
            UploadType = self.UploadType,
            UploadStatus = self.UploadStatus,
            RowCount = self.RowCount,
            SuccessCount = self.SuccessCount,
            UploadMemo = self.UploadMemo,
            UploadFileName = self.UploadFileName,
        };

        return ret;
    }

    /// <summary>
    /// Extends the change-upload mapping with the attached upload file and the per-row info list.
    /// </summary>
    public static RemoteUnitChangeUploadInfoDtoViewModel ToQuarelixBasicType(this PellaRen.RmUnitChangeUploadInfoExtension self)
    {
        var servDml = self.FromBaseDml();

        // The cast to AbsFile picks that overload of ToQuarelixBasicType for the upload file. If
        // RmUnitChangeUploadFile is null, the later ChangeUploadKey read is only reached when
        // fileInfo is non-null.
        var fileInfo = self.RmUnitChangeUploadFile.ToQuarelixBasicType();
        // CustomKey is set only when the file conversion returned a value. It is taken from the
        // upload file's own ChangeUploadKey.
        if (fileInfo != null)
        {
            fileInfo.CustomKey = self.RmUnitChangeUploadFile.ChangeUploadKey;
        }

        // RmUnitChangeUploadRowInfoList stays null when the source list is null. Otherwise it is a
        // lazy Select that converts each row when the list is enumerated.
        var ret = new RemoteUnitChangeUploadInfoDtoViewModel()
        {
            SaveTime = servDml.SaveTime,
            SaveUserID = servDml.SaveUserID,
            SaveUserSequenceID = servDml.SaveUserSequenceID,

            ModifyTime = servDml.ModifyTime,
            ModifyUserID = servDml.ModifyUserID,
            ModifyUserSequenceID = servDml.ModifyUserSequenceID,
            SaveUserInfo = servDml.SaveUserInfo,
            ModifyUserInfo = servDml.ModifyUserInfo,

            ChangeUploadId = self.ChangeUploadId,
            ChangeUploadKey = self.ChangeUploadKey,
            UploadStep = self.UploadStep,
            UploadType = self.UploadType,
            UploadStatus = self.UploadStatus,
            RowCount = self.RowCount,
            SuccessCount = self.SuccessCount,
            UploadMemo = self.UploadMemo,
            UploadFileName = self.UploadFileName,
            RemoteUnitChangeUploadFileInfo = fileInfo,
            RmUnitChangeUploadRowInfoList = self.RmUnitChangeUploadRowInfoList?.Select(i => ToQuarelixBasicType(i))
        };

        return ret;
    }

    /// <summary>
    /// Despite its name, this maps a view model back to RmUnitChangeUploadInfo, with audit fields
    /// from ToBaseDml. The file info and row list are not carried over.
    /// </summary>
    public static RmUnitChangeUploadInfo ToQuarelixBasicType(this RemoteUnitChangeUploadInfoDtoViewModel self)
    {
        var BaseDml = self.ToBaseDml();

        var ret = new RmUnitChangeUploadInfo()
        {
            RegisterDt = BaseDml.RegisterDt,
            RegisterUser = BaseDml.RegisterUser,
            RegisterUserSeqId = BaseDml.RegisterUserSeqId,

            LastUpdateDt = BaseDml.LastUpdateDt,
            LastUpdateUser = BaseDml.LastUpdateUser,
            LastUpdateUserSeqId = BaseDml.LastUpdateUserSeqId,
            RegisterUserInfo = BaseDml.RegisterUserInfo,
            LastUpdateUserInfo = BaseDml.LastUpdateUserInfo,

            ChangeUploadId = self.ChangeUploadId,
            ChangeUploadKey = self.ChangeUploadKey,
            UploadStep = self.UploadStep,
            UploadType = self.UploadType,
            UploadStatus = self.UploadStatus,
            RowCount = self.RowCount,
            SuccessCount = self.SuccessCount,
            UploadMemo = self.UploadMemo,
            UploadFileName = self.UploadFileName,

        };

        return ret;
    }


    /// <summary>
    /// Maps a meter-unit change upload to the same set of fields as the remote-unit change upload,
    /// without file or row data.
    /// </summary>
    public static MeterUnitChangeUploadInfoDtoViewModel ToQuarelixBasicType(this PellaRen.MeterUnitChangeUploadInfo self)
    {
        var servDml = self.FromBaseDml();

        var ret = new MeterUnitChangeUploadInfoDtoViewModel()
        {
            SaveTime = servDml.SaveTime,
            SaveUserID = servDml.SaveUserID,
            SaveUserSequenceID = servDml.SaveUserSequenceID,

            ModifyTime = servDml.ModifyTime,
            ModifyUserID = servDml.ModifyUserID,
            ModifyUserSequenceID = servDml.ModifyUserSequenceID,
            SaveUserInfo = servDml.SaveUserInfo,
            ModifyUserInfo = servDml.ModifyUserInfo,

            ChangeUploadId = self.ChangeUploadId,
            ChangeUploadKey = self.ChangeUploadKey,
            UploadStep = self.UploadStep,
            UploadType = self.UploadType,
            UploadStatus = self.UploadStatus,
            RowCount = self.RowCount,
            SuccessCount = self.SuccessCount,
            UploadMemo = self.UploadMemo,
            UploadFileName = self.UploadFileName,
        };

        return ret;
    }



}
