/*
 * Holds one division record (an id, name and description), with who created and last changed it
 * and when.
 */
using System;

namespace LanvoRix
{
    public class DivisionItemInfo
    {
        public int DivisionId { get; set; }
        public string DivisionName { get; set; }
        public string DivisionDesc { get; set; }

        //------------------------------------------------------------------------------
        //-- 최초저장정보
        public DateTime SaveTime { get; set; }
        public string SaveUserID { get; set; }
        public int SaveUserSequenceID { get; set; }

        //------------------------------------------------------------------------------
        //-- 마지막 수정 정보
        public DateTime ModifyTime { get; set; }
        public string ModifyUserID { get; set; }
        public int ModifyUserSequenceID { get; set; }


        //------------------------------------------------------------------------------
        public DivisionItemInfo()
        {
        }

        /// <summary>
        /// Prints only the descriptive fields. Audit data is left out, so records that differ only
        /// in save or modify details print alike.
        /// </summary>
        public override string ToString() => $"DivisionId: {DivisionId} / DivisionName: {DivisionName}/ DivisionDesc: {DivisionDesc}";
    }
}
