/*
 * Turns the dependency file made for a use case scenario into four parallel list boxes: external
 * actions, alternative actions, internal actions and internal alternatives. The handler reads the
 * "-Dependencies.txt" file that sits beside the selected scenario. It skips or records bracket,
 * Error and Action lines, and parses each numbered step's Main, Alternative or Extension
 * dependencies into phrases separated by '>'. Each phrase goes to a list chosen by step type and
 * by whether the step was flagged internal, and is then passed with a category string to
 * attachData_with_Operations. Any exception ends processing with a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;
namespace ERD_Extractor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the whole dependency file in one pass and fills the lists in file order. The text
        /// label holds the scenario path, and that path decides which file is read.
        /// </summary>
        private void button_extract_operations_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops before anything is cleared, so the previous results stay visible when the
                // wrong kind of file is selected.
                if (radioButton_UsecaseScenario.Checked != true)
                {
                    MessageBox.Show("Selected file is either not a USE CASE SCENARIO or not processed for flow graph", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // All four lists are emptied together because later code adds filler rows to them
                // in step, assuming they start from the same length.
                listBox_external_action.Items.Clear();
                listBox_alternative_action.Items.Clear();
                listBox_Internal_action.Items.Clear();
                listBox_Internal_Alternative.Items.Clear();
                string Dependencypath = Path.ChangeExtension(label_filepath_operations.Text, null) + "-Dependencies.txt";
                string[] readDependency = File.ReadAllLines(Dependencypath);
                string action_type = "";
                #region
                // Lines are handled in order, and the subject branch further down also peeks at
                // line i + 1. That read-ahead only works while Action lines directly follow the
                // step they belong to.
                for (int i = 0; i < readDependency.Length; i++)
                {
                    // Any line longer than three trimmed characters must start with '[', "Error",
                    // "Action" or a digit from 1 to 9. Any other such line aborts the whole run.
                    // Entries already added stay in the lists, and a line starting with "0" is
                    // rejected as well.
                    if (readDependency[i].Trim(' ').Length > 3 &&
                        !readDependency[i].StartsWith("[") &&
                        !readDependency[i].StartsWith("Error") &&
                        !readDependency[i].StartsWith("Action") &&
                        !readDependency[i].Trim(' ').StartsWith("1") &&
                        !readDependency[i].Trim(' ').StartsWith("2") &&
                        !readDependency[i].Trim(' ').StartsWith("3") &&
                        !readDependency[i].Trim(' ').StartsWith("4") &&
                        !readDependency[i].Trim(' ').StartsWith("5") &&
                        !readDependency[i].Trim(' ').StartsWith("6") &&
                        !readDependency[i].Trim(' ').StartsWith("7") &&
                        !readDependency[i].Trim(' ').StartsWith("8") &&
                        !readDependency[i].Trim(' ').StartsWith("9"))
                    {
                        MessageBox.Show("Selected file is either not a USE CASE SCENARIO or not processed for flow graph", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
					else if (readDependency[i].Trim(' ').Length < 3)
					{
						// Blank and very short lines are ignored. A line of exactly three
						// characters passes neither test and goes on to the branches below.
						continue;
					}
                    else if (readDependency[i].StartsWith("Error"))
                    {
                        // An Error line needs a '#'. It is shown as "text after # - text before
                        // #", and each other list gets a blank so the four lists grow by one row
                        // together. Without a '#', the index 1 lookup throws.
                        listBox_Internal_Alternative.Items.Add(readDependency[i].Trim(' ').Split('#')[1]+ "-" + readDependency[i].Trim(' ').Split('#')[0]);
						listBox_external_action.Items.Add(" ");
						listBox_Internal_action.Items.Add(" ");
						listBox_alternative_action.Items.Add(" ");
                        continue;
                    }
                    else if (readDependency[i].StartsWith("Action"))
                    {
                        // Action lines are split on single spaces, so the first word is "Action"
                        // and word 1 names the kind of action.
                        string[] action_words = readDependency[i].Trim(' ').Split(' ');
                        if (action_words[1].Trim(' ') == "GOTO")
                        {
                            // For "Action GOTO X Y" this adds "Y  < GOTO X >" to the internal list
                            // only. No filler rows are added to the other lists.
                            listBox_Internal_action.Items.Add(action_words[3].Trim(' ') + "  < " + action_words[1].Trim(' ') + " " + action_words[2].Trim(' ') + " >");
                        }
                        continue;
                    }
                    else if (readDependency[i].StartsWith("["))
                    {
                        // Bracketed lines are skipped. The only lines that reach the parsing below
                        // are those starting with a digit.
                        continue;
                    }
                    
                    bool data_found = false;
                    #region filtering Dependencies


                    // A step line has the form "label#data". Index 0 is the step label used as a
                    // prefix in the lists, and index 1 holds the typed dependency list. A line
                    // with no '#' throws here.
                    string[] splitLine = readDependency[i].Trim(' ').Split('#');
                    string dataToProcess = splitLine[1].Trim(' ');



                    string step_type = "";
                    string[] step_dependencies = new string[0];
                    // The chained TrimStart calls strip the "Main=>" prefix one character at a
                    // time. Main steps need at least three characters after the prefix. The
                    // trailing ';' is dropped before splitting so the last element is not empty.
                    if (dataToProcess.Trim(' ').StartsWith("Main=>") && dataToProcess.Trim(' ').TrimStart('M').TrimStart('a').TrimStart('i').TrimStart('n').TrimStart('=').TrimStart('>').Trim(' ').Length >= 3)
                    {
                        step_type = "Main";
                        step_dependencies = dataToProcess.Trim(' ').TrimStart('M').TrimStart('a').TrimStart('i').TrimStart('n').TrimStart('=').TrimStart('>').TrimEnd(';').Split(';');
                        data_found = true;
                    }
                    // Alternative steps have no minimum-length check on what follows the prefix.
                    // When prefixes overlap, a later matching if overwrites step_type and
                    // step_dependencies.
                    if (dataToProcess.Trim(' ').StartsWith("Alternative=>"))
                    {
                        step_type = "Alternative";
                        step_dependencies = dataToProcess.Trim(' ').TrimStart('A').TrimStart('l').TrimStart('t').TrimStart('e').TrimStart('r').TrimStart('n').TrimStart('a').TrimStart('t').TrimStart('i').TrimStart('v').TrimStart('e').TrimStart('=').TrimStart('>').TrimEnd(';').Split(';');
                        data_found = true;
                    }
                    // Extension steps need at least three characters after the prefix, as Main
                    // steps do. They only produce output later if a negation or "un" verb is
                    // found.
                    if (dataToProcess.Trim(' ').StartsWith("Extension=>") && dataToProcess.Trim(' ').TrimStart('E').TrimStart('x').TrimStart('t').TrimStart('e').TrimStart('n').TrimStart('s').TrimStart('i').TrimStart('o').TrimStart('n').TrimStart('=').TrimStart('>').Trim(' ').Length >= 3)
                    {
                        step_type = "Extension";
                        step_dependencies = dataToProcess.Trim(' ').TrimStart('E').TrimStart('x').TrimStart('t').TrimStart('e').TrimStart('n').TrimStart('s').TrimStart('i').TrimStart('o').TrimStart('n').TrimStart('=').TrimStart('>').TrimEnd(';').Split(';');
                        data_found = true;
                    }
                    #endregion
                    if (data_found)
                    {
                        // phrase collects segments, each ended by '>'. Steps that add to the
                        // current segment first remove the trailing '>' and then close it again.
                        string phrase = "";
                        bool subject_action_found = false;
                        bool verb_found = false;
                        bool dependent_action_found = false;
                        bool is_internal = false;
                        // Each dependency looks like "rel(governor-n, dependent-m)". The code
                        // takes Split(',')[1] up to the first '-' as the dependent word, and the
                        // text between '(' and the first '-' as the governor. For example,
                        // "dobj(enters-2, password-4)" gives dependent "password" and governor
                        // "enters".
                        for (int l = 0; l < step_dependencies.Length; l++)
                        {
                            // Fragments shorter than three characters, such as leftovers between
                            // doubled ';', are ignored.
                            if(step_dependencies[l].Trim(' ').Length < 3)
                            {
                                continue;
                            }
                            // Only these relation prefixes add to the phrase or set flags. "nsubj"
                            // also matches "nsubjpass", and "csubj" matches "csubjpass".
                            if (step_dependencies[l].Trim(' ').StartsWith("nsubj") ||
                            step_dependencies[l].Trim(' ').StartsWith("csubj") ||
                            step_dependencies[l].Trim(' ').StartsWith("dobj") ||
                            step_dependencies[l].Trim(' ').StartsWith("xcomp") ||
                            step_dependencies[l].Trim(' ').StartsWith("aux") ||
                            step_dependencies[l].Trim(' ').StartsWith("compound") ||
                            step_dependencies[l].Trim(' ').StartsWith("nmod:by") ||
                            step_dependencies[l].Trim(' ').StartsWith("nmod:agent") ||
                            step_dependencies[l].Trim(' ').StartsWith("neg"))
                            {
                                // Plain nsubj starts a segment only the first time. Passive and
                                // clausal subjects start a new segment every time they appear.
                                if(step_dependencies[l].Trim(' ').Split('(')[0].Trim(' ') == "nsubj" && subject_action_found == false  || 
                                    step_dependencies[l].Trim(' ').Split('(')[0].Trim(' ') == "nsubjpass" || 
                                    step_dependencies[l].Trim(' ').Split('(')[0].Trim(' ') == "csubj" ||
                                    step_dependencies[l].Trim(' ').Split('(')[0].Trim(' ') == "csubjpass")
                                {
                                    subject_action_found = true;
                                    // The segment starts with dependent then governor. For
                                    // example, "nsubj(enters-2, user-1)" adds "user enters".
                                    phrase += step_dependencies[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + " " + step_dependencies[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0];
                                    if(i + 1 < readDependency.Length)
                                    {
                                        // If the next file line is "Action Constant_words W", then
                                        // " W>" is appended. The following ">" then creates an
                                        // empty segment, which the output loops drop because it is
                                        // shorter than two characters.
                                        if(readDependency[i + 1].Trim(' ').StartsWith("Action") && readDependency[i + 1].Trim(' ').Split(' ')[1] == "Constant_words")
                                        {
                                            phrase += " " + readDependency[i + 1].Trim(' ').Split(' ')[2].Trim(' ') + ">";
                                        }
                                    }
                                    phrase += ">";
                                }
                                // A direct object marks verb_found, which later stops xcomp from
                                // adding its dependent to the segment.
                                if (step_dependencies[l].Trim(' ').StartsWith("dobj"))
                                {
                                    verb_found = true;
                                    if(subject_action_found == true)
                                    {
                                        // When a subject is present, only the object word is
                                        // appended. "user enters>" becomes "user enters
                                        // password>".
                                        phrase = phrase.TrimEnd('>') + " " + step_dependencies[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + ">";
                                    }
                                    else
                                    {
                                        // Without a subject, both the object and its governor are
                                        // appended, giving for example " password enters>".
                                        phrase = phrase.TrimEnd('>') + " " + step_dependencies[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + " " + step_dependencies[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0] + ">";
                                    }
                                }
                                // A relation that comes one or two places after a "root" entry
                                // appends dependent and governor, provided one of the next two
                                // entries is not a subject and the relation is not compound. A
                                // dobj that also matches here is appended a second time.
                                if (((l - 1 >= 0 && step_dependencies[l - 1].Trim(' ').StartsWith("root")) || (l - 2 >= 0 && step_dependencies[l - 2].Trim(' ').StartsWith("root"))) && ((l + 1 < step_dependencies.Length && !step_dependencies[l + 1].Trim(' ').StartsWith("nsubj")) || (l + 2 < step_dependencies.Length && !step_dependencies[l + 2].Trim(' ').StartsWith("nsubj"))) && step_dependencies[l].Trim(' ').StartsWith("compound") == false)
                                {
                                    phrase = phrase.TrimEnd('>') + " " + step_dependencies[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + " " + step_dependencies[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0] + ">";
                                }
                                // xcomp adds only its dependent, and only when no dobj has been
                                // seen yet in this step.
                                if (step_dependencies[l].Trim(' ').StartsWith("xcomp"))
                                {
                                    if(verb_found != true)
                                    {
                                        phrase = phrase.TrimEnd('>') + " " + step_dependencies[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + ">";
                                    }
                                    
                                }
                                // A step is flagged internal when its agent or subject is
                                // "system". It is also flagged when a subject's governor is one of
                                // the presented, display, validate or verify forms, or when the
                                // phrase so far starts with "system" or "use case" in any case.
                                // The flag is never cleared within a step.
                                if (((step_dependencies[l].Trim(' ').StartsWith("nmod:by") || step_dependencies[l].Trim(' ').StartsWith("nmod:agent")) && step_dependencies[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0].Trim(' ') == "system") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0].Trim(' ') == "system") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "presented") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "display") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "displayed") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "validate") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "validated") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "verify") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "verified") || phrase.Trim(' ').ToLower().StartsWith("system") || phrase.Trim(' ').ToLower().StartsWith("use case"))
                                {
                                    is_internal = true;
                                }
                                // In an Extension step, a negation or a subject whose governor
                                // starts with "un", such as "unable", marks the step as producing
                                // output. Without one, an Extension step adds no entries.
                                if(step_type == "Extension" && (step_dependencies[l].Trim(' ').StartsWith("neg") || (step_dependencies[l].Trim(' ').StartsWith("nsubj") && step_dependencies[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ').ToLower().StartsWith("un"))))
                                {
                                    dependent_action_found = true;
                                    if(step_dependencies[l].Trim(' ').StartsWith("neg"))
                                    {
                                        // Only the negation adds its words, as dependent then
                                        // governor. The "un" subject case just sets the flag.
                                        phrase = phrase.TrimEnd('>') + " " + step_dependencies[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + " " + step_dependencies[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0] + ">";
                                    }
                                    
                                }
                            }
                        }
                        // action_type stays empty when nothing is added, for example an Extension
                        // step without a negation or an "un" governor.
                        action_type = "";
                        // Phrases from steps not flagged internal go to the external list when the
                        // step type is Main. Alternative steps and qualifying Extension steps go
                        // to the alternative list.
                        if (is_internal == false)
                        {
                            // Splitting on '>' turns each segment into a row. The last element
                            // after the final '>' is always empty and is dropped by the length
                            // check.
                            string[] segments = phrase.Trim(' ').Split('>');
                            for (int p = 0; p < segments.Length; p++)
                            {
                                // The first segment is prefixed with the step label, for example
                                // "3 -  user enters password". Later segments are indented by
                                // twelve spaces so they read as continuation rows.
                                if (p == 0 && segments[p].Trim(' ').Length >= 2)
                                {
                                    if (step_type == "Main")
                                    {
                                        listBox_external_action.Items.Add(splitLine[0].Trim(' ') + " -  " + segments[p].Trim(' '));
                                        action_type = "External";
                                    }
                                    else if (step_type == "Alternative")
                                    {
                                        listBox_alternative_action.Items.Add(splitLine[0].Trim(' ') + " -  " + segments[p].Trim(' '));
                                        action_type = "External_Alternative";
                                    }
                                    else if (step_type == "Extension" && dependent_action_found)
                                    {
                                        listBox_alternative_action.Items.Add(splitLine[0].Trim(' ') + " -  " + segments[p].Trim(' '));
                                        action_type = "External_Alternative";
                                    }
                                }
                                else if (p != 0 && segments[p].Trim(' ').Length >= 2)
                                {
                                    if (step_type == "Main")
                                    {
                                        listBox_external_action.Items.Add("            " + segments[p].Trim(' '));
                                        action_type = "External";
                                    }
                                    else if (step_type == "Alternative")
                                    {
                                        listBox_alternative_action.Items.Add("            " + segments[p].Trim(' '));
                                        action_type = "External_Alternative";
                                    }
                                    else if (step_type == "Extension" && dependent_action_found)
                                    {
                                        listBox_alternative_action.Items.Add("            " + segments[p].Trim(' '));
                                        action_type = "External_Alternative";
                                    }
                                }
                            }
                            // action_type holds whatever the last added row set. If nothing was
                            // added, it is still the empty string when passed on.
                            attachData_with_Operations(dataToProcess, action_type);
                            // Filler rows are added to the lists that did not get this step. Main
                            // steps pad the alternative list, and other step types pad the
                            // external list.
                            listBox_Internal_action.Items.Add(" ");
                            if (step_type == "Main")
                                listBox_alternative_action.Items.Add(" ");
                            else
                                listBox_external_action.Items.Add(" ");
                            listBox_Internal_Alternative.Items.Add(" ");
                        }
                        else
                        {
                            // This check always holds in the else branch. Internal steps of any
                            // accepted type go to the internal list.
                            if (is_internal == true)
                            {
                                string[] segments = phrase.Trim(' ').Split('>');
                                for (int p = 0; p < segments.Length; p++)
                                {
                                    if (p == 0 && segments[p].Trim(' ').Length >= 2)
                                    {
                                        // Main and Alternative steps are not told apart here. Both
                                        // land in the internal list with action_type "Internal".
                                        if (step_type == "Main" || step_type == "Alternative")
                                        {
                                            listBox_Internal_action.Items.Add(splitLine[0].Trim(' ') + " -  " + segments[p].Trim(' '));
                                            action_type = "Internal";
                                        }
                                        else if (step_type == "Extension" && dependent_action_found)
                                        {
                                            listBox_Internal_action.Items.Add(splitLine[0].Trim(' ') + " -  " + segments[p].Trim(' '));
                                            action_type = "Internal";
                                        }
                                    }
                                    else if (p != 0 && segments[p].Trim(' ').Length >= 2)
                                    {
                                        if (step_type == "Main" || step_type == "Alternative")
                                        {
                                            listBox_Internal_action.Items.Add("            " + segments[p].Trim(' '));
                                            action_type = "Internal";
                                        }
                                        else if (step_type == "Extension" && dependent_action_found)
                                        {
                                            listBox_Internal_action.Items.Add("            " + segments[p].Trim(' '));
                                            action_type = "Internal";
                                        }
                                    }
                                }
                                // The three lists other than the internal one each get one filler
                                // row for this step.
                                attachData_with_Operations(dataToProcess, action_type);
                                listBox_external_action.Items.Add(" ");
                                listBox_alternative_action.Items.Add(" ");
                                listBox_Internal_Alternative.Items.Add(" ");
                            }
                        }
                        // A qualifying Extension step is written a second time, to the
                        // internal-alternative list. It has already been written above to the
                        // alternative or internal list, so attachData_with_Operations is called
                        // twice for it.
                        if (step_type == "Extension" && dependent_action_found)
                        {
                            string[] segments = phrase.Trim(' ').Split('>');
                            for (int p = 0; p < segments.Length; p++)
                            {
                                if (p == 0 && segments[p].Trim(' ').Length >= 2)
                                {
                                    // The first segment is labelled with the step, as in the other
                                    // lists. action_type becomes "Extension" for the second call.
                                    listBox_Internal_Alternative.Items.Add(splitLine[0].Trim(' ') + " -  " + segments[p].Trim(' '));
                                    action_type = "Extension";
                                }
                                else if (p != 0 && segments[p].Trim(' ').Length >= 2)
                                {
                                    listBox_Internal_Alternative.Items.Add("            " + segments[p].Trim(' '));
                                    action_type = "Extension";
                                }
                            }
                            // The other three lists get filler rows again. This happens in
                            // addition to the padding done by the branch above.
                            attachData_with_Operations(dataToProcess, action_type);
                            listBox_external_action.Items.Add(" ");
                            listBox_alternative_action.Items.Add(" ");
                            listBox_Internal_action.Items.Add(" ");
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure is reported here, such as a missing file, a line without '#', or a
                // dependency without '(' or ','. Rows added before the failure stay in the lists.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
