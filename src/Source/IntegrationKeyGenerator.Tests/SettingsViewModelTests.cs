/*
 * Checks that the generate-key command is enabled only once UserName holds text.
 */
using Xunit;

namespace IntegrationKeyGenerator.Tests
{
    public class SettingsViewModelTests
    {
        [Fact]
        public void GenerateKeyNeedsUserName()
        {
            SettingsViewModel vm = new SettingsViewModel();
            // With UserName never set, the command stays disabled.
            Assert.False(vm.GenerateKeyCommand.CanExecute(null));

            vm.UserName = "";
            Assert.False(vm.GenerateKeyCommand.CanExecute(null));

            vm.UserName = "integration";
            Assert.True(vm.GenerateKeyCommand.CanExecute(null));
        }
    }
}
