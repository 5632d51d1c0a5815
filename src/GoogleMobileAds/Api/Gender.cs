namespace GoogleMobileAds.Api
{
    // Specifies a user's gender.
    public enum Gender
    {
        // Gender is unknown.
        Unknown = 0,

        // Male gender.
        Male = 1,

        // Female gender.
        Female = 2
    }
}
