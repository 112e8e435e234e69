using VeltaLor.Infrastructure;

namespace VeltaLor.Tests
{
    /// <summary>Splash the tests hand to the facade: records the progress maximum the catalog sets.</summary>
    public class TestSplash : ISplashApplication
    {
        public int ProgressMax;
        public void ShowSplash(string statusMessage = null, bool startAppendTimer = false) { }
        public void HideSplash() { }
        public void UpdateSplashMessage(string message) { }
        public void UpdateProgressMax(int max) { ProgressMax = max; }
        public void UpdateProgress(int progress) { }
        public void DoEvents() { }
    }
}
