using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ERD_Extractor
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        private void attachData_with_Operations(String line, String lastaction)
        {
            try
            {
                string Operation_Line = line;

                line = Operation_Line.TrimStart('M').TrimStart('a').TrimStart('i').TrimStart('n').TrimStart('A').TrimStart('l').TrimStart('t').TrimStart('e').TrimStart('r').TrimStart('n').TrimStart('a').TrimStart('t').TrimStart('i').TrimStart('v').TrimStart('e').TrimStart('E').TrimStart('x').TrimStart('t').TrimStart('e').TrimStart('n').TrimStart('s').TrimStart('i').TrimStart('o').TrimStart('n').TrimStart('=').TrimStart('>');

                List<String> listOfEntitySynchs = new List<String>();
                List<String> listOfActionSynchs = new List<String>();
                List<String> listOfCrossings = new List<String>();
                List<String> listOfunsinged_entities = new List<String>();
                List<String> listBox_Internal_action_ALLs = new List<String>();

                String[] lines = label1.Text.Trim(' ').Split('\n');

                foreach (String line2 in lines)
                {
                    if (line2.Trim(' ').Length < 2)
                        continue;

                    String[] tokens = line2.Trim(' ').Split('(')[1].Trim(' ').TrimEnd(')').TrimEnd(',').Split(','); //[Test_Result, conversation2, null]

                    foreach (String token in tokens)
                    {
                        if (token.Trim(' ').Length < 2)
                            continue;

                        listOfActionSynchs.Add(token.Trim(' '));
                    }
                }


                String[] lines2 = line.TrimEnd(';').Split(';');
                foreach (String line3 in lines2)
                {
                    if (line3.Trim(' ').Length < 2)
                        continue;

                    String srcDstRelation_1 = line3.Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0];
                    if (srcDstRelation_1.Trim(' ').ToLower().Length >= 2)
                        listOfEntitySynchs.Add(line3.Split(',')[0].Trim(' ').Split('(')[1].Trim(' ').Split('-')[0].Trim(' ').ToLower());
                    
                    String srcDstRelation_2 = line3.Split(',')[1].Trim(' ').Split('-')[0];
                    if (srcDstRelation_2.Trim(' ').ToLower().Length >= 2)
                        listOfEntitySynchs.Add(line3.Split(',')[1].Trim(' ').Split('-')[0].Trim(' ').ToLower());
                }


                foreach (String var in listOfEntitySynchs) // This code checks if a entity appers in a (source,destion) relation just once 
                {
                    listBox_Entities1.Items.Cast<string>().ToList().ForEach(entity =>
                    {
                        if (var.Trim(' ').ToLower().StartsWith(entity.Trim(' ').Split('-')[0].Trim(' '))) //the enitity appers in a (source,destion) relation just once 
                        {
                            bool bolFlag = false;
                            foreach (String rest in listOfunsinged_entities) if (rest.Trim(' ') == entity.Trim(' ').Split('-')[0].Trim(' ')) bolFlag = true;
                            if (!bolFlag) { listOfunsinged_entities.Add(entity.Trim(' ').Split('-')[0].Trim(' ')); }
                        }
                    });
                }

                foreach (String var in listOfEntitySynchs)
                {
                    listOfActionSynchs.ForEach(action =>
                    {
                        if (action.Trim(' ').StartsWith(var.Trim(' ')) || action.Trim(' ').EndsWith(var.Trim(' ')) || action.Trim(' ') == var.Trim(' ')) //the action refers to an entity of a (Source,Destion) relation
                        {
                            bool bolFlag = false;
                            foreach (String rest in listOfCrossings) if (rest == action) bolFlag = true; //its us duplicated operation
                            if (!bolFlag) { listOfCrossings.Add(action); }
                        }

                    });
                }

                for (int i = 0; i < listOfCrossings.Count; i++)
                {
                    if (listOfCrossings[i].Trim(' ').Length < 2)
                        continue;

                    String[] tokens = listOfCrossings[i].Trim(' ').Split(' ');

                    if (tokens.Length == 1){

                        bool isFlaUsed = false;
                        foreach (String pri in listOfEntitySynchs) if (pri.Trim(' ') == tokens[0].Trim(' ')) isFlaUsed = true;
                        if (!isFlaUsed) listOfCrossings[i] = "";
                    }

                    if (tokens.Length == 2)
                    {
                        bool isFlagUsedOne = false, isFlagUsedTwo = false;
                        foreach (String pri in listOfEntitySynchs) { if (pri.Trim(' ') == tokens[0].Trim(' ')) isFlagUsedOne = true; if (pri.Trim(' ') == tokens[1].Trim(' ')) isFlagUsedTwo = true; }
                        if (!isFlagUsedOne || !isFlagUsedTwo) listOfCrossings[i] = "";
                    }

                    if (tokens.Length == 3)
                    {
                        bool isFlagUsedOne = false, isFlagUsedThree = false;
                        foreach (String pri in listOfEntitySynchs) { if (pri.Trim(' ') == tokens[0].Trim(' ')) isFlagUsedOne = true; if (pri.Trim(' ') == tokens[2].Trim(' ')) isFlagUsedThree = true; }
                        if (!isFlagUsedOne || !isFlagUsedThree) listOfCrossings[i] = "";
                    }
                }


                String listOfCrossingsFilted = "(";
                foreach(String pri in listOfCrossings) if(pri.Trim(' ').Length >= 2) listOfCrossingsFilted += (pri + ",");
                listOfCrossingsFilted = listOfCrossingsFilted.TrimEnd(',') + ")";
                String SSSFFF = listOfCrossingsFilted.Trim(' ').TrimEnd('(').TrimEnd(')').TrimEnd(',');

                if (SSSFFF.TrimEnd(',').Length >= 2)
                {

                    if (lastaction == "External") {
                        if (!(listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("click") && ((listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("click") || listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("presenetd")) || listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("display"))))
                            foreach (String pri in lines)
                                listOfCrossings.ForEach(ntiity => { if (ntiity.Trim(' ').Length >= 2 && pri.Trim(' ').Contains(ntiity.Trim(' '))) { listBox_external_action.Items.Add("VARIABLE--> : (" + ntiity.Trim(' ') + " )"); listBox_alternative_action.Items.Add(""); listBox_Internal_action.Items.Add(""); listBox_Internal_Alternative.Items.Add(""); } });
                    }


                    if (lastaction == "External_Alternative") {
                        if (!(listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("click") && ((listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("click") || listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("presenetd")) || listBox_external_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("display"))))
                            foreach (String pri in lines)
                                listOfCrossings.ForEach(ntiity => { if (ntiity.Trim(' ').Length >= 2 && pri.Trim(' ').Contains(ntiity.Trim(' '))) { listBox_alternative_action.Items.Add("{VARIABLE}: (" + ntiity.Trim(' ') + " )"); listBox_external_action.Items.Add(""); listBox_Internal_action.Items.Add(""); listBox_Internal_Alternative.Items.Add(""); } });
                    }


                    if (lastaction == "Internal")
                    {
                        if (!(listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("presented") && (listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("navigate") || listBox_Internal_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("display"))))
                            foreach (String pri in lines)
                                listOfCrossings.ForEach(ntiity =>
                                {
                                    if (ntiity.Trim(' ').Length >= 2 && pri.Trim(' ').Contains(ntiity.Trim(' ')))
                                        foreach (String unsinged in listOfunsinged_entities)
                                            if (unsinged.Trim(' ') == pri.Trim(' ').Split('(')[0].Trim(' ')) { listBox_Internal_action.Items.Add("{" + pri.Trim(' ').Split('(')[0] + " }: (" + ntiity.Trim(' ') + " )"); listBox_Internal_action_ALLs.Add(pri.Trim(' ').Split('(')[0]); listBox_external_action.Items.Add(""); listBox_alternative_action.Items.Add(""); listBox_Internal_Alternative.Items.Add(""); }
                                });

                    }

                    if (lastaction == "Internal_Alternative")
                    {
                        if (!(listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("presented") && ((listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("navigate") || listBox_Internal_action.Items[listBox_Internal_action.Items.Count - 1].ToString().Contains("presenetd")) || listBox_Internal_action.Items[listBox_external_action.Items.Count - 1].ToString().Contains("display"))))
                            foreach (String pri in lines)
                                listOfCrossings.ForEach(ntiity =>
                                {
                                    if (ntiity.Trim(' ').Length >= 2 && pri.Trim(' ').Contains(ntiity.Trim(' ')))
                                        foreach (String unsinged in listOfunsinged_entities)
                                            if (unsinged.Trim(' ') == pri.Trim(' ').Split('(')[0].Trim(' ')) { listBox_Internal_Alternative.Items.Add("{" + pri.Trim(' ').Split('(')[0] + " }: (" + ntiity.Trim(' ') + " )"); listBox_Internal_action_ALLs.Add(pri.Trim(' ').Split('(')[0]); listBox_external_action.Items.Add(""); listBox_alternative_action.Items.Add(""); listBox_Internal_action.Items.Add(""); }
                                });

                    }
                }

                listOfunsinged_entities.ForEach(entity =>
                {
                    if (entity.Trim(' ').Length >= 2) 
                    {
                        bool bolFlag = false;
                        foreach (String operation in listBox_Internal_action_ALLs)
                            if (operation.Trim(' ').StartsWith(entity)) bolFlag = true;

                        if (!bolFlag)
                        {
                            if (lastaction == "Internal") { listBox_Internal_action.Items.Add("{" + entity + "}"); }
                            if (lastaction == "Internal_Alternative") { listBox_Internal_Alternative.Items.Add("{" + entity + "}"); }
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
    }
}
