/*
 * Lists log files within a FromDateTime to ToDateTime range, filtered by LogSelectType and a
 * SearchFileName string.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class TechSupportLogListRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }
        public DateTime ToDateTime   { get; set; }
        public LogSelectType LogSelectType { get; set; }
        public string SearchFileName   { get; set; }

    }
}
