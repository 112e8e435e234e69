using System.Text;
using Microsoft.Practices.Unity;
using VeltaLor.FoxX.PricingInfrastructure.BusinessObjects.WatchList;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Localization;
using VeltaLor.Infrastructure.Persistence;
using Xunit;

namespace VeltaLor.Tests.WatchLists
{
    /// <summary>The file store that the cache manager keeps watch lists in (009), started as the shell starts it.</summary>
    public class FilePersistenceConnectorTests
    {
        private readonly IPersistenceConnector _connector;
        private readonly IFilePersistenceConnector _files;

        public FilePersistenceConnectorTests()
        {
            var container = new UnityContainer();
            container.RegisterInstance(new LocalizationService());
            InfrastructureFacade.Instance.Container = container;
            new FilePersistenceConnector.FilePersistenceConnector(container).Initialize();
            _connector = container.Resolve<IPersistenceConnector>();
            _files = container.Resolve<IFilePersistenceConnector>();
        }

        [Fact]
        public void AWatchListFileSavedInItsFolderIsLoadedBackAndRemoved()
        {
            const string key = "DataCache\\user1\\WatchListItem\\Banks_WatchList.dat";
            var bytes = Encoding.UTF8.GetBytes("Banks");

            Assert.True(_connector.SaveInPath(key, bytes, "\\"));
            Assert.Equal(bytes, _connector.Load(key));

            Assert.True(_connector.Remove(key));
            Assert.Null(_connector.Load(key));
        }

        [Fact]
        public void AWatchListSavedAsAnObjectIsReadBackWithItsSource()
        {
            Assert.True(_files.SaveObject("Energy_WatchList.dat", new WatchListItem { Name = "Energy", ListSource = WatchListSource.CUSTOM_SYMBOL_LIST }));

            var loaded = (WatchListItem)_files.LoadObject("Energy_WatchList.dat");

            Assert.Equal("Energy", loaded.Name);
            Assert.Equal(WatchListSource.CUSTOM_SYMBOL_LIST, loaded.ListSource);
        }

        [Fact]
        public void AnEmptyKeyIsNeitherSavedNorLoaded()
        {
            Assert.False(_connector.Save("", new byte[] { 1 }));
            Assert.Null(_connector.Load(""));
            Assert.Null(_files.LoadObject("NoSuchList_WatchList.dat"));
        }
    }
}
