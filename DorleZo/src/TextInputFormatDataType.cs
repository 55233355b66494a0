namespace DorleZo;


/// <summary>
/// Identifier format that input is checked against.
/// </summary>
public enum TextInputFormatDataType
{
    REMOTE_UNIT_IMEI_UUID,              // 단말기 값 형식 UUID(IMEI)
    REMOTE_UNIT_SERIAL_NUMBER,          // 단말기 값 형식 일련번호
    REMOTE_UNIT_CDN,                    // 단말기 값 형식 CDN
    REMOTE_UNIT_ENTITY_ID_TARGET_SEQ,   // 단말기 값 형식 도시가스 ID 조합
    METER_UNIT_NUMBER,                  // 계량기 값 형식 일련번호
    SUYONGGA_NUMBER,                    // 수용가 번호 형식
    SUYONGGA_CUSTOMER_NUMBER            // 수요처 ID 형식
}
