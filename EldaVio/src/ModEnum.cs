using System;

namespace EldaVio
{
	/// <summary>
	/// Declared [Flags], so INSERT | UPDATE gives 3 and means both operations; any new member needs
	/// a value that is an unused power of two, or it will overlap an existing bit.
	/// </summary>
	[Flags]
	public enum BulkType : int
	{
		INSERT = 1,
		UPDATE = 2,
	}

	/// <summary>
	/// The OriginalName attributes tie each member to its protobuf enum name, so renaming a member
	/// or changing its number must match on both ends of the wire.
	/// </summary>
	public enum DataType : int
	{
		/// <summary>
		/// 일반 데이터 타입
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("NoneDataType")]
		NoneDataType = 0,
		/// <summary>
		/// 메시지 추가 없이 데이터 자체만 사용하는 경우
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("Raw")]
		Raw = 1,
		/// <summary>
		/// 한 줄로 이루어진 String
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("Plain")]
		Plain = 2,
		/// <summary>
		/// Json String
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("Json")]
		Json = 3,
		/// <summary>
		/// Xml String
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("Xml")]
		Xml = 4,
	}

	/// <summary>
	/// The numbers are stored or sent in place of the names, so reordering the members or inserting
	/// one between them changes which field a filter targets.
	/// </summary>
	public enum FilterType : int
	{
		등록일 = 0,
		수정일 = 1,
		사용자_로그인ID = 2,
		사용자_사용자ID = 3,
		수용가_이름 = 4
	}

	/// <summary>
	/// Not marked [Flags], yet the client values are 1, 2 and 4 and the server values 16 and 32, so
	/// each kind owns its own bit and kinds can be combined with bitwise OR. A combined value has
	/// no named member, and 8 is not used.
	/// </summary>
	public enum NodeType : int
	{
		/// <summary>
		/// None
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("NoneNodeType")]
		NoneNodeType = 0,
		/// <summary>
		/// Pc Client / flag:1
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("PcClient")]
		PcClient = 1,
		/// <summary>
		/// Mobile Client / flag：2
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("MobileClient")]
		MobileClient = 2,
		/// <summary>
		/// Web Client / flag:4
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("WebClient")]
		WebClient = 4,
		/// <summary>
		/// Main Server Operation
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ServerOperation")]
		ServerOperation = 16,
		/// <summary>
		/// Main Server Connection
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ServerConnection")]
		ServerConnection = 32,
	}

	/// <summary>
	/// Zero is the protobuf default, so an unset result field is read as NoneResultCode and is
	/// neither success nor failure.
	/// </summary>
	public enum ResultCode : int
	{
		/// <summary>
		/// None
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("NoneResultCode")]
		NoneResultCode = 0,
		/// <summary>
		/// 성공 / 단, 응답수신 후 Promise resolve
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("Success")]
		Success = 1,
		/// <summary>
		/// 일부 성공 / 단, 응답수신 후 Promise resolve
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("SuccessPartial")]
		SuccessPartial = 2,
		/// <summary>
		/// 실패 / 응답수신 후 Promise reject, 에러메시지 출력: ModPopMessage.Expection.Exception
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("Fail")]
		Fail = 3,
		/// <summary>
		/// 에러 / 에러메시지 출력: ModPopMessage.Expection.Exception
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("Error")]
		Error = 4,
	}

	/// <summary>
	/// Codes are grouped in steps of ten, one block per source: 10 client, 20 portal, 30 main
	/// server, 40 database. Inside a block, +1 means Operation and +2 means Connection, so 41 is a
	/// database error on the Operation server. A new code should stay inside the block of its
	/// source.
	/// </summary>
	public enum ResultErrorCode : int
	{
		/// <summary>
		/// None
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("NoneResultErrorCode")]
		NoneResultErrorCode = 0,
		/// <summary>
		/// 일반 오류
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ResultError")]
		ResultError = 1,
		/// <summary>
		/// 클라이언트 오류
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorClient")]
		ErrorClient = 10,
		/// <summary>
		/// Portal 서버 오류 / 사용 케이스 어떤 경우에도 없음 / 무시할 것 !!! / 오류 범위 탐색으로 사용
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorPortal")]
		ErrorPortal = 20,
		/// <summary>
		/// Main 서버 오류
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorServer")]
		ErrorServer = 30,
		/// <summary>
		/// Main 서버 오류 / Operation
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorOperationServer")]
		ErrorOperationServer = 31,
		/// <summary>
		/// Main 서버 오류 / Connection
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorConnectionServer")]
		ErrorConnectionServer = 32,
		/// <summary>
		/// 데이터베이스 오류
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorDataBase")]
		ErrorDataBase = 40,
		/// <summary>
		/// 데이터베이스 오류 / Operation
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorOperationServerDataBase")]
		ErrorOperationServerDataBase = 41,
		/// <summary>
		/// 데이터베이스 오류 / Connection
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorConnectionServerDataBase")]
		ErrorConnectionServerDataBase = 42,
		/// <summary>
		/// 예약분
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("ErrorXXX")]
		ErrorXxx = 50,
		/// <summary>
		/// 인증서 오류
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("CertError")]
		CertError = 60,
		/// <summary>
		/// 내부 실행 오류
		/// </summary>
		[global::Google.Protobuf.Reflection.OriginalName("RequestError")]
		RequestError = 61,
	}

	/// <summary>
	/// 데이터베이스 구문 DML 분류
	/// </summary>
	public enum SetType : int
	{
		/// <summary>
		/// None
		/// </summary>
		NONE        = 0,
		/// <summary>
		/// 일괄삽입
		/// </summary>
		BULK_INSERT = 1,
		/// <summary>
		/// 일괄수정
		/// </summary>
		BULK_UPDATE = 2,
		/// <summary>
		/// 개별삽입
		/// </summary>
		INSERT      = 3,
		/// <summary>
		/// 개별수정
		/// </summary>
		UPDATE      = 4,
		/// <summary>
		/// 삭제
		/// </summary>
		DELETE      = 5,
		/// <summary>
		/// 초기화: 전부삭제 후 ID 초기화
		/// </summary>
		TRUNCATE    = 6,
		/// <summary>
		/// 지정필드 수정
		/// </summary>
		PART_UPDATE = 7,
		/// <summary>
		/// 트랜젝션 개별삽입
		/// </summary>
		TRANS_INSERT = 8,
		/// <summary>
		/// 트랜젝션 개별수정
		/// </summary>
		TRANS_UPDATE = 9,
	}

	/// <summary>
	/// 데이터베이스 구문 DML 분류
	/// </summary>
	public enum SetTypeDml : int
	{
		/// <summary>
		/// None
		/// </summary>
		NONE        = 0,
		/// <summary>
		/// 삽입
		/// </summary>
		INSERT      = 1,
		/// <summary>
		/// 수정
		/// </summary>
		UPDATE      = 2,
		/// <summary>
		/// 삭제
		/// </summary>
		DELETE      = 3,
	}

}
