/*
 * Checks the form's first state: the tabs read ERD and Operations, and every step button starts
 * disabled until an earlier step enables it.
 */
using System.Windows.Forms;
using Xunit;

namespace ERD_Extractor.Tests
{
    public class StartTests
    {
        [Fact]
        public void Form_starts_with_its_two_tabs_and_the_later_steps_disabled()
        {
            using (var harness = new FormHarness())
            {
                Assert.Equal(new[] { "ERD", "Operations" }, new[] { harness.Get<TabPage>("tabPage1").Text, harness.Get<TabPage>("tabPage2").Text });
                foreach (string button in new[] { "button_Dependencies", "button_Start", "button_relation", "button_SaveERD", "button_extract_operations" })
                    Assert.False(harness.Get<Button>(button).Enabled, button);
            }
        }
    }
}
