/*
 * Works out one-or-many markers for an entity from part-of-speech tagged tokens, saves the
 * extracted entities, attributes and relations to a text file next to the input, and lets the user
 * pick a file for operation extraction. Cardinality appends ">1" or ">*" to the entity string it
 * receives by reference, so the caller sees the marked name. Saving reads the entity and relation
 * list boxes and the attribute label as they stand when the button is pressed.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ERD_Extractor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Finds tokens whose word begins with the entity's first word and picks the cardinality
        /// from the entry before each one, falling back to the token's own noun tag. Any exception
        /// is shown in a message box instead of reaching the caller.
        /// </summary>
        void Cardinality (string [] posTaggs , ref string Entity)
        {
            try
            { 
                               
                for (int i = 0; i < posTaggs.Length; i++)
                {
                    string posTag = posTaggs[i];
                    // Spaces, '>', '-' and ')' are stripped from the ends in this fixed order, so
                    // a character goes only if it is at an end at that step; "NNS students)"
                    // becomes "NNS students".
                    string taggedToken = posTag.Trim(' ').Trim('>').Trim(' ').Trim('-').Trim(' ').Trim(')').Trim(' ');
                    string[] parts = taggedToken.Split(' ');
                    // The first part is read as the tag and the second as the word. Entries with
                    // fewer than two parts are skipped.
                    if ((parts.Length >= 2))
                    {
                        string word = parts[1].Trim(' ').ToLower();
                        // Matching is by prefix, so the entity "student" matches the word
                        // "students". After a marker is added to a one-word entity, its first word
                        // becomes something like "student>*", and later tokens no longer match.
                        if (word.StartsWith(Entity.Split(' ')[0]))
                        {
                            // The previous entry, trimmed of spaces and a trailing ')', is tested
                            // by suffix. With "DT each)" before "NNS students)", the entity
                            // "student" becomes "student>*".
                            if (posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("many") || posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("all") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("every") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("some") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("any") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("each") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("multiple") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("2") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("3") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("4") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("5") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("6") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("7") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("8") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("9") ||
                                    posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("10"))
                            {
                                Entity += ">*";
                            }
                            // Singular quantifiers and articles give one. With "DT a)" before "NN
                            // student)", the entity "student" becomes "student>1".
                            if (posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("1")
                                || posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("a")
                                || posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("an")
                                || posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("one")
                                || posTaggs[i - 1].Trim(' ').TrimEnd(')').Trim(' ').EndsWith("the"))
                            {
                                Entity += ">1";
                            }
                            // Skipped whenever the entity already ends in a marker, whether it was
                            // added just now or on an earlier match. Otherwise NN gives ">1", NNS
                            // or NNPS gives ">*", and any other tag leaves the entity unchanged.
                            if (!Entity.EndsWith("*") && !Entity.EndsWith("1"))
                            {
                                if (parts[0].Trim(' ') == "NN")
                                    Entity += ">1";
                                else if (parts[0].Trim(' ') == "NNS" || parts[0].Trim(' ') == "NNPS")
                                    Entity += ">*";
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

        /// <summary>
        /// saveERD reports its own errors, so this handler only catches what escapes it.
        /// </summary>
        private void button_SaveERD_Click(object sender, EventArgs e)
        {
            try
            {
                saveERD();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        void saveERD()
        {
            try
            {
                string filePath = label_filePath.Text;
                // The output name is the input's path without its extension and "-ERD.txt", so
                // "C:\in\req.txt" becomes "C:\in\req-ERD.txt".
                string newFilePath = Path.ChangeExtension(filePath, null) + "-ERD.txt";
                StreamWriter streamWriter;
                // An existing output file is deleted and recreated, so each save replaces the
                // earlier contents.
                if (!File.Exists(newFilePath))
                {
                    streamWriter = File.CreateText(newFilePath);
                }
                else
                {
                    File.Delete(newFilePath);
                    streamWriter = File.CreateText(newFilePath);
                }
                // The sections are written in the order Entities, Attributes, Relations, separated
                // by a line of '=' characters, with '\n' as every line ending.
                streamWriter.Write("  Entities  " + '\n');
                foreach (string item in listBox_Entities1.Items)
                {
                    streamWriter.Write(item + '\n');
                }
                streamWriter.Write('\n' + "=================================================================" + '\n');
                streamWriter.Write('\n' + " Attributes " + '\n');
                // The attributes are held only as the label's text, so they are split back into
                // lines on '\n' after the outer spaces are trimmed.
                string[] lines = label1.Text.Trim(' ').Split('\n');
                foreach (string line in lines)
                    streamWriter.Write(line + '\n');
                streamWriter.Write('\n' + "=================================================================" + '\n');
                streamWriter.Write('\n' + " Relations " + '\n');                
                foreach (string item in listBox_Relationships.Items)
                {
                    streamWriter.Write(item + '\n');
                }
                streamWriter.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Only a confirmed dialog records the chosen path and enables the operations extract
        /// button.
        /// </summary>
        private void button_Browse_Operations_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = openFileDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    label_filepath_operations.Text = openFileDialog1.FileName;
                    button_extract_operations.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }        
    }
}
