using LanvoRix;

namespace PellaRen;

public class PushDataRequestDTO
{
    /// <summary>
    /// Defaults to PushType.알림 when the sender leaves the type unset.
    /// </summary>
    public PushType PushDataType { get; set; } = PushType.알림;
    public string? Title { get; set; }
    public string? Content { get; set; }
}

public class PushDataResponseDTO
{
    // string이 넣을 데이터가 없는 DTO 이므로 비워둔다.
}
