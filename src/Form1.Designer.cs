using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ERD_Extractor
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        private void attachData_with_Operations(String line, String action_type)
        {
            try
            {
                line = line.TrimStart('M').TrimStart('a').TrimStart('i').TrimStart('n').TrimStart('A').TrimStart('l').TrimStart('t').TrimStart('e').TrimStart('r').TrimStart('n').TrimStart('a').TrimStart('t').TrimStart('i').TrimStart('v').TrimStart('e').TrimStart('E').TrimStart('x').TrimStart('t').TrimStart('e').TrimStart('n').TrimStart('s').TrimStart('i').TrimStart('o').TrimStart('n').TrimStart('=').TrimStart('>');

                List<String> listOfStepWords = new List<String>();
                List<String> listOfAttributes = new List<String>();
                List<String> listOfCrossings = new List<String>();
                List<String> listOfStepEntities = new List<String>();
                List<String> listOfEntitiesWithVariables = new List<String>();

                String[] attributeLines = label1.Text.Trim(' ').Split('\n');

                foreach (String attributeLine in attributeLines)
                {
                    if (attributeLine.Trim(' ').Length < 2)
                        continue;

                    String[] tokens = attributeLine.Trim(' ').Split('(')[1].Trim(' ').TrimEnd(')').TrimEnd(',').Split(','); //[Test_Result, conversation2, null]

                    foreach (String token in tokens)
                    {
                        if (token.Trim(' ').Length < 2)
                            continue;

                        listOfAttributes.Add(token.Trim(' '));
                    }
                }


                String[] dependencies = line.TrimEnd(';').Split(';');
                foreach (String dependency in dependencies)
                {
                    if (dependency.Trim(' ').Length < 2)
                        continue;

                    String governor = dependency.Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0];
                    if (governor.Trim(' ').ToLower().Length >= 2)
                        listOfStepWords.Add(dependency.Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ').ToLower());
                    
                    String dependent = dependency.Split(',')[1].Trim(' ').Split('-')[0];
                    if (dependent.Trim(' ').ToLower().Length >= 2)
                        listOfStepWords.Add(dependency.Split(',')[1].Trim(' ').Split('-')[0].Trim(' ').ToLower());
                }


                foreach (String word in listOfStepWords) // Lists, once each, the entities that appear in a (source, destination) relation of the step 
                {
                    listBox_Entities1.Items.Cast<string>().ToList().ForEach(entity =>
                    {
                        if (word.Trim(' ').ToLower().StartsWith(entity.Trim(' ').Split('-')[0].Trim(' '))) //the entity appears in a (source, destination) relation 
                        {
                            bool isListed = false;
                            foreach (String listed in listOfStepEntities) if (listed.Trim(' ') == entity.Trim(' ').Split('-')[0].Trim(' ')) isListed = true;
                            if (!isListed) { listOfStepEntities.Add(entity.Trim(' ').Split('-')[0].Trim(' ')); }
                        }
                    });
                }

                foreach (String word in listOfStepWords)
                {
                    listOfAttributes.ForEach(attribute =>
                    {
                        if (attribute.Trim(' ').StartsWith(word.Trim(' ')) || attribute.Trim(' ').EndsWith(word.Trim(' ')) || attribute.Trim(' ') == word.Trim(' ')) //the attribute refers to a word of a (source, destination) relation
                        {
                            bool isListed = false;
                            foreach (String listed in listOfCrossings) if (listed == attribute) isListed = true; //the attribute is listed already
                            if (!isListed) { listOfCrossings.Add(attribute); }
                        }

                    });
                }

                for (int i = 0; i < listOfCrossings.Count; i++)
                {
                    if (listOfCrossings[i].Trim(' ').Length < 2)
                        continue;

                    String[] tokens = listOfCrossings[i].Trim(' ').Split(' ');

                    if (tokens.Length == 1){

                        bool isUsed = false;
                        foreach (String word in listOfStepWords) if (word.Trim(' ') == tokens[0].Trim(' ')) isUsed = true;
                        if (!isUsed) listOfCrossings[i] = "";
                    }

                    if (tokens.Length == 2)
                    {
                        bool isFlagUsedOne = false, isFlagUsedTwo = false;
                        foreach (String word in listOfStepWords) { if (word.Trim(' ') == tokens[0].Trim(' ')) isFlagUsedOne = true; if (word.Trim(' ') == tokens[1].Trim(' ')) isFlagUsedTwo = true; }
                        if (!isFlagUsedOne || !isFlagUsedTwo) listOfCrossings[i] = "";
                    }

                    if (tokens.Length == 3)
                    {
                        bool isFlagUsedOne = false, isFlagUsedThree = false;
                        foreach (String word in listOfStepWords) { if (word.Trim(' ') == tokens[0].Trim(' ')) isFlagUsedOne = true; if (word.Trim(' ') == tokens[2].Trim(' ')) isFlagUsedThree = true; }
                        if (!isFlagUsedOne || !isFlagUsedThree) listOfCrossings[i] = "";
                    }
                }


                String listOfCrossingsFiltered = "(";
                foreach(String crossing in listOfCrossings) if(crossing.Trim(' ').Length >= 2) listOfCrossingsFiltered += (crossing + ",");
                listOfCrossingsFiltered = listOfCrossingsFiltered.TrimEnd(',') + ")";
                String crossings = listOfCrossingsFiltered.Trim(' ').TrimEnd('(').TrimEnd(')').TrimEnd(',');

                if (crossings.TrimEnd(',').Length >= 2)
                {

                    if (action_type == "External") {
                        if (!(listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("click") && ((listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("click") || listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("presented")) || listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("display"))))
                            foreach (String attributeLine in attributeLines)
                                listOfCrossings.ForEach(crossing => { if (crossing.Trim(' ').Length >= 2 && attributeLine.Trim(' ').Contains(crossing.Trim(' '))) { listBox_external_action.Items.Add("VARIABLE--> : (" + crossing.Trim(' ') + " )"); listBox_alternative_action.Items.Add(""); listBox_Internal_action.Items.Add(""); listBox_Internal_Alternative.Items.Add(""); } });
                    }


                    if (action_type == "External_Alternative") {
                        if (!(listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("click") && ((listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("click") || listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("presented")) || listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("display"))))
                            foreach (String attributeLine in attributeLines)
                                listOfCrossings.ForEach(crossing => { if (crossing.Trim(' ').Length >= 2 && attributeLine.Trim(' ').Contains(crossing.Trim(' '))) { listBox_alternative_action.Items.Add("{VARIABLE}: (" + crossing.Trim(' ') + " )"); listBox_external_action.Items.Add(""); listBox_Internal_action.Items.Add(""); listBox_Internal_Alternative.Items.Add(""); } });
                    }


                    if (action_type == "Internal")
                    {
                        if (!(listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("presented") && (listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("navigate") || listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("display"))))
                            foreach (String attributeLine in attributeLines)
                                listOfCrossings.ForEach(crossing =>
                                {
                                    if (crossing.Trim(' ').Length >= 2 && attributeLine.Trim(' ').Contains(crossing.Trim(' ')))
                                        foreach (String entity in listOfStepEntities)
                                            if (entity.Trim(' ') == attributeLine.Trim(' ').Split('(')[0].Trim(' ')) { listBox_Internal_action.Items.Add("{" + attributeLine.Trim(' ').Split('(')[0] + " }: (" + crossing.Trim(' ') + " )"); listOfEntitiesWithVariables.Add(attributeLine.Trim(' ').Split('(')[0]); listBox_external_action.Items.Add(""); listBox_alternative_action.Items.Add(""); listBox_Internal_Alternative.Items.Add(""); }
                                });

                    }

                    if (action_type == "Internal_Alternative")
                    {
                        if (!(listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("presented") && ((listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("navigate") || listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("presented")) || listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("display"))))
                            foreach (String attributeLine in attributeLines)
                                listOfCrossings.ForEach(crossing =>
                                {
                                    if (crossing.Trim(' ').Length >= 2 && attributeLine.Trim(' ').Contains(crossing.Trim(' ')))
                                        foreach (String entity in listOfStepEntities)
                                            if (entity.Trim(' ') == attributeLine.Trim(' ').Split('(')[0].Trim(' ')) { listBox_Internal_Alternative.Items.Add("{" + attributeLine.Trim(' ').Split('(')[0] + " }: (" + crossing.Trim(' ') + " )"); listOfEntitiesWithVariables.Add(attributeLine.Trim(' ').Split('(')[0]); listBox_external_action.Items.Add(""); listBox_alternative_action.Items.Add(""); listBox_Internal_action.Items.Add(""); }
                                });

                    }
                }

                listOfStepEntities.ForEach(entity =>
                {
                    if (entity.Trim(' ').Length >= 2) 
                    {
                        bool isListed = false;
                        foreach (String listed in listOfEntitiesWithVariables)
                            if (listed.Trim(' ').StartsWith(entity)) isListed = true;

                        if (!isListed)
                        {
                            if (action_type == "Internal") { listBox_Internal_action.Items.Add("{" + entity + "}"); }
                            if (action_type == "Internal_Alternative") { listBox_Internal_Alternative.Items.Add("{" + entity + "}"); }
                        }
                    }
                });
            }

            catch (Exception exc) { MessageBox.Show(exc.Message); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_Title = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.button_browse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label_filePath = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_Requirements = new System.Windows.Forms.RadioButton();
            this.radioButton_UserStories = new System.Windows.Forms.RadioButton();
            this.radioButton_UsecaseScenario = new System.Windows.Forms.RadioButton();
            this.button_Dependencies = new System.Windows.Forms.Button();
            this.button_Start = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.listBox_Entities1 = new System.Windows.Forms.ListBox();
            this.Attributes = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.listBox_attributes = new System.Windows.Forms.ListBox();
            this.label4 = new System.Windows.Forms.Label();
            this.listBox_Relationships = new System.Windows.Forms.ListBox();
            this.textBox_filter = new System.Windows.Forms.TextBox();
            this.button_filter = new System.Windows.Forms.Button();
            this.button_relation = new System.Windows.Forms.Button();
            this.button_SaveERD = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button_Browse_Operations = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label_filepath_operations = new System.Windows.Forms.Label();
            this.button_extract_operations = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.listBox_external_action = new System.Windows.Forms.ListBox();
            this.label7 = new System.Windows.Forms.Label();
            this.listBox_alternative_action = new System.Windows.Forms.ListBox();
            this.label8 = new System.Windows.Forms.Label();
            this.listBox_Internal_action = new System.Windows.Forms.ListBox();
            this.label9 = new System.Windows.Forms.Label();
            this.listBox_Internal_Alternative = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.label_Title.Location = new System.Drawing.Point(12, 9);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(200, 24);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "ERD Extractor";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 42);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(876, 500);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button_browse);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label_filePath);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.button_Dependencies);
            this.tabPage1.Controls.Add(this.button_Start);
            this.tabPage1.Controls.Add(this.progressBar1);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.listBox_Entities1);
            this.tabPage1.Controls.Add(this.Attributes);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.listBox_attributes);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.listBox_Relationships);
            this.tabPage1.Controls.Add(this.textBox_filter);
            this.tabPage1.Controls.Add(this.button_filter);
            this.tabPage1.Controls.Add(this.button_relation);
            this.tabPage1.Controls.Add(this.button_SaveERD);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(868, 474);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "ERD";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // button_browse
            // 
            this.button_browse.Location = new System.Drawing.Point(15, 15);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(90, 25);
            this.button_browse.TabIndex = 0;
            this.button_browse.Text = "Browse";
            this.button_browse.UseVisualStyleBackColor = true;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(115, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "File:";
            // 
            // label_filePath
            // 
            this.label_filePath.AutoSize = true;
            this.label_filePath.Location = new System.Drawing.Point(150, 20);
            this.label_filePath.Name = "label_filePath";
            this.label_filePath.Size = new System.Drawing.Size(85, 13);
            this.label_filePath.TabIndex = 2;
            this.label_filePath.Text = "No file selected";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_Requirements);
            this.groupBox1.Controls.Add(this.radioButton_UserStories);
            this.groupBox1.Controls.Add(this.radioButton_UsecaseScenario);
            this.groupBox1.Location = new System.Drawing.Point(15, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(390, 50);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Input";
            // 
            // radioButton_Requirements
            // 
            this.radioButton_Requirements.AutoSize = true;
            this.radioButton_Requirements.Checked = true;
            this.radioButton_Requirements.Location = new System.Drawing.Point(10, 20);
            this.radioButton_Requirements.Name = "radioButton_Requirements";
            this.radioButton_Requirements.Size = new System.Drawing.Size(90, 17);
            this.radioButton_Requirements.TabIndex = 0;
            this.radioButton_Requirements.TabStop = true;
            this.radioButton_Requirements.Text = "Requirements";
            this.radioButton_Requirements.UseVisualStyleBackColor = true;
            // 
            // radioButton_UserStories
            // 
            this.radioButton_UserStories.AutoSize = true;
            this.radioButton_UserStories.Location = new System.Drawing.Point(130, 20);
            this.radioButton_UserStories.Name = "radioButton_UserStories";
            this.radioButton_UserStories.Size = new System.Drawing.Size(80, 17);
            this.radioButton_UserStories.TabIndex = 1;
            this.radioButton_UserStories.Text = "User stories";
            this.radioButton_UserStories.UseVisualStyleBackColor = true;
            // 
            // radioButton_UsecaseScenario
            // 
            this.radioButton_UsecaseScenario.AutoSize = true;
            this.radioButton_UsecaseScenario.Location = new System.Drawing.Point(245, 20);
            this.radioButton_UsecaseScenario.Name = "radioButton_UsecaseScenario";
            this.radioButton_UsecaseScenario.Size = new System.Drawing.Size(115, 17);
            this.radioButton_UsecaseScenario.TabIndex = 2;
            this.radioButton_UsecaseScenario.Text = "Use case scenario";
            this.radioButton_UsecaseScenario.UseVisualStyleBackColor = true;
            // 
            // button_Dependencies
            // 
            this.button_Dependencies.Location = new System.Drawing.Point(420, 62);
            this.button_Dependencies.Name = "button_Dependencies";
            this.button_Dependencies.Size = new System.Drawing.Size(110, 25);
            this.button_Dependencies.TabIndex = 4;
            this.button_Dependencies.Text = "Dependencies";
            this.button_Dependencies.UseVisualStyleBackColor = true;
            this.button_Dependencies.Click += new System.EventHandler(this.button_Dependencies_Click);
            // 
            // button_Start
            // 
            this.button_Start.Location = new System.Drawing.Point(540, 62);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(90, 25);
            this.button_Start.TabIndex = 5;
            this.button_Start.Text = "Start";
            this.button_Start.UseVisualStyleBackColor = true;
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(640, 62);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(215, 25);
            this.progressBar1.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 110);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Entities";
            // 
            // listBox_Entities1
            // 
            this.listBox_Entities1.FormattingEnabled = true;
            this.listBox_Entities1.Location = new System.Drawing.Point(15, 130);
            this.listBox_Entities1.Name = "listBox_Entities1";
            this.listBox_Entities1.Size = new System.Drawing.Size(190, 290);
            this.listBox_Entities1.TabIndex = 8;
            // 
            // Attributes
            // 
            this.Attributes.AutoSize = true;
            this.Attributes.Location = new System.Drawing.Point(220, 110);
            this.Attributes.Name = "Attributes";
            this.Attributes.Size = new System.Drawing.Size(51, 13);
            this.Attributes.TabIndex = 9;
            this.Attributes.Text = "Attributes";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(220, 130);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 210);
            this.label1.TabIndex = 10;
            // 
            // listBox_attributes
            // 
            this.listBox_attributes.FormattingEnabled = true;
            this.listBox_attributes.Location = new System.Drawing.Point(220, 350);
            this.listBox_attributes.Name = "listBox_attributes";
            this.listBox_attributes.Size = new System.Drawing.Size(300, 69);
            this.listBox_attributes.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(535, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Relationships";
            // 
            // listBox_Relationships
            // 
            this.listBox_Relationships.FormattingEnabled = true;
            this.listBox_Relationships.Location = new System.Drawing.Point(535, 130);
            this.listBox_Relationships.Name = "listBox_Relationships";
            this.listBox_Relationships.Size = new System.Drawing.Size(320, 290);
            this.listBox_Relationships.TabIndex = 13;
            // 
            // textBox_filter
            // 
            this.textBox_filter.Location = new System.Drawing.Point(15, 432);
            this.textBox_filter.Name = "textBox_filter";
            this.textBox_filter.Size = new System.Drawing.Size(90, 20);
            this.textBox_filter.TabIndex = 14;
            // 
            // button_filter
            // 
            this.button_filter.Location = new System.Drawing.Point(115, 430);
            this.button_filter.Name = "button_filter";
            this.button_filter.Size = new System.Drawing.Size(90, 25);
            this.button_filter.TabIndex = 15;
            this.button_filter.Text = "Filter";
            this.button_filter.UseVisualStyleBackColor = true;
            this.button_filter.Click += new System.EventHandler(this.button_filter_Click);
            // 
            // button_relation
            // 
            this.button_relation.Location = new System.Drawing.Point(535, 430);
            this.button_relation.Name = "button_relation";
            this.button_relation.Size = new System.Drawing.Size(110, 25);
            this.button_relation.TabIndex = 16;
            this.button_relation.Text = "Relationships";
            this.button_relation.UseVisualStyleBackColor = true;
            this.button_relation.Click += new System.EventHandler(this.button_relation_Click);
            // 
            // button_SaveERD
            // 
            this.button_SaveERD.Location = new System.Drawing.Point(655, 430);
            this.button_SaveERD.Name = "button_SaveERD";
            this.button_SaveERD.Size = new System.Drawing.Size(90, 25);
            this.button_SaveERD.TabIndex = 17;
            this.button_SaveERD.Text = "Save ERD";
            this.button_SaveERD.UseVisualStyleBackColor = true;
            this.button_SaveERD.Click += new System.EventHandler(this.button_SaveERD_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button_Browse_Operations);
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.label_filepath_operations);
            this.tabPage2.Controls.Add(this.button_extract_operations);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.listBox_external_action);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.listBox_alternative_action);
            this.tabPage2.Controls.Add(this.label8);
            this.tabPage2.Controls.Add(this.listBox_Internal_action);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.listBox_Internal_Alternative);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(868, 474);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Operations";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button_Browse_Operations
            // 
            this.button_Browse_Operations.Location = new System.Drawing.Point(15, 15);
            this.button_Browse_Operations.Name = "button_Browse_Operations";
            this.button_Browse_Operations.Size = new System.Drawing.Size(90, 25);
            this.button_Browse_Operations.TabIndex = 0;
            this.button_Browse_Operations.Text = "Browse";
            this.button_Browse_Operations.UseVisualStyleBackColor = true;
            this.button_Browse_Operations.Click += new System.EventHandler(this.button_Browse_Operations_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(115, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "File:";
            // 
            // label_filepath_operations
            // 
            this.label_filepath_operations.AutoSize = true;
            this.label_filepath_operations.Location = new System.Drawing.Point(150, 20);
            this.label_filepath_operations.Name = "label_filepath_operations";
            this.label_filepath_operations.Size = new System.Drawing.Size(85, 13);
            this.label_filepath_operations.TabIndex = 2;
            this.label_filepath_operations.Text = "No file selected";
            // 
            // button_extract_operations
            // 
            this.button_extract_operations.Location = new System.Drawing.Point(15, 50);
            this.button_extract_operations.Name = "button_extract_operations";
            this.button_extract_operations.Size = new System.Drawing.Size(130, 25);
            this.button_extract_operations.TabIndex = 3;
            this.button_extract_operations.Text = "Extract operations";
            this.button_extract_operations.UseVisualStyleBackColor = true;
            this.button_extract_operations.Click += new System.EventHandler(this.button_extract_operations_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "External actions";
            // 
            // listBox_external_action
            // 
            this.listBox_external_action.FormattingEnabled = true;
            this.listBox_external_action.Location = new System.Drawing.Point(15, 110);
            this.listBox_external_action.Name = "listBox_external_action";
            this.listBox_external_action.Size = new System.Drawing.Size(205, 342);
            this.listBox_external_action.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(228, 90);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Alternative actions";
            // 
            // listBox_alternative_action
            // 
            this.listBox_alternative_action.FormattingEnabled = true;
            this.listBox_alternative_action.Location = new System.Drawing.Point(228, 110);
            this.listBox_alternative_action.Name = "listBox_alternative_action";
            this.listBox_alternative_action.Size = new System.Drawing.Size(205, 342);
            this.listBox_alternative_action.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(441, 90);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Internal actions";
            // 
            // listBox_Internal_action
            // 
            this.listBox_Internal_action.FormattingEnabled = true;
            this.listBox_Internal_action.Location = new System.Drawing.Point(441, 110);
            this.listBox_Internal_action.Name = "listBox_Internal_action";
            this.listBox_Internal_action.Size = new System.Drawing.Size(205, 342);
            this.listBox_Internal_action.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(654, 90);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 13);
            this.label9.TabIndex = 10;
            this.label9.Text = "Internal alternatives";
            // 
            // listBox_Internal_Alternative
            // 
            this.listBox_Internal_Alternative.FormattingEnabled = true;
            this.listBox_Internal_Alternative.Location = new System.Drawing.Point(654, 110);
            this.listBox_Internal_Alternative.Name = "listBox_Internal_Alternative";
            this.listBox_Internal_Alternative.Size = new System.Drawing.Size(205, 342);
            this.listBox_Internal_Alternative.TabIndex = 11;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Text files (*.txt)|*.txt";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 554);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.tabControl1);
            this.Name = "Form1";
            this.Text = "ERD Extractor";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
