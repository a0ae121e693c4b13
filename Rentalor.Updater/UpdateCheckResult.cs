namespace Rentalor.Updater
{
    /// <summary>
    /// The outcome of an update check.
    /// </summary>
    internal enum UpdateCheckResult
    {
        NoUpdateAvailable,
        UpdateAvailable,
        Error
    }
}
