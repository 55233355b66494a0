/*
 * Search filter for the upload history of meter replacement lists: a date range plus company and
 * uploaded file names.
 */
using EldaVio;
using System;

namespace PellaRen
{
    public class MeterRepaceListUploadHisListRequestDTO : GetRequestBaseDTO
    {
        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }

        public string CompanyName { get; set; }

        public string UploadFileName { get; set; }


    }
}
