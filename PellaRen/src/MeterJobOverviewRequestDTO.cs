/*
 * Carries no members, so an instance holds no parameters.
 */
using EldaVio;
using FenteTro;

namespace PellaRen
{
    public class MeterJobOverviewRequestDTO
    {

    }
}
