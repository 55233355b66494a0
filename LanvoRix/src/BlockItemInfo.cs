/*
 * Holds one block record (id, display name, BlockType and description), with who created and last
 * changed it and when. Its only behavior is ToString.
 */
using System;

namespace LanvoRix
{
    public class BlockItemInfo
    {
        public int BlockId { get; set; }
        public string BlockDisplayName { get; set; }
        public BlockType BlockType { get; set; }
        public string BlockDesc { get; set; }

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
        public BlockItemInfo()
        {
        }

        public override string ToString()
        {
            // Audit fields are left out, so two records that differ only in save or modify data
            // print the same.
            return $"BlockId: {BlockId} / BlockDisplayName: {BlockDisplayName} / BlockType: {BlockType} / BlockDesc: {BlockDesc}";
        }
    }
}
