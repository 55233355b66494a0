/*
 * Converts service response DTOs into view models for division, company, common-code and license
 * data and a map record, plus one reverse conversion of a common code back to its DTO. Most list
 * conversions drop null entries and entries whose key field is blank, then call the per-item
 * ToQuarelixBasicType overloads, so the item converters shown here are reached from the list
 * converters. Paged responses go through IsValidGetResponseBaseDTO first. When it rejects them
 * they yield null, or an empty sequence for CommonCodeResponseDTO. Common codes round-trip: an
 * index string that does not parse is kept on the view model and restored by ToDtoType.
 */
using LanvoRix;
using FensaTia;
using PellaRen;
using AlraVio;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace NorveVio
{
    public static partial class DtoExtensions
    {        

        #region 기본 관리 관련 (관리기관정보)

        /// <summary>
        /// Builds the division view model from DivisionInfo when it is present, or from a fresh
        /// model with IsUse set to true when it is null, then appends four child lists to it.
        /// Meter-man entries are converted as given and block entries need a non-blank BlockKey.
        /// EmdList and BEmdList entries need a non-blank LocGovKey and land in DistrictByAdminList
        /// and DistrictByLegalList respectively. A null response throws ArgumentNullException.
        /// </summary>
        public static DivisionInfoDtoViewModel? ToQuarelixBasicType(this DivisionInfoResponseDTO self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(DivisionInfoResponseDTO));
            }

            DivisionInfoDtoViewModel? viewModel = self.DivisionInfo?.ToQuarelixBasicType();

            // Because of this fallback the null check below always passes, so the child lists are
            // appended even when the response carried no DivisionInfo.
            viewModel ??= new DivisionInfoDtoViewModel
            {
                IsUse = true
            };

            if (viewModel != null)
            {
                // Unlike the other lists, meter-man entries are neither null-filtered nor
                // key-checked, so every entry in MeterManInfoList reaches its converter.
                IEnumerable<MeterManInfoDtoViewModel>? meterManList = self.MeterManInfoList.Select(i => i.ToQuarelixBasicType());
                if (!meterManList.IsNullOrEmpty()) viewModel.MeterManList.AddRange(meterManList);

                // For example, block entries with keys "B1" and whitespace plus a null entry: only
                // "B1" passes the filter, so one block view model is appended.
                var validBlockInfoList = self.BlockInfoList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.BlockKey));
                if (validBlockInfoList.Any())
                {
                    IEnumerable<BlockInfoDtoViewModel>? blockList = validBlockInfoList.Select(i => i.ToQuarelixBasicType());
                    if (!blockList.IsNullOrEmpty()) viewModel.BlockList.AddRange(blockList);
                }

                var validEmdList = self.EmdList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.LocGovKey));
                if (validEmdList.Any())
                {
                    IEnumerable<LocGovCodeInfoDtoViewModel>? emdList = validEmdList.Select(i => i.ToQuarelixBasicType());
                    if (!emdList.IsNullOrEmpty()) viewModel.DistrictByAdminList.AddRange(emdList);
                }

                var validBEmdList = self.BEmdList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.LocGovKey));
                if (validBEmdList.Any())
                {
                    IEnumerable<LocGovCodeInfoDtoViewModel>? bEmdList = validBEmdList.Select(i => i.ToQuarelixBasicType());
                    if (!bEmdList.IsNullOrEmpty()) viewModel.DistrictByLegalList.AddRange(bEmdList);
                }
            }

            return viewModel;
        }

        /// <summary>
        /// Does the same child-list mapping as the DivisionInfoResponseDTO overload, but the target
        /// always starts as an empty DivisionInfoDtoViewModel: there is no DivisionInfo to copy and
        /// IsUse is not set to true here.
        /// </summary>
        public static DivisionInfoDtoViewModel? ToQuarelixBasicType(this DivisionInfoStatusResponseDTO self)
        {
            if (self == null)
            {
                throw new ArgumentNullException(nameof(DivisionInfoStatusResponseDTO));
            }

            DivisionInfoDtoViewModel viewModel = new DivisionInfoDtoViewModel();

            IEnumerable<MeterManInfoDtoViewModel>? meterManList = self.MeterManInfoList.Select(i => i.ToQuarelixBasicType());
            if (!meterManList.IsNullOrEmpty()) viewModel.MeterManList.AddRange(meterManList);

            var validBlockInfoList = self.BlockInfoList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.BlockKey));
            if (validBlockInfoList.Any())
            {
                IEnumerable<BlockInfoDtoViewModel>? blockList = validBlockInfoList.Select(i => i.ToQuarelixBasicType());
                if (!blockList.IsNullOrEmpty()) viewModel.BlockList.AddRange(blockList);
            }

            var validEmdList = self.EmdList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.LocGovKey));
            if (validEmdList.Any())
            {
                IEnumerable<LocGovCodeInfoDtoViewModel>? emdList = validEmdList.Select(i => i.ToQuarelixBasicType());
                if (!emdList.IsNullOrEmpty()) viewModel.DistrictByAdminList.AddRange(emdList);
            }

            var validBEmdList = self.BEmdList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.LocGovKey));
            if (validBEmdList.Any())
            {
                IEnumerable<LocGovCodeInfoDtoViewModel>? bEmdList = validBEmdList.Select(i => i.ToQuarelixBasicType());
                if (!bEmdList.IsNullOrEmpty()) viewModel.DistrictByLegalList.AddRange(bEmdList);
            }

            return viewModel;
        }

        public static PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>? ToQuarelixBasicType(this CompanyInfoListResponseDTO self)
        {
            // A response rejected by IsValidGetResponseBaseDTO yields null rather than an empty
            // page.
            if (!IsValidGetResponseBaseDTO(self)) return null;

            // Stays an empty sequence when no entry has a non-blank CompanyKey, so callers still
            // get a page object with the server's counts and no items.
            IEnumerable<CompanyInfoDtoViewModel>? companyInfoList = Enumerable.Empty<CompanyInfoDtoViewModel>();
            var validCompanyInfoList = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.CompanyKey));
            if (validCompanyInfoList.Any())
            {
                // Select is deferred, so the item conversion runs when this sequence is
                // enumerated, not at this line.
                var viewModelEnumerable = validCompanyInfoList.Select(i => i.ToQuarelixBasicType());
                if (!viewModelEnumerable.IsNullOrEmpty())
                {
                    companyInfoList = viewModelEnumerable;
                }
            }
            // The three paging values are passed through from the response unchanged.
            return new PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, companyInfoList);
        }

        /// <summary>
        /// Filters on CompanyTypeKey rather than CompanyKey but converts each entry to the same
        /// CompanyInfoDtoViewModel type used for the company list.
        /// </summary>
        public static PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>? ToQuarelixBasicType(this CompanyTypeListResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO(self)) return null;

            IEnumerable<CompanyInfoDtoViewModel>? companyInfoList = Enumerable.Empty<CompanyInfoDtoViewModel>();
            var validCompanyInfoList = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.CompanyTypeKey));
            if (validCompanyInfoList.Any())
            {
                var viewModelEnumerable = validCompanyInfoList.Select(i => i.ToQuarelixBasicType());
                if (!viewModelEnumerable.IsNullOrEmpty())
                {
                    companyInfoList = viewModelEnumerable;
                }
            }
            return new PaginationQueryResultItemViewModel<CompanyInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, companyInfoList);
        }

        public static PaginationQueryResultItemViewModel<CommonCodeInfoDtoViewModel>? ToQuarelixBasicType(this CommonCodeInfoListResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO(self)) return null;

            IEnumerable<CommonCodeInfoDtoViewModel>? commonCodeList = Enumerable.Empty<CommonCodeInfoDtoViewModel>();
            // This MstCode filter matches the item converter's own blank-MstCode check, so none of
            // the converted elements is null.
            var validCommonCodeList = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.MstCode));
            if (validCommonCodeList.Any())
            {
                var viewModelEnumerable = validCommonCodeList.Select(i => i.ToQuarelixBasicType());
                if (!viewModelEnumerable.IsNullOrEmpty())
                {
                    commonCodeList = viewModelEnumerable;
                }
            }
            return new PaginationQueryResultItemViewModel<CommonCodeInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, commonCodeList);
        }

        /// <summary>
        /// Besides the paged license list, gathers the holding, device and account statuses and the
        /// upload flag into a SystemConfigLicenseInfoResultDtoViewModel carried as the page's
        /// AttachedData.
        /// </summary>
        public static PaginationQueryResultItemViewModel<LicenseInfoDtoViewModel>? ToQuarelixBasicType(this LicenseStatusResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO(self)) return null;
            
            IEnumerable<LicenseInfoDtoViewModel>? licenseInfoList = Enumerable.Empty<LicenseInfoDtoViewModel>();
            SystemConfigLicenseInfoResultDtoViewModel resultInfo = new SystemConfigLicenseInfoResultDtoViewModel();

            // A missing holding or device status leaves the matching property null.
            resultInfo.HoldingStatus = self.HoldingStatus?.ToQuarelixBasicType();
            resultInfo.DeviceStatus = self.DeviceStatus?.ToQuarelixBasicType();
            // A missing AccountStatusList becomes an empty sequence, and null accounts are
            // skipped.
            resultInfo.AccountStatusList = self.AccountStatusList?.Where(i => i != null)?.Select(i => i.ToQuarelixBasicType())?.ToList() ?? Enumerable.Empty<LicenseAccountStatusDtoViewModel>();
            resultInfo.IsUploadable = self.IsUploadable;

            // License entries are only null-filtered, with no key check, and ToList converts them
            // once here instead of on each enumeration.
            var validLicenseInfoList = self.DataList.Where(i => i != null).Select(i => i.ToQuarelixBasicType()).ToList();
            if (validLicenseInfoList.Count > 0)
            {
                licenseInfoList = validLicenseInfoList; 
            }
            // AttachedData is set even when the license list is empty.
            PaginationQueryResultItemViewModel<LicenseInfoDtoViewModel> viewModel = new PaginationQueryResultItemViewModel<LicenseInfoDtoViewModel>(self.FilteredResultCount, self.TotalPageCount, self.PageIndex, licenseInfoList)
            {
                AttachedData = resultInfo
            };
            
            return viewModel;
        }

        #endregion


        #region 기본 관리 관련 (수용家 통합정보)

        public static MapSuyonggaInfo? ToQuarelixBasicType(this SuyonggaTotalInfoDtoViewModel self)
        {
            // Lat is taken from GisY and Lon from GisX, so the Y coordinate is treated as latitude
            // and X as longitude. The number is formatted by Util.FormatBySuyonggaNumber using the
            // customer site.
            MapSuyonggaInfo info = new MapSuyonggaInfo()
            {
                SuyName = self.SuyonggaInfo.SuyName,
                SuyNo = Util.FormatBySuyonggaNumber(self.SuyonggaInfo.SuyPkFull, self.CustomerSite, true),
                SuyOldAddres = self.SuyonggaInfo.AddressTitleByAddress,
                SuyNewAddres = self.SuyonggaInfo.AddressTitleByRoadName,
                SuyDetailAddres = self.SuyonggaInfo.SuyAddrDetail,
                Lat = self.MeterUnitInfo.GisY,
                Lon = self.MeterUnitInfo.GisX
            };
            return info;
        }

        #endregion

        #region 공통 코드 

        /// <summary>
        /// Returns null for a blank MstCode. Otherwise it returns a view model that carries the
        /// audit fields from FromBaseDml and the parsed index.
        /// </summary>
        public static CommonCodeInfoDtoViewModel? ToQuarelixBasicType(this CommonCodeInfo self)
        {
            ServiceBaseViewModel baseInfo = FromBaseDml(self);

            if (string.IsNullOrWhiteSpace(self.MstCode)) return null;

            // An index string the enum cannot parse is logged with the whole record and becomes
            // CommonIndex.NONE instead of failing the conversion. The raw text is still kept in
            // MstIndexOriginValue.
            if (!Enum.TryParse(self.MstIndex, out CommonIndex mstIndex))
            {
                LogUtil.AddLog($"MstIndex Parsing Failed! Unknown Type:   MstIndex={self.MstIndex} / MstCode={self.MstCode} / MstName={self.MstName} /  MstDisplayName={self.MstDisplayName} /  MstInnerMngCode={self.MstInnerMngCode}  /  MstType={self.MstType}", LogType.ERROR);
                mstIndex = CommonIndex.NONE;
            }

            // Every converted record is logged at the default level after any parse-failure error
            // line, so a bad index produces two log entries.
            LogUtil.AddLog($"********* CommonCode Info:  MstIndex={self.MstIndex} / MstCode={self.MstCode} / MstName={self.MstName} /  MstDisplayName={self.MstDisplayName} /  MstInnerMngCode={self.MstInnerMngCode}  /  MstType={self.MstType}");

            return new CommonCodeInfoDtoViewModel()
            {
                // BaseInfo
                SaveTime = baseInfo.SaveTime,
                SaveUserID = baseInfo.SaveUserID,
                SaveUserSequenceID = baseInfo.SaveUserSequenceID,
                ModifyTime = baseInfo.ModifyTime,
                ModifyUserID = baseInfo.ModifyUserID,
                ModifyUserSequenceID = baseInfo.ModifyUserSequenceID,
                SaveUserInfo = baseInfo.SaveUserInfo,
                ModifyUserInfo = baseInfo.ModifyUserInfo,

                MstType = self.MstType,
                MstIndexOriginValue = self.MstIndex,
                MstIndex = mstIndex,
                MstCode = self.MstCode,
                MstName = self.MstName,
                MstNote = self.MstNote,
                MstDisplayName = self.MstDisplayName,
                MstInnerMngCode = self.MstInnerMngCode,
                IsReadOnly = self.IsReadOnly
            };
        }


        public static CommonCodeInfo ToDtoType(this CommonCodeInfoDtoViewModel self)
        {
            // ToBaseDml supplies the register and last-update values copied into the DTO's audit
            // fields below.
            var baseDmlTuple = ToBaseDml(self);

            // A code that did not parse on the way in was stored as CommonIndex.NONE, and its
            // raw text was kept in MstIndexOriginValue. That text is sent back instead, so saving
            // the record writes the server's own index string rather than "Unknown".
            var mstIndex = self.MstIndex.ToString();
            if (self.MstIndex == CommonIndex.NONE && !string.IsNullOrWhiteSpace(self.MstIndexOriginValue)) mstIndex = self.MstIndexOriginValue;

            return new CommonCodeInfo()
            {
                // BaseDmlInsert
                RegisterDt = baseDmlTuple.RegisterDt,
                RegisterUser = baseDmlTuple.RegisterUser,
                RegisterUserSeqId = baseDmlTuple.RegisterUserSeqId,

                // BaseDml
                LastUpdateDt = baseDmlTuple.LastUpdateDt,
                LastUpdateUser = baseDmlTuple.LastUpdateUser,
                LastUpdateUserSeqId = baseDmlTuple.LastUpdateUserSeqId,
                RegisterUserInfo = baseDmlTuple.RegisterUserInfo,
                LastUpdateUserInfo = baseDmlTuple.LastUpdateUserInfo,

                MstType = self.MstType,
                MstIndex = mstIndex,
                MstCode = self.MstCode,
                MstName = self.MstName,
                MstNote = self.MstNote,
                MstDisplayName = self.MstDisplayName,
                MstInnerMngCode = self.MstInnerMngCode,
                IsReadOnly = self.IsReadOnly
            };
        }

        /// <summary>
        /// Unlike the paged overloads, a rejected response gives an empty sequence instead of null,
        /// so callers can enumerate the result without a null check.
        /// </summary>
        public static IEnumerable<CommonCodeInfoDtoViewModel> ToQuarelixBasicType(this CommonCodeResponseDTO self)
        {
            if (!IsValidGetResponseBaseDTO(self)) return Enumerable.Empty<CommonCodeInfoDtoViewModel>();

            var validDataList = self.DataList.Where(i => i != null && !string.IsNullOrWhiteSpace(i.MstCode));
            if (validDataList.Any())
            {
                // The result is deferred, so each enumeration calls the item converter again and
                // writes its log lines again. Blank-MstCode entries are filtered out first, so no
                // element is null.
                return validDataList.Select(i => i.ToQuarelixBasicType());
            }

            return Enumerable.Empty<CommonCodeInfoDtoViewModel>();
        }

        #endregion
    }

}
