namespace ChartboostSDK
{
    public enum CBImpressionError
    {
        Internal = 0,
        InternetUnavailable = 1,
        TooManyConnections = 2,
        WrongOrientation = 3,
        FirstSessionInterstitialsDisabled = 4,
        NetworkFailure = 5,
        NoAdFound = 6,
        /// <summary>
        /// Values are explicit and skip 7. Reordering or renumbering members changes what each
        /// number means.
        /// </summary>
        ImpressionAlreadyVisible = 8,
        NoHostActivity = 9,
        UserCancellation = 10,
        InvalidLocation = 11,
        VideoUnAvailable = 12, /// Requested video does not exist
        VideoIdMissing = 13, /// Video Id Field in json not found or empty.
        ErrorPlayingVideo = 14, /// Video Play Error.
        InvalidResponse = 15, /// Invalid response from cache.
        AssetsDownloadFailure = 16, /// Assets Download Failure!
        ErrorCreatingView = 17, /// Error in creating view!
        ErrorDisplayingView = 18, /// Error displaying view!
    }
}
