/*
 * Converts between view-model file and authority types and their table-row DTOs, which hold up to
 * five files in numbered slots 0 to 4. Going to a DTO, a list is laid into slots by position.
 * Audit fields come from the first file that has a key, a size and content, and unfilled slots
 * keep freshly generated keys. Going back, only slots with a key and a positive size become list
 * entries, so gaps close and positions need not survive a round trip. Authority records map field
 * by field in both directions, with audit times as yyyyMMddHHmmss strings.
 */
using LanvoRix;
using FensaTia;
using EldaVio;
using MelvaNex;
using PellaRen;
using DorleZo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace NorveVio;

/// <summary>
/// DtoエンティティをChinusオリジナルエンティティに変換する。
/// </summary>
public static partial class DtoExtensions
{
    /// <summary>
    /// 1つの配列から、5つまでのDtoファイルインフォ型へ変換する
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static ProjectWorkBoardFileInfo ToDtoProjectWorkBoardFileInfoType( this IEnumerable<FileInfoViewModel> self )
    {
        // Local time as a 14-digit yyyyMMddHHmmss string. It is used only by the fallback object
        // returned when no valid file exists.
        string now = DateTime.Now.ToString( "yyyyMMddHHmmss" );
        // The fallback has blank users and five new UUID keys, so even an empty or all-invalid
        // input yields a row with a distinct key per slot. These keys also fill any slot the input
        // does not reach.
        ProjectWorkBoardFileInfo returnType = new ProjectWorkBoardFileInfo
        {
            RegisterDt = now,
            RegisterUser = "",
            LastUpdateDt = now,
            LastUpdateUser = "",
            FileKey0 = Util.CreateUniqueKeyOnUUID(),
            FileKey1 = Util.CreateUniqueKeyOnUUID(),
            FileKey2 = Util.CreateUniqueKeyOnUUID(),
            FileKey3 = Util.CreateUniqueKeyOnUUID(),
            FileKey4 = Util.CreateUniqueKeyOnUUID(),
            WorkBoardKey = ""
        };

        if ( self.IsNullOrEmpty() )
            return returnType;

        var firstFileInfo = self.FirstOrDefault();
        // The board key comes from the first element whether or not it is a valid file, and a null
        // CustomKey becomes an empty string. It is set on the fallback before the validity check,
        // so the fallback returned below carries it too.
        string workBoardKey = ( firstFileInfo != null ) ? ( firstFileInfo.CustomKey ?? "" ) : "";
        returnType.WorkBoardKey = workBoardKey;

        // A valid file needs a non-blank key, a positive size and non-empty FileData. Only this
        // file supplies the audit fields, and it need not be at position 0.
        var firstValidFile = self.Where( i => ( !string.IsNullOrWhiteSpace( i.FileKey ) && ( i.FileSize > 0 ) && ( i.FileData != null ) && ( i.FileData.Length > 0 ) ) ).FirstOrDefault();
        if ( firstValidFile == null )
            return returnType;

        // ToBaseDml returns a tuple whose first seven items and Rest.Item1 are copied, in order,
        // into the register and last-update fields below.
        var rt = ToBaseDml( firstValidFile );

        // Slots follow input positions 0 to 4 regardless of validity, so an invalid entry still
        // fills its slot, and elements past the fifth are dropped. Example: three inputs fill
        // slots 0 to 2, while slots 3 and 4 keep fallback keys with size, type and set type 0.
        var cal00 = self.ElementAtOrDefault( 0 );
        var cal01 = self.ElementAtOrDefault( 1 );
        var cal02 = self.ElementAtOrDefault( 2 );
        var cal03 = self.ElementAtOrDefault( 3 );
        var cal04 = self.ElementAtOrDefault( 4 );

        // An existing entry whose FileKey is null also falls back to the generated key for that
        // slot. SetType goes through the ToDtoType overload for the set type, and absent entries
        // get 0.
        var w02 = new ProjectWorkBoardFileInfo
        {
            RegisterDt = rt.Item1,
            RegisterUser = rt.Item2,
            RegisterUserSeqId = rt.Item3,
            LastUpdateDt = rt.Item4,
            LastUpdateUser = rt.Item5,
            LastUpdateUserSeqId = rt.Item6,
            RegisterUserInfo = rt.Item7,
            LastUpdateUserInfo = rt.Rest.Item1,
            FileKey0 = cal00?.FileKey ?? returnType.FileKey0,
            DisplayName0 = cal00?.FileName,
            FileType0 = cal00?.FileType ?? 0,
            FileSize0 = cal00?.FileSize ?? 0,
            SetType0 = ( cal00 is not null ) ? ToDtoType( cal00.SetType ) : 0,
            FileKey1 = cal01?.FileKey ?? returnType.FileKey1,
            DisplayName1 = cal01?.FileName,
            FileType1 = cal01?.FileType ?? 0,
            FileSize1 = cal01?.FileSize ?? 0,
            SetType1 = ( cal01 is not null ) ? ToDtoType( cal01.SetType ) : 0,
            FileKey2 = cal02?.FileKey ?? returnType.FileKey2,
            DisplayName2 = cal02?.FileName,
            FileType2 = cal02?.FileType ?? 0,
            FileSize2 = cal02?.FileSize ?? 0,
            SetType2 = ( cal02 is not null ) ? ToDtoType( cal02.SetType ) : 0,
            FileKey3 = cal03?.FileKey ?? returnType.FileKey3,
            DisplayName3 = cal03?.FileName,
            FileType3 = cal03?.FileType ?? 0,
            FileSize3 = cal03?.FileSize ?? 0,
            SetType3 = ( cal03 is not null ) ? ToDtoType( cal03.SetType ) : 0,
            FileKey4 = cal04?.FileKey ?? returnType.FileKey4,
            DisplayName4 = cal04?.FileName,
            FileType4 = cal04?.FileType ?? 0,
            FileSize4 = cal04?.FileSize ?? 0,
            SetType4 = ( cal04 is not null ) ? ToDtoType( cal04.SetType ) : 0,
        };

        // WorkBoardKey is not in the initializer, so it is assigned here from the first element's
        // CustomKey.
        w02.WorkBoardKey = workBoardKey;

        return w02;
    }

