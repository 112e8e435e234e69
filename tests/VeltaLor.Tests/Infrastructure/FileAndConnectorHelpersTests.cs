using System;
using System.IO;
using VeltaLor.Infrastructure.Utilities.Connectors;
using VeltaLor.Infrastructure.Utilities.FileUtilities;
using Xunit;

namespace VeltaLor.Tests.Infrastructure
{
    public class FileAndConnectorHelpersTests
    {
        public class Settings
        {
            public string Name { get; set; }
            public int Count { get; set; }
        }

        public class ServiceRequest
        {
            public int quantity { get; set; }
            public bool quantitySpecified { get; set; }
            public bool priceSpecified { get; set; }
            public string comment { get; set; }
        }

        [Fact]
        public void AnObjectSavedToAFolderIsLoadedBackFromItsFile()
        {
            var folder = Path.Combine(Path.GetTempPath(), "VeltaLorFiles" + Guid.NewGuid().ToString("N"));

            FileHandler.saveObject(folder, "settings.xml", new Settings { Name = "Layout", Count = 3 });
            var loaded = FileHandler.loadObject<Settings>(folder + "\\settings.xml");

            Assert.Equal("Layout", loaded.Name);
            Assert.Equal(3, loaded.Count);
        }

        [Fact]
        public void EveryOptionalValueOfARequestIsMarkedAsSent()
        {
            var request = new ServiceRequest { quantity = 5 };

            ConnectorsHandlings.SetSpecifiedFields(request);

            Assert.True(request.quantitySpecified);
            Assert.True(request.priceSpecified);
            Assert.Equal(0m, ConnectorsHandlings.ConvertToDecimal(null));
        }
    }
}
