using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ERD_Extractor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ERD_Extractor.Tests
{
    // Form1 as Program starts it, with its private handlers and fields reached by reflection. Message
    // boxes the handlers show are answered with Answer and their texts kept in Messages.
    public class FormHarness : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "erd" + Guid.NewGuid().ToString("N"));
        readonly Timer timer = new Timer { Interval = 20 };

        public FormHarness()
        {
            // The form starts Dependency\Dependency_Extractor.exe from the working folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Folder);
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = Answer;
                }
            };
            timer.Start();
            Form.Show();
        }

        public T Get<T>(string field) => (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public void Click(string handler) => typeof(Form1).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty });

        public string[] Items(string listBox) => Get<ListBox>(listBox).Items.Cast<object>().Select(item => item.ToString()).ToArray();

        // Writes the input file and chooses it on the ERD tab, as Browse does.
        public string Choose(string name, string text)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, text);
            Get<OpenFileDialog>("openFileDialog1").FileName = path;
            Get<Label>("label_filePath").Text = path;
            return path;
        }

        public void Dispose()
        {
            timer.Dispose();
            Form.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
