namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  Specifies the position at which to place an AdView on the screen.
    /// </summary>
    public enum AdPosition
    {
      /// <summary>
      ///  Positions the ad at the top of the screen.
      /// </summary>
      Top,

      /// <summary>
      ///  Positions the ad at the bottom of the screen.
      /// </summary>
      Bottom
    }
}
