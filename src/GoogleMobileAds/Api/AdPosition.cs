#region


// Crossplatform enums, these should not be changed.

#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    ///     Placement options for AdMob banners.
    /// </summary>
    /// <exclude />
    public enum AdPosition
    {
        /// <summary>
        /// Implicit values: Top is 0 and Bottom is 1, so order matters.
        /// </summary>
        Top,
        Bottom
    }
}
