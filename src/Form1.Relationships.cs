using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Media;
using System.Windows.Forms;

namespace ERD_Extractor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the "-Dependencies.txt" file next to the chosen input and adds verb relationships
        /// between the entities in listBox_Entities1 to listBox_Relationships. Any exception is
        /// shown in a message box, so a missing file or malformed line ends the run without
        /// throwing further.
        /// </summary>
        private void find_relation()
        {
            try
            {
                string filename = label_filePath.Text;
                // The path loses its extension, so "C:\data\reqs.txt" gives
                // "C:\data\reqs-Dependencies.txt".
                string filename2 = Path.ChangeExtension(filename, null) + "-Dependencies.txt";
                List<string> action_words = new List<string>();
                string[] dependencies = new string[0];

                // Every line is loaded up front, because the use-case branch below rewrites
                // entries in place before any parsing.
                string[] file_contents = System.IO.File.ReadAllLines(filename2);

                List<string> other_types = new List<string>();

                
                if (radioButton_UsecaseScenario.Checked == true)
                {
                    for (int i = 0; i < file_contents.Length; i++)
                    {
                        // Only lines that start with a digit 1 to 9 are rewritten. These are taken
                        // as numbered scenario steps; a line starting with 0 is left as it is.
                        if (file_contents[i].StartsWith("1") || file_contents[i].StartsWith("2") || file_contents[i].StartsWith("3")
                    || file_contents[i].StartsWith("4") || file_contents[i].StartsWith("5") || file_contents[i].StartsWith("6")
                    || file_contents[i].StartsWith("7") || file_contents[i].StartsWith("8") || file_contents[i].StartsWith("9"))
                        {
                            // Keeps the text after the first '#'. Each TrimStart removes every
                            // leading copy of one character, and the calls run in order, so the
                            // chain peels a leading step label spelled with these letters. Text
                            // after the '#' that begins with the same letters in this order is
                            // shortened as well. A step line with no '#' throws here and ends the
                            // whole run.
                            file_contents[i] = file_contents[i].Split('#')[1].TrimStart('M').TrimStart('a').TrimStart('i').TrimStart('n')
                                .TrimStart('A').TrimStart('l').TrimStart('t').TrimStart('e').TrimStart('r').TrimStart('n').TrimStart('a').TrimStart('t').TrimStart('i').TrimStart('v').TrimStart('e')
                                .TrimStart('E').TrimStart('x').TrimStart('t').TrimStart('e').TrimStart('n').TrimStart('s')
                                .TrimStart('i').TrimStart('o').TrimStart('n');
                        }
                    }
                }

                // Counts every line read, not just sentences. It is stamped onto each candidate so
                // that the pairing stage only matches candidates taken from the same "=>" line.
                int counter121 = 0;
                // Stays false when the file has no "=>" line, and then the pairing and clean-up
                // stages are skipped entirely.
                bool dependency_done = false;
                foreach (string dpend_line in file_contents)
                {
                    // A "->" line holds the tagged tokens of a sentence, such as "VB x" or "NNS
                    // y". They are split on '(' and kept until the next "->" line, so each "=>"
                    // line is read against the most recent token line above it.
                    if (dpend_line.TrimEnd(' ').StartsWith("->"))
                    {
                        dependencies = dpend_line.Trim(' ').Split('(');
                    }
                    if (dpend_line.TrimEnd(' ').StartsWith("=>"))
                    {
                        dependency_done = true;
                        // A "=>" line with three or fewer characters after the marker is
                        // skipped, and reading goes on with the next line.
                        if (dpend_line.Trim(' ').TrimStart('=').TrimStart('>').Trim(' ').Length <= 3)
                        {
                            counter121++;
                            continue;
                        }


                        // The dependency list is separated by ';'. Each entry looks like
                        // "rel(governor-n, dependent-m)".
                        string[] dependencies_new = dpend_line.Trim(' ').TrimStart('=').TrimStart('>').Trim(' ').TrimEnd(';').Split(';');

                        List<string> dependencies_new2 = new List<string>();

                        // Entries shorter than two characters, or without ')', are dropped, so only
                        // well-formed "rel(governor-n, dependent-m)" entries are parsed.
                        foreach (string dep in dependencies_new) { if (dep.Trim(' ').Length >= 2 && dep.Trim(' ').Contains(")")) { dependencies_new2.Add(dep.Trim(' ')); } }


                        // The verb is declared once per sentence and not reset for each entry. A
                        // candidate added later in the same sentence can still carry a verb found
                        // for an earlier entry.
                        string verb = "";
                        for (int i = 0; i < dependencies_new2.Count; i++)
                        {
                            string[] element = dependencies_new2[i].Split(',');
                            string[] first_part = element[0].Split('(');

                            if (radioButton_UserStories.Checked == true)
                            {
                                // In user-story mode, the dependent word of an "nmod:as" relation
                                // is recorded as an action word. Later this decides which side of
                                // a pair is written first.
                                if (first_part[0].Trim(' ') == "nmod:as")
                                {
                                    action_words.Add(element[1].Split('-')[0].Trim(' ').ToLower());
                                }
                            }


                            foreach (string ent in listBox_Entities1.Items)
                            {
                                // This branch runs when the governor word and the entity name do
                                // not start with each other, compared case-insensitively with a
                                // minimum length of 2. The dependent word is then checked as the
                                // verb; the else branch swaps these roles.
                                if (ent.Split('-')[0].Trim(' ').Length >= 2 && first_part[1].Trim(' ').Split('-')[0].Trim(' ').Length >= 2 && first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower().StartsWith(ent.Split('-')[0].Trim(' ').ToLower()) == false &&
                                ent.Split('-')[0].Trim(' ').ToLower().StartsWith(first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower()) == false)
                                {
                                    if (element[1].Split('-')[0].Trim(' ').Length >= 1)
                                    {
                                        bool key_word_confirm120 = false;
                                        foreach (string dep in dependencies)
                                        {
                                            string[] element1 = dep.Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ').Split(' ');
                                            if (element1.Length >= 2)
                                            {
                                                // The dependent word counts as the verb only if some
                                                // token in the current "->" line is tagged VB* with
                                                // the same text.
                                                if (element1[0].Trim(' ').StartsWith("VB") && element1[1].Trim(' ').ToLower() == element[1].Split('-')[0].Trim(' ').ToLower())
                                                {
                                                    key_word_confirm120 = true;
                                                    // "nmod:to" keeps the preposition, so "send" becomes
                                                    // "send to". "nmod:of" is always named "has".
                                                    if (first_part[0].Trim(' ') == "nmod:to") { verb = element[1].Split('-')[0].Trim(' ').ToLower() + " to"; }
                                                    else if (first_part[0].Trim(' ') == "nmod:of") { verb = "has"; }
                                                    else verb = element[1].Split('-')[0].Trim(' ').ToLower();
                                                }

                                            }
                                        }
                                        if (key_word_confirm120 == true)
                                        {
                                            string e11 = ent.Split('-')[0].Trim(' ');

                                            for (int e22 = 0; e22 < dependencies.Length; e22++)
                                            {
                                                string[] current_element12 = dependencies[e22].Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ').Split(' ');
                                                // Finds the entity's token in the sentence by its
                                                // first word. The name was not lowered, so a
                                                // capitalised entity name never matches the lowered
                                                // token text here.
                                                if (current_element12.Length >= 2 && current_element12[1].Trim(' ').ToLower().StartsWith(e11.Split(' ')[0]) == true)
                                                {
                                                    // Cardinality comes from the token just before the
                                                    // entity, that is, its determiner or number.
                                                    // Quantifier words and the numerals 2 to 10 mark the
                                                    // entity as many (">*").
                                                    if (dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("many") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("all") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("each") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("some") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("any") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("every") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("multiple") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("2") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("3") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("4") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("5") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("6") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("7") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("8") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("9") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("10")
                                                    )
                                                    {
                                                        e11 = e11 + ">*";
                                                    }
                                                    // This test uses EndsWith, not whole words, so any
                                                    // preceding token ending in "a", "an", "one", "the"
                                                    // or "1" marks the entity as one (">1"). Both
                                                    // suffixes can be added when both lists match, for
                                                    // example "10" ends in both "10" and "1"... actually
                                                    // in "0" for the first list only, but "many" and
                                                    // similar words are checked separately from these
                                                    // endings.
                                                    if (dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("1") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("a") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("an") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("one") ||
                                                    dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("the"))
                                                    {
                                                        e11 = e11 + ">1";
                                                    }
                                                    // When no determiner decided the count, the noun tag
                                                    // does: NN gives one, and NNS or NNPS gives many.
                                                    // Other tags leave no suffix.
                                                    if (e11.EndsWith("*") == false && e11.EndsWith("1") == false)
                                                    {
                                                        if (current_element12[0].Trim(' ') == "NN")
                                                            e11 = e11 + ">1";
                                                        else if (current_element12[0].Trim(' ') == "NNS" || current_element12[0].Trim(' ') == "NNPS") e11 = e11 + ">*";

                                                    }

                                                }
                                            }

                                            // Candidate format is "entity[>1|>*]-verb-lineIndex".
                                            // The pairing stage splits on '-', so a verb or entity
                                            // containing '-' would shift these fields.
                                            other_types.Add(e11 + "-" + verb + "-" + counter121);
                                        }

                                    }

                                }
                                else
                                {
                                    // This is the mirror case of the check above. Here the
                                    // governor word is the verb and the entity is compared against
                                    // the dependent word.
                                    if (ent.Split('-')[0].Trim(' ').Length >= 2 && element[1].Split('-')[0].Trim(' ').Length >= 2 && element[1].Split('-')[0].Trim(' ').ToLower().StartsWith(ent.Split('-')[0].Trim(' ').ToLower()) == false && ent.Split('-')[0].Trim(' ').ToLower().StartsWith(element[1].Split('-')[0].Trim(' ').ToLower()) == false)
                                    {
                                        if (first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower().Length >= 1)
                                        {
                                            bool key_word_confirm120 = false;
                                            foreach (string dep in dependencies)
                                            {
                                                string[] element1 = dep.Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ').Split(' ');
                                                if (element1.Length >= 2)
                                                {
                                                    if (element1[0].Trim(' ').StartsWith("VB") && element1[1].Trim(' ').ToLower() == first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower())
                                                    {
                                                        key_word_confirm120 = true;
                                                        if (first_part[0].Trim(' ') == "nmod:to") { verb = first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower() + " to"; }
                                                        else if (first_part[0].Trim(' ') == "nmod:of") verb = "has";
                                                        else verb = first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower();

                                                    }

                                                }
                                            }
                                            if (key_word_confirm120 == true)
                                            {

                                                string e11 = ent.Split('-')[0].Trim(' ');

                                                for (int e22 = 0; e22 < dependencies.Length; e22++)
                                                {
                                                    string[] current_element12 = dependencies[e22].Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ').Split(' ');
                                                    if (current_element12.Length >= 2 && current_element12[1].Trim(' ').ToLower().StartsWith(e11.Split(' ')[0]) == true)
                                                    {
                                                        if (dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("many") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("all") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("each") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("some") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("any") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("every") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("multiple") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("2") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("3") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("4") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("5") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("6") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("7") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("8") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("9") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("10")
                                                        )
                                                        {
                                                            e11 = e11 + ">*";
                                                        }
                                                        if (dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("1") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("a") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("an") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("one") ||
                                                        dependencies[e22 - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("the"))
                                                        {
                                                            e11 = e11 + ">1";
                                                        }
                                                        if (e11.EndsWith("*") == false && e11.EndsWith("1") == false)
                                                        {
                                                            if (current_element12[0].Trim(' ') == "NN")
                                                                e11 = e11 + ">1";
                                                            else if (current_element12[0].Trim(' ') == "NNS" || current_element12[0].Trim(' ') == "NNPS") e11 = e11 + ">*";

                                                        }

                                                    }
                                                }

                                                other_types.Add(e11 + "-" + verb + "-" + counter121);
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    counter121++;
                } 


                if (dependency_done == true)
                {
                    // Every ordered pair of candidates from the same line and with different
                    // entities is considered. Both (a, b) and (b, a) are produced, and the mirror
                    // pass further down is there to remove one of them.
                    for (int i = 0; i < other_types.Count; i++)
                    {
                        string[] ele = other_types[i].Split('-');
                        for (int j = 0; j < other_types.Count; j++)
                        {
                            string[] ele1 = other_types[j].Split('-');
                            if (i != j)
                            {
                                // In requirements mode, a pair is listed only when both candidates
                                // share the same verb and come from the same line.
                                if (ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() != ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() && ele[2].Trim(' ').ToLower() == ele1[2].Trim(' ').ToLower() && ele[1].Trim(' ').ToLower() == ele1[1].Trim(' ').ToLower() && radioButton_Requirements.Checked == true)
                                {
                                    listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                    ele1[0].Trim(' ').ToLower());
                                }
                                if (ele[0].TrimEnd('*').TrimEnd('1').TrimEnd('>').Trim(' ').ToLower() != ele1[0].TrimEnd('*').TrimEnd('1').TrimEnd('>').Trim(' ').ToLower() && radioButton_UserStories.Checked == true
                                && ele[2].Trim(' ').ToLower() == ele1[2].Trim(' ').ToLower())

                                {
                                    bool entity_present112 = false, entity_present122 = false;
                                    foreach (string ent in action_words)
                                    {

                                        if (ele[0].Trim(' ').ToLower().StartsWith(ent.Trim(' ').ToLower()) == true)
                                            entity_present112 = true;

                                        if (ele1[0].Trim(' ').ToLower().StartsWith(ent.Trim(' ').ToLower()) == true)
                                            entity_present122 = true;
                                    }

                                    // In user-story mode, an entity that starts with a recorded
                                    // action word is placed on the left. Otherwise the pair keeps
                                    // its original order.
                                    if (entity_present112 == false && entity_present122 == true)
                                    {
                                        listBox_Relationships.Items.Add(ele1[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                        ele[0].Trim(' ').ToLower());
                                    }
                                    else
                                    {
                                        if (entity_present112 == true && entity_present122 == false)
                                        {
                                            
                                            listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                                ele1[0].Trim(' ').ToLower());
                                        }
                                        else
                                        {
                                            
                                            listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                            ele1[0].Trim(' ').ToLower());
                                        }
                                    }

                                    
                                }
                            }

                            // The use-case rules run for every (i, j), including i == j, so each
                            // inner test checks i != j itself.
                            if (radioButton_UsecaseScenario.Checked == true)
                            {
                                string current_element = "";
                                if (listBox_Relationships.Items.Count >= 1)
                                {
                                    // This is the verb of the last relationship listed. A new
                                    // relationship with the same verb directly after it is
                                    // skipped, which stops consecutive repeats.
                                    current_element = listBox_Relationships.Items[listBox_Relationships.Items.Count - 1].ToString().Trim(' ').Split('(')[1].Trim(' ').Split(')')[0].Trim(' ');
                                }

                                bool entity_present112 = false, entity_present122 = false;
                                foreach (string rel in listBox_Relationships.Items)
                                {
                                    if (ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == rel.Trim(' ').Split('(')[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower()) { entity_present112 = true; }
                                    // The right-hand entity is the text after ')' in "left (verb)
                                    // right".
                                    if (ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == rel.Trim(' ').Split('(')[1].Trim(' ').Split(')')[1].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower()) { entity_present122 = true; }
                                }

                                // With exactly two entities, pairs from the same line are linked.
                                // With more, any two different entities are linked, and the verb
                                // comes from ele when both already appear in the list, otherwise
                                // from ele1.
                                if (listBox_Entities1.Items.Count == 2)
                                {
                                    if (i != j && ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() != ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() && ele[2].Trim(' ').ToLower() == ele1[2].Trim(' ').ToLower())
                                    {
                                        if (current_element.Trim(' ').ToLower() != ele[1].Trim(' ').ToLower())
                                        {
                                            // Click and redirect verbs are renamed "select" before
                                            // listing.
                                            if (ele[1].Trim(' ').ToLower().StartsWith("click") || ele[1].Trim(' ').ToLower().StartsWith("redirect")) ele[1] = "select";
                                            listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                            ele1[0].Trim(' ').ToLower());
                                        }
                                    }

                                }
                                else
                                {
                                    if (i != j && ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() != ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower())
                                    {
                                        if (entity_present112 == true && entity_present122 == true)
                                        {
                                            if (current_element.Trim(' ').ToLower() != ele[1].Trim(' ').ToLower())
                                            {
                                                if (ele[1].Trim(' ').ToLower().StartsWith("click") || ele[1].Trim(' ').ToLower().StartsWith("redirect")) ele[1] = "select";
                                                listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                                ele1[0].Trim(' ').ToLower());
                                            }
                                        }
                                        else
                                        {
                                            if (current_element.Trim(' ').ToLower() != ele1[1].Trim(' ').ToLower())
                                            {
                                                if (ele1[1].Trim(' ').ToLower().StartsWith("click") || ele1[1].Trim(' ').ToLower().StartsWith("redirect")) ele1[1] = "select";
                                                listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele1[1].Trim(' ').ToLower() + ") " +
                                                ele1[0].Trim(' ').ToLower());
                                            }

                                        }

                                    }
                                }
                            }

                        }
                    }

                    // Removes entries whose text is identical when compared case-insensitively
                    // after trimming. After a removal the entry now at i is compared again from
                    // the start, so no two identical entries stay.
                    if (listBox_Relationships.Items.Count >= 2)
                    {
                        for (int i = 0; i < listBox_Relationships.Items.Count; i++)
                        {
                            for (int j = 0; j < listBox_Relationships.Items.Count; j++)
                            {
                                if (i != j && listBox_Relationships.Items[i].ToString().Trim(' ').ToLower() == listBox_Relationships.Items[j].ToString().Trim(' ').ToLower())
                                {
                                    listBox_Relationships.Items.RemoveAt(i);
                                    i--;
                                    break;
                                }
                            }
                        }
                    }

                    if (listBox_Relationships.Items.Count >= 2)
                    {
                        for (int i = 0; i < listBox_Relationships.Items.Count; i++)
                        {
                            if (listBox_Relationships.Items[i].ToString().Length >= 2)
                            {
                                string[] ele = listBox_Relationships.Items[i].ToString().Trim(' ').Split('(');
                                for (int j = 0; j < listBox_Relationships.Items.Count; j++)
                                {
                                    if (listBox_Relationships.Items[j].ToString().Length >= 2)
                                    {
                                        string[] ele1 = listBox_Relationships.Items[j].ToString().Trim(' ').Split('(');

                                        // Mirror removal: two entries with the same verb where
                                        // one's left entity equals the other's right entity, once
                                        // cardinality suffixes are dropped, are treated as one
                                        // relationship.
                                        if (i != j && (
                                            ele[1].Split(')')[0].Trim(' ').ToLower() == ele1[1].Split(')')[0].Trim(' ').ToLower() &&
                                                        (ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == ele1[1].Split(')')[1].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower()
                                           || ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == ele[1].Split(')')[1].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower()))
                                        )
                                        {

                                            listBox_Relationships.Items.RemoveAt(j);
                                            if (j < i) i--;
                                            j--;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (listBox_Relationships.Items.Count >= 2)
                    {
                        for (int i = 0; i < listBox_Relationships.Items.Count; i++)
                        {
                            if (listBox_Relationships.Items[i].ToString().Length >= 2)
                            {
                                string[] ele = listBox_Relationships.Items[i].ToString().Trim(' ').Split('(');
                                string[] ele1 = ele[1].Split(')');
                                // Relationships whose verb is two characters or fewer are removed.
                                if (ele1[0].Length <= 2)
                                {
                                    listBox_Relationships.Items.RemoveAt(i);
                                    i--;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
