using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.Infrastructure.Linking
{
    /// <summary>
    /// Passes linking objects between screens that share a link context.
    /// </summary>
    public interface ILinkingManager
    {
        void NotifyLinkObjectChange(ILinkable linkable, LinkIdentifiers linkIdentifier);

        void NotifyLinkContextChange(ViewModelBase viewModel);
    }
}
