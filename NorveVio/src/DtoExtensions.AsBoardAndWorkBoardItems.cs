/*
 * Converts after-service board and work board records between their DTO form and their view-model
 * form, as extension methods on a shared partial static class. Each ToQuarelixBasicType overload
 * throws on a null source and returns null when the board key is blank. It turns "yyyyMMddHHmmss"
 * strings into DateTime values, using DateTime.UnixEpoch when parsing fails, and rebuilds the
 * attached file lists, stamping each file with its request/reply board key. ToDtoType goes the
 * other way for after-service items and writes any time at or before the epoch as an empty string,
 * so the parse fallback round-trips. The AsBoardExtension overloads reuse the AsBoard conversion
 * and then overlay extension-only fields, and the total-info conversion attaches that result to
 * the converted target info.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

using LanvoRix;
using FensaTia;
using PellaRen;

namespace NorveVio
{
    /// <summary>
    /// DTO 모델과 Chinus의 기본 단위의 모습과의 Extension Method 구현 함수 모음
    /// </summary>
    public static partial class DtoExtensions
    {

        /// <summary>
        /// AS 요청 DTO를 Chinus의 기본 단위의 모습으로 만들어준다.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static AfterServiceItemDtoViewModel? ToQuarelixBasicType(this AsBoard self)
        {
            // A null source is a caller error and throws, while a blank key below is treated as an
            // unusable record and yields null, so callers must handle both outcomes.
            if (self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            // 필수 값이다.
            if (string.IsNullOrWhiteSpace(self.AsBoardKey))
            {
                // Returning null instead of throwing lets a caller convert a batch and drop rows
                // without a key; the AsBoardExtension overload repeats this same key check before
                // it dereferences the result.
                return null;
            }

            // Save and modify audit fields (time, user id, sequence id and user info) come from
            // the shared base mapping and are copied one by one into the initializer below.
            var baseDml = FromBaseDml(self);

            // Each timestamp is read with the 14-digit year-month-day-hour-minute-second pattern;
            // an empty or unparsable value becomes DateTime.UnixEpoch, which ToDtoType later
            // writes back as an empty string.
            var requestDateTime = self.ReqDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var replyDateTime = self.ReplyDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var approvalDateTime = self.ApprovalDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            // A missing user object leaves the matching view-model field null rather than creating
            // an empty user.
            var requestUserInfo = self.ReqUserInfo?.ToQuarelixBasicType();
            var replyUserInfo = self.ReplyUserInfo?.ToQuarelixBasicType();
            var approvalUserInfo = self.ApprovalUserInfo?.ToQuarelixBasicType();

            // Request Photo File List
            var photoFileInfoByRequestList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            // IsNullOrEmpty covers both a null list and an empty one, so the result collection is
            // never null and may simply stay empty.
            if (!self.ReqAsBoardFileList.IsNullOrEmpty())
            {
                foreach (var photoFile in self.ReqAsBoardFileList)
                {
                    // 파일에 대해서 기본 토대를 준비해본다.;
                    var item = photoFile as AbsFile;
                    // Entries that are not AbsFile cannot go through the AbsFile conversion, so
                    // they are skipped one at a time instead of failing the whole board.
                    if (item is null)
                    {
                        continue;
                    }

                    // 키가 준비 되어 있지 않으면 패스 한다.
                    if (string.IsNullOrWhiteSpace(photoFile.AsReqReplyBoardKey))
                    {
                        continue;
                    }

                    var convertedItem = item.ToQuarelixBasicType();
                    // CustomKey carries the request/reply board key into the view model so each
                    // file can be matched back to its board entry; it is assigned after
                    // conversion, so it replaces whatever value the conversion left there.
                    convertedItem.CustomKey = photoFile.AsReqReplyBoardKey;

                    photoFileInfoByRequestList.Add(convertedItem);
                }
            }

            // Request Photo File Preview List
            var photoFileInfoPreviewByRequestList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            // The preview list comes from the single file-info object rather than from the file
            // list. It is filled only when that object exists and has a non-blank key; otherwise
            // it stays an empty collection.
            if (self.ReqAsBoardFileInfo is not null)
            {
                if (!string.IsNullOrWhiteSpace(self.ReqAsBoardFileInfo.AsReqReplyBoardKey))
                {
                    // One file-info object expands into a collection of view models, and every
                    // item in it receives the same board key.
                    var previewItems = self.ReqAsBoardFileInfo.ToQuarelixBasicType();
                    if (!previewItems.IsNullOrEmpty())
                    {
                        foreach (var item in previewItems)
                        {
                            item.CustomKey = self.ReqAsBoardFileInfo.AsReqReplyBoardKey;
                            photoFileInfoPreviewByRequestList.Add(item);
                        }
                    }
                }
            }

            // Reply Photo File List
            var photoFileInfoByReplyList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            // Mirrors the request-file loop above for the reply side, with the same skip rules for
            // non-AbsFile entries and blank keys.
            if (!self.ReplyAsBoardFileList.IsNullOrEmpty())
            {
                foreach (var photoFile in self.ReplyAsBoardFileList)
                {
                    // 파일에 대해서 기본 토대를 준비해본다.;
                    var item = photoFile as AbsFile;
                    if (item is null)
                    {
                        continue;
                    }

                    // 키가 준비 되어 있지 않으면 패스 한다.
                    if (string.IsNullOrWhiteSpace(photoFile.AsReqReplyBoardKey))
                    {
                        continue;
                    }

                    var convertedItem = item.ToQuarelixBasicType();
                    convertedItem.CustomKey = photoFile.AsReqReplyBoardKey;

                    photoFileInfoByReplyList.Add(convertedItem);
                }
            }

            // Reply Photo File Preview List
            var photoFileInfoPreviewByReplyList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            // Same rules as the request preview: a missing file-info object or a blank key leaves
            // the reply preview list empty.
            if (self.ReplyAsBoardFileInfo is not null)
            {
                if (!string.IsNullOrWhiteSpace(self.ReplyAsBoardFileInfo.AsReqReplyBoardKey))
                {
                    var previewItems = self.ReplyAsBoardFileInfo.ToQuarelixBasicType();
                    if (!previewItems.IsNullOrEmpty())
                    {
                        foreach (var item in previewItems)
                        {
                            item.CustomKey = self.ReplyAsBoardFileInfo.AsReqReplyBoardKey;
                            photoFileInfoPreviewByReplyList.Add(item);
                        }
                    }
                }
            }

            var companyInfo = self.CompanyInfo?.ToQuarelixBasicType();

            // All four file collections are non-null here, while the user, company and type-code
            // info may be null when the source lacked them. ReplyProcsyviZa on the DTO maps to
            // ReplyProcessInfo on the view model, and ToDtoType maps it back the same way.
            var asBoard = new AfterServiceItemDtoViewModel(null)
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                SuyPkMain = self.SuyPkMain,
                AsBoardId = self.AsBoardId,
                AsBoardKey = self.AsBoardKey,
                AsTypeCode = self.AsTypeCode,
                AsTypeCodeInfo = self.AsTypeCodeInfo?.ToQuarelixBasicType(),
                AsStatus = self.AsStatus,
                CompanyId = self.CompanyId,
                CompanyInfo = companyInfo,
                RecentMaintenanceKey = self.RecentMaintenanceKey,
                ReqKey = self.ReqKey,
                ReqContent = self.ReqContent,
                ReqUserSeqId = self.ReqUserSeqId,
                RequestDateTime = requestDateTime,
                RequestUserInfo = requestUserInfo,
                AttatchedPhotoFileInfoByRequestList = photoFileInfoByRequestList,
                AttatchedPhotoFileInfoPreviewByRequestList = photoFileInfoPreviewByRequestList,
                ApprovalUserSeqId = self.ApprovalUserSeqId,
                ApprovalDateTime = approvalDateTime,
                ApprovalUserInfo = approvalUserInfo,
                ReplyKey = self.ReplyKey,
                ReplyContent = self.ReplyContent,
                ReplyUserSeqId = self.ReplyUserSeqId,
                ReplyDateTime = replyDateTime,
                ReplyUserInfo = replyUserInfo,
                ReplyReasonCode = self.ReplyReasonCode,
                ReplyReasonInfo = self.ReplyReasonInfo,
                ReplyProcessCode = self.ReplyProcessCode,
                ReplyProcessInfo = self.ReplyProcsyviZa,
                AttatchedPhotoFileInfoByReplyList = photoFileInfoByReplyList,
                AttatchedPhotoFileInfoPreviewByReplyList = photoFileInfoPreviewByReplyList,
            };

            return asBoard;
        }


        /// <summary>
        /// Chinus의 기본 단위를 AS 게시판 DTO의 모습으로 만들어준다.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        /// <exception cref="NullReferenceException"></exception>
        public static AsBoard ToDtoType(this AfterServiceItemDtoViewModel self)
        {
            // Unlike the DTO-to-view-model overloads, a null source here throws
            // NullReferenceException, with the parameter name as its message.
            if (self is null)
            {
                throw new NullReferenceException(nameof(self));
            }

            // ToBaseDml returns an eight-element tuple. The first seven values are read as Item1
            // to Item7, and the eighth, the last-update user info, is reached through Rest.Item1.
            var baseDml = ToBaseDml(self);

            // Any time at or before the Unix epoch becomes an empty string, so the epoch fallback
            // from the parsing overloads turns back into an empty DTO field instead of a 1970
            // timestamp. Later times are written in the same 14-digit pattern the parser reads.
            var requestDateTime = self.RequestDateTime <= DateTime.UnixEpoch ? "" : self.RequestDateTime.ToString("yyyyMMddHHmmss");
            var replyDateTime = self.ReplyDateTime <= DateTime.UnixEpoch ? "" : self.ReplyDateTime.ToString("yyyyMMddHHmmss");
            var approvalDateTime = self.ApprovalDateTime <= DateTime.UnixEpoch ? "" : self.ApprovalDateTime.ToString("yyyyMMddHHmmss");

            var requestUserInfo = self.RequestUserInfo?.ToUserBasicDataDtoType();
            var replyUserInfo = self.ReplyUserInfo?.ToUserBasicDataDtoType();
            var approvalUserInfo = self.ApprovalUserInfo?.ToUserBasicDataDtoType();

            // Only items whose file data exists are sent. Where and Select are deferred, so the
            // filtering and ToDtoAsBoardFileType run when the assigned sequence is enumerated. A
            // null source list gives null here, not an empty sequence.
            var requestAsBoardFileList = self.AttatchedPhotoFileInfoByRequestList?
                .Where(i => i.IsFileDataExists).Select(i => i.ToDtoAsBoardFileType());
            var replyAsBoardFileList = self.AttatchedPhotoFileInfoByReplyList?
                .Where(i => i.IsFileDataExists).Select(i => i.ToDtoAsBoardFileType());

            // The file-info object is built from the same filtered request list as
            // ReqAsBoardFileList, not from the preview list, so both DTO fields describe the same
            // set of files.
            var requestAsBoardFileInfo = self.AttatchedPhotoFileInfoByRequestList?
                .Where(i => i.IsFileDataExists).ToAsBoardFileInfoDtoType();
            var replyAsBoardFileInfo = self.AttatchedPhotoFileInfoByReplyList?
                .Where(i => i.IsFileDataExists).ToAsBoardFileInfoDtoType();


            /// 게시판 본연의 데이터를
            var asBoard = new AsBoard()
            {
                RegisterDt = baseDml.Item1,
                RegisterUser = baseDml.Item2,
                RegisterUserSeqId = baseDml.Item3,
                LastUpdateDt = baseDml.Item4,
                LastUpdateUser = baseDml.Item5,
                LastUpdateUserSeqId = baseDml.Item6,
                RegisterUserInfo = baseDml.Item7,
                LastUpdateUserInfo = baseDml.Rest.Item1,
                SuyPkMain = self.SuyPkMain,
                AsBoardId = self.AsBoardId,
                AsBoardKey = self.AsBoardKey,
                AsTypeCode = self.AsTypeCode,
                AsTypeCodeInfo = self.AsTypeCodeInfo?.ToDtoType(),
                AsStatus = self.AsStatus,
                CompanyId = self.CompanyId,
                CompanyInfo = self.CompanyInfo?.ToDtoType(),
                RecentMaintenanceKey = self.RecentMaintenanceKey,

                /// 초기 A/S 요청 정보
                ReqKey = self.ReqKey,
                ReqContent = self.ReqContent,
                ReqUserSeqId = self.ReqUserSeqId,
                ReqDt = requestDateTime,
                ReqUserInfo = requestUserInfo,
                ReqAsBoardFileList = requestAsBoardFileList,
                ReqAsBoardFileInfo = requestAsBoardFileInfo,

                ApprovalUserSeqId = self.ApprovalUserSeqId,
                ApprovalDt = approvalDateTime,
                ApprovalUserInfo = approvalUserInfo,

                /// A/S 답변 정보
                ReplyKey = self.ReplyKey,
                ReplyContent = self.ReplyContent,
                ReplyUserSeqId = self.ReplyUserSeqId,
                ReplyDt = replyDateTime,
                ReplyUserInfo = replyUserInfo,
                ReplyReasonCode = self.ReplyReasonCode,
                ReplyReasonInfo = self.ReplyReasonInfo,
                ReplyProcessCode = self.ReplyProcessCode,
                ReplyProcsyviZa = self.ReplyProcessInfo,
                ReplyAsBoardFileList = replyAsBoardFileList,
                ReplyAsBoardFileInfo = replyAsBoardFileInfo,
            };

            return asBoard;
        }



        /// <summary>
        /// AS Board Extension을 Quarelix Basic Item으로 바꾼다.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static AfterServiceItemDtoViewModel? ToQuarelixBasicType(this AsBoardExtension self)
        {
            // Same null and blank-key rules as the AsBoard overload; the null-forgiving
            // dereference below depends on the key having passed this test.
            if (self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            // 필수 값이다.
            if (string.IsNullOrWhiteSpace(self.AsBoardKey))
            {
                return null;
            }

            var baseDml = self.FromBaseDml();

            // The cast hands the shared fields, dates and file lists to the AsBoard overload, and
            // this method only adds the extension-specific fields afterwards.
            var asBoard = ((AsBoard)self).ToQuarelixBasicType();

            // LastJobDt uses the same 14-digit parse and Unix-epoch fallback as the other
            // timestamps.
            var lastJobDateTime = self.LastJobDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var targetInfo = self.TargetInfo;

            // The aggregated display texts are stored apart from ReqContent and ReplyContent,
            // which the base conversion has already copied.
            asBoard!.ReqContentAsAggregated = self.ReqContentDisplay;
            asBoard.ReplyContentAsAggregated = self.ReplyContentDisplay;
            asBoard.AsWorkDivision = self.AsWorkDivision;
            asBoard.CompletePeriodDays = self.CompletePeriodDays;
            asBoard.LastJobDt = lastJobDateTime;
            asBoard.LastJobMngType = self.LastJobMngType;
            asBoard.LastJobInfo = self.LastJobInfo;
            return asBoard;
        }


        /// <summary>
        /// AS Board Extension을 Quarelix Basic Suyongga Total Info Item으로 바꾼다.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static SuyonggaTotalInfoDtoViewModel ToQuarelixBasicSuyonggaTotalInfoType(this AsBoardExtension self)
        {
            // TargetInfo is required because the returned object is built from it. When it is
            // missing, the method throws ArgumentNullException naming targetInfo.
            var targetInfo = self.TargetInfo;
            if (targetInfo is null)
            {
                throw new ArgumentNullException(nameof(targetInfo));
            }

            // The target info is converted first and becomes the returned object, and the
            // after-service item is attached to it afterwards.
            var item = targetInfo.ToQuarelixBasicSuyonggaTotalInfoType();
            // The converted item is null when the board key is blank, and in that case both
            // after-service properties below are set to null.
            var extractedItem = self is not null ? self.ToQuarelixBasicType() : null;
            // Both properties receive the same instance, so a change made through one is visible
            // through the other.
            item.AfterServiceItem = extractedItem;
            item.AfterServiceItemLoadaram = extractedItem;
            return item;
        }



        /// <summary>
        /// 작업 게시판을 Quarelix 기본 타입으로 변경한다.
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static WorkBoardItemDtoViewModel? ToQuarelixBasicType(this WorkBoard self)
        {
            // Same contract as the AsBoard overload: null throws and a blank WorkBoardKey returns
            // null. This board has no approval date or approval user to convert.
            if (self is null)
            {
                throw new ArgumentNullException(nameof(self));
            }

            /// 필수 값이다.
            if (string.IsNullOrWhiteSpace(self.WorkBoardKey))
            {
                return null;
            }

            var baseDml = self.FromBaseDml();

            // Uses the same 14-digit parse and Unix-epoch fallback as the after-service board.
            var requestDateTime = self.ReqDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;
            var replyDateTime = self.ReplyDt.TryParseExtractWithFormat("yyyyMMddHHmmss") ?? DateTime.UnixEpoch;

            var requestUserInfo = self.ReqUserInfo?.ToQuarelixBasicType();
            var replyUserInfo = self.ReplyUserInfo?.ToQuarelixBasicType();

            // Request Photo File List
            var photoFileInfoByRequestList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            // Same skip rules as the after-service file loops, with WorkReqReplyBoardKey serving
            // as both the filter and the CustomKey.
            if (!self.ReqWorkBoardFileList.IsNullOrEmpty())
            {
                foreach (var photoFile in self.ReqWorkBoardFileList)
                {
                    // 파일에 대해서 기본 토대를 준비해본다.;
                    var item = photoFile as AbsFile;
                    if (item is null)
                    {
                        continue;
                    }

                    // 키가 준비 되어 있지 않으면 패스 한다.
                    if (string.IsNullOrWhiteSpace(photoFile.WorkReqReplyBoardKey))
                    {
                        continue;
                    }

                    var convertedItem = item.ToQuarelixBasicType();
                    convertedItem.CustomKey = photoFile.WorkReqReplyBoardKey;

                    photoFileInfoByRequestList.Add(convertedItem);
                }
            }

            // Request Photo File Preview List
            var photoFileInfoPreviewByRequestList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            // Unlike the after-service preview, this has no blank-key test. Any non-null file info
            // is expanded, and its WorkReqReplyBoardKey, blank or not, is copied onto each preview
            // item.
            if (self.ReqWorkBoardFileInfo is not null)
            {
                var previewItems = self.ReqWorkBoardFileInfo.ToQuarelixBasicType();
                if (!previewItems.IsNullOrEmpty())
                {
                    foreach (var item in previewItems)
                    {
                        item.CustomKey = self.ReqWorkBoardFileInfo.WorkReqReplyBoardKey;
                        photoFileInfoPreviewByRequestList.Add(item);
                    }
                }
            }

            // Reply Photo File List
            var photoFileInfoByReplyList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            if (!self.ReplyWorkBoardFileList.IsNullOrEmpty())
            {
                foreach (var photoFile in self.ReplyWorkBoardFileList)
                {
                    // 파일에 대해서 기본 토대를 준비해본다.;
                    var item = photoFile as AbsFile;
                    if (item is null)
                    {
                        continue;
                    }

                    // 키가 준비 되어 있지 않으면 패스 한다.
                    if (string.IsNullOrWhiteSpace(photoFile.WorkReqReplyBoardKey))
                    {
                        continue;
                    }

                    var convertedItem = item.ToQuarelixBasicType();
                    convertedItem.CustomKey = photoFile.WorkReqReplyBoardKey;

                    photoFileInfoByReplyList.Add(convertedItem);
                }
            }

            // Reply Photo File Preview List
            var photoFileInfoPreviewByReplyList = new System.Collections.ObjectModel.ObservableCollection<FileInfoViewModel>();
            // The reply preview follows the request preview rules, including copying the key
            // without a blank check.
            if (self.ReplyWorkBoardFileInfo is not null)
            {
                var previewItems = self.ReplyWorkBoardFileInfo.ToQuarelixBasicType();
                if (!previewItems.IsNullOrEmpty())
                {
                    foreach (var item in previewItems)
                    {
                        item.CustomKey = self.ReplyWorkBoardFileInfo.WorkReqReplyBoardKey;
                        photoFileInfoPreviewByReplyList.Add(item);
                    }
                }
            }

            // IsTargetCompany stays null when neither id is set, and a non-zero CompanyId wins
            // even when DivisionId is also set. For example, CompanyId 5 with DivisionId 3 gives
            // true, CompanyId 0 with DivisionId 3 gives false, and both 0 gives null.
            bool? isTargetCompany = null;

            if (self.CompanyId is not 0 || self.DivisionId is not 0)
            {
                if (self.CompanyId is not 0)
                {
                    isTargetCompany = true;
                }
                else
                {
                    isTargetCompany = false;
                }
            }

            // Company and division info are converted independently of IsTargetCompany, so both
            // can be present at once.
            var companyInfo = self.CompanyInfo?.ToQuarelixBasicType();
            var divisionInfo = self.DivisionInfo?.ToQuarelixBasicType();

            /// 게시판 본연의 데이터를
            var workBoard = new WorkBoardItemDtoViewModel(null)
            {
                SaveTime = baseDml.SaveTime,
                SaveUserID = baseDml.SaveUserID,
                SaveUserSequenceID = baseDml.SaveUserSequenceID,
                SaveUserInfo = baseDml.SaveUserInfo,
                ModifyTime = baseDml.ModifyTime,
                ModifyUserID = baseDml.ModifyUserID,
                ModifyUserSequenceID = baseDml.ModifyUserSequenceID,
                ModifyUserInfo = baseDml.ModifyUserInfo,
                SuyPkMain = self.SuyPkMain,
                WorkBoardId = self.WorkBoardId,
                WorkBoardKey = self.WorkBoardKey,
                WorkItemType = self.WorkItemType,
                WorkStatus = self.WorkStatus,
                UserSeqId = self.UserSeqId,
                CompanyId = self.CompanyId,
                CompanyInfo = companyInfo,
                DivisionId = self.DivisionId,
                DivisionInfo = divisionInfo,
                IsTargetCompany = isTargetCompany,
                ReqKey = self.ReqKey,
                ReqContent = self.ReqContent,
                ReqUserSeqId = self.ReqUserSeqId,
                RequestDateTime = requestDateTime,
                ReplyKey = self.ReplyKey,
                ReplyContent = self.ReplyContent,
                ReplyUserSeqId = self.ReplyUserSeqId,
                ReplyDateTime = replyDateTime,
                RequestUserInfo = requestUserInfo,
                ReplyUserInfo = replyUserInfo,
                AttatchedPhotoFileInfoByRequestList = photoFileInfoByRequestList,
                AttatchedPhotoFileInfoByReplyList = photoFileInfoByReplyList,
                AttatchedPhotoFileInfoPreviewByRequestList = photoFileInfoPreviewByRequestList,
                AttatchedPhotoFileInfoPreviewByReplyList = photoFileInfoPreviewByReplyList,
            };

            return workBoard;
        }
    }
}
