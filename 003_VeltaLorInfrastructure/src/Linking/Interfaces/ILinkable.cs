using System.ComponentModel;
using VeltaLor.Infrastructure.Models;

namespace VeltaLor.Infrastructure.Linking.Interfaces
{
    /// <summary>
    /// A screen that takes part in linking: it has a link context, offers linking objects by
    /// kind and receives the object another linked screen selects.
    /// </summary>
    public interface ILinkable
    {
        LinkContext SelectedLinkContext { get; set; }

        BaseModel LinkingObject { set; }

        BindingList<LinkIdentifiers> GetLinkIdentifiers();

        BaseModel GetLinkingObjectByType(LinkIdentifiers objectType);
    }
}
