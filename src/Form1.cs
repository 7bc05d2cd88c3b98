/*
 * Lets a user pick a text file, runs an external dependency extractor on it, and turns its output
 * into lists of entities and attributes on the form. button_browse_Click stores the chosen path
 * and enables the next two buttons. button_Dependencies_Click starts
 * Dependency\Dependency_Extractor.exe, waits for it, and rewrites the "-Processed.txt" file beside
 * the input into a hidden "-Dependencies.txt". That file holds one record per line: "[" lemma
 * lines, "->" parse trees and "=>" dependency lists. button_Start_Click reads it back in order,
 * fills the shared lemmas field that noun_Name searches, numbers the nouns of each tree and uses
 * have/has dependencies to split nouns into entities and attributes. The Dependencies step must
 * therefore run before Start, and each sentence's tree line must come before its dependency line.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;


namespace ERD_Extractor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Controls of the form; the click handlers below read the chosen path from them and fill
        /// the list boxes with results.
        /// </summary>
        private ListBox listBox_attributes;
        private ListBox listBox_Entities1;
        private Label label2;
        private Label label_filePath;
        private Button button_browse;
        private Label label1;
        private Button button_Start;
        private OpenFileDialog openFileDialog1;
        private ProgressBar progressBar1;
        private Button button_filter;
        private TextBox textBox_filter;
        private Button button_relation;
        private Label label_Title;
        private Label Attributes;
        private Label label3;
        private Label label4;
        private Button button_SaveERD;
        private Button button_Dependencies;
        private GroupBox groupBox1;
        private RadioButton radioButton_Requirements;
        private RadioButton radioButton_UsecaseScenario;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private Button button_Browse_Operations;
        private Label label_filepath_operations;
        private Label label6;
        private Button button_extract_operations;
        private Label label7;
        private ListBox listBox_Internal_Alternative;
        private ListBox listBox_Internal_action;
        private ListBox listBox_alternative_action;
        private ListBox listBox_external_action;
        private Label label5;
        private Label label9;
        private Label label8;
        private ListBox listBox_Relationships;
        private RadioButton radioButton_UserStories;

        /// <summary>
        /// Pieces of the most recent parse tree line, split at each "("; button_Start_Click
        /// overwrites it for every tree line.
        /// </summary>
        string[] posTaggs = new string[] { };
        /// <summary>
        /// Lemma entries of the form "[Text=... Lemma=...]" gathered by button_Start_Click and
        /// searched by noun_Name, which therefore sees only entries read so far; the list is
        /// cleared at the start of each run.
        /// </summary>
        List<string> lemmas = new List<string>();
        private IContainer components = null;

        public Form1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// At first only file selection is possible: button_browse_Click enables Dependencies and
        /// Start, and button_Start_Click enables relation and save.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                button_Dependencies.Enabled = false;
                button_Start.Enabled = false;
                button_relation.Enabled = false;
                button_SaveERD.Enabled = false;
                button_extract_operations.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// On OK the chosen path is shown in label_filePath, which button_Start_Click later uses to
        /// find the dependencies file; a cancelled dialog leaves the buttons as they were.
        /// </summary>
        private void button_browse_Click(object sender, EventArgs e)
        {
            try
            {

                DialogResult result = openFileDialog1.ShowDialog();
                if (result == DialogResult.OK) // Test result.
                {

                    label_filePath.Text = openFileDialog1.FileName;
                    button_Dependencies.Enabled = true;
                    button_Start.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }



        /// <summary>
        /// The two branches differ in the argument passed to the extractor (" Other" or " usecase")
        /// and in how they filter lines. The use-case branch also prefixes trees and dependency
        /// lists with the current step label and keeps Action and Error lines.
        /// </summary>
        private void button_Dependencies_Click(object sender, EventArgs e)
        {
            try
            {
                // Requirements and user stories both take this branch; only the use-case scenario
                // radio button selects the other one.
                if (!radioButton_UsecaseScenario.Checked)
                {
                    DialogResult msg_show = MessageBox.Show("Do you want to genrate Type Dependencies ?", "Info", MessageBoxButtons.YesNo);
                    if (msg_show == DialogResult.Yes)//Type Dependency Initiation
                    {
                        string processed_file;
                        string dependencies_file;
                        // Both output names are the input's path without its extension, so
                        // "C:\v1.2\req.txt" yields "C:\v1.2\req-Processed.txt".
                        processed_file = Path.ChangeExtension(openFileDialog1.FileName, null) + "-Processed.txt";
                        dependencies_file = Path.ChangeExtension(openFileDialog1.FileName, null) + "-Dependencies.txt";

                        // Old outputs are removed first, so a run that produces no new processed
                        // file makes the read below throw instead of picking up earlier results.
                        if (File.Exists(processed_file)) // if file is already exist then delete it.
                        {
                            File.Delete(processed_file);
                        }
                        if (File.Exists(dependencies_file)) // if file is already exist then delete it.
                        {
                            File.Delete(dependencies_file);
                        }

                        // Results of an earlier run are cleared because they no longer match the
                        // files being regenerated.
                        label1.Text = "";
                        listBox_Relationships.Items.Clear();
                        listBox_Entities1.Items.Clear();
                        listBox_attributes.Items.Clear();
                        progressBar1.Value = 0;

                        // Every space in the path becomes ">" and a ">" ends it, so the whole path
                        // travels as one argument: "C:\My Docs\req.txt" gives "C:\My>Docs\req.txt>
                        // Other".
                        string[] path_pieces = openFileDialog1.FileName.Split(' ');

                        string fileName = "";

                        foreach (var name in path_pieces)
                        {
                            fileName = fileName + name + ">";
                        }

                        // WaitForExit blocks the form until the extractor finishes, which is what
                        // allows the processed file to be read right after.
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo.FileName = @"Dependency\Dependency_Extractor.exe";
                        process.StartInfo.Arguments = fileName + " Other";
                        process.Start();
                        process.WaitForExit();
                        process.Dispose();


                        string[] readtext = System.IO.File.ReadAllLines(processed_file);

                        // The bar advances one step per input line, up to the line count.
                        progressBar1.Maximum = readtext.Length;




                        StreamWriter streamWriter;


                        if (!File.Exists(dependencies_file))
                        {
                            // Create a file to write to.
                            streamWriter = File.CreateText(dependencies_file);
                            // The file is marked hidden right after it is created; all later
                            // writes go through the writer that is already open.
                            File.SetAttributes(dependencies_file, System.IO.FileAttributes.Hidden);

                        }

                        else
                        {
                            File.Delete(dependencies_file);
                            streamWriter = File.CreateText(dependencies_file);
                            File.SetAttributes(dependencies_file, System.IO.FileAttributes.Hidden);

                        }


                        // The writer stays open for the whole loop and is disposed by this using
                        // statement after it, which flushes all text to the file.
                        using (streamWriter)
                        for (int i = 0; i < readtext.Length; i++)
                        {


                            // Lines starting with "Sentence #" produce no output, but they still
                            // advance the progress bar.
                            if (!readtext[i].Trim(' ').StartsWith("Sentence #"))
                            {
                                // Consecutive "[" lines are joined on one line, each followed by
                                // ";". A newline is written before the first line of a run and
                                // after the last, judged by the neighbouring lines, so three token
                                // lines become "[...];[...];[...];", which button_Start_Click
                                // splits into lemmas.
                                if (readtext[i].Trim(' ').StartsWith("["))
                                {
                                    if (!readtext[i - 1].Trim(' ').StartsWith("["))
                                        streamWriter.Write('\n');
                                    streamWriter.Write(readtext[i].Trim(' ').TrimEnd('\n') + ";");
                                    if (!readtext[i + 1].Trim(' ').StartsWith("["))
                                        streamWriter.Write('\n');

                                }
                                // A "(ROOT" line opens a parse tree on a new line, marked "->".
                                // The other tree lines are appended to it.
                                if (readtext[i].Trim(' ').StartsWith("(ROOT"))
                                    streamWriter.Write('\n' + "->" + readtext[i]);
                                else if (readtext[i].Trim(' ').StartsWith("("))
                                    streamWriter.Write(readtext[i]);

                                // A "root" line opens the dependency list with "=>", and the check
                                // below then appends the line itself, so the record reads like
                                // "=>root(ROOT-0, has-2);nsubj(has-2, student-1);".
                                if (readtext[i].Trim(' ').StartsWith("root"))
                                    streamWriter.Write('\n' + "=>");
                                // Any other line longer than one character is appended with ";",
                                // unless it is a tree line, a "[" line or ends with ".". The length
                                // check skips blank and one-character lines.
                                if (readtext[i].Trim(' ').Length > 1 && !readtext[i].Trim(' ').StartsWith("(") && !readtext[i].Trim(' ').StartsWith("[") && !readtext[i].Trim(' ').EndsWith("."))
                                    streamWriter.Write(readtext[i].TrimEnd(' ').TrimEnd('\n') + ";");


                            }
                            // Runs once for every input line, whether or not it was written.
                            progressBar1.PerformStep();

                        }
                    }
                }
                // Same steps as above with the " usecase" argument; answering No returns before
                // any file is deleted.
                if (radioButton_UsecaseScenario.Checked)
                {
                    DialogResult msg_show = MessageBox.Show("Do you want to genrate Type Dependencies ?", "Info", MessageBoxButtons.YesNo);
                    if (msg_show == DialogResult.No)//Type Dependency Initiation
                        return;

                    string processed_file;
                    string dependencies_file;
                    processed_file = Path.ChangeExtension(openFileDialog1.FileName, null) + "-Processed.txt";
                    dependencies_file = Path.ChangeExtension(openFileDialog1.FileName, null) + "-Dependencies.txt";

                    if (File.Exists(processed_file)) // if file is already exist then delete it.
                    {
                        File.Delete(processed_file);
                    }
                    if (File.Exists(dependencies_file)) // if file is already exist then delete it.
                    {
                        File.Delete(dependencies_file);
                    }

                    label1.Text = "";
                    listBox_Relationships.Items.Clear();
                    listBox_Entities1.Items.Clear();
                    listBox_attributes.Items.Clear();
                    progressBar1.Value = 0;

                    string[] path_pieces = openFileDialog1.FileName.Split(' ');

                    string fileName = "";

                    foreach (var name in path_pieces)
                    {
                        fileName = fileName + name + ">";
                    }

                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = @"Dependency\Dependency_Extractor.exe";
                    process.StartInfo.Arguments = fileName + " usecase";
                    process.Start();
                    process.WaitForExit();
                    process.Dispose();


                    string[] readtext = System.IO.File.ReadAllLines(processed_file);





                    progressBar1.Maximum = readtext.Length;




                    StreamWriter streamWriter;


                    if (!File.Exists(dependencies_file))
                    {
                        // Create a file to write to.
                        streamWriter = File.CreateText(dependencies_file);
                        File.SetAttributes(dependencies_file, System.IO.FileAttributes.Hidden);

                    }

                    else
                    {
                        File.Delete(dependencies_file);
                        streamWriter = File.CreateText(dependencies_file);
                        File.SetAttributes(dependencies_file, System.IO.FileAttributes.Hidden);

                    }

                    // Holds the pieces of the latest numbered step line, split at ">". Its first
                    // piece labels every tree and dependency list written after it, until the next
                    // step line.
                    string[] step_parts = new string[] { };


                    using (streamWriter)
                    for (int i = 0; i < readtext.Length; i++)
                    {


                        // A line longer than three characters that starts with a digit from 1 to 9
                        // is a step line: it sets the current label and writes nothing. A line
                        // starting with 0 falls through to the next test.
                        if (readtext[i].Trim(' ').Length > 3 && (readtext[i].Trim(' ').StartsWith("1") || readtext[i].Trim(' ').StartsWith("2") || readtext[i].Trim(' ').StartsWith("3") || readtext[i].Trim(' ').StartsWith("4") || readtext[i].Trim(' ').StartsWith("5") || readtext[i].Trim(' ').StartsWith("6") || readtext[i].Trim(' ').StartsWith("7") || readtext[i].Trim(' ').StartsWith("8") || readtext[i].Trim(' ').StartsWith("9")))
                        {

                            step_parts = readtext[i].Trim(' ').Split('>');

                        }


                        else if (readtext[i].Trim(' ').Length > 3 && (!readtext[i].Trim(' ').StartsWith("Sentence #") && !readtext[i].Trim(' ').StartsWith("1") && !readtext[i].Trim(' ').StartsWith("2") && !readtext[i].Trim(' ').StartsWith("3") && !readtext[i].Trim(' ').StartsWith("4") && !readtext[i].Trim(' ').StartsWith("5") && !readtext[i].Trim(' ').StartsWith("6") && !readtext[i].Trim(' ').StartsWith("7") && !readtext[i].Trim(' ').StartsWith("8") && !readtext[i].Trim(' ').StartsWith("9") && !readtext[i].Trim(' ').StartsWith("-")))
                        {
                            // Only lines longer than three characters that are not "Sentence #",
                            // step or "-" lines reach this point, so this branch drops short
                            // lines.
                            if (readtext[i].Trim(' ').StartsWith("["))
                            {
                                if (!readtext[i - 1].Trim(' ').StartsWith("["))
                                    streamWriter.Write('\n');
                                streamWriter.Write(readtext[i].TrimEnd(' ').TrimEnd('\n') + ";");
                                if (!readtext[i + 1].Trim(' ').StartsWith("["))
                                    streamWriter.Write('\n');

                            }
                            // The step label is written before "->" after trailing dashes are
                            // trimmed: a first piece "2#Main- " becomes "2#Main->(ROOT ...".
                            // button_Start_Click cuts the label off again at the "#".
                            if (readtext[i].Trim(' ').StartsWith("(ROOT"))
                                streamWriter.Write('\n' + step_parts[0].Trim(' ').TrimEnd('-') + "->" + readtext[i]);
                            else if (readtext[i].Trim(' ').StartsWith("("))
                                streamWriter.Write(readtext[i]);
                            // Action and Error lines each go on their own trimmed line and are
                            // kept out of the generic append below; button_Start_Click matches
                            // them to no record type, so it skips them.
                            if (readtext[i].Trim(' ').StartsWith("Action"))
                                streamWriter.Write('\n' + readtext[i].Trim(' '));
                            if (readtext[i].Trim(' ').StartsWith("Error"))
                                streamWriter.Write('\n' + readtext[i].Trim(' '));
                            // Like the tree, the dependency list gets the step label, as in
                            // "2#Main=>", followed by the root line appended below.
                            if (readtext[i].Trim(' ').StartsWith("root"))
                                streamWriter.Write('\n' + step_parts[0].Trim(' ').TrimEnd('-') + "=>");
                            if (readtext[i].Trim(' ').Length > 1 && !readtext[i].Trim(' ').StartsWith("(") && !readtext[i].Trim(' ').StartsWith("[") && !readtext[i].Trim(' ').EndsWith(".") && !readtext[i].Trim(' ').StartsWith("Action") && !readtext[i].Trim(' ').StartsWith("Error"))
                                streamWriter.Write(readtext[i].Trim(' ').TrimEnd('\n') + ";");
                        }

                        progressBar1.PerformStep();

                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }

        }

        /// <summary>
        /// Lines are read in file order: "[" lines add lemmas, each "-&gt;" tree numbers its words
        /// and records the nouns, and the next "=&gt;" line decides which of those nouns are
        /// attributes. Entities are listed in order of first occurrence, each followed by its
        /// attributes, and finally tagged with how often the noun occurs in the whole text.
        /// </summary>
        private void button_Start_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the file that button_Dependencies_Click wrote next to the chosen input; if
                // it has not been generated, the read throws and the catch shows the message.
                string[] readDependency = File.ReadAllLines(Path.ChangeExtension(label_filePath.Text, null) + "-Dependencies.txt");
                listBox_Entities1.Items.Clear();
                listBox_attributes.Items.Clear();
                listBox_Relationships.Items.Clear();
                label1.Text = "";
                lemmas.Clear();

                List<string> nouns = new List<string>(); // the name of every noun token of the text
                List<string> entities = new List<string>(); // in the order they first occur
                // Maps an entity name to its attribute names in the order found; duplicates are
                // kept.
                Dictionary<string, List<string>> attributes = new Dictionary<string, List<string>>();
                List<string> sentence_nouns = new List<string>(); // "word-n" of each noun of the sentence

                foreach (string dependency_line in readDependency)
                {
                    // The TrimStart below strips any leading characters in the letter set of
                    // "MainAlternativeExtension", not the word as a whole: "2#Main->(ROOT" is
                    // split to "Main->(ROOT" and trimmed to "->(ROOT", stopping at the dash.
                    string line = dependency_line.Trim(' ');
                    // Use-case step lines are read after their "#" label, as find_relation does.
                    if (radioButton_UsecaseScenario.Checked && line.Length > 0 && char.IsDigit(line[0]))
                        line = line.Split('#')[1].TrimStart("MainAlternativeExtension".ToCharArray());

                    if (line.StartsWith("["))
                    {
                        // A joined lemma line "[a];[b];" loses its last ";" and splits into one
                        // entry per token.
                        lemmas.AddRange(line.TrimEnd(';').Split(';'));
                    }
                    else if (line.StartsWith("->"))
                    {
                        // The tree is split at "(" so each leaf becomes a piece like "NN student))
                        // ". sentence_nouns is reset because the following "=>" line refers only
                        // to this sentence's words.
                        posTaggs = line.Substring(2).Split('(');
                        sentence_nouns.Clear();
                        int word_number = 0;
                        foreach (string posTag in posTaggs)
                        {
                            // A token reads like "NN student) ": the tag, then the word.
                            string[] parts = posTag.Trim(' ').Trim(')').Trim(' ').Split(' ');
                            // Pieces without a word, such as "ROOT " or "NP ", are skipped and not
                            // counted, so word_number counts leaves only and the tokens compare
                            // with the "word-n" names of the dependency list: in "(ROOT (S (NP (DT
                            // The) (NN student)) ..." student is word 2.
                            if (parts.Length < 2)
                                continue;
                            word_number++;
                            // Any of the four noun tags marks a token as a noun. It is stored as
                            // "student-2" for this sentence and by its lemma name for the counts
                            // at the end.
                            if (parts[0] == "NN" || parts[0] == "NNS" || parts[0] == "NNP" || parts[0] == "NNPS")
                            {
                                sentence_nouns.Add(parts[1] + "-" + word_number);
                                nouns.Add(noun_Name(parts[1] + "-" + word_number));
                            }
                        }
                    }
                    else if (line.StartsWith("=>"))
                    {
                        // A noun that is the object of have/has whose subject is the noun E is an
                        // attribute of E. Every other noun is an entity.
                        string[] dependencies = line.Substring(2).TrimEnd(';').Split(';');
                        List<string> attribute_nouns = new List<string>();
                        foreach (string dobj in dependencies)
                        {
                            // Only dobj dependencies whose verb token is exactly "has" or "have"
                            // are considered.
                            if (!dobj.StartsWith("dobj(has-") && !dobj.StartsWith("dobj(have-"))
                                continue;
                            // "dobj(has-3, name-5)" gives verb "has-3" and attribute "name-5"; the
                            // verb token then selects "nsubj(has-3, student-2)", whose subject is
                            // "student-2".
                            string verb = dobj.Split('(')[1].Split(',')[0];
                            string attribute = dobj.Split(',')[1].Trim(' ').TrimEnd(')');
                            foreach (string nsubj in dependencies)
                            {
                                if (!nsubj.StartsWith("nsubj(" + verb + ","))
                                    continue;
                                string subject = nsubj.Split(',')[1].Trim(' ').TrimEnd(')');
                                // Both words must be nouns of this sentence. The attribute's name
                                // is then added under the subject's name, so attributes["student"]
                                // gains "name".
                                if (sentence_nouns.Contains(subject) && sentence_nouns.Contains(attribute))
                                {
                                    if (!attributes.ContainsKey(noun_Name(subject)))
                                        attributes[noun_Name(subject)] = new List<string>();
                                    attributes[noun_Name(subject)].Add(noun_Name(attribute));
                                    attribute_nouns.Add(attribute);
                                }
                            }
                        }
                        // Nouns not used as attributes in this sentence become entities, each name
                        // once. A noun that is an attribute here can still become an entity
                        // through another sentence.
                        foreach (string noun in sentence_nouns)
                        {
                            if (!attribute_nouns.Contains(noun) && !entities.Contains(noun_Name(noun)))
                                entities.Add(noun_Name(noun));
                        }
                    }
                }

                // Attributes are shown only for names that are also entities; attach_Attributes is
                // called once per entity, after that entity's attributes are added.
                foreach (string entity in entities)
                {
                    listBox_Entities1.Items.Add(entity);
                    if (attributes.ContainsKey(entity))
                    {
                        foreach (string attribute in attributes[entity])
                            listBox_attributes.Items.Add(attribute);
                    }
                    attach_Attributes();
                }
                // Each entity becomes "name-count", as button_filter reads it.
                for (int i = 0; i < listBox_Entities1.Items.Count; i++)
                {
                    // Counts all noun occurrences in the text with that name, so an entity
                    // "student" seen three times is shown as "student-3".
                    string entity = listBox_Entities1.Items[i].ToString();
                    listBox_Entities1.Items[i] = entity + "-" + nouns.FindAll(noun => noun == entity).Count;
                }
                // Relation and save become available only after a run that gets this far without
                // an exception.
                button_relation.Enabled = true;
                button_SaveERD.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // A noun token ("word-n") is named by the Lemma of its "[Text=... Lemma=...]" line, in lower case.
        private string noun_Name(string token)
        {
            // Cuts at the last "-", so a hyphenated word keeps its inner dash: "e-mail-4" gives
            // "e-mail".
            string word = token.Substring(0, token.LastIndexOf('-'));
            string name = word.ToLower();
            // Without a matching lemma entry, the lower-cased word is the name. Every entry whose
            // Text matches is checked and the last Lemma found wins. The match is case-sensitive
            // and needs a space after the word, so "[Text=Students ..." matches the word
            // "Students" but not "Student".
            foreach (string lemma in lemmas)
            {
                if (lemma.StartsWith("[Text=" + word + " "))
                {
                    // The entry's fields are split at spaces after the closing "]" is dropped, so
                    // "Lemma=student]" becomes "Lemma=student" and gives the name "student".
                    foreach (string field in lemma.TrimEnd(']').Split(' '))
                    {
                        if (field.StartsWith("Lemma="))
                            name = field.Substring(6).ToLower();
                    }
                }
            }
            return name;
        }


    }
}
