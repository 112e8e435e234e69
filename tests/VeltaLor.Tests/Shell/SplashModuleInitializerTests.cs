using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;
using VeltaLor.Shell;
using Xunit;

namespace VeltaLor.Tests.Shell
{
    public class SplashModuleInitializerTests
    {
        public static readonly List<string> Steps = new List<string>();

        public class RecordingModule : IModule
        {
            public void Initialize() { Steps.Add("initialized"); }
        }

        private class NullLogger : ILoggerFacade
        {
            public void Log(string message, Category category, Priority priority) { }
        }

        [Fact]
        public void TheSplashHearsOfEachModuleBeforeItIsInitialized()
        {
            var initializer = new SplashModuleInitializer(new UnityServiceLocator(new UnityContainer()), new NullLogger());
            initializer.ModuleInitializing += (sender, e) => Steps.Add("loading " + e.Value.Name);

            initializer.Initialize(new ModuleInfo("Recording", typeof(RecordingModule).AssemblyQualifiedName));

            Assert.Equal(new[] { "loading RecordingModule", "initialized" }, Steps);
        }
    }
}
