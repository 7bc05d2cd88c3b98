/*
 * Tests the Relationships button. Each row reads "left>cardinality (verb) right>cardinality". The
 * tests cover requirements, user stories, where the entity after "As" is on the left, duplicate
 * rows, and use case clicks.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ERD_Extractor.Tests
{
    public class RelationshipTests
    {
        [Fact]
        public void Requirements_link_subject_and_object_by_their_verb_with_cardinalities()
        {
            using (var harness = new FormHarness())
            {
                harness.Extract("req.txt", "A member borrows many books.");
                harness.Click("button_relation");
                // "A" gives member cardinality 1, and "many" gives book *.
                Assert.Equal(new[] { "member>1 (borrows) book>*" }, harness.Items("listBox_Relationships"));
            }
        }

        [Fact]
        public void In_user_stories_the_entity_named_after_As_stands_on_the_left()
        {
            using (var harness = new FormHarness())
            {
                harness.Extract("story.txt", "As a member, I want to borrow a book.", "radioButton_UserStories");
                ListBox entities = harness.Get<ListBox>("listBox_Entities1");
                entities.Items.Clear();
                // Book is listed first, so member being on the left must come from the "As"
                // clause, not from list order.
                entities.Items.AddRange(new object[] { "book-1", "member-1" });
                harness.Click("button_relation");
                Assert.NotEmpty(harness.Items("listBox_Relationships"));
                Assert.All(harness.Items("listBox_Relationships"), relation => Assert.StartsWith("member>1 (", relation));
            }
        }

        [Fact]
        public void Each_relationship_row_is_listed_once()
        {
            using (var harness = new FormHarness())
            {
                harness.Extract("story.txt", "As a student, I want to borrow a book from the library. As a librarian, I want to add a book to the catalog. " +
                    "As a student, I want to reserve a room.", "radioButton_UserStories");
                harness.Click("button_relation");
                string[] relationships = harness.Items("listBox_Relationships");
                Assert.NotEmpty(relationships);
                // The list is unchanged by Distinct, so no row appears twice.
                Assert.Equal(relationships.Distinct(), relationships);
            }
        }

        [Fact]
        public void In_use_cases_a_click_is_listed_as_select()
        {
            using (var harness = new FormHarness())
            {
                harness.Extract("uc.txt", "1#Main->The customer clicks the button.\n", "radioButton_UsecaseScenario");
                harness.Click("button_relation");
                // "clicks" is listed as "select", and "The" gives 1 on both sides.
                Assert.Equal(new[] { "customer>1 (select) button>1" }, harness.Items("listBox_Relationships"));
            }
        }
    }
}
