namespace LanvoRix
{
    /// <summary>
    /// 알림 타입
    /// </summary>
    public enum PushType 
    {
		/// <summary>
		/// The only member, so its value is 0.
		/// </summary>
		알림
	}

	/// <summary>
	/// 팝업(다운로드 프로세스) 타입
	/// </summary>
	public enum PopUpType 
    {
        /// <summary>
        /// Only NONE is numbered; USER_ADD_REQ is 1 and TEST is 11 by order.
        /// </summary>
        NONE = 0, 
        USER_ADD_REQ, USER_ADD, USER_DEL, DB_VER, SEND_TXT_MSG, TXT_MSG_LIST, MSG_BOX, SHUTDOWN, VB_INPUT_BOX, DEV_LOG, TEST
    }

}
