namespace GoogleMobileAds.Api
{
    // The position where the banner will be displayed on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Values are explicit; renumbering changes what passed integers mean.
        /// </summary>
        Top = 0,
        Bottom = 1,
    }
}
