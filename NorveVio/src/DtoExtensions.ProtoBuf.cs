/*
 * Converts the in-process message, a header plus a data part, to the protobuf DataMessage sent on
 * the wire and back again. It also converts values between the two families of enums. Message
 * times are written as 17-digit yyyyMMddHHmmssfff strings and parsed back with that exact format.
 * Outgoing conversion copies the payload into a ByteString and then clears it on the source
 * message, so the call changes its input. Five enum pairs are plain numeric casts, while the
 * set/manipulation pair uses switches that throw for unlisted values.
 */
using LanvoRix;
using EldaVio;
using Google.Protobuf;
using System;
using System.Globalization;

namespace NorveVio
{
    public static partial class DtoExtensions
    {
        #region 통신 메시지

        /// <summary>
        /// Both Header and Data must be non-null, since their members are read without checks.
        /// </summary>
        public static DataMessage ToProtoBufType(this CommonDtoMessage self)
        {
            DataMessage pb = new();
            CommonDtoHeader cbHeader = self.Header;
            CommonDtoData cbData = self.Data;

            pb.SndNodeKey   = cbHeader.SendNodeKey;
            pb.SndUserKey   = cbHeader.SendUserKey;
            pb.SndCommKey   = cbHeader.SendCommKey;
            pb.UserId       = cbHeader.UserId;
            pb.VersionInfo  = cbHeader.VersionInfo.ToString();

            pb.NodeType     = cbHeader.NodeType.ToProtoBufType();
            pb.NodeInfo     = cbHeader.NodeInfo;

            // The fff part keeps milliseconds, so a round trip through ToQuarelixBasicType drops
            // finer ticks and returns DateTimeKind.Unspecified.
            pb.CreateMessageTime    = cbHeader.CreateMessageTime.ToString("yyyyMMddHHmmssfff");
            pb.ModifyMessageTime    = cbHeader.ModifyMessageTime.ToString("yyyyMMddHHmmssfff");

            pb.Action       = cbData.MessageActionType.ToProtoBufType();
            pb.DataType     = cbData.MessageDataType.ToProtoBufType();

            // CopyFrom copies the bytes, so the ByteString shares no array with the source. The
            // next line then drops the source reference, leaving the caller's message without its
            // payload.
            pb.DataContent      = ByteString.CopyFrom(cbData.DataContent);
            cbData.DataContent  = null;

            return pb;
        }

        public static CommonDtoMessage ToQuarelixBasicType(this DataMessage self)
        {
            CommonDtoHeader cbHeader    = new();

            CommonDtoData cbData        = new();

            // Header and data are attached first and filled afterwards; as they are references,
            // the message sees every later assignment.
            CommonDtoMessage cbMessage  = new()
            {
                Header  = cbHeader,
                Data    = cbData
            };

            DataMessage pb  = self;

            cbHeader.SendNodeKey    = pb.SndNodeKey;
            cbHeader.SendUserKey    = pb.SndUserKey;
            cbHeader.SendCommKey    = pb.SndCommKey;
            cbHeader.UserId         = pb.UserId;
            cbHeader.VersionInfo    = pb.VersionInfo.ToVersionInfo();

            cbHeader.NodeType       = pb.NodeType.ToQuarelixBasicType();
            cbHeader.NodeInfo       = pb.NodeInfo;

            // The compact yyyyMMddHHmmssfff form written by ToProtoBufType is parsed exactly;
            // on failure the out value is DateTime default and no error is raised.
            DateTime.TryParseExact(pb.CreateMessageTime, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtCreateMessageTime);
            cbHeader.CreateMessageTime  = dtCreateMessageTime;

            DateTime.TryParseExact(pb.ModifyMessageTime, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dtModifyMessageTime);
            cbHeader.ModifyMessageTime  = dtModifyMessageTime;

            cbHeader.ResultCode         = pb.ResultCode.ToQuarelixBasicType();
            cbHeader.ResultErrorCode    = pb.ResultErrorCode.ToQuarelixBasicType();  
            cbHeader.ResultErrorMessage = pb.ResultErrorMessage;

            cbData.MessageActionType    = pb.Action.ToQuarelixBasicType();
            cbData.MessageDataType      = pb.DataType.ToQuarelixBasicType();
            // ToByteArray returns a new array, so later changes to DataContent do not touch the
            // protobuf message.
            cbData.DataContent          = pb.DataContent.ToByteArray();

            return cbMessage;
        }

        #endregion 통신 메시지

        #region 타입 변환

        /// <summary>
        /// These casts carry the underlying number, so each enum pair must keep matching numeric
        /// values. A number with no named member passes through without error.
        /// </summary>
        public static EldaVio.NodeType ToProtoBufType(this LanvoRix.NodeType self) => (EldaVio.NodeType)self;
        public static LanvoRix.NodeType ToQuarelixBasicType(this EldaVio.NodeType self) => (LanvoRix.NodeType)self;

        public static EldaVio.DataType ToProtoBufType(this LanvoRix.DtoDataType self) => (EldaVio.DataType)self;
        public static LanvoRix.DtoDataType ToQuarelixBasicType(this EldaVio.DataType self) => (LanvoRix.DtoDataType)self;

        public static EldaVio.ResultCode ToProtoBufType(this LanvoRix.ResultCode self) => (EldaVio.ResultCode)self;
        public static LanvoRix.ResultCode ToQuarelixBasicType(this EldaVio.ResultCode self) => (LanvoRix.ResultCode)self;

        public static EldaVio.ResultErrorCode ToProtoBufType(this LanvoRix.ResultErrorCode self) => (EldaVio.ResultErrorCode)self;
        public static LanvoRix.ResultErrorCode ToQuarelixBasicType(this EldaVio.ResultErrorCode self) => (LanvoRix.ResultErrorCode)self;

        public static EldaVio.Action ToProtoBufType(this LanvoRix.DtoActionType self) => (EldaVio.Action)self;
        public static LanvoRix.DtoActionType ToQuarelixBasicType(this EldaVio.Action self) => (LanvoRix.DtoActionType)self;

        /// <summary>
        /// Unlike the casts above, this maps member by member, and any value other than the four
        /// listed throws NotImplementedException.
        /// </summary>
        public static LanvoRix.ManipulationType ToQuarelixBasicType(this EldaVio.SetType self) => self switch
        {
            EldaVio.SetType.NONE   => LanvoRix.ManipulationType.NONE,
            EldaVio.SetType.INSERT => LanvoRix.ManipulationType.INSERT,
            EldaVio.SetType.UPDATE => LanvoRix.ManipulationType.UPDATE,
            EldaVio.SetType.DELETE => LanvoRix.ManipulationType.DELETE,
            _                                              => throw new NotImplementedException(),
        };

        /// <summary>
        /// Reverse of the switch above, with the same four members and the same throw for anything
        /// else.
        /// </summary>
        public static EldaVio.SetType ToDtoType(this LanvoRix.ManipulationType self) => self switch
        {
            LanvoRix.ManipulationType.NONE    => EldaVio.SetType.NONE,
            LanvoRix.ManipulationType.INSERT  => EldaVio.SetType.INSERT,
            LanvoRix.ManipulationType.UPDATE  => EldaVio.SetType.UPDATE,
            LanvoRix.ManipulationType.DELETE  => EldaVio.SetType.DELETE,
            _                                       => throw new NotImplementedException()
        };

        #endregion 타입 변환
    }
}
