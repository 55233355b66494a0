using FensaTia;
using System.Collections.Generic;

namespace AlraVio
{
    /// <summary>
    /// Groups the install progress entries of one installer, identified by company and installer
    /// id.
    /// </summary>
    public class InstallProgressMarkerInfo : ViewModelBase
    {
        /// <summary>
        /// 회사 아이디
        /// </summary>
        private int _companyID;
        /// <summary>
        /// 회사 아이디
        /// </summary>
        public int CompanyID
        {
            get { return _companyID; }
            set { SetProperty(ref _companyID, value); }
        }
        /// <summary>
        /// 시공자 이름
        /// </summary>
        private string _workmanName;
        /// <summary>
        /// 시공자 이름
        /// </summary>
        public string WorkManName
        {
            get { return _workmanName; }
            set { SetProperty(ref _workmanName, value); }
        }
        /// <summary>
        /// 시공자 아이디
        /// </summary>
        private string _workmanId;
        /// <summary>
        /// 시공자 아이디
        /// </summary>
        public string WorkManId
        {
            get { return _workmanId; }
            set { SetProperty(ref _workmanId, value); }
        }
        /// <summary>
        /// 시공자별 시공진행 리스트
        /// </summary>
        private List<InstallProgress> _installProgressList=new List<InstallProgress>();
        /// <summary>
        /// 시공자별 시공진행 리스트
        /// </summary>
        public List<InstallProgress> InstallProgressList
        {
            // Adding entries to this list raises no change notice; only replacing the whole list
            // does.
            get { return _installProgressList; }
            set { SetProperty(ref _installProgressList, value); }
        }
    }
}