    /// <summary>
    /// DTO_FileInfoの4つ
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static FileInfoViewModel? ToQuarelixBasicType( this ProjectWorkBoardFile self )
    {
        FromBaseDml( baseDml: self );
        FileInfoViewModel? returnType = null;
        // Returns null when the record is null or has a blank WorkBoardKey.
        if ( ( self != null ) && !string.IsNullOrWhiteSpace( value: self.WorkBoardKey ) )
        {
            // The cast makes overload resolution pick the AbsFile overload rather than this
            // method, which would otherwise call itself. That overload builds the common file
            // fields, and the board key is then copied into CustomKey.
            returnType = ToQuarelixBasicType( self: (AbsFile)self );
            returnType.CustomKey = self.WorkBoardKey;
        }

        return returnType;
    }


    /// <summary>
    /// No107　DTO_FileInfoの5つ
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static IEnumerable<FileInfoViewModel>? ToQuarelixBasicType( this AsBoardFileInfo self )
    {
        // A record without a board key yields null rather than an empty list.
        if ( string.IsNullOrWhiteSpace( value: self.AsReqReplyBoardKey ) ) return null;
        // Audit fields are converted once and shared by every entry built below.
        var sbd = FromBaseDml( baseDml: self );
        int maxLength = 5;
        // Each slot contributes one entry only when its key is non-blank and its size is positive,
        // spread from a one-element array or an empty one. Order is kept but gaps close: filled
        // slots 0 and 3 give a two-entry list whose second entry is slot 3. FileData is not
        // assigned, so entries carry metadata only.
        List<FileInfoViewModel> fileInfoList =
        [
            ..( ( string.IsNullOrWhiteSpace( value: self.FileKey0 ) != true && self.FileSize0 > 0 ) ? new[]
            {
                new FileInfoViewModel()
                {
                    // SetType is converted back by the ToQuarelixBasicType overload for the set
                    // type value.
                    SaveTime=sbd.SaveTime,
                    SaveUserID = sbd.SaveUserID,
                    SaveUserSequenceID = sbd.SaveUserSequenceID,
                    ModifyTime=sbd.ModifyTime,
                    ModifyUserID = sbd.ModifyUserID,
                    ModifyUserSequenceID = sbd.ModifyUserSequenceID,
                    SaveUserInfo=sbd.SaveUserInfo,
                    ModifyUserInfo=sbd.ModifyUserInfo,
                    FileKey = self.FileKey0,
                    FileName = self.DisplayName0,
                    FileType=self.FileType0,
                    FileSize = self.FileSize0,
                    SetType = ToQuarelixBasicType(self.SetType0)
                }
            }
            : [] ),
            ..( ( string.IsNullOrWhiteSpace( self.FileKey1 ) != true && self.FileSize1 > 0 ) ? new[]
            {
                new FileInfoViewModel()
                {
                    SaveTime=sbd.SaveTime,
                    SaveUserID = sbd.SaveUserID,
                    ModifyTime=sbd.ModifyTime,
                    ModifyUserID = sbd.ModifyUserID,
                    SaveUserInfo=sbd.SaveUserInfo,
                    ModifyUserInfo=sbd.ModifyUserInfo,
                    SaveUserSequenceID = sbd.SaveUserSequenceID,
                    ModifyUserSequenceID = sbd.ModifyUserSequenceID,
                    FileKey = self.FileKey1,
                    FileName = self.DisplayName1,
                    FileType=self.FileType1,
                    FileSize = self.FileSize1,
                    SetType = ToQuarelixBasicType(self.SetType1)
                }
            }
            : [] ),
            ..( ( string.IsNullOrWhiteSpace (self.FileKey2) != true && self.FileSize2 > 0 ) ? new[]
            {
                new FileInfoViewModel()
                {
                    SaveTime=sbd.SaveTime,
                    SaveUserID = sbd.SaveUserID,
                    ModifyTime=sbd.ModifyTime,
                    ModifyUserID = sbd.ModifyUserID,
                    SaveUserInfo=sbd.SaveUserInfo,
                    ModifyUserInfo=sbd.ModifyUserInfo,
                    SaveUserSequenceID = sbd.SaveUserSequenceID,
                    ModifyUserSequenceID = sbd.ModifyUserSequenceID,
                    FileKey = self.FileKey2,
                    FileName = self.DisplayName2,
                    FileType=self.FileType2,
                    FileSize = self.FileSize2,
                    SetType = ToQuarelixBasicType(self.SetType2)
                }
            }
            : [] ),
            ..( ( string.IsNullOrWhiteSpace (self.FileKey3)!=true && self.FileSize3 > 0 ) ? new[]
            {
                new FileInfoViewModel()
                {
                    SaveTime=sbd.SaveTime,
                    SaveUserID = sbd.SaveUserID,
                    ModifyTime=sbd.ModifyTime,
                    ModifyUserID = sbd.ModifyUserID,
                    SaveUserInfo=sbd.SaveUserInfo,
                    ModifyUserInfo=sbd.ModifyUserInfo,
                    SaveUserSequenceID = sbd.SaveUserSequenceID,
                    ModifyUserSequenceID = sbd.ModifyUserSequenceID,
                    FileKey = self.FileKey3,
                    FileName = self.DisplayName3,
                    FileType=self.FileType3,
                    FileSize = self.FileSize3,
                    SetType = ToQuarelixBasicType(self.SetType3)
                }
            }
            : [] ),
            ..( ( string.IsNullOrWhiteSpace (self.FileKey4) != true && self.FileSize4 > 0 ) ? new[]
            {
                new FileInfoViewModel()
                {
                    SaveTime=sbd.SaveTime,
                    SaveUserID = sbd.SaveUserID,
                    ModifyTime=sbd.ModifyTime,
                    ModifyUserID = sbd.ModifyUserID,
                    SaveUserInfo=sbd.SaveUserInfo,
                    ModifyUserInfo=sbd.ModifyUserInfo,
                    SaveUserSequenceID = sbd.SaveUserSequenceID,
                    ModifyUserSequenceID = sbd.ModifyUserSequenceID,
                    FileKey = self.FileKey4,
                    FileName = self.DisplayName4,
                    FileType=self.FileType4,
                    FileSize = self.FileSize4,
                    SetType = ToQuarelixBasicType(self.SetType4)
                }
            }
            : [] )
        ];
        if ( fileInfoList.Count > maxLength )
            throw new ArgumentOutOfRangeException( paramName: $"fileInfoList.Count={fileInfoList.Count}" );
        foreach ( var f in fileInfoList )
        {
            // Every entry records the owning board key in CustomKey. ToAsBoardFileInfoDtoType
            // reads it back from the first valid entry.
            f.CustomKey = self.AsReqReplyBoardKey;
        }
        return fileInfoList;
    }

