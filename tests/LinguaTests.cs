/*
 * Sets LINGUA in the current user's SessionAnalyser registry key to Italian and reads it through
 * ClassRegistry. It then deletes the value and reads it again, checking which texts
 * ControlloLingue gives for each reading.
 */
using Microsoft.Win32;
using Xunit;

namespace IxreTra.Tests
{
    /// <summary>
    /// The start: the language read from the registry chooses the texts of the windows.
    /// </summary>
    public class LinguaTests
    {
        [Fact]
        public void RegistryLanguage_ChoosesTheTexts()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\SessionAnalyser"))
            {
                key.SetValue("LINGUA", (int)LINGUA.ITALIANO, RegistryValueKind.DWord);
                ControlloLingue italiano = new ControlloLingue(new ClassRegistry().Read("LINGUA"));
                // Only the value is deleted, so the key stays in the registry after the test.
                key.DeleteValue("LINGUA");
                ControlloLingue assente = new ControlloLingue(new ClassRegistry().Read("LINGUA"));

                Assert.Equal("Attenzione", italiano.Find("warning"));
                // With no value in the registry, the texts are the English ones, and an unknown
                // key gives null rather than a default text.
                Assert.Equal("Warning", assente.Find("warning"));
                Assert.Null(assente.Find("chiaveSconosciuta"));
            }
        }
    }
}
