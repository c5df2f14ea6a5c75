#region


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Gender options for targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so default(Gender) means not specified.
        /// </summary>
        Unknown, // Gender not specified.
        Male,
        Female
    }
}
