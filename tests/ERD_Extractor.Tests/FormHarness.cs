using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ERD_Extractor.Tests
{
    // Form1 as Program starts it, with its private fields reached by reflection. Message boxes the
    // handlers show are answered with Answer and their texts kept in Messages.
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

        // Raises the button's Click event, so the handler runs as it is wired.
        public void Click(string button) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Button>(button), new object[] { EventArgs.Empty });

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

        public const string UseCase = "1#Main->The customer has a card and a pin.\n2#Main->The customer inserts the card.\n" +
            "3#Main->The customer enters the pin.\nAction Constant_words PIN\n4#Main->The system validates the pin.\n" +
            "4a#Extension->The pin is not valid.\nError Invalid pin#4a\nAction GOTO 3 4a\n5a#Alternative->The customer clicks the cancel button.\n";

        // Chooses the input as Browse does, checks its kind, then runs Dependencies and Start.
        public string Extract(string name, string text, string radioButton = "radioButton_Requirements")
        {
            Get<RadioButton>(radioButton).Checked = true;
            string path = Choose(name, text);
            Click("button_Dependencies");
            Click("button_Start");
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
