/*
 * Tests the Type Dependencies button from start to finish. Each test picks an input through
 * FormHarness, clicks the button and reads the file whose name ends in -Dependencies.txt in place
 * of .txt. Requirement text and use case steps are checked by line prefixes. Answering No to the
 * confirmation must leave no such file.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ERD_Extractor.Tests
{
    public class DependenciesTests
    {
        [Fact]
        public void Requirements_give_a_tree_line_and_a_dependency_line_for_each_sentence()
        {
            using (var harness = new FormHarness())
            {
                string path = harness.Choose("req.txt", "A member borrows many books. Each book has a title and an author.");
                harness.Click("button_Dependencies");
                string[] lines = File.ReadAllLines(path.Replace(".txt", "-Dependencies.txt"));
                // The question must match the form's prompt character for character, spelling
                // included.
                Assert.Equal(new[] { "Do you want to genrate Type Dependencies ?" }, harness.Messages);
                // Two sentences in the input give two tree lines starting "->(ROOT" and two root
                // dependency lines starting "=>root(".
                Assert.Equal(2, lines.Count(line => line.StartsWith("->(ROOT")));
                Assert.Equal(2, lines.Count(line => line.StartsWith("=>root(")));
            }
        }

        [Fact]
        public void Use_case_steps_keep_their_labels_and_the_Action_and_Error_lines_stand_alone()
        {
            using (var harness = new FormHarness())
            {
                harness.Get<RadioButton>("radioButton_UsecaseScenario").Checked = true;
                string path = harness.Choose("uc.txt", FormHarness.UseCase);
                harness.Click("button_Dependencies");
                string[] lines = File.ReadAllLines(path.Replace(".txt", "-Dependencies.txt"));
                // A step line keeps its "1#Main" label right before the tree and dependency
                // markers.
                Assert.Contains(lines, line => line.StartsWith("1#Main->(ROOT"));
                Assert.Contains(lines, line => line.StartsWith("1#Main=>root("));
                Assert.Contains(lines, line => line.StartsWith("4a#Extension=>root("));
                // Error and Action lines are copied whole, not parsed.
                Assert.Contains("Error Invalid pin#4a", lines);
                Assert.Contains("Action GOTO 3 4a", lines);
                Assert.Contains("Action Constant_words PIN", lines);
            }
        }

        [Fact]
        public void Answering_No_writes_nothing()
        {
            using (var harness = new FormHarness())
            {
                harness.Answer = DialogResult.No;
                string path = harness.Choose("req.txt", "A member borrows many books.");
                harness.Click("button_Dependencies");
                // Only the confirmation question is shown, and nothing is written after a No.
                Assert.Single(harness.Messages);
                Assert.False(File.Exists(path.Replace(".txt", "-Dependencies.txt")));
            }
        }
    }
}
