using LanvoRix;

namespace PellaRen;

/// <summary>
/// Address lookup result for a customer, holding raw and standard addresses, coordinates and the
/// matched block.
/// </summary>
public class AddressInfo
{
    /// <summary>
    /// Parameterless constructor kept so serializers can create the object.
    /// </summary>
    public AddressInfo()
    {

    }
    /// <summary>
    /// Required key; null! only silences the nullable warning, so the caller must set it.
    /// </summary>
    public string Key { get; set; } = null!;
    /// <summary>
    /// 인터넷 주소 검색 API 에서 가져온 도로명 주소 데이터
    /// </summary>
    public string? AddrRoad { get; set; }
    /// <summary>
    /// 인터넷 주소 검색 API 에서 가져온 지번 주소 데이터
    /// </summary>
    public string? AddrParcel { get; set; }
    /// <summary>
    /// 인터넷 주소 검색 API 통해 가장 가까운 블록에서 가져옴. Chu 서버에서 입력하는 정보
    /// </summary>
    public int BlockId { get; set; }
    /// <summary>
    /// 인터넷 주소 검색 API 에서 가져온 X 좌표값
    /// 수용가 테이블 X 좌표가 없는 경우에 검색해서 값을 넣는 용도로도 사용함
    /// </summary>
    public double GisX { get; set; }
    /// <summary>
    /// 인터넷 주소 검색 API 에서 가져온 Y 좌표값
    /// 수용가 테이블 Y 좌표가 없는 경우에 검색해서 값을 넣는 용도로도 사용함
    /// </summary>
    public double GisY { get; set; }


    /// <summary>
    /// 표준주소 도로명 주소
    /// </summary>
    public string? StdAddrRoad { get; set; }
    /// <summary>
    /// 표준주소 지번 주소
    /// </summary>
    public string? StdAddrParcel { get; set; }

    /// <summary>
    /// 검색된 블록코드
    /// </summary>
    public string? SearchedBlockCode { get; set; }
    /// <summary>
    /// 검색된 블록코드 세팅 항목
    /// </summary>
    public int SearchedBlockId { get; set; }
    /// <summary>
    /// 블록검색이 일어난 날짜
    /// </summary>
    public DateTime UpdateDateTime { get; set; } = DateTime.MinValue;
}
