namespace VeltaLor.Shell.Services
{
    /// <summary>
    /// Finds the modules of a folder and initializes them while the application runs.
    /// </summary>
    public interface IModuleLoadingDynamically
    {
        bool Load(string path);
    }
}
