/*
 * Empty request type with no base class and no fields.
 */
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class TechSupportInstallInfoRequestDTO
    {
    }
}
