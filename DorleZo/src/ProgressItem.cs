/*
 * A view-model entry for one piece of progress: a message, a three-state message box flag and an
 * urgency flag, each written through the base class's SetProperty. Every instance made through the
 * public constructor takes a fresh Id from one static counter shared by all items.
 */
using FensaTia;
using System.Threading;

namespace DorleZo
{
    public class ProgressItem : ViewModelBase
    {
        /// <summary>
        /// Shared by all instances and starting at 0, so the first Id handed out is 1.
        /// </summary>
        private static long idSeed; // = 0

        public long Id { get; }

        private ProgressItem(long id, string message, bool? isShowMessageBox = true, bool isUrgent = false)
        {
            this.Id = id;
            this.Message = message;
            this.IsShowMessageBox = isShowMessageBox;
            this.IsUrgent = isUrgent;
        }

        /// <summary>
        /// Interlocked.Increment makes the counter bump atomic, so items built on different threads
        /// still get distinct ids; two concurrent calls yield 1 and 2 in some order.
        /// </summary>
        public ProgressItem(string message, bool? isShowMessageBox = true, bool isUrgent = false)
            : this(Interlocked.Increment(ref idSeed), message, isShowMessageBox, isUrgent)
        {
        }

        public string _message;
        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                SetProperty(ref _message, value);
            }
        }

        private bool? _isShowMessageBox;
        /// <summary>
        /// Three-state, with true as the constructor default; null is an allowed value distinct
        /// from false.
        /// </summary>
        public bool? IsShowMessageBox
        {
            get
            {
                return _isShowMessageBox;
            }
            set
            {
                SetProperty(ref _isShowMessageBox, value);
            }
        }

        private bool _isUrgent;
        public bool IsUrgent
        {
            get
            {
                return _isUrgent;
            }
            set
            {
                SetProperty(ref _isUrgent, value);
            }
        }
    }
}
