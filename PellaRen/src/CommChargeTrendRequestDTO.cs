/*
 * Adds only a TargetYear date to GetRequestBaseDTO, with no other parameters.
 */
using System;
using EldaVio;

namespace PellaRen;
public class CommChargeTrendRequestDTO : GetRequestBaseDTO
{
    public DateTime TargetYear { get; set; }
}
