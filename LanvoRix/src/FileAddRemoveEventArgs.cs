/*
 * Event data for adding or removing files. IsAdd tells which operation ran and IsSuccess whether
 * it succeeded. The generic form also carries the affected files, which are null when none are
 * passed.
 */
namespace LanvoRix
{
    public class FileAddRemoveEventArgs : EventArgs
    {
        public FileAddRemoveEventArgs(bool isSuccess, bool isAdd)
        {
            IsSuccess = isSuccess;
            IsAdd = isAdd;
        }

        public bool IsSuccess { get; set; }
        public bool IsAdd { get; set; }
    }

    public class FileAddRemoveEventArgs<T> : FileAddRemoveEventArgs
    {
        public FileAddRemoveEventArgs(bool isSuccess, bool isAdd, IEnumerable<T> fileList = null)
            : base(isSuccess, isAdd)
        {
            FileList = fileList;
        }

        public IEnumerable<T> FileList { get; set; }
    }
}
