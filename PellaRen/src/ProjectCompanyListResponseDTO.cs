/*
 * List response whose items are ProjectCompanyBundleInfo records; it adds nothing to its base.
 */
using EldaVio;

namespace PellaRen;

public class ProjectCompanyListResponseDTO : GetResponseBaseDTO<ProjectCompanyBundleInfo>
{
}