    /// <summary>
    /// 1つの配列から、5つまでのDto AS掲示板ファイルインフォ型へ変換する
    /// </summary>
    /// <param name="self"></param>
    /// <returns></returns>
    public static AsBoardFileInfo ToAsBoardFileInfoDtoType( this IEnumerable<FileInfoViewModel> self )
    {
        // Mirrors ToDtoProjectWorkBoardFileInfoType for the AS board row, but the board key is
        // taken and stored differently.
        string now = DateTime.Now.ToString( "yyyyMMddHHmmss" );
        AsBoardFileInfo returnType = new AsBoardFileInfo
        {
            RegisterDt = now,
            RegisterUser = "",
            LastUpdateDt = now,
            LastUpdateUser = "",
            FileKey0 = Util.CreateUniqueKeyOnUUID(),
            FileKey1 = Util.CreateUniqueKeyOnUUID(),
            FileKey2 = Util.CreateUniqueKeyOnUUID(),
            FileKey3 = Util.CreateUniqueKeyOnUUID(),
            FileKey4 = Util.CreateUniqueKeyOnUUID(),
        };
        // The fallback returned here and after the validity check has no AsReqReplyBoardKey set.
        if ( self.IsNullOrEmpty() )
            return returnType;

        var firstValidFile = self.Where( i => ( !string.IsNullOrWhiteSpace( i.FileKey ) && ( i.FileSize > 0 ) && ( i.FileData != null ) && ( i.FileData.Length > 0 ) ) ).FirstOrDefault();
        if ( firstValidFile == null )
            return returnType;

        var rt = ToBaseDml( firstValidFile );

        var cal00 = self.ElementAtOrDefault( 0 );
        var cal01 = self.ElementAtOrDefault( 1 );
        var cal02 = self.ElementAtOrDefault( 2 );
        var cal03 = self.ElementAtOrDefault( 3 );
        var cal04 = self.ElementAtOrDefault( 4 );

        // Unlike the work board version, the board key comes from the first valid file, not the
        // first element, so the CustomKey of an invalid leading entry is ignored.
        var customKey = firstValidFile.CustomKey;


        // Slots are filled by input position exactly as in ToDtoProjectWorkBoardFileInfoType, with
        // generated keys for missing or null-keyed entries.
        var w02 = new AsBoardFileInfo
        {
            RegisterDt = rt.Item1,
            RegisterUser = rt.Item2,
            RegisterUserSeqId = rt.Item3,
            LastUpdateDt = rt.Item4,
            LastUpdateUser = rt.Item5,
            LastUpdateUserSeqId = rt.Item6,
            RegisterUserInfo = rt.Item7,
            LastUpdateUserInfo = rt.Rest.Item1,
            FileKey0 = cal00?.FileKey ?? returnType.FileKey0,
            DisplayName0 = cal00?.FileName,
            FileType0 = cal00?.FileType ?? 0,
            FileSize0 = cal00?.FileSize ?? 0,
            SetType0 = ( cal00 is not null ) ? ToDtoType( cal00.SetType ) : 0,
            FileKey1 = cal01?.FileKey ?? returnType.FileKey1,
            DisplayName1 = cal01?.FileName,
            FileType1 = cal01?.FileType ?? 0,
            FileSize1 = cal01?.FileSize ?? 0,
            SetType1 = ( cal01 is not null ) ? ToDtoType( cal01.SetType ) : 0,
            FileKey2 = cal02?.FileKey ?? returnType.FileKey2,
            DisplayName2 = cal02?.FileName,
            FileType2 = cal02?.FileType ?? 0,
            FileSize2 = cal02?.FileSize ?? 0,
            SetType2 = ( cal02 is not null ) ? ToDtoType( cal02.SetType ) : 0,
            FileKey3 = cal03?.FileKey ?? returnType.FileKey3,
            DisplayName3 = cal03?.FileName,
            FileType3 = cal03?.FileType ?? 0,
            FileSize3 = cal03?.FileSize ?? 0,
            SetType3 = ( cal03 is not null ) ? ToDtoType( cal03.SetType ) : 0,
            FileKey4 = cal04?.FileKey ?? returnType.FileKey4,
            DisplayName4 = cal04?.FileName,
            FileType4 = cal04?.FileType ?? 0,
            FileSize4 = cal04?.FileSize ?? 0,
            SetType4 = ( cal04 is not null ) ? ToDtoType( cal04.SetType ) : 0,
        };
        // The board key is set only on this path, after a valid file was found.
        w02.AsReqReplyBoardKey = customKey;
        return w02;
    }




