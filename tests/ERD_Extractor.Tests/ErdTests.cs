/*
 * Tests the ERD tab. Start counts each entity and gathers its attributes, Filter removes entities
 * at or below a threshold, and Save ERD writes the three lists. Most tests either run Extract
 * through FormHarness or seed the controls directly with Fill. The last test checks that output
 * names are built from the input's own extension even when the path holds other dots.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ERD_Extractor.Tests
{
    public class ErdTests
    {
        [Fact]
        public void Start_lists_the_entities_with_their_counts_and_the_attributes_of_each()
        {
            using (var harness = new FormHarness())
            {
                // Member is named in the first and third sentences and book in the first two, so
                // each gets count 2. Librarian and loan each get 1.
                harness.Extract("library.txt", "A member borrows many books. Each book has a title and an author. The librarian records every loan of a member.");
                Assert.Equal(new[] { "member-2", "book-2", "librarian-1", "loan-1" }, harness.Items("listBox_Entities1"));
                // Only book has attributes, from "has a title and an author". Each attribute is
                // followed by " , ", and the row ends with ")" and a newline.
                Assert.Equal("book(title , author , )\n", harness.Get<Label>("label1").Text);
                Assert.True(harness.Get<Button>("button_relation").Enabled);
                Assert.True(harness.Get<Button>("button_SaveERD").Enabled);
                // Apart from the confirmation prompts, no other message may be shown.
                Assert.Empty(harness.Messages.FindAll(message => !message.StartsWith("Do you want")));
            }
        }

        /// <summary>
        /// Puts entities, attributes and relationships straight into the controls, so the filter
        /// and save tests do not depend on extraction.
        /// </summary>
        static void Fill(FormHarness harness)
        {
            harness.Get<ListBox>("listBox_Entities1").Items.AddRange(new object[] { "member-2", "book-2", "loan-1" });
            harness.Get<Label>("label1").Text = "book(title , author , )\nloan(date , )\n";
            harness.Get<ListBox>("listBox_Relationships").Items.AddRange(new object[] { "member>1 (borrows) book>*", "member>1 (records) loan>1" });
        }

        [Fact]
        public void Filter_drops_the_entities_at_or_below_the_threshold_with_their_attributes_and_relationships()
        {
            using (var harness = new FormHarness())
            {
                Fill(harness);
                // With threshold 1, member-2 and book-2 stay and loan-1 goes. Loan's "loan(date ,
                // )" attribute row and the "records" relationship go with it.
                harness.Get<TextBox>("textBox_filter").Text = "1";
                harness.Click("button_filter");
                Assert.Equal(new[] { "member-2", "book-2" }, harness.Items("listBox_Entities1"));
                Assert.Equal("book(title , author , )\n", harness.Get<Label>("label1").Text);
                Assert.Equal(new[] { "member>1 (borrows) book>*" }, harness.Items("listBox_Relationships"));

                // An empty threshold shows one message and leaves the lists as they were.
                harness.Get<TextBox>("textBox_filter").Text = "";
                harness.Click("button_filter");
                Assert.Single(harness.Messages);
                Assert.Equal(new[] { "member-2", "book-2" }, harness.Items("listBox_Entities1"));
            }
        }

        [Fact]
        public void Save_ERD_writes_the_entities_attributes_and_relations()
        {
            using (var harness = new FormHarness())
            {
                Fill(harness);
                // The text is empty because only the path matters here: the ERD is written beside
                // it under the name ending in -ERD.txt.
                string path = harness.Choose("library.txt", "");
                harness.Click("button_SaveERD");
                string erd = File.ReadAllText(path.Replace(".txt", "-ERD.txt"));
                // Each heading is padded with spaces, each row stands on its own line, and
                // Relations comes last.
                Assert.Contains("  Entities  \nmember-2\nbook-2\nloan-1\n", erd);
                Assert.Contains(" Attributes \nbook(title , author , )\nloan(date , )\n", erd);
                Assert.EndsWith(" Relations \nmember>1 (borrows) book>*\nmember>1 (records) loan>1\n", erd);
            }
        }

        [Fact]
        public void Outputs_stand_beside_the_input_under_its_name_when_the_path_holds_dots()
        {
            using (var harness = new FormHarness())
            {
                // A folder name with a dot, so the output name must be taken from the file's
                // extension, not from the first dot in the path.
                Directory.CreateDirectory(Path.Combine(harness.Folder, "v1.2"));
                string path = harness.Extract(Path.Combine("v1.2", "library.txt"), "A member borrows many books.");
                harness.Click("button_relation");
                harness.Click("button_SaveERD");
                Assert.EndsWith(" Relations \nmember>1 (borrows) book>*\n", File.ReadAllText(path.Replace(".txt", "-ERD.txt")));

                // The file name itself holds a second dot, and operations must still be extracted
                // from it.
                path = harness.Extract(Path.Combine("v1.2", "uc.v2.txt"), FormHarness.UseCase, "radioButton_UsecaseScenario");
                harness.Get<Label>("label_filepath_operations").Text = path;
                harness.Click("button_extract_operations");
                Assert.Contains(harness.Items("listBox_external_action"), item => item.StartsWith("2 -  customer inserts"));
            }
        }
    }
}
