namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Enumeration of valid user genders supported by the Google Mobile Ads SDK. 
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male.
        /// </summary>
        Male,

        /// <summary>
        /// Female.
        /// </summary>
        Female,
    }
}