    /// <summary>
    /// Maps an authority DTO to its view model, renaming PcTemplateId and MobileTemplateId to
    /// MenuTemplateID and MobileMenuTemplateID. A null input throws, while a blank AuthorityKey
    /// returns null despite the non-nullable return type.
    /// </summary>
    public static AuthorityItemInfo ToQuarelixBasicType( this AuthorityInfo self )
    {
        if ( self == null )
            throw new ArgumentNullException( paramName: nameof( self ) );

        if ( string.IsNullOrWhiteSpace( value: self.AuthorityKey ) ) return null!;

        // Audit fields come from FromBaseDml already converted to view-model form.
        var sbd = FromBaseDml( baseDml: self );

        return new AuthorityItemInfo()
        {
            SaveTime = sbd.SaveTime,
            SaveUserID = sbd.SaveUserID,
            SaveUserSequenceID = sbd.SaveUserSequenceID,
            ModifyTime = sbd.ModifyTime,
            ModifyUserID = sbd.ModifyUserID,
            ModifyUserSequenceID = sbd.ModifyUserSequenceID,
            SaveUserInfo = sbd.SaveUserInfo,
            ModifyUserInfo = sbd.ModifyUserInfo,
            AuthorityId = self.AuthorityId,
            AuthorityKey = self.AuthorityKey,
            AuthorityName = self.AuthorityName,
            AuthorityTarget = self.AuthorityTarget,
            AuthorityType = self.AuthorityType,
            MenuTemplateID = self.PcTemplateId,
            MobileMenuTemplateID = self.MobileTemplateId,
            IsMobileUser = self.IsMobileUser,
            IsPcUser = self.IsPcUser,
            IsPcShowPrivateInfo = self.IsPcShowPrivateInfo,
            IsMobileShowPrivateInfo = self.IsMobileShowPrivateInfo,
            IsUse = self.IsUse,
            Note = self.Note
        };
    }

