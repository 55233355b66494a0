namespace AlraVio
{
    /// <summary>
    /// Keys of the data templates in the map resource dictionary (Themes/CommonResources.xaml).
    /// </summary>
    public static class MainTemplates
    {
        public const string SuyoDotToolTipTemplete = "SuyoDotToolTipTemplete";
    }

    /// <summary>
    /// Keys of the images in the map resource dictionary (Themes/CommonResources.xaml).
    /// </summary>
    public static class MainImages
    {
        public const string AddressResultPointMarkerImage = "AddressResultPointMarkerImage";
    }
}
