using LanvoRix;
using EldaVio;
using FenteTro.Database.Local;

namespace PellaRen
{
    /// <summary>
    /// Carries no fields; the install info query takes no input.
    /// </summary>
    public class TechSupportInstallInfoRequestDTO
    {
    }
}
