namespace NorveVio
{
    /// <summary>
    /// Slots (FileIndex) of the meter work photos checked by the work info screen
    /// (MeterUnitWorkInfoManagementViewModel): HasErrorByPhotoN watches slot N-1.
    /// </summary>
    public enum ImageClass
    {
        /// <summary>증적1 (RF 방식: 설치 사진)</summary>
        RF_INSTALL_POS = 0,
        /// <summary>증적1</summary>
        NEXUS_INSTALL_POS = 0,
        /// <summary>증적2</summary>
        ATTACH_METER_POS = 1,
        /// <summary>증적3</summary>
        INSTALL_METER_POS = 2,
        /// <summary>증적4</summary>
        NEW_INSTALL_METER_POS = 3,
        /// <summary>증적5 (폐전이면 면제)</summary>
        REMOVE_STAND_POS = 4,
        /// <summary>증적6 (폐전이면 면제)</summary>
        RETURN_COMP_POS = 5,
    }
}
