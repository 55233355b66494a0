namespace FensaTia
{
    /// <summary>
    /// - IsModal - Usage: 모달창으로 출력 여부 <br/>
    /// - IsNew - Usage: 새창 열기 여부
    /// </summary>
    public class WindowRequestMessage
    {
        /// <summary>
        /// Both flags default to false, meaning a non-modal window that reuses an existing one.
        /// </summary>
        public WindowRequestMessage(bool isModal = false, bool isNew = false)
        {
            IsModal = isModal;
            IsNew = isNew;
        }

        public bool IsModal { get; }
        public bool IsNew { get; }
    }
}
