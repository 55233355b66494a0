/*
 * Adds a ProjectId, a FromDateTime to ToDateTime window, a WorkBoardType, and Writer and Content
 * strings to GetRequestBaseDTO.
 */
using System;
using LanvoRix;
using EldaVio;

namespace PellaRen
{
    public class ProjectWorkBoardListRequestDTO : GetRequestBaseDTO
    {

        public int ProjectId { get; set; }

        public DateTime FromDateTime { get; set; }

        public DateTime ToDateTime { get; set; }

        public WorkBoardType WorkBoardType { get; set; }

        public string Writer { get; set; }

        public string Content { get; set; }



    }
}
