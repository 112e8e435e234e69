using System.ComponentModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.LinkingManagerModule;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.Linking.Interfaces;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Models;
using Xunit;

namespace VeltaLor.Tests.Linking
{
    public class LinkingManagerTests
    {
        /// <summary>A linkable screen of the tests: offers its selection and keeps what linking hands it.</summary>
        private class Screen : ILinkable
        {
            public BaseModel Selection;
            public BaseModel Received;
            public LinkContext SelectedLinkContext { get; set; }
            public BaseModel LinkingObject { set { Received = value; } }
            public BindingList<LinkIdentifiers> GetLinkIdentifiers() { return new BindingList<LinkIdentifiers> { LinkIdentifiers.Symbol }; }
            public BaseModel GetLinkingObjectByType(LinkIdentifiers objectType) { return Selection; }
        }

        /// <summary>The linking manager as the shell's container holds it once its module has run.</summary>
        private static ILinkingManager StartLinkingManager()
        {
            var container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance(new LocalizationService());
            InfrastructureFacade.Instance.Container = container;
            new LinkingManagerModule(container).Initialize();
            return container.Resolve<ILinkingManager>();
        }

        [Fact]
        public void ScreensSharingALinkContextReceiveEachOthersSelectionAndOthersDoNot()
        {
            var manager = StartLinkingManager();

            var first = new Screen { SelectedLinkContext = new LinkContext { ID = 1 } };
            var second = new Screen { SelectedLinkContext = new LinkContext { ID = 1 } };
            var other = new Screen { SelectedLinkContext = new LinkContext { ID = 2 } };
            manager.NotifyLinkObjectChange(second, LinkIdentifiers.Symbol);
            manager.NotifyLinkObjectChange(other, LinkIdentifiers.Symbol);

            first.Selection = new BaseModel { ID = "SYM" };
            manager.NotifyLinkObjectChange(first, LinkIdentifiers.Symbol);

            Assert.Same(first.Selection, second.Received);
            Assert.Null(other.Received);
            Assert.Null(first.Received);
        }
    }
}
