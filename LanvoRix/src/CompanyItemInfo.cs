/*
 * Holds one company record tied to a project: identifiers, name and description, device, ISP,
 * communication and protocol enums, and creation and change audit data. DateTime is written fully
 * qualified because the file has no using directive for System.
 */
namespace LanvoRix
{
    public class CompanyItemInfo
    {
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string CompanyDesc { get; set; }

        public DeviceType DeviceType { get; set; }

        public int ProjectId { get; set; }

        public int ProjectCompanyTypeId { get; set; }

        public IspType IspType { get; set; }
        public CommType CommType { get; set; }
        /// <summary>
        /// Nothing here checks that these three enum values form a workable combination.
        /// </summary>
        public ProtocolType ProtocolType { get; set; }

        //-- 최초저장정보
        public System.DateTime SaveTime { get; set; }
        public string SaveUserID { get; set; }
        public int SaveUserSequenceID { get; set; }


        //-- 마지막 수정 정보
        public System.DateTime ModifyTime { get; set; }
        public string ModifyUserID { get; set; }
        public int ModifyUserSequenceID { get; set; }

        public override string ToString()
        {
            return $"CompanyId: {CompanyId} / CompanyName: {CompanyName} / CompanyDesc: {CompanyDesc} / ProjectId: {DeviceType} / ProjectCompanyTypeId: {ProjectCompanyTypeId} / ProjectId: {DeviceType} / IspType: {IspType} / CommType: {CommType} / ProtocolType: {ProtocolType}";
        }
    }
}
