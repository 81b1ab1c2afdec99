namespace ChartboostSDK
{
    /// <summary>
    /// Enums that represent click error values.
    /// </summary>
    public enum CBClickError
    {
        /// <summary>
        /// The click URL is invalid.
        /// </summary>
        UriInvalid,

        /// <summary>
        /// The click URL is unrecognized.
        /// </summary>
        UriUnrecognized,

        /// <summary>
        /// The age gate is not passed.
        /// </summary>
        AgeGateFailure,

        /// <summary>
        /// There is an internal error. Some internal errors are transient and should be retried.
        /// </summary>
        Internal
    }

    /// <summary>
    /// Enums that represents level's type.
    /// </summary>
    public enum CBLevelType
    {
        /// <summary>
        /// The highest level that a player reached.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,

        /// <summary>
        /// The area where the player currently plays.
        /// </summary>
        CURRENT_AREA = 2,

        /// <summary>
        /// A level for the character played.
        /// </summary>
        CHARACTER_LEVEL = 3,

        /// <summary>
        /// Another sequential level type.
        /// </summary>
        OTHER_SEQUENTIAL = 4,

        /// <summary>
        /// Any other level type.
        /// </summary>
        OTHER_NONSEQUENTIAL = 5
    };

    /// <summary>
    /// Enums for status bar behavior
    /// </summary>
    public enum CBStatusBarBehavior
    {
        /// <summary>
        /// The status bar is ignored. The ad might not be fullscreen.
        /// </summary>
        Ignore,

        /// <summary>
        /// The status bar is respected, except the navigation buttons on the bottom, if present.
        /// </summary>
        RespectButtons,

        /// <summary>
        /// The status bar is respected, hiding the navigation buttons on the bottom.
        /// </summary>
        Respect
    }
}
