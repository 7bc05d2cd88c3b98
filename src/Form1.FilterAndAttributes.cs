/*
 * Filters an entity-relationship extraction held in three list boxes and in label1, and builds
 * label1's attribute lines. label1 holds newline-separated lines of the form "name(attr , attr ,
 * )". button_filter_Click drops entities whose count falls at or below a typed threshold. It then
 * drops the label1 lines and relationships that no longer match a listed entity. attach_Attributes
 * prunes the pending attribute list, writes it as a new line for the most recently listed entity,
 * and then empties that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ERD_Extractor
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs three passes in order: entities, then label1 lines, then relationships. The later
        /// passes compare against the entity list as the first pass leaves it.
        /// </summary>
        private void button_filter_Click(object sender, EventArgs e)
        {
            try
            {
                // Matches are collected first and removed after the loop. If a count or the
                // threshold is not an integer, Convert.ToInt32 throws, and nothing has been
                // removed yet.
                List<string> remove = new List<string>();
                // With zero or one entity, no entity is dropped by count.
                if (listBox_Entities1.Items.Count > 1)
                {
                    for (int i = 0; i < this.listBox_Entities1.Items.Count; i++)
                    {
                        // Takes the integer after the first '-' as the count. Example: item
                        // "student-5" is removed with a threshold of "5" and kept with "3". An
                        // item with no '-' throws here, and the catch shows the message.
                        if (Convert.ToInt32(this.listBox_Entities1.Items[i].ToString().Split('-')[1]) <= Convert.ToInt32(textBox_filter.Text.Trim(' ')))
                        {
                            remove.Add(this.listBox_Entities1.Items[i].ToString());
                        }
                    }
                    foreach (string entity in remove)
                    {
                        this.listBox_Entities1.Items.Remove(entity);
                    }
                }


                // Splits on '\n'. The line-building code below ends every line with '\n', so the
                // last piece is normally an empty string.
                string[] attribute_lines = label1.Text.Trim(' ').Split('\n');
                if (attribute_lines.Length >= 1)
                {
                    List<string> kept_lines = new List<string>();
                    for (int i = 0; i < attribute_lines.Length; i++)
                    {

                        bool isKept = false;
                        for (int j = 0; j < this.listBox_Entities1.Items.Count; j++)
                        {
                            // Compares the text before '(' in the line with the text before '-' in
                            // the entity item, trimmed and case-insensitive.
                            if (attribute_lines[i].Trim(' ').Split('(')[0].Trim(' ').ToLower() == this.listBox_Entities1.Items[j].ToString().Trim(' ').Split('-')[0].Trim(' ').ToLower())
                                isKept = true;
                        }
                        if (isKept)
                            kept_lines.Add(attribute_lines[i]);
                    }
                    // Rebuilds label1 from the kept lines. Each one gets a trailing '\n', which
                    // keeps the format attach_Attributes appends to.
                    label1.Text = "";
                    foreach (string l in kept_lines)
                    {
                        label1.Text = label1.Text + l + '\n';
                    }
                }
                if (this.listBox_Relationships.Items.Count >= 1)
                {
                    List<string> kept = new List<string>();
                    for (int i = 0; i < this.listBox_Relationships.Items.Count; i++)
                    {
                        // Items of fewer than three non-space characters are dropped outright,
                        // because they are never added to kept.
                        if (this.listBox_Relationships.Items[i].ToString().Trim(' ').Length >= 3)
                        {
                            bool isFirst = false;
                            bool isSecond = false;
                            for (int j = 0; j < this.listBox_Entities1.Items.Count; j++)
                            {
                                // The first entity is the text before the first '('. Stripping
                                // '*', then '1', then '>' from its end turns "student>1" into
                                // "student" and "course1>*" into "course1".
                                if (this.listBox_Relationships.Items[i].ToString().Trim(' ').Split('(')[0].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == this.listBox_Entities1.Items[j].ToString().Trim(' ').Split('-')[0].Trim(' ').ToLower())
                                    isFirst = true;
                            }
                            for (int j = 0; j < this.listBox_Entities1.Items.Count; j++)
                            {
                                // The second entity is the text between the first and second ')'.
                                // An item with no ')' throws IndexOutOfRangeException here, and
                                // the catch reports it.
                                if (this.listBox_Relationships.Items[i].ToString().Trim(' ').Split(')')[1].Trim(' ').TrimEnd('*').TrimEnd('1').TrimEnd('>').ToLower() == this.listBox_Entities1.Items[j].ToString().Trim(' ').Split('-')[0].Trim(' ').ToLower())
                                    isSecond = true;
                            }
                            // A relation survives only if both of its entities are still listed; the
                            // cardinality markers (">1", ">*") after a name are not part of it.
                            if (isFirst && isSecond)
                                kept.Add(this.listBox_Relationships.Items[i].ToString());
                        }
                    }
                    // The list is cleared and refilled so the kept relations stay in their
                    // original order.
                    this.listBox_Relationships.Items.Clear();
                    foreach (string r in kept)
                    {
                        this.listBox_Relationships.Items.Add(r);
                    }

                }

            }
            catch (Exception ex)
            {
                // Any failure in the three passes ends up as a message box. Work already applied
                // before the failure stays applied.
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Cleans listBox_attributes against the entity list and itself. If anything remains and
        /// the last entity name has at least three characters, it appends one label1 line.
        /// </summary>
        private void attach_Attributes()
        {
            try
            {
                // Removes from the attribute list any attribute text equal to an entity name
                // shorter than two characters. Removal acts on the attribute list, so the entity
                // list being enumerated is not changed.
                foreach (string ent in listBox_Entities1.Items)
                {
                    if (ent.Trim(' ').Length < 2)
                        listBox_attributes.Items.Remove(ent);
                }


                if (this.listBox_attributes.Items.Count >= 1 && this.listBox_Entities1.Items.Count >= 1)
                {
                    foreach (string ent in listBox_Entities1.Items)
                    {
                        // Any attribute equal to an entity name is removed.
                        this.listBox_attributes.Items.Remove(ent);
                    }
                    if (this.listBox_attributes.Items.Count >= 1)
                    {
                        // Enumerates a copy, because removing from Items while enumerating it
                        // directly would fail.
                        foreach (string att in this.listBox_attributes.Items.Cast<string>().ToList())
                        {
                            if (att.Trim(' ').Length < 2)
                                listBox_attributes.Items.Remove(att);
                        }

                        // Marks are only collected inside the loops, so the indices i and j stay
                        // valid during all comparisons.
                        List<string> marked = new List<string>();
                        for (int i = 0; i < this.listBox_attributes.Items.Count; i++)
                        {
                            for (int j = 0; j < this.listBox_attributes.Items.Count; j++)
                            {
                                if (i != j && !(marked.Contains(this.listBox_attributes.Items[j].ToString().Trim(' '))))
                                {
                                    // Marks attribute j when it equals attribute i, or when i
                                    // starts or ends with it, in any case. Example: "student_id"
                                    // and "id" mark "id".
                                    if (this.listBox_attributes.Items[i].ToString().ToLower().Trim(' ') == this.listBox_attributes.Items[j].ToString().ToLower().Trim(' ') || this.listBox_attributes.Items[i].ToString().ToLower().Trim(' ').StartsWith(this.listBox_attributes.Items[j].ToString().ToLower().Trim(' ')) || this.listBox_attributes.Items[i].ToString().ToLower().Trim(' ').EndsWith(this.listBox_attributes.Items[j].ToString().ToLower().Trim(' ')))
                                        marked.Add(this.listBox_attributes.Items[j].ToString());
                                }
                            }
                        }
                        // Items.Remove deletes only the first equal item. Example: two copies of
                        // "id" give one mark, because the second pair finds "id" already marked.
                        // One copy therefore survives.
                        foreach (string att in marked)
                        {
                            this.listBox_attributes.Items.Remove(att);
                        }

                        // Attributes are always credited to the entity added last.
                        string last_entity = listBox_Entities1.Items[listBox_Entities1.Items.Count - 1].ToString().Trim(' ');
                        if (last_entity.Trim(' ').Length >= 3)
                        {
                            // Produces lines like "student-5(name , age , )". The filter pass
                            // later matches the text before '(' against entity names.
                            label1.Text = label1.Text + listBox_Entities1.Items[listBox_Entities1.Items.Count - 1] + "(";
                            foreach (string att in this.listBox_attributes.Items)
                            {
                                if (last_entity != att.Trim(' ') && att.Trim(' ').Length >= 1)
                                {
                                    label1.Text = label1.Text + att + " , ";
                                }
                            }
                            label1.Text = label1.Text + ")" + "\n";
                            // The attribute list is emptied only when a line was written.
                            // Otherwise its attributes carry over to the next call.
                            this.listBox_attributes.Items.Clear();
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
        /// Delegates to find_relation and reports any exception it throws in a message box.
        /// </summary>
        private void button_relation_Click(object sender, EventArgs e)
        {
            try
            {
                find_relation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
