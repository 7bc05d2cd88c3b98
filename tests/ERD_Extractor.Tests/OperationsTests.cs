using System.Windows.Forms;
using Xunit;

namespace ERD_Extractor.Tests
{
    public class OperationsTests
    {
        [Fact]
        public void Extract_operations_sorts_the_steps_of_the_chosen_use_case_into_the_four_lists()
        {
            using (var harness = new FormHarness())
            {
                string path = harness.Extract("uc.txt", FormHarness.UseCase, "radioButton_UsecaseScenario");
                Assert.Equal("customer(card , pin , )\n", harness.Get<Label>("label1").Text);
                harness.Get<Label>("label_filePath").Text = "";
                harness.Get<Label>("label_filepath_operations").Text = path;
                harness.Click("button_extract_operations");
                Assert.Contains(harness.Items("listBox_external_action"), item => item.StartsWith("2 -  customer inserts"));
                Assert.Contains("VARIABLE--> : (pin )", harness.Items("listBox_external_action"));
                Assert.Contains(harness.Items("listBox_Internal_action"), item => item.StartsWith("4 -  system validates"));
                Assert.Contains("4a  < GOTO 3 >", harness.Items("listBox_Internal_action"));
                Assert.Contains(harness.Items("listBox_alternative_action"), item => item.StartsWith("5a -  customer clicks"));
                Assert.Contains("4a-Error Invalid pin", harness.Items("listBox_Internal_Alternative"));
            }
        }

        [Fact]
        public void Another_kind_of_input_is_refused_and_the_lists_stay()
        {
            using (var harness = new FormHarness())
            {
                harness.Get<ListBox>("listBox_external_action").Items.Add("1 -  customer inserts card");
                harness.Click("button_extract_operations");
                Assert.Equal(new[] { "Selected file is either not a USE CASE SCENARIO or not processed for flow graph" }, harness.Messages);
                Assert.Equal(new[] { "1 -  customer inserts card" }, harness.Items("listBox_external_action"));
            }
        }
    }
}
