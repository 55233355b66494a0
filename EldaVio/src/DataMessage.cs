#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace EldaVio {
  #region Messages
  /// <summary>
  /// The message carried both ways by MainService (CallData, StreamData): the header fields 1 to 17 of
  /// BaseMessage, then the action, the data type and the payload (DataContent) and the relay flag.
  /// Second message type of Protos/quarelix.proto, so its descriptor is MessageTypes[1].
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class DataMessage : pb::IMessage<DataMessage>
      , pb::IBufferMessage
  {
    private static readonly pb::MessageParser<DataMessage> _parser = new pb::MessageParser<DataMessage>(() => new DataMessage());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<DataMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::EldaVio.QuarelixReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DataMessage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DataMessage(DataMessage other) : this() {
      rcvNodeKey_ = other.rcvNodeKey_;
      rcvUserKey_ = other.rcvUserKey_;
      rcvCommKey_ = other.rcvCommKey_;
      sndNodeKey_ = other.sndNodeKey_;
      sndUserKey_ = other.sndUserKey_;
      sndCommKey_ = other.sndCommKey_;
      loginToken_ = other.loginToken_;
      userId_ = other.userId_;
      versionInfo_ = other.versionInfo_;
      nodeType_ = other.nodeType_;
      phoneNumber_ = other.phoneNumber_;
      nodeInfo_ = other.nodeInfo_;
      createMessageTime_ = other.createMessageTime_;
      modifyMessageTime_ = other.modifyMessageTime_;
      resultCode_ = other.resultCode_;
      resultErrorCode_ = other.resultErrorCode_;
      resultErrorMessage_ = other.resultErrorMessage_;
      action_ = other.action_;
      dataType_ = other.dataType_;
      dataContent_ = other.dataContent_;
      useRelay_ = other.useRelay_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public DataMessage Clone() {
      return new DataMessage(this);
    }

    /// <summary>Field number for the "rcvNodeKey" field.</summary>
    public const int RcvNodeKeyFieldNumber = 1;
    private string rcvNodeKey_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string RcvNodeKey {
      get { return rcvNodeKey_; }
      set {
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

    /// <summary>Field number for the "nodeType" field.</summary>
    public const int NodeTypeFieldNumber = 10;
    private global::EldaVio.NodeType nodeType_ = global::EldaVio.NodeType.NoneNodeType;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::EldaVio.NodeType NodeType {
      get { return nodeType_; }
      set {
        nodeType_ = value;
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

    /// <summary>Field number for the "action" field.</summary>
    public const int ActionFieldNumber = 31;
    private global::EldaVio.Action action_ = global::EldaVio.Action.NoneAction;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::EldaVio.Action Action {
      get { return action_; }
      set {
        action_ = value;
      }
    }

    /// <summary>Field number for the "dataType" field.</summary>
    public const int DataTypeFieldNumber = 32;
    private global::EldaVio.DataType dataType_ = global::EldaVio.DataType.NoneDataType;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::EldaVio.DataType DataType {
      get { return dataType_; }
      set {
        dataType_ = value;
      }
    }

    /// <summary>Field number for the "dataContent" field.</summary>
    public const int DataContentFieldNumber = 34;
    private pb::ByteString dataContent_ = pb::ByteString.Empty;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pb::ByteString DataContent {
      get { return dataContent_; }
      set {
        dataContent_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "useRelay" field.</summary>
    public const int UseRelayFieldNumber = 41;
    private bool useRelay_ = false;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool UseRelay {
      get { return useRelay_; }
      set {
        useRelay_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as DataMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(DataMessage other) {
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
      if (NodeType != other.NodeType) return false;
      if (PhoneNumber != other.PhoneNumber) return false;
      if (NodeInfo != other.NodeInfo) return false;
      if (CreateMessageTime != other.CreateMessageTime) return false;
      if (ModifyMessageTime != other.ModifyMessageTime) return false;
      if (ResultCode != other.ResultCode) return false;
      if (ResultErrorCode != other.ResultErrorCode) return false;
      if (ResultErrorMessage != other.ResultErrorMessage) return false;
      if (Action != other.Action) return false;
      if (DataType != other.DataType) return false;
      if (DataContent != other.DataContent) return false;
      if (UseRelay != other.UseRelay) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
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
      if (NodeType != global::EldaVio.NodeType.NoneNodeType) hash ^= NodeType.GetHashCode();
      if (PhoneNumber.Length != 0) hash ^= PhoneNumber.GetHashCode();
      if (NodeInfo.Length != 0) hash ^= NodeInfo.GetHashCode();
      if (CreateMessageTime.Length != 0) hash ^= CreateMessageTime.GetHashCode();
      if (ModifyMessageTime.Length != 0) hash ^= ModifyMessageTime.GetHashCode();
      if (ResultCode != global::EldaVio.ResultCode.NoneResultCode) hash ^= ResultCode.GetHashCode();
      if (ResultErrorCode != global::EldaVio.ResultErrorCode.NoneResultErrorCode) hash ^= ResultErrorCode.GetHashCode();
      if (ResultErrorMessage.Length != 0) hash ^= ResultErrorMessage.GetHashCode();
      if (Action != global::EldaVio.Action.NoneAction) hash ^= Action.GetHashCode();
      if (DataType != global::EldaVio.DataType.NoneDataType) hash ^= DataType.GetHashCode();
      if (DataContent.Length != 0) hash ^= DataContent.GetHashCode();
      if (UseRelay != false) hash ^= UseRelay.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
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
      if (NodeType != global::EldaVio.NodeType.NoneNodeType) {
        output.WriteRawTag(80);
        output.WriteEnum((int) NodeType);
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
      if (ResultCode != global::EldaVio.ResultCode.NoneResultCode) {
        output.WriteRawTag(120);
        output.WriteEnum((int) ResultCode);
      }
      if (ResultErrorCode != global::EldaVio.ResultErrorCode.NoneResultErrorCode) {
        output.WriteRawTag(128, 1);
        output.WriteEnum((int) ResultErrorCode);
      }
      if (ResultErrorMessage.Length != 0) {
        output.WriteRawTag(138, 1);
        output.WriteString(ResultErrorMessage);
      }
      if (Action != global::EldaVio.Action.NoneAction) {
        output.WriteRawTag(248, 1);
        output.WriteEnum((int) Action);
      }
      if (DataType != global::EldaVio.DataType.NoneDataType) {
        output.WriteRawTag(128, 2);
        output.WriteEnum((int) DataType);
      }
      if (DataContent.Length != 0) {
        output.WriteRawTag(146, 2);
        output.WriteBytes(DataContent);
      }
      if (UseRelay != false) {
        output.WriteRawTag(200, 2);
        output.WriteBool(UseRelay);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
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
      if (NodeType != global::EldaVio.NodeType.NoneNodeType) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) NodeType);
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
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ResultErrorCode);
      }
      if (ResultErrorMessage.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(ResultErrorMessage);
      }
      if (Action != global::EldaVio.Action.NoneAction) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) Action);
      }
      if (DataType != global::EldaVio.DataType.NoneDataType) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) DataType);
      }
      if (DataContent.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeBytesSize(DataContent);
      }
      if (UseRelay != false) {
        size += 2 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(DataMessage other) {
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
      if (other.NodeType != global::EldaVio.NodeType.NoneNodeType) {
        NodeType = other.NodeType;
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
      if (other.ResultCode != global::EldaVio.ResultCode.NoneResultCode) {
        ResultCode = other.ResultCode;
      }
      if (other.ResultErrorCode != global::EldaVio.ResultErrorCode.NoneResultErrorCode) {
        ResultErrorCode = other.ResultErrorCode;
      }
      if (other.ResultErrorMessage.Length != 0) {
        ResultErrorMessage = other.ResultErrorMessage;
      }
      if (other.Action != global::EldaVio.Action.NoneAction) {
        Action = other.Action;
      }
      if (other.DataType != global::EldaVio.DataType.NoneDataType) {
        DataType = other.DataType;
      }
      if (other.DataContent.Length != 0) {
        DataContent = other.DataContent;
      }
      if (other.UseRelay != false) {
        UseRelay = other.UseRelay;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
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
            NodeType = (global::EldaVio.NodeType) input.ReadEnum();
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
          case 128: {
            ResultErrorCode = (global::EldaVio.ResultErrorCode) input.ReadEnum();
            break;
          }
          case 138: {
            ResultErrorMessage = input.ReadString();
            break;
          }
          case 248: {
            Action = (global::EldaVio.Action) input.ReadEnum();
            break;
          }
          case 256: {
            DataType = (global::EldaVio.DataType) input.ReadEnum();
            break;
          }
          case 274: {
            DataContent = input.ReadBytes();
            break;
          }
          case 328: {
            UseRelay = input.ReadBool();
            break;
          }
        }
      }
    }

  }
  #endregion

}

#endregion Designer generated code