    /// <summary>
    /// Reverse of the authority mapping above. A null input throws ArgumentNullException, and no
    /// AuthorityKey check is made here.
    /// </summary>
    public static AuthorityInfo ToDtoType( this AuthorityItemInfo self )
    {
        if ( self == null )
            throw new ArgumentNullException( paramName: nameof( self ) );

        var returnType = new AuthorityInfo();

        returnType.RegisterUser = self.SaveUserID;
        returnType.RegisterUserSeqId = self.SaveUserSequenceID;
        // Times are written as yyyyMMddHHmmss, the same 14-digit form the file conversions build
        // from DateTime.Now.
        returnType.RegisterDt = self.SaveTime.ToString( "yyyyMMddHHmmss" );
        returnType.LastUpdateUser = self.ModifyUserID;
        returnType.LastUpdateUserSeqId = self.ModifyUserSequenceID;
        returnType.LastUpdateDt = self.ModifyTime.ToString( "yyyyMMddHHmmss" );
        returnType.AuthorityId = self.AuthorityId;
        returnType.AuthorityKey = self.AuthorityKey;
        returnType.AuthorityName = self.AuthorityName;
        returnType.AuthorityTarget = self.AuthorityTarget;
        returnType.AuthorityType = self.AuthorityType;
        returnType.PcTemplateId = self.MenuTemplateID;
        returnType.MobileTemplateId = self.MobileMenuTemplateID;
        returnType.IsMobileUser = self.IsMobileUser;
        returnType.IsPcUser = self.IsPcUser;
        returnType.IsPcShowPrivateInfo = self.IsPcShowPrivateInfo;
        returnType.IsMobileShowPrivateInfo = self.IsMobileShowPrivateInfo;
        returnType.IsUse = self.IsUse;
        returnType.Note = self.Note;

        // SaveUserInfo and ModifyUserInfo are not copied back, so the DTO's audit data is only
        // user ids, sequence ids and times.
        return returnType;
    }
}
