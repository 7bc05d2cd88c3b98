/*
 * Tests the Operations tab. A use case is first extracted as on the ERD tab, then its path is put
 * in the operations label and Extract Operations sorts the steps. Actor steps go to the external
 * list, system steps to the internal list, alternative steps to their own list, and Action and
 * Error lines to the internal lists.
 */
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
                // The steps give one entity, customer, with card and pin as attributes.
                Assert.Equal("customer(card , pin , )\n", harness.Get<Label>("label1").Text);
                // Clearing the ERD path shows that extraction uses only the operations label.
                harness.Get<Label>("label_filePath").Text = "";
                harness.Get<Label>("label_filepath_operations").Text = path;
                harness.Click("button_extract_operations");
                // Rows read "step -  actor verb ...", with two spaces after the dash.
                Assert.Contains(harness.Items("listBox_external_action"), item => item.StartsWith("2 -  customer inserts"));
                // Pin, an attribute of customer, is listed as a variable of the customer's step.
                Assert.Contains("VARIABLE--> : (pin )", harness.Items("listBox_external_action"));
                Assert.Contains(harness.Items("listBox_Internal_action"), item => item.StartsWith("4 -  system validates"));
                // Built from the "Action GOTO 3 4a" line: the step comes first, then the target in
                // angle brackets.
                Assert.Contains("4a  < GOTO 3 >", harness.Items("listBox_Internal_action"));
                Assert.Contains(harness.Items("listBox_alternative_action"), item => item.StartsWith("5a -  customer clicks"));
                // "Error Invalid pin#4a" becomes "4a-Error Invalid pin", with the step moved to
                // the front.
                Assert.Contains("4a-Error Invalid pin", harness.Items("listBox_Internal_Alternative"));
            }
        }

        [Fact]
        public void A_step_by_the_system_is_internal_and_a_display_it_presented_gets_no_variable_rows()
        {
            using (var harness = new FormHarness())
            {
                // Step 2 is passive, with the system as its agent. Step 3 has the system present
                // the customer's display.
                string path = harness.Extract("uc.txt", "1#Main->The customer has a card and a display.\n2#Main->The card is returned by the system.\n" +
                    "3#Main->The system presented the display to the customer.\n", "radioButton_UsecaseScenario");
                harness.Get<Label>("label_filepath_operations").Text = path;
                harness.Click("button_extract_operations");
                string[] internal_actions = harness.Items("listBox_Internal_action");
                Assert.Contains(internal_actions, item => item.StartsWith("2 -  card returned"));
                // The display gets no variable row, but the customer row is still listed.
                Assert.DoesNotContain("{customer }: (display )", internal_actions);
                Assert.Contains("{customer}", internal_actions);
            }
        }

        [Fact]
        public void Another_kind_of_input_is_refused_and_the_lists_stay()
        {
            using (var harness = new FormHarness())
            {
                // Seeded so that the test can show a refusal leaves existing rows in place.
                harness.Get<ListBox>("listBox_external_action").Items.Add("1 -  customer inserts card");
                // No file path has been set, so the input is refused.
                harness.Click("button_extract_operations");
                Assert.Equal(new[] { "Selected file is either not a USE CASE SCENARIO or not processed for flow graph" }, harness.Messages);
                Assert.Equal(new[] { "1 -  customer inserts card" }, harness.Items("listBox_external_action"));
            }
        }
    }
}
