/*
 * Bundles a project, its company mapping and a completed count.
 */
using EldaVio;

namespace PellaRen;

public class ProjectCompanyBundleInfo
{
    public HisProject HisProject { get; set; }

    public HisProjectCompanyMap HisProjectCompanyMap { get; set; }

    public int CompleteCount { get; set; }
}
