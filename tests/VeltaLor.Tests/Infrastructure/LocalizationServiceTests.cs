using System.Collections.Generic;
using VeltaLor.Infrastructure.Commands;
using VeltaLor.Infrastructure.Localization;
using Xunit;

namespace VeltaLor.Tests.Infrastructure
{
    public class LocalizationServiceTests
    {
        [Fact]
        public void SwitchingToArabicTellsTheShellThatEnglishCanBeChosenAgain()
        {
            new LocalizationService();
            var command = GlobalCommands.ShellLanguageCommand;
            var englishEnabled = new List<bool>();
            command.CanExecuteChanged += (s, e) => englishEnabled.Add(command.CanExecute("en"));
            try
            {
                command.Execute("ar");
                Assert.Contains(true, englishEnabled);
            }
            finally
            {
                command.Execute("en");
            }
        }
    }
}
