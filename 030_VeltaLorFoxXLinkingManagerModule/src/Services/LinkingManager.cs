using System;
using System.Collections.Generic;
using System.Linq;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.FoxX.LinkingManagerModule.Services
{
    /// <summary>
    /// Joins the screens that share a link context. A screen becomes known here when it tells of its
    /// link context or of a changed linking object; closed screens drop out once collected. A link made
    /// on screen (LinkContextChangedEvent) gives a screen with no link context a new one.
    /// </summary>
    public class LinkingManager : ILinkingManager
    {
        private readonly List<WeakReference> _linkables = new List<WeakReference>();

        /// <summary>
        /// The screen joins its link context and takes the objects the other screens of it show.
        /// </summary>
        public void NotifyLinkContextChange(ViewModelBase viewModel)
        {
            var linkable = viewModel as ILinkable;
            if (linkable != null)
                TakeLinkedObjects(linkable);
        }

        /// <summary>
        /// Subscriber of LinkContextChangedEvent, which the panes publish for a screen the user has just
        /// linked.
        /// </summary>
        public void OnLinkContextChanged(ViewModelBase viewModel)
        {
            var linkable = viewModel as ILinkable;
            if (linkable != null)
                JoinLinkContext(linkable);
        }

        /// <summary>
        /// A linked screen joins its link context; one with none yet starts a new one, numbered after
        /// the highest in use.
        /// </summary>
        private void JoinLinkContext(ILinkable linkable)
        {
            if (linkable.SelectedLinkContext == null)
            {
                _linkables.RemoveAll(r => !r.IsAlive);
                int id = _linkables.Select(r => r.Target as ILinkable)
                                   .Where(l => l != null && l.SelectedLinkContext != null)
                                   .Select(l => l.SelectedLinkContext.ID)
                                   .DefaultIfEmpty(0).Max() + 1;
                linkable.SelectedLinkContext = new LinkContext { ID = id, ResourceKey = "LinkContext" };
            }
            TakeLinkedObjects(linkable);
        }

        private void TakeLinkedObjects(ILinkable linkable)
        {
            Register(linkable);
            foreach (var other in GetLinked(linkable))
            {
                foreach (var linkIdentifier in other.GetLinkIdentifiers())
                {
                    var linkingObject = other.GetLinkingObjectByType(linkIdentifier);
                    if (linkingObject != null)
                        linkable.LinkingObject = linkingObject;
                }
            }
        }

        /// <summary>
        /// Hands the source's object of the given kind to every other screen of its link context;
        /// each screen takes the kinds of object it shows.
        /// </summary>
        public void NotifyLinkObjectChange(ILinkable source, LinkIdentifiers linkIdentifier)
        {
            Register(source);
            var linked = GetLinked(source);
            if (linked.Count == 0)
                return;

            var linkingObject = source.GetLinkingObjectByType(linkIdentifier);
            foreach (var linkable in linked)
                linkable.LinkingObject = linkingObject;
        }

        private void Register(ILinkable linkable)
        {
            _linkables.RemoveAll(r => !r.IsAlive);
            if (!_linkables.Any(r => ReferenceEquals(r.Target, linkable)))
                _linkables.Add(new WeakReference(linkable));
        }

        private List<ILinkable> GetLinked(ILinkable linkable)
        {
            var linkContext = linkable.SelectedLinkContext;
            if (linkContext == null)
                return new List<ILinkable>();

            return _linkables.Select(r => r.Target as ILinkable)
                             .Where(l => l != null && !ReferenceEquals(l, linkable) && linkContext.Equals(l.SelectedLinkContext))
                             .ToList();
        }
    }
}
