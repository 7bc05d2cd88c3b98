/*
 * Reads a dependencies file stored beside the loaded text file and turns it into relationships of
 * the form "entity (verb) entity" in listBox_Relationships. A single pass reads the lines in
 * order. Each "->" line supplies part-of-speech tagged tokens, and each "=>" line supplies
 * dependency entries; an entity from listBox_Entities1 becomes a candidate when the other word of
 * an entry is tagged VB, and it is marked ">1" or ">*" from the word before it or from its noun
 * tag. Candidates are then paired by line and verb, using rules chosen by whichever of
 * radioButton_Requirements, radioButton_UserStories or radioButton_UsecaseScenario is checked.
 * Three cleanup passes follow, and any exception is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ERD_Extractor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Needs label_filePath.Text to hold the path of the loaded file and listBox_Entities1 to
        /// hold entities as text whose part before the first '-' is the entity name. Results are
        /// appended to listBox_Relationships, which this method does not clear, so items already
        /// there take part in the use-case checks and the cleanup passes.
        /// </summary>
        private void find_relation()
        {
            // A missing dependencies file makes ReadAllLines throw, and so does a line without the
            // expected separators; either way the catch at the end shows the message, and anything
            // already added to listBox_Relationships stays.
            try
            {
                // The path loses its extension, so "C:\data\reqs.txt" gives
                // "C:\data\reqs-Dependencies.txt".
                string dependencies_file = Path.ChangeExtension(label_filePath.Text, null) + "-Dependencies.txt";
                // Filled only in user-stories mode, with the dependent words of "nmod:as" entries;
                // the pairing step later uses them to decide which entity is written first.
                List<string> action_words = new List<string>();
                // Holds the "->" line read most recently, split on '('. Each "=>" line is
                // therefore checked against the nearest tagged line above it, and until the first
                // "->" line is read no verb can be confirmed.
                string[] tagged_tokens = new string[0];

                string[] file_contents = System.IO.File.ReadAllLines(dependencies_file);

                // Each candidate has the form "entity-marks-verb-lineindex", for example
                // "customer>*-places-4", and is later split on '-' into these three parts.
                List<string> candidates = new List<string>();

                
                // In use-case mode, numbered step lines are reduced before parsing. Other lines,
                // including the "->" and "=>" lines, are left unchanged.
                if (radioButton_UsecaseScenario.Checked == true)
                {
                    for (int i = 0; i < file_contents.Length; i++)
                    {
                        // Only lines that begin with a digit from 1 to 9 are rewritten; a line
                        // starting with 0 or with any other character is kept as it is.
                        if (file_contents[i].StartsWith("1") || file_contents[i].StartsWith("2") || file_contents[i].StartsWith("3")
                    || file_contents[i].StartsWith("4") || file_contents[i].StartsWith("5") || file_contents[i].StartsWith("6")
                    || file_contents[i].StartsWith("7") || file_contents[i].StartsWith("8") || file_contents[i].StartsWith("9"))
                        {
                            // Keeps the text between the first and second '#'. Each TrimStart then
                            // removes every leading copy of one character, in the order listed, so
                            // this trims characters one at a time, not a whole word. A matching
                            // line without '#' has no element 1, and the exception ends the whole
                            // method through the catch.
                            file_contents[i] = file_contents[i].Split('#')[1].TrimStart('M').TrimStart('a').TrimStart('i').TrimStart('n')
                                .TrimStart('A').TrimStart('l').TrimStart('t').TrimStart('e').TrimStart('r').TrimStart('n').TrimStart('a').TrimStart('t').TrimStart('i').TrimStart('v').TrimStart('e')
                                .TrimStart('E').TrimStart('x').TrimStart('t').TrimStart('e').TrimStart('n').TrimStart('s')
                                .TrimStart('i').TrimStart('o').TrimStart('n');
                        }
                    }
                }

                // This is the index of the current line in file_contents. It rises for every line,
                // including skipped ones, so all candidates taken from one "=>" line share the
                // same number, and that number is what pairs them later.
                int line_number = 0;
                // Set by the first "=>" line. A file with no "=>" line therefore skips all pairing
                // and cleanup and leaves listBox_Relationships unchanged.
                bool dependency_done = false;
                foreach (string dependency_line in file_contents)
                {
                    // Only trailing spaces are trimmed before the marker test, so a "->" or "=>"
                    // line with leading spaces is not recognised.
                    if (dependency_line.TrimEnd(' ').StartsWith("->"))
                    {
                        // Splitting "-> (DT each) (NN customer)" on '(' gives "-> ", "DT each) "
                        // and "NN customer)"; the later trims turn each piece into a tag and a
                        // word, such as "DT" and "each".
                        tagged_tokens = dependency_line.Trim(' ').Split('(');
                    }
                    if (dependency_line.TrimEnd(' ').StartsWith("=>"))
                    {
                        dependency_done = true;
                        // A "=>" line with three or fewer characters after the marker is
                        // skipped, and reading goes on with the next line.
                        if (dependency_line.Trim(' ').TrimStart('=').TrimStart('>').Trim(' ').Length <= 3)
                        {
                            line_number++;
                            continue;
                        }


                        // "=> nsubj(places-2, customer-1); dobj(places-2, order-4);" gives two
                        // entries. TrimEnd(';') removes the final separator first, so no empty
                        // entry is produced after it.
                        string[] entries = dependency_line.Trim(' ').TrimStart('=').TrimStart('>').Trim(' ').TrimEnd(';').Split(';');

                        List<string> parsed_entries = new List<string>();

                        // Entries shorter than two characters, or without ')', are dropped, so only
                        // well-formed "rel(governor-n, dependent-m)" entries are parsed.
                        foreach (string entry in entries) { if (entry.Trim(' ').Length >= 2 && entry.Trim(' ').Contains(")")) { parsed_entries.Add(entry.Trim(' ')); } }


                        // Reset for each "=>" line. A candidate is added only after verb has been
                        // set for the current entry, so a value left from an earlier entry on the
                        // same line is never used alone.
                        string verb = "";
                        for (int i = 0; i < parsed_entries.Count; i++)
                        {
                            // For "nsubj(places-2, customer-1)", element holds "nsubj(places-2"
                            // and " customer-1)", and first_part holds the relation "nsubj" and
                            // "places-2". The word is the text before '-', giving the governor
                            // "places" and the dependent "customer".
                            string[] element = parsed_entries[i].Split(',');
                            string[] first_part = element[0].Split('(');

                            if (radioButton_UserStories.Checked == true)
                            {
                                // In user-stories mode, the dependent of an "nmod:as" entry is
                                // recorded as an action word whatever the entity tests below
                                // decide.
                                if (first_part[0].Trim(' ') == "nmod:as")
                                {
                                    action_words.Add(element[1].Split('-')[0].Trim(' ').ToLower());
                                }
                            }


                            // Every entity is tested against every entry, so one entry can add a
                            // candidate for several entities.
                            foreach (string ent in listBox_Entities1.Items)
                            {
                                // The test passes when the entity and the governor word both have
                                // at least two characters and neither starts with the other,
                                // case-insensitively. "order" and "orders" therefore count as the
                                // same word. When the governor is not this entity, the dependent
                                // is tried as the verb.
                                if (ent.Split('-')[0].Trim(' ').Length >= 2 && first_part[1].Trim(' ').Split('-')[0].Trim(' ').Length >= 2 && first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower().StartsWith(ent.Split('-')[0].Trim(' ').ToLower()) == false &&
                                ent.Split('-')[0].Trim(' ').ToLower().StartsWith(first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower()) == false)
                                {
                                    // A dependent whose word is empty before its '-' is not tried
                                    // as a verb.
                                    if (element[1].Split('-')[0].Trim(' ').Length >= 1)
                                    {
                                        bool verb_confirmed = false;
                                        // Every token of the current tagged line is checked. If
                                        // the dependent word appears more than once with a VB tag,
                                        // the last match sets verb.
                                        foreach (string token in tagged_tokens)
                                        {
                                            string[] token_parts = token.Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ').Split(' ');
                                            if (token_parts.Length >= 2)
                                            {
                                                if (token_parts[0].Trim(' ').StartsWith("VB") && token_parts[1].Trim(' ').ToLower() == element[1].Split('-')[0].Trim(' ').ToLower())
                                                {
                                                    verb_confirmed = true;
                                                    // "nmod:to" makes the verb "word to", as in "send
                                                    // to"; "nmod:of" gives the fixed verb "has"; any
                                                    // other relation uses the word as it is.
                                                    if (first_part[0].Trim(' ') == "nmod:to") { verb = element[1].Split('-')[0].Trim(' ').ToLower() + " to"; }
                                                    else if (first_part[0].Trim(' ') == "nmod:of") { verb = "has"; }
                                                    else verb = element[1].Split('-')[0].Trim(' ').ToLower();
                                                }

                                            }
                                        }
                                        if (verb_confirmed == true)
                                        {
                                            // The entity name starts without marks; each tagged
                                            // token that matches it can append one.
                                            string marked_entity = ent.Split('-')[0].Trim(' ');

                                            for (int k = 0; k < tagged_tokens.Length; k++)
                                            {
                                                string[] token_parts = tagged_tokens[k].Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ').Split(' ');
                                                // Matches tokens whose lowercased word starts with
                                                // the first space-separated word of the entity, so a
                                                // two-word entity is found by its first word.
                                                if (token_parts.Length >= 2 && token_parts[1].Trim(' ').ToLower().StartsWith(marked_entity.Split(' ')[0]) == true)
                                                {
                                                    // The token before the match decides the mark. For
                                                    // "(DT each) (NN customer)", "DT each" ends with
                                                    // "each", so the result is "customer>*". "12" ends
                                                    // with "2" and gives ">*", while "21" ends with "1"
                                                    // and gives ">1" in the next test. Each matching
                                                    // token appends its own mark.
                                                    if (tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("many") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("all") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("each") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("some") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("any") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("every") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("multiple") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("2") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("3") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("4") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("5") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("6") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("7") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("8") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("9") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("10")
                                                    )
                                                    {
                                                        marked_entity = marked_entity + ">*";
                                                    }
                                                    // This test uses EndsWith, not whole words, so any
                                                    // preceding token ending in "a", "an", "one", "the"
                                                    // or "1" marks the entity as one (">1").
                                                    if (tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("1") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("a") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("an") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("one") ||
                                                    tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("the"))
                                                    {
                                                        marked_entity = marked_entity + ">1";
                                                    }
                                                    // The noun tag is used only when no mark has been
                                                    // added yet. NN gives one (">1"), and NNS or NNPS
                                                    // gives many (">*"); any other tag leaves the entity
                                                    // unmarked.
                                                    if (marked_entity.EndsWith("*") == false && marked_entity.EndsWith("1") == false)
                                                    {
                                                        if (token_parts[0].Trim(' ') == "NN")
                                                            marked_entity = marked_entity + ">1";
                                                        else if (token_parts[0].Trim(' ') == "NNS" || token_parts[0].Trim(' ') == "NNPS") marked_entity = marked_entity + ">*";

                                                    }

                                                }
                                            }

                                            // The candidate pairs the entity with the verb and the
                                            // line index, for example "customer>*-places-4". It is
                                            // added even when the entity's word never appears
                                            // among the tagged tokens; in that case it has no
                                            // mark.
                                            candidates.Add(marked_entity + "-" + verb + "-" + line_number);
                                        }

                                    }

                                }
                                else
                                {
                                    // Reached when the governor-side test fails, which includes a
                                    // governor that matches the entity and either word being
                                    // shorter than two characters. The roles then swap: the
                                    // dependent must differ from the entity, and the governor is
                                    // tried as the verb.
                                    if (ent.Split('-')[0].Trim(' ').Length >= 2 && element[1].Split('-')[0].Trim(' ').Length >= 2 && element[1].Split('-')[0].Trim(' ').ToLower().StartsWith(ent.Split('-')[0].Trim(' ').ToLower()) == false && ent.Split('-')[0].Trim(' ').ToLower().StartsWith(element[1].Split('-')[0].Trim(' ').ToLower()) == false)
                                    {
                                        // The governor word must be non-empty before it is checked
                                        // against the VB-tagged tokens.
                                        if (first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower().Length >= 1)
                                        {
                                            bool verb_confirmed = false;
                                            foreach (string token in tagged_tokens)
                                            {
                                                string[] token_parts = token.Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ').Split(' ');
                                                if (token_parts.Length >= 2)
                                                {
                                                    if (token_parts[0].Trim(' ').StartsWith("VB") && token_parts[1].Trim(' ').ToLower() == first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower())
                                                    {
                                                        verb_confirmed = true;
                                                        // The verb is built as on the dependent side, but
                                                        // from the governor word: "nmod:to" adds " to",
                                                        // "nmod:of" gives "has", and any other relation
                                                        // keeps the word.
                                                        if (first_part[0].Trim(' ') == "nmod:to") { verb = first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower() + " to"; }
                                                        else if (first_part[0].Trim(' ') == "nmod:of") verb = "has";
                                                        else verb = first_part[1].Trim(' ').Split('-')[0].Trim(' ').ToLower();

                                                    }

                                                }
                                            }
                                            if (verb_confirmed == true)
                                            {

                                                // Marking repeats the quantifier and noun-tag rules
                                                // used on the dependent side, with the same examples
                                                // and the same fallback.
                                                string marked_entity = ent.Split('-')[0].Trim(' ');

                                                for (int k = 0; k < tagged_tokens.Length; k++)
                                                {
                                                    string[] token_parts = tagged_tokens[k].Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ').Split(' ');
                                                    if (token_parts.Length >= 2 && token_parts[1].Trim(' ').ToLower().StartsWith(marked_entity.Split(' ')[0]) == true)
                                                    {
                                                        if (tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("many") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("all") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("each") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("some") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("any") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("every") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("multiple") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("2") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("3") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("4") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("5") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("6") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("7") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("8") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("9") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("10")
                                                        )
                                                        {
                                                            marked_entity = marked_entity + ">*";
                                                        }
                                                        if (tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("1") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("a") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("an") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("one") ||
                                                        tagged_tokens[k - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("the"))
                                                        {
                                                            marked_entity = marked_entity + ">1";
                                                        }
                                                        if (marked_entity.EndsWith("*") == false && marked_entity.EndsWith("1") == false)
                                                        {
                                                            if (token_parts[0].Trim(' ') == "NN")
                                                                marked_entity = marked_entity + ">1";
                                                            else if (token_parts[0].Trim(' ') == "NNS" || token_parts[0].Trim(' ') == "NNPS") marked_entity = marked_entity + ">*";

                                                        }

                                                    }
                                                }

                                                // Same format as the other branch, so both kinds of
                                                // candidate are paired together below.
                                                candidates.Add(marked_entity + "-" + verb + "-" + line_number);
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    line_number++;
                } 


                // Every ordered pair (i, j) is visited, so a matching pair can be added in both
                // directions, "a (v) b" and "b (v) a". The second cleanup pass removes one of
                // them.
                if (dependency_done == true)
                {
                    for (int i = 0; i < candidates.Count; i++)
                    {
                        string[] ele = candidates[i].Split('-');
                        for (int j = 0; j < candidates.Count; j++)
                        {
                            string[] ele1 = candidates[j].Split('-');
                            if (i != j)
                            {
                                // In requirements mode, two candidates relate when their entity
                                // names differ once one trailing mark is removed ("customer>*"
                                // becomes "customer"), and when they share both the line index and
                                // the verb. The marks are kept in the text that is added.
                                if (ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() != ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() && ele[2].Trim(' ').ToLower() == ele1[2].Trim(' ').ToLower() && ele[1].Trim(' ').ToLower() == ele1[1].Trim(' ').ToLower() && radioButton_Requirements.Checked == true)
                                {
                                    listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                    ele1[0].Trim(' ').ToLower());
                                }
                                // In user-stories mode only the line index has to match; the verb
                                // is taken from the first candidate of the pair.
                                if (ele[0].TrimEnd('*').TrimEnd('1').TrimEnd('>').Trim(' ').ToLower() != ele1[0].TrimEnd('*').TrimEnd('1').TrimEnd('>').Trim(' ').ToLower() && radioButton_UserStories.Checked == true
                                && ele[2].Trim(' ').ToLower() == ele1[2].Trim(' ').ToLower())

                                {
                                    // An entity counts as named by "as" when its text starts with
                                    // any recorded action word, compared case-insensitively.
                                    bool first_named_as = false, second_named_as = false;
                                    foreach (string ent in action_words)
                                    {

                                        if (ele[0].Trim(' ').ToLower().StartsWith(ent.Trim(' ').ToLower()) == true)
                                            first_named_as = true;

                                        if (ele1[0].Trim(' ').ToLower().StartsWith(ent.Trim(' ').ToLower()) == true)
                                            second_named_as = true;
                                    }

                                    // When only the second entity is named by "as", the pair is
                                    // reversed so that this entity is written first. In every
                                    // other case the pair keeps its order, so whenever exactly one
                                    // of the two is named by "as", that one comes first.
                                    if (first_named_as == false && second_named_as == true)
                                    {
                                        listBox_Relationships.Items.Add(ele1[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                        ele[0].Trim(' ').ToLower());
                                    }
                                    else
                                    {
                                        if (first_named_as == true && second_named_as == false)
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

                            // Use-case pairing runs for every (i, j), including i == j, and each
                            // inner condition excludes that case. Because it reads
                            // listBox_Relationships, its result depends on what earlier iterations
                            // have already added.
                            if (radioButton_UsecaseScenario.Checked == true)
                            {
                                // The verb of the newest relationship is the text between its '('
                                // and ')'. A candidate with that same verb is not added, which
                                // stops the same verb from being added twice in a row.
                                string last_verb = "";
                                if (listBox_Relationships.Items.Count >= 1)
                                {
                                    last_verb = listBox_Relationships.Items[listBox_Relationships.Items.Count - 1].ToString().Trim(' ').Split('(')[1].Trim(' ').Split(')')[0].Trim(' ');
                                }

                                // first_listed is set when this candidate's entity is already the
                                // left side of some relationship; second_listed is set when the
                                // other candidate's entity is already a right side, the text after
                                // ')'. Marks are removed before both comparisons.
                                bool first_listed = false, second_listed = false;
                                foreach (string rel in listBox_Relationships.Items)
                                {
                                    if (ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == rel.Trim(' ').Split('(')[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower()) { first_listed = true; }
                                    if (ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == rel.Trim(' ').Split('(')[1].Trim(' ').Split(')')[1].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower()) { second_listed = true; }
                                }

                                // With exactly two entities, pairs must also share a line index.
                                // With any other count the line index is ignored.
                                if (listBox_Entities1.Items.Count == 2)
                                {
                                    if (i != j && ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() != ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() && ele[2].Trim(' ').ToLower() == ele1[2].Trim(' ').ToLower())
                                    {
                                        if (last_verb.Trim(' ').ToLower() != ele[1].Trim(' ').ToLower())
                                        {
                                            // Verbs starting with "click" or "redirect" are
                                            // written as "select". This rewrites ele, which is
                                            // split once per i, so the rest of this i's inner loop
                                            // also sees "select".
                                            if (ele[1].Trim(' ').ToLower().StartsWith("click") || ele[1].Trim(' ').ToLower().StartsWith("redirect")) ele[1] = "select";
                                            listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                            ele1[0].Trim(' ').ToLower());
                                        }
                                    }

                                }
                                else
                                {
                                    // With other entity counts, the verb comes from the first
                                    // candidate only when both entities already sit on those sides
                                    // of a listed relationship; otherwise it comes from the second
                                    // candidate. With an empty list, for example, the second
                                    // candidate's verb is used.
                                    if (i != j && ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() != ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower())
                                    {
                                        if (first_listed == true && second_listed == true)
                                        {
                                            if (last_verb.Trim(' ').ToLower() != ele[1].Trim(' ').ToLower())
                                            {
                                                if (ele[1].Trim(' ').ToLower().StartsWith("click") || ele[1].Trim(' ').ToLower().StartsWith("redirect")) ele[1] = "select";
                                                listBox_Relationships.Items.Add(ele[0].Trim(' ').ToLower() + " (" + ele[1].Trim(' ').ToLower() + ") " +
                                                ele1[0].Trim(' ').ToLower());
                                            }
                                        }
                                        else
                                        {
                                            if (last_verb.Trim(' ').ToLower() != ele1[1].Trim(' ').ToLower())
                                            {
                                                // ele1 is split again on every j, so this rewrite
                                                // affects only the current pair.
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

                    // Removes relationships that have the same verb and share an entity on
                    // opposite sides. "customer>* (places) order>1" and "order>1 (places)
                    // customer>*" match, as do "a (has) b" and "c (has) a". The later item j is
                    // removed, and i keeps the earlier one. Items shorter than two characters are
                    // skipped.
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

                                        if (i != j && (
                                            ele[1].Split(')')[0].Trim(' ').ToLower() == ele1[1].Split(')')[0].Trim(' ').ToLower() &&
                                                        (ele[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == ele1[1].Split(')')[1].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower()
                                           || ele1[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == ele[1].Split(')')[1].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower()))
                                        )
                                        {

                                            // After the removal, i is decreased when j was before
                                            // it, so i still points at the same item, whose split
                                            // parts are held in ele. j is decreased so the item
                                            // that moved into index j is checked too.
                                            listBox_Relationships.Items.RemoveAt(j);
                                            if (j < i) i--;
                                            j--;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Removes relationships whose verb, the text between '(' and ')', has two
                    // characters or fewer. For example "user (is) order" is dropped and "user
                    // (has) order" is kept. Decreasing i makes the item that moved into its place
                    // be checked next.
                    if (listBox_Relationships.Items.Count >= 2)
                    {
                        for (int i = 0; i < listBox_Relationships.Items.Count; i++)
                        {
                            if (listBox_Relationships.Items[i].ToString().Length >= 2)
                            {
                                string[] ele = listBox_Relationships.Items[i].ToString().Trim(' ').Split('(');
                                string[] ele1 = ele[1].Split(')');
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
                // Any failure ends the method at this point: no further lines are read, and no
                // later cleanup pass runs.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
