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
                harness.Click("button_Dependencies_Click");
                string[] lines = File.ReadAllLines(path.Replace(".txt", "-Dependencies.txt"));
                Assert.Equal(new[] { "Do you want to genrate Type Dependencies ?" }, harness.Messages);
                Assert.Equal(2, lines.Count(line => line.StartsWith("->(ROOT")));
                Assert.Equal(2, lines.Count(line => line.StartsWith("=>root(")));
            }
        }
    }
}
