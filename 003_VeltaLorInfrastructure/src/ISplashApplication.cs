namespace VeltaLor.Infrastructure
{
    /// <summary>
    /// The application's splash screen, which reports start-up progress.
    /// </summary>
    public interface ISplashApplication
    {
        void ShowSplash(string statusMessage = null, bool startAppendTimer = false);

        void HideSplash();

        void UpdateSplashMessage(string message);

        void UpdateProgressMax(int max);

        void UpdateProgress(int progress);

        void DoEvents();
    }
}
