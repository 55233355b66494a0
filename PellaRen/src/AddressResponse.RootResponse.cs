using Newtonsoft.Json;

namespace PellaRen;

/// <summary>
/// Body of the address search reply; every field is nullable because the service may leave any of
/// them out.
/// </summary>
public class RootResponse
{
    /// <summary>
    /// service
    /// </summary>
    [JsonProperty("service")]
    public Service? Service { get; set; }

    /// <summary>
    /// 상태
    /// </summary>
    [JsonProperty("status")]
    public string? Status { get; set; }

    /// <summary>
    /// 입력된 파라미터
    /// </summary>
    [JsonProperty("input")]
    public Input? Input { get; set; }

    /// <summary>
    /// 결과 컨테이너 배열
    /// </summary>
    [JsonProperty("result")]
    public List<Result>? Result { get; set; }
}

/// <summary>
/// 서비스 정보
/// </summary>
public class Service
{
    /// <summary>
    /// 서비스명
    /// </summary>
    [JsonProperty("name")]
    public string? Name { get; set; }

    /// <summary>
    /// 서비스버전
    /// </summary>
    [JsonProperty("version")]
    public string? Version { get; set; }

    /// <summary>
    /// 요청서비스오퍼레이션명
    /// </summary>
    [JsonProperty("operation")]
    public string? Operation { get; set; }

    /// <summary>
    /// 응답메시지작성시각
    /// </summary>
    [JsonProperty("time")]
    public string? Time { get; set; }
}

/// <summary>
/// 입력 파라미터
/// </summary>
public class Input
{
    /// <summary>
    /// 입력좌표(X,Y)
    /// </summary>
    [JsonProperty("point")]
    public Point? Point { get; set; }

    /// <summary>
    /// EPSG좌표계
    /// </summary>
    [JsonProperty("crs")]
    public string? Crs { get; set; }

    /// <summary>
    /// 주소유형
    /// </summary>
    [JsonProperty("type")]
    public string? Type { get; set; }
}

/// <summary>
/// 좌표 포인트
/// </summary>
public class Point
{
    /// <summary>
    /// 입력된 X좌표
    /// </summary>
    [JsonProperty("x")]
    public string? X { get; set; }

    /// <summary>
    /// 입력된 Y좌표
    /// </summary>
    [JsonProperty("y")]
    public string? Y { get; set; }
}

/// <summary>
/// 검색 결과
/// </summary>
public class Result
{
    /// <summary>
    /// 도로명주소(+우편번호)
    /// </summary>
    [JsonProperty("zipcode")]
    public string? Zipcode { get; set; }

    /// <summary>
    /// 도로명주소/지번주소
    /// </summary>
    [JsonProperty("type")]
    public string? Type { get; set; }

    /// <summary>
    /// 전체 주소 명칭
    /// </summary>
    [JsonProperty("text")]
    public string? Text { get; set; }

    /// <summary>
    /// 주소 구조화(상세단위)
    /// </summary>
    [JsonProperty("structure")]
    public Structure? Structure { get; set; }
}

/// <summary>
/// 주소 구조화 정보
/// </summary>
public class Structure
{
    /// <summary>
    /// 시도 명칭
    /// </summary>
    [JsonProperty("level0")]
    public string? Level0 { get; set; }

    /// <summary>
    /// 시군구명칭
    /// </summary>
    [JsonProperty("level1")]
    public string? Level1 { get; set; }

    /// <summary>
    /// 동읍면리명칭
    /// </summary>
    [JsonProperty("level2")]
    public string? Level2 { get; set; }

    /// <summary>
    /// 리명칭(국토부건물DB에서는 미제공) - 동으로 별도 분리 후 비워서 옴.
    /// </summary>
    [JsonProperty("level3")]
    public string? Level3 { get; set; }

    /// <summary>
    /// 도로명명칭 - 도로명일 경우 담고, 지번일 경우 비어서 옴.
    /// </summary>
    [JsonProperty("level4L")]
    public string? Level4L { get; set; }

    /// <summary>
    /// 읍면동명칭 - 읍면동명일 경우 담고, 지번일 경우 비어서 옴.
    /// </summary>
    [JsonProperty("level4LC")]
    public string? Level4LC { get; set; }

    /// <summary>
    /// 읍면동명칭 - 읍면동일 경우 담고, 도로명일 경우에는 비어서 옴, 지번일 경우 랜드마크로 옴.
    /// </summary>
    [JsonProperty("level4A")]
    public string? Level4A { get; set; }

    /// <summary>
    /// 코드(level4A명칭에 대한 코드) - 읍면동 코드일 경우 담고, 도로명일 경우에는 비어서 옴, 지번일 경우 랜드마크 코드로 옴.
    /// </summary>
    [JsonProperty("level4AC")]
    public string? Level4AC { get; set; }

    /// <summary>
    /// 지번본번(번지), 도로명건물본번호
    /// </summary>
    [JsonProperty("level5")]
    public string? Level5 { get; set; }

    /// <summary>
    /// 상세건물명(+(동,호수)), 지번 + ( +지번부번) 또는 +(동,호수)가 포함
    /// </summary>
    [JsonProperty("detail")]
    public string? Detail { get; set; }
}
