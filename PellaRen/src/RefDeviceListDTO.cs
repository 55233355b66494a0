/*
 * An empty request and response pair that returns RefDeviceInfo items.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen;
public class RefDeviceListRequestDTO : GetRequestBaseDTO
{
}

public class RefDeviceListResponseDTO : GetResponseBaseDTO<RefDeviceInfo?>
{
}
