namespace GoogleMobileAds.Api
{
    /// Enumerates genders that can be specified for a targeting information.
    public enum Gender
    {
        /// Users with unknown gender.
        Unknown = 0,
        /// Male users.
        Male = 1,
        /// Female users.
        Female = 2,
    }
}
