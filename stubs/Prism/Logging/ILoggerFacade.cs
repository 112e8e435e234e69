// Stand-in for Prism 4 (Microsoft.Practices.Prism.Logging), written for this project from its callers.
namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }

    /// <summary>The logger the framework and the modules write to.</summary>
    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}
