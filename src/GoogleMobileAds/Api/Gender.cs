namespace GoogleMobileAds.Api
{
    // Specifies a user's gender.
    public enum Gender
    {
        // Specifies that gender is not specified.
        Unknown,

        // Specifies a male user.
        Male,

        // Specifies a female user.
        Female
    }
}
