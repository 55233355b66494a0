/*
 * Adds a FromDateTime to ToDateTime window and one IspCommType value to GetRequestBaseDTO.
 */
using System;
using LanvoRix;
using EldaVio;

namespace PellaRen;

public class RmUnitCancelExportInfoRequestDTO : GetRequestBaseDTO
{
    public DateTime FromDateTime { get; set; }
    public DateTime ToDateTime { get; set; }

    public IspCommType IspCommType { get; set; }

}
