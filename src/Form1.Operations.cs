using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
namespace ERD_Extractor
{
    public partial class Form1 : Form
    {
        private void button_extract_operations_Click(object sender, EventArgs e)
        {
            try
            {
                // The scenario option must be selected before any list is cleared, so a wrong
                // choice leaves the previous results visible.
                if (radioButton_UsecaseScenario.Checked != true)
                {
                    MessageBox.Show("Selected file is either not a USE CASE SCENARIO or not processed for flow graph", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                String changing = "";
                listBox_external_action.Items.Clear();
                listBox_alternative_action.Items.Clear();
                listBox_Internal_action.Items.Clear();
                listBox_Internal_Alternative.Items.Clear();
                List<string> Main_op = new List<string>();
                List<string> Alternative_op = new List<string>();
                List<string> Internal_op = new List<string>();
                List<string> External_op = new List<string>();
                string Dependencypath = Path.ChangeExtension(label_filepath_operations.Text, null) + "-Dependencies.txt";
                string[] readDependency = File.ReadAllLines(Dependencypath);
                string[] subject_verb_one = new string[0];
                List<string> RichDipendency = new List<string>();
                string action_type = "";
                bool pass_check = false;
                #region
                for (int i = 0; i < readDependency.Length; i++)
                {
                    // Only blank or short lines, bracket lines, "Error" and "Action" lines, and
                    // lines starting with a digit 1–9 are accepted. Any other line means the file
                    // is not a processed scenario, so the whole run stops and the lists stay
                    // partly filled.
                    if (readDependency[i].Trim(' ').Length > 3 &&
                        !readDependency[i].StartsWith("[") &&
                        readDependency[i].Trim(' ').Length > 3 &&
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
						continue;
					}
                    else if (readDependency[i].StartsWith("Error"))
                    {
                        // An "Error" line is expected to hold "text#text". The two halves are
                        // shown swapped, joined by "-". Each other list gets a blank row so all
                        // four lists keep the same row count and stay aligned row by row.
                        listBox_Internal_Alternative.Items.Add(readDependency[i].Trim(' ').Split('#')[1]+ "-" + readDependency[i].Trim(' ').Split('#')[0]);
						listBox_external_action.Items.Add(" ");
						listBox_Internal_action.Items.Add(" ");
						listBox_alternative_action.Items.Add(" ");
                        continue;
                    }
                    else if (readDependency[i].StartsWith("Action"))
                    {
                        // The line is read as space-separated words, for example "Action GOTO 5
                        // target", which is shown as "target  < GOTO 5 >". At least four words are
                        // needed or indexing throws.
                        string[] temp_goto = readDependency[i].Trim(' ').Split(' ');
                        if (temp_goto[1].Trim(' ') == "GOTO")
                        {
                            listBox_Internal_action.Items.Add(temp_goto[3].Trim(' ') + "  < " + temp_goto[1].Trim(' ') + " " + temp_goto[2].Trim(' ') + " >");
                        }
                        continue;
                    }
                    else if (readDependency[i].StartsWith("["))
                    {
                        continue;
                    }
                    
                    bool data_found = false;
                    #region filtering Dependencies


                    // Step lines are "number#data". A line without '#' throws here and ends the
                    // whole run through the catch below.
                    string[] splitLine = readDependency[i].Trim(' ').Split('#');
                    string dataToProcess = splitLine[1].Trim(' ');
                    if ((dataToProcess.TrimEnd(' ').StartsWith("Main->") || dataToProcess.TrimEnd(' ').StartsWith("Alternative->") || dataToProcess.TrimEnd(' ').StartsWith("Extension->")) && dataToProcess.Trim(' ').TrimStart('-').TrimStart('>').Trim(' ').Length >= 3)
                    {
                        subject_verb_one = dataToProcess.Trim(' ').Split('(');
                    }



                    string ds_pos = "";
                    string[] row_data_temp = new string[0];
                    // Each TrimStart removes every leading copy of one character in turn, which
                    // strips the "Main=>" prefix. "Main=>nsubj(enters-2, user-1);dobj(enters-2,
                    // pin-4);" becomes two dependency entries, because the trailing ';' is trimmed
                    // before the split.
                    if (dataToProcess.Trim(' ').StartsWith("Main=>") && dataToProcess.Trim(' ').TrimStart('M').TrimStart('a').TrimStart('i').TrimStart('n').TrimStart('=').TrimStart('>').Trim(' ').Length >= 3)
                    {
                        ds_pos = "Main";
                        row_data_temp = dataToProcess.Trim(' ').TrimStart('M').TrimStart('a').TrimStart('i').TrimStart('n').TrimStart('=').TrimStart('>').TrimEnd(';').Split(';');
                        data_found = true;
                    }
                    // Unlike Main and Extension, an Alternative line is accepted without the
                    // minimum length check on its content.
                    if (dataToProcess.Trim(' ').StartsWith("Alternative=>"))
                    {
                        ds_pos = "Alternative";
                        row_data_temp = dataToProcess.Trim(' ').TrimStart('A').TrimStart('l').TrimStart('t').TrimStart('e').TrimStart('r').TrimStart('n').TrimStart('a').TrimStart('t').TrimStart('i').TrimStart('v').TrimStart('e').TrimStart('=').TrimStart('>').TrimEnd(';').Split(';');
                        data_found = true;
                    }
                    if (dataToProcess.Trim(' ').StartsWith("Extension=>") && dataToProcess.Trim(' ').TrimStart('E').TrimStart('x').TrimStart('t').TrimStart('e').TrimStart('n').TrimStart('s').TrimStart('i').TrimStart('o').TrimStart('n').TrimStart('=').TrimStart('>').Trim(' ').Length >= 3)
                    {
                        ds_pos = "Extension";
                        row_data_temp = dataToProcess.Trim(' ').TrimStart('E').TrimStart('x').TrimStart('t').TrimStart('e').TrimStart('n').TrimStart('s').TrimStart('i').TrimStart('o').TrimStart('n').TrimStart('=').TrimStart('>').TrimEnd(';').Split(';');
                        data_found = true;
                    }
                    #endregion
                    if (data_found)
                    {
                        string longCutString_edit = "";
                        bool subject_action_found = false;
                        bool verb_found = false;
                        bool dependent_action_found = false;
                        bool augmentation_exist = false;
                        for (int l = 0; l < row_data_temp.Length; l++)
                        {
                            // Entries shorter than three characters, such as empty pieces between
                            // ';', are skipped.
                            if(row_data_temp[l].Trim(' ').Length < 3)
                            {
                                continue;
                            }
                            if (row_data_temp[l].Trim(' ').StartsWith("nsubj") ||
                            row_data_temp[l].Trim(' ').StartsWith("csubj") ||
                            row_data_temp[l].Trim(' ').StartsWith("dobj") ||
                            row_data_temp[l].Trim(' ').StartsWith("xcomp") ||
                            row_data_temp[l].Trim(' ').StartsWith("aux") ||
                            row_data_temp[l].Trim(' ').StartsWith("compound") ||
                            row_data_temp[l].Trim(' ').StartsWith("nmod:by") ||
                            row_data_temp[l].Trim(' ').StartsWith("nmod:agent") ||
                            row_data_temp[l].Trim(' ').StartsWith("neg"))
                            {
                                // Dependencies have the form "rel(governor-n, dependent-m)". Only
                                // the first plain nsubj starts a phrase. Passive and clausal
                                // subjects start one each time they occur. "nsubj(enters-2,
                                // user-1)" appends "user enters>".
                                if(row_data_temp[l].Trim(' ').Split('(')[0].Trim(' ') == "nsubj" && subject_action_found == false  || 
                                    row_data_temp[l].Trim(' ').Split('(')[0].Trim(' ') == "nsubjpass" || 
                                    row_data_temp[l].Trim(' ').Split('(')[0].Trim(' ') == "csubj" ||
                                    row_data_temp[l].Trim(' ').Split('(')[0].Trim(' ') == "csubjpass")
                                {
                                    subject_action_found = true;
                                    longCutString_edit += row_data_temp[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + " " + row_data_temp[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0];
                                    if(i + 1 < readDependency.Length)
                                    {
                                        // When the next file line is "Action Constant_words X", X
                                        // is added to the subject phrase. That closes a segment
                                        // early, so X becomes its own row.
                                        if(readDependency[i + 1].Trim(' ').StartsWith("Action") && readDependency[i + 1].Trim(' ').Split(' ')[1] == "Constant_words")
                                        {
                                            longCutString_edit += " " + readDependency[i + 1].Trim(' ').Split(' ')[2].Trim(' ') + ">";
                                        }
                                    }
                                    longCutString_edit += ">";
                                }
                                if (row_data_temp[l].Trim(' ').StartsWith("dobj"))
                                {
                                    verb_found = true;
                                    if(subject_action_found == true)
                                    {
                                        // The trailing '>' is removed so the object joins the open
                                        // segment: "user enters>" becomes "user enters pin>". With
                                        // no subject yet, the verb is appended after the object.
                                        longCutString_edit = longCutString_edit.TrimEnd('>') + " " + row_data_temp[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + ">";
                                    }
                                    else
                                    {
                                        longCutString_edit = longCutString_edit.TrimEnd('>') + " " + row_data_temp[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + " " + row_data_temp[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0] + ">";
                                    }
                                }
                                // Entries one or two places after a "root" entry add "dependent
                                // governor", unless they are compounds or both following
                                // neighbours are subjects. This keeps the verb phrase when there
                                // is no subject entry.
                                if (((l - 1 >= 0 && row_data_temp[l - 1].Trim(' ').StartsWith("root")) || (l - 2 >= 0 && row_data_temp[l - 2].Trim(' ').StartsWith("root"))) && ((l + 1 < row_data_temp.Length && !row_data_temp[l + 1].Trim(' ').StartsWith("nsubj")) || (l + 2 < row_data_temp.Length && !row_data_temp[l + 2].Trim(' ').StartsWith("nsubj"))) && row_data_temp[l].Trim(' ').StartsWith("compound") == false)
                                {
                                    longCutString_edit = longCutString_edit.TrimEnd('>') + " " + row_data_temp[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + " " + row_data_temp[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0] + ">";
                                }
                                // xcomp adds its dependent only when no dobj has been seen in this
                                // step.
                                if (row_data_temp[l].Trim(' ').StartsWith("xcomp"))
                                {
                                    if(verb_found != true)
                                    {
                                        longCutString_edit = longCutString_edit.TrimEnd('>') + " " + row_data_temp[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + ">";
                                    }
                                    
                                }
                                // A step is internal when the system is the subject or agent, when
                                // the subject's verb is one of presented, display, displayed,
                                // validate, validated, verify or verified, or when the phrase
                                // built so far starts with "system" or "use case". The last test
                                // uses the text built up to this entry, so the order of entries
                                // matters.
                                if (((row_data_temp[l].Trim(' ').StartsWith("nmod:by") || row_data_temp[l].Trim(' ').StartsWith("nmod:agent")) && row_data_temp[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0].Trim(' ') == "system") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0].Trim(' ') == "system") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "presented") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "display") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "displayed") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "validate") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "validated") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "verify") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').TrimStart(',').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ') == "verified") || longCutString_edit.Trim(' ').ToLower().StartsWith("system") || longCutString_edit.Trim(' ').ToLower().StartsWith("use case"))
                                {
                                    augmentation_exist = true;
                                }
                                // Extension steps are kept only when they hold a negation, or a
                                // subject whose governor starts with "un". Otherwise no list
                                // receives them.
                                if(ds_pos == "Extension" && (row_data_temp[l].Trim(' ').StartsWith("neg") || (row_data_temp[l].Trim(' ').StartsWith("nsubj") && row_data_temp[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ').ToLower().StartsWith("un"))))
                                {
                                    dependent_action_found = true;
                                    if(row_data_temp[l].Trim(' ').StartsWith("neg"))
                                    {
                                        // For a negation, "dependent governor" is appended, so
                                        // "neg(work-3, not-2)" adds "not work".
                                        longCutString_edit = longCutString_edit.TrimEnd('>') + " " + row_data_temp[l].Trim(' ').Split(',')[1].Trim(' ').Split('-')[0] + " " + row_data_temp[l].Trim(' ').Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0] + ">";
                                    }
                                    
                                }
                            }
                        }
                        // changing stays empty when nothing is added, for example an Extension
                        // step without a negation or an "un" governor.
                        changing = "";
                        if (augmentation_exist == false)
                        {
                            // Each '>' ends a row. The first non-empty segment carries the step
                            // number, and later segments are indented underneath. Segments under
                            // two characters are dropped.
                            string[] temp_of = longCutString_edit.Trim(' ').Split('>');
                            for (int p = 0; p < temp_of.Length; p++)
                            {
                                if (p == 0 && temp_of[p].Trim(' ').Length >= 2)
                                {
                                    if (ds_pos == "Main")
                                    {
                                        listBox_external_action.Items.Add(splitLine[0].Trim(' ') + " -  " + temp_of[p].Trim(' '));
                                        changing = "External";
                                    }
                                    else if (ds_pos == "Alternative")
                                    {
                                        listBox_alternative_action.Items.Add(splitLine[0].Trim(' ') + " -  " + temp_of[p].Trim(' '));
                                        changing = "External_Alternative";
                                    }
                                    else if (ds_pos == "Extension" && dependent_action_found)
                                    {
                                        listBox_alternative_action.Items.Add(splitLine[0].Trim(' ') + " -  " + temp_of[p].Trim(' '));
                                        changing = "External_Alternative";
                                    }
                                }
                                else if (p != 0 && temp_of[p].Trim(' ').Length >= 2)
                                {
                                    if (ds_pos == "Main")
                                    {
                                        listBox_external_action.Items.Add("            " + temp_of[p].Trim(' '));
                                        changing = "External";
                                    }
                                    else if (ds_pos == "Alternative")
                                    {
                                        listBox_alternative_action.Items.Add("            " + temp_of[p].Trim(' '));
                                        changing = "External_Alternative";
                                    }
                                    else if (ds_pos == "Extension" && dependent_action_found)
                                    {
                                        listBox_alternative_action.Items.Add("            " + temp_of[p].Trim(' '));
                                        changing = "External_Alternative";
                                    }
                                }
                            }
                            // The raw step data and its category are handed on for later diagram
                            // extraction. Blank rows keep the other lists aligned with the one
                            // just filled.
                            attachData_with_Operations(dataToProcess, changing);
                            listBox_Internal_action.Items.Add(" ");
                            if (ds_pos == "Main")
                                listBox_alternative_action.Items.Add(" ");
                            else
                                listBox_external_action.Items.Add(" ");
                            listBox_Internal_Alternative.Items.Add(" ");
                        }
                        else
                        {
                            // This check is always true inside this else branch.
                            if (augmentation_exist == true)
                            {
                                string[] temp_of = longCutString_edit.Trim(' ').Split('>');
                                for (int p = 0; p < temp_of.Length; p++)
                                {
                                    if (p == 0 && temp_of[p].Trim(' ').Length >= 2)
                                    {
                                        // Internal Main and Alternative steps share one list,
                                        // unlike external ones.
                                        if (ds_pos == "Main" || ds_pos == "Alternative")
                                        {
                                            listBox_Internal_action.Items.Add(splitLine[0].Trim(' ') + " -  " + temp_of[p].Trim(' '));
                                            changing = "Internal";
                                        }
                                        else if (ds_pos == "Extension" && dependent_action_found)
                                        {
                                            listBox_Internal_action.Items.Add(splitLine[0].Trim(' ') + " -  " + temp_of[p].Trim(' '));
                                            changing = "Internal";
                                        }
                                    }
                                    else if (p != 0 && temp_of[p].Trim(' ').Length >= 2)
                                    {
                                        if (ds_pos == "Main" || ds_pos == "Alternative")
                                        {
                                            listBox_Internal_action.Items.Add("            " + temp_of[p].Trim(' '));
                                            changing = "Internal";
                                        }
                                        else if (ds_pos == "Extension" && dependent_action_found)
                                        {
                                            listBox_Internal_action.Items.Add("            " + temp_of[p].Trim(' '));
                                            changing = "Internal";
                                        }
                                    }
                                }
                                attachData_with_Operations(dataToProcess, changing);
                                listBox_external_action.Items.Add(" ");
                                listBox_alternative_action.Items.Add(" ");
                                listBox_Internal_Alternative.Items.Add(" ");
                            }
                        }
                        // A qualifying Extension step is also listed in the internal-alternative
                        // list, after whichever list it went to above. It is therefore passed on
                        // twice, and its last category is "Extension".
                        if (ds_pos == "Extension" && dependent_action_found)
                        {
                            string[] temp_of = longCutString_edit.Trim(' ').Split('>');
                            for (int p = 0; p < temp_of.Length; p++)
                            {
                                if (p == 0 && temp_of[p].Trim(' ').Length >= 2)
                                {
                                    listBox_Internal_Alternative.Items.Add(splitLine[0].Trim(' ') + " -  " + temp_of[p].Trim(' '));
                                    changing = "Extension";
                                }
                                else if (p != 0 && temp_of[p].Trim(' ').Length >= 2)
                                {
                                    listBox_Internal_Alternative.Items.Add("            " + temp_of[p].Trim(' '));
                                    changing = "Extension";
                                }
                            }
                            attachData_with_Operations(dataToProcess, changing);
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
                // Any parse error, such as a missing file or a malformed line, stops processing at
                // that point and shows only the message. Rows added so far are left in place.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
