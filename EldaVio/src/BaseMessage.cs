/*
 * Converts a message of seventeen scalar fields, fourteen strings and three enums, to and from the
 * protocol buffer wire format using the Google.Protobuf runtime. Writing starts at WriteTo, which
 * hands the message to the runtime, and the runtime calls back into InternalWriteTo. Parsing
 * starts at Parser or MergeFrom(CodedInputStream), and the runtime calls back into
 * InternalMergeFrom. Each field treats the empty string, or the None member it starts with, as its
 * default, and skips that value when writing, sizing, hashing and merging. CalculateSize,
 * InternalWriteTo and InternalMergeFrom must agree field by field on tags and sizes. Any field the
 * parser does not handle is kept in _unknownFields and written out again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace EldaVio {
  #region Messages
  /// <summary>
  /// The debugger shows the JSON text from ToString instead of the type name, and nq drops the
  /// surrounding quotes.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class BaseMessage : pb::IMessage<BaseMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// One parser is shared by all callers, and its factory builds a fresh BaseMessage for each
    /// parse, so a parsed message never shares field storage with an existing instance.
    /// </summary>
    private static readonly pb::MessageParser<BaseMessage> _parser = new pb::MessageParser<BaseMessage>(() => new BaseMessage());
    /// <summary>
    /// Holds fields read from input whose tag the parser's switch does not handle. It stays null
    /// until the first such field arrives, so every use below either tests it for null or passes it
    /// to an UnknownFieldSet helper.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<BaseMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // The descriptor is found by position: index 0 is the first message type listed in the
      // QuarelixReflection file descriptor, so it depends on the order of messages there.
      get { return global::EldaVio.QuarelixReflection.Descriptor.MessageTypes[0]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BaseMessage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BaseMessage(BaseMessage other) : this() {
      rcvNodeKey_ = other.rcvNodeKey_;
      rcvUserKey_ = other.rcvUserKey_;
      rcvCommKey_ = other.rcvCommKey_;
      sndNodeKey_ = other.sndNodeKey_;
      sndUserKey_ = other.sndUserKey_;
      sndCommKey_ = other.sndCommKey_;
      loginToken_ = other.loginToken_;
      userId_ = other.userId_;
      versionInfo_ = other.versionInfo_;
      noteType_ = other.noteType_;
      phoneNumber_ = other.phoneNumber_;
      nodeInfo_ = other.nodeInfo_;
      createMessageTime_ = other.createMessageTime_;
      modifyMessageTime_ = other.modifyMessageTime_;
      resultCode_ = other.resultCode_;
      resultErrorCode_ = other.resultErrorCode_;
      resultErrorMessage_ = other.resultErrorMessage_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BaseMessage Clone() {
      return new BaseMessage(this);
    }

    /// <summary>Field number for the "rcvNodeKey" field.</summary>
    public const int RcvNodeKeyFieldNumber = 1;
    /// <summary>
    /// Starts as the empty string, not null, and the setter rejects null. That lets every Length
    /// check below read the field without a null test.
    /// </summary>
    private string rcvNodeKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RcvNodeKey {
      get { return rcvNodeKey_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so a bad assignment fails here
        // instead of during serialization. To clear the field, assign the empty string, which is
        // then left out of the output.
        rcvNodeKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "rcvUserKey" field.</summary>
    public const int RcvUserKeyFieldNumber = 2;
    private string rcvUserKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RcvUserKey {
      get { return rcvUserKey_; }
      set {
        rcvUserKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "rcvCommKey" field.</summary>
    public const int RcvCommKeyFieldNumber = 3;
    private string rcvCommKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RcvCommKey {
      get { return rcvCommKey_; }
      set {
        rcvCommKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sndNodeKey" field.</summary>
    public const int SndNodeKeyFieldNumber = 4;
    private string sndNodeKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SndNodeKey {
      get { return sndNodeKey_; }
      set {
        sndNodeKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sndUserKey" field.</summary>
    public const int SndUserKeyFieldNumber = 5;
    private string sndUserKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SndUserKey {
      get { return sndUserKey_; }
      set {
        sndUserKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sndCommKey" field.</summary>
    public const int SndCommKeyFieldNumber = 6;
    private string sndCommKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string SndCommKey {
      get { return sndCommKey_; }
      set {
        sndCommKey_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "loginToken" field.</summary>
    public const int LoginTokenFieldNumber = 7;
    private string loginToken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LoginToken {
      get { return loginToken_; }
      set {
        loginToken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "userId" field.</summary>
    public const int UserIdFieldNumber = 8;
    private string userId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UserId {
      get { return userId_; }
      set {
        userId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "versionInfo" field.</summary>
    public const int VersionInfoFieldNumber = 9;
    private string versionInfo_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string VersionInfo {
      get { return versionInfo_; }
      set {
        versionInfo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "noteType" field.</summary>
    public const int NoteTypeFieldNumber = 10;
    /// <summary>
    /// Enum fields have no setter check, so any integer cast to NodeType is accepted, including one
    /// with no named member.
    /// </summary>
    private global::EldaVio.NodeType noteType_ = global::EldaVio.NodeType.NoneNodeType;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::EldaVio.NodeType NoteType {
      get { return noteType_; }
      set {
        noteType_ = value;
      }
    }

    /// <summary>Field number for the "phoneNumber" field.</summary>
    public const int PhoneNumberFieldNumber = 11;
    private string phoneNumber_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PhoneNumber {
      get { return phoneNumber_; }
      set {
        phoneNumber_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "nodeInfo" field.</summary>
    public const int NodeInfoFieldNumber = 12;
    private string nodeInfo_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string NodeInfo {
      get { return nodeInfo_; }
      set {
        nodeInfo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "createMessageTime" field.</summary>
    public const int CreateMessageTimeFieldNumber = 13;
    private string createMessageTime_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CreateMessageTime {
      get { return createMessageTime_; }
      set {
        createMessageTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "modifyMessageTime" field.</summary>
    public const int ModifyMessageTimeFieldNumber = 14;
    private string modifyMessageTime_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ModifyMessageTime {
      get { return modifyMessageTime_; }
      set {
        modifyMessageTime_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "resultCode" field.</summary>
    public const int ResultCodeFieldNumber = 15;
    /// <summary>
    /// NoneResultCode is both the starting value and the value left out of serialization, so a
    /// fresh message reports neither success nor failure until ResultCode is set.
    /// </summary>
    private global::EldaVio.ResultCode resultCode_ = global::EldaVio.ResultCode.NoneResultCode;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::EldaVio.ResultCode ResultCode {
      get { return resultCode_; }
      set {
        resultCode_ = value;
      }
    }

    /// <summary>Field number for the "resultErrorCode" field.</summary>
    public const int ResultErrorCodeFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first field whose tag takes two bytes, which is why its write and size code
    /// differ from the fields before it.
    /// </summary>
    private global::EldaVio.ResultErrorCode resultErrorCode_ = global::EldaVio.ResultErrorCode.NoneResultErrorCode;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::EldaVio.ResultErrorCode ResultErrorCode {
      get { return resultErrorCode_; }
      set {
        resultErrorCode_ = value;
      }
    }

    /// <summary>Field number for the "resultErrorMessage" field.</summary>
    public const int ResultErrorMessageFieldNumber = 17;
    private string resultErrorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ResultErrorMessage {
      get { return resultErrorMessage_; }
      set {
        resultErrorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // An object of any other type, or null, becomes null through the as cast and so compares
      // unequal.
      return Equals(other as BaseMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(BaseMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (RcvNodeKey != other.RcvNodeKey) return false;
      if (RcvUserKey != other.RcvUserKey) return false;
      if (RcvCommKey != other.RcvCommKey) return false;
      if (SndNodeKey != other.SndNodeKey) return false;
      if (SndUserKey != other.SndUserKey) return false;
      if (SndCommKey != other.SndCommKey) return false;
      if (LoginToken != other.LoginToken) return false;
      if (UserId != other.UserId) return false;
      if (VersionInfo != other.VersionInfo) return false;
      if (NoteType != other.NoteType) return false;
      if (PhoneNumber != other.PhoneNumber) return false;
      if (NodeInfo != other.NodeInfo) return false;
      if (CreateMessageTime != other.CreateMessageTime) return false;
      if (ModifyMessageTime != other.ModifyMessageTime) return false;
      if (ResultCode != other.ResultCode) return false;
      if (ResultErrorCode != other.ResultErrorCode) return false;
      if (ResultErrorMessage != other.ResultErrorMessage) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that differs from its default, with the
      // same skips as InternalWriteTo. Default fields add nothing, so two messages that Equals
      // accepts get the same hash. For example, a message with only UserId set hashes to 1 ^
      // UserId.GetHashCode().
      int hash = 1;
      if (RcvNodeKey.Length != 0) hash ^= RcvNodeKey.GetHashCode();
      if (RcvUserKey.Length != 0) hash ^= RcvUserKey.GetHashCode();
      if (RcvCommKey.Length != 0) hash ^= RcvCommKey.GetHashCode();
      if (SndNodeKey.Length != 0) hash ^= SndNodeKey.GetHashCode();
      if (SndUserKey.Length != 0) hash ^= SndUserKey.GetHashCode();
      if (SndCommKey.Length != 0) hash ^= SndCommKey.GetHashCode();
      if (LoginToken.Length != 0) hash ^= LoginToken.GetHashCode();
      if (UserId.Length != 0) hash ^= UserId.GetHashCode();
      if (VersionInfo.Length != 0) hash ^= VersionInfo.GetHashCode();
      // Enums join the hash only when not None, matching how they are skipped on output.
      if (NoteType != global::EldaVio.NodeType.NoneNodeType) hash ^= NoteType.GetHashCode();
      if (PhoneNumber.Length != 0) hash ^= PhoneNumber.GetHashCode();
      if (NodeInfo.Length != 0) hash ^= NodeInfo.GetHashCode();
      if (CreateMessageTime.Length != 0) hash ^= CreateMessageTime.GetHashCode();
      if (ModifyMessageTime.Length != 0) hash ^= ModifyMessageTime.GetHashCode();
      if (ResultCode != global::EldaVio.ResultCode.NoneResultCode) hash ^= ResultCode.GetHashCode();
      if (ResultErrorCode != global::EldaVio.ResultErrorCode.NoneResultErrorCode) hash ^= ResultErrorCode.GetHashCode();
      if (ResultErrorMessage.Length != 0) hash ^= ResultErrorMessage.GetHashCode();
      if (_unknownFields != null) {
        // Unknown fields count toward the hash because Equals also compares them.
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Builds JSON text through the runtime's diagnostic formatter. The debugger display above
      // calls it.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo through IBufferMessage.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is (field number << 3) | wire type. For RcvNodeKey, field 1 with length-delimited
      // type 2, that gives 8 + 2 = 10. Strings are written only when non-empty, in field-number
      // order.
      if (RcvNodeKey.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(RcvNodeKey);
      }
      if (RcvUserKey.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(RcvUserKey);
      }
      if (RcvCommKey.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(RcvCommKey);
      }
      if (SndNodeKey.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(SndNodeKey);
      }
      if (SndUserKey.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(SndUserKey);
      }
      if (SndCommKey.Length != 0) {
        output.WriteRawTag(50);
        output.WriteString(SndCommKey);
      }
      if (LoginToken.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(LoginToken);
      }
      if (UserId.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(UserId);
      }
      if (VersionInfo.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(VersionInfo);
      }
      // NoneNodeType is the default for NoteType, so it is never written; a receiver reads a
      // missing field 10 as NoneNodeType.
      if (NoteType != global::EldaVio.NodeType.NoneNodeType) {
        // 80 is field 10 shifted left by three, with varint wire type 0 added.
        output.WriteRawTag(80);
        output.WriteEnum((int) NoteType);
      }
      if (PhoneNumber.Length != 0) {
        output.WriteRawTag(90);
        output.WriteString(PhoneNumber);
      }
      if (NodeInfo.Length != 0) {
        output.WriteRawTag(98);
        output.WriteString(NodeInfo);
      }
      if (CreateMessageTime.Length != 0) {
        output.WriteRawTag(106);
        output.WriteString(CreateMessageTime);
      }
      if (ModifyMessageTime.Length != 0) {
        output.WriteRawTag(114);
        output.WriteString(ModifyMessageTime);
      }
      // NoneResultCode is the default and is never written, so a message with no result field
      // decodes as NoneResultCode, neither a success nor a failure.
      if (ResultCode != global::EldaVio.ResultCode.NoneResultCode) {
        // 120 is field 15 as a varint: 15 << 3 = 120.
        output.WriteRawTag(120);
        output.WriteEnum((int) ResultCode);
      }
      if (ResultErrorCode != global::EldaVio.ResultErrorCode.NoneResultErrorCode) {
        // Field 16 gives 16 << 3 = 128, which needs more than seven bits. The tag is written as
        // two varint bytes: 128 (low bits 0 plus the continuation bit), then 1.
        output.WriteRawTag(128, 1);
        output.WriteEnum((int) ResultErrorCode);
      }
      if (ResultErrorMessage.Length != 0) {
        // Field 17 with wire type 2 gives 136 + 2 = 138. As a varint that is two bytes: 138 (low
        // bits 10 plus the continuation bit), then 1.
        output.WriteRawTag(138, 1);
        output.WriteString(ResultErrorMessage);
      }
      if (_unknownFields != null) {
        // Unrecognised fields go last, after all known fields, whatever their numbers. The parser
        // accepts fields in any order, so they are read back the same way.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Adds, for each non-default field, its tag bytes plus its payload, and the string helper
      // counts the length prefix. For example, UserId = "abc" costs 1 tag byte + 1 length byte + 3
      // bytes = 5. This total must match what InternalWriteTo produces.
      int size = 0;
      if (RcvNodeKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RcvNodeKey);
      }
      if (RcvUserKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RcvUserKey);
      }
      if (RcvCommKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(RcvCommKey);
      }
      if (SndNodeKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SndNodeKey);
      }
      if (SndUserKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SndUserKey);
      }
      if (SndCommKey.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SndCommKey);
      }
      if (LoginToken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LoginToken);
      }
      if (UserId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserId);
      }
      if (VersionInfo.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(VersionInfo);
      }
      if (NoteType != global::EldaVio.NodeType.NoneNodeType) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) NoteType);
      }
      if (PhoneNumber.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PhoneNumber);
      }
      if (NodeInfo.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(NodeInfo);
      }
      if (CreateMessageTime.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CreateMessageTime);
      }
      if (ModifyMessageTime.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ModifyMessageTime);
      }
      if (ResultCode != global::EldaVio.ResultCode.NoneResultCode) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ResultCode);
      }
      if (ResultErrorCode != global::EldaVio.ResultErrorCode.NoneResultErrorCode) {
        // The constant is 2 rather than 1 because the tags of fields 16 and 17 take two bytes
        // each, as written in InternalWriteTo.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ResultErrorCode);
      }
      if (ResultErrorMessage.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ResultErrorMessage);
      }
      if (_unknownFields != null) {
        // The unknown fields add their own encoded size, tags included.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(BaseMessage other) {
      if (other == null) {
        return;
      }
      if (other.RcvNodeKey.Length != 0) {
        RcvNodeKey = other.RcvNodeKey;
      }
      if (other.RcvUserKey.Length != 0) {
        RcvUserKey = other.RcvUserKey;
      }
      if (other.RcvCommKey.Length != 0) {
        RcvCommKey = other.RcvCommKey;
      }
      if (other.SndNodeKey.Length != 0) {
        SndNodeKey = other.SndNodeKey;
      }
      if (other.SndUserKey.Length != 0) {
        SndUserKey = other.SndUserKey;
      }
      if (other.SndCommKey.Length != 0) {
        SndCommKey = other.SndCommKey;
      }
      if (other.LoginToken.Length != 0) {
        LoginToken = other.LoginToken;
      }
      if (other.UserId.Length != 0) {
        UserId = other.UserId;
      }
      if (other.VersionInfo.Length != 0) {
        VersionInfo = other.VersionInfo;
      }
      if (other.NoteType != global::EldaVio.NodeType.NoneNodeType) {
        NoteType = other.NoteType;
      }
      if (other.PhoneNumber.Length != 0) {
        PhoneNumber = other.PhoneNumber;
      }
      if (other.NodeInfo.Length != 0) {
        NodeInfo = other.NodeInfo;
      }
      if (other.CreateMessageTime.Length != 0) {
        CreateMessageTime = other.CreateMessageTime;
      }
      if (other.ModifyMessageTime.Length != 0) {
        ModifyMessageTime = other.ModifyMessageTime;
      }
      // Because NoneResultCode is the default, merging a source with no result keeps this
      // message's existing ResultCode.
      if (other.ResultCode != global::EldaVio.ResultCode.NoneResultCode) {
        ResultCode = other.ResultCode;
      }
      if (other.ResultErrorCode != global::EldaVio.ResultErrorCode.NoneResultErrorCode) {
        ResultErrorCode = other.ResultErrorCode;
      }
      if (other.ResultErrorMessage.Length != 0) {
        ResultErrorMessage = other.ResultErrorMessage;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage feeds the stream to InternalMergeFrom, so values already in this message
      // stay unless the input carries the same field.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop. Each pass reads one tag and
      // then that field's value.
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are its wire type, and type 4 marks the end of a group.
      // Returning here hands control back to whoever is reading that group.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            // Any tag not listed is stored in _unknownFields instead of dropped. That includes a
            // known field number with an unexpected wire type, such as field 1 as a varint, whose
            // tag is 8 rather than 10.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If a field appears more than once in the input, each read overwrites the last, so
            // the final value wins.
            RcvNodeKey = input.ReadString();
            break;
          }
          case 18: {
            RcvUserKey = input.ReadString();
            break;
          }
          case 26: {
            RcvCommKey = input.ReadString();
            break;
          }
          case 34: {
            SndNodeKey = input.ReadString();
            break;
          }
          case 42: {
            SndUserKey = input.ReadString();
            break;
          }
          case 50: {
            SndCommKey = input.ReadString();
            break;
          }
          case 58: {
            LoginToken = input.ReadString();
            break;
          }
          case 66: {
            UserId = input.ReadString();
            break;
          }
          case 74: {
            VersionInfo = input.ReadString();
            break;
          }
          case 80: {
            // The number read is cast without a range check, so a value NodeType does not name is
            // kept and written back unchanged.
            NoteType = (global::EldaVio.NodeType) input.ReadEnum();
            break;
          }
          case 90: {
            PhoneNumber = input.ReadString();
            break;
          }
          case 98: {
            NodeInfo = input.ReadString();
            break;
          }
          case 106: {
            CreateMessageTime = input.ReadString();
            break;
          }
          case 114: {
            ModifyMessageTime = input.ReadString();
            break;
          }
          case 120: {
            ResultCode = (global::EldaVio.ResultCode) input.ReadEnum();
            break;
          }
          // 128 matches the whole two-byte tag of field 16, because ReadTag returns the decoded
          // varint, not its first byte.
          case 128: {
            ResultErrorCode = (global::EldaVio.ResultErrorCode) input.ReadEnum();
            break;
          }
          case 138: {
            // Like the other strings, an empty value read here is stored, but it will not be
            // written out again.
            ResultErrorMessage = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
