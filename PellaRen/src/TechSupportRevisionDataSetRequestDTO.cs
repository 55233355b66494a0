/*
 * Set request over a FromDateTime to ToDateTime range for one RevisionDataType, with a string
 * Param1 whose meaning depends on that type.
 */
using LanvoRix;
using EldaVio;
using System;

namespace PellaRen
{
    public class TechSupportRevisionDataSetRequestDTO
    {
        public DateTime      FromDateTime       { get; set; }
        public DateTime      ToDateTime         { get; set; }
        public RevisionDataType RevisionDataType   { get; set; }
        // RevisionDataType.Abnormal 일때 : 수용가번호
        public string Param1                    { get; set; }
    }
}
