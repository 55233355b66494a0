/*
 * Event data for a file download: a success flag and IsDataExists, a nullable bool that can be
 * left unset. The generic form adds the downloaded file list, which is null unless supplied.
 */
namespace LanvoRix
{
    public class FileDownloadEventArgs : EventArgs
    {
        public FileDownloadEventArgs(bool isSuccess, bool? isDataExists)
        {
            IsSuccess = isSuccess;
            IsDataExists = isDataExists;
        }

        public bool IsSuccess { get; set; }
        public bool? IsDataExists { get; set; }
    }

    public class FileDownloadEventArgs<T> : FileDownloadEventArgs
    {
        public FileDownloadEventArgs(bool isSuccess, bool? isDataExists, IEnumerable<T> fileList = null)
            : base(isSuccess, isDataExists)
        {
            FileList = fileList;
        }

        public IEnumerable<T> FileList { get; set; }
    }
}
