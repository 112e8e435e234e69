// Stand-in for Prism 4 (Microsoft.Practices.Prism), written for this project from its callers.
// Two files import these namespaces (035 Unity.Utility, 049 PubSubEvents) and use none of their
// types; each holds one internal class so that the import resolves.
namespace Microsoft.Practices.Prism.PubSubEvents
{
    internal static class NamespaceHolder
    {
    }
}

namespace Microsoft.Practices.Prism.Unity.Utility
{
    internal static class NamespaceHolder
    {
    }
}
