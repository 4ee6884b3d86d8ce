using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DVDVideoSoft.AppFx;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Free3DVideoMaker.Tests
{
    /// <summary>
    /// Sources written by the tests, the main window as the start builds it, and reflection on
    /// its private state.
    /// </summary>
    internal static class TestSupport
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "f3dvm-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A YUV4MPEG2 file (4:2:0) whose frame i is filled with the byte i.
        /// </summary>
        public static string WriteY4m(string folder, string name, int width, int height, int frames, string rate = "25:1")
        {
            string path = Path.Combine(folder, name);
            using (FileStream stream = File.Create(path))
            {
                byte[] header = Encoding.ASCII.GetBytes(string.Format("YUV4MPEG2 W{0} H{1} F{2} Ip A1:1 C420jpeg\n", width, height, rate));
                stream.Write(header, 0, header.Length);
                byte[] frameHeader = Encoding.ASCII.GetBytes("FRAME\n");
                for (int i = 0; i < frames; i++)
                {
                    stream.Write(frameHeader, 0, frameHeader.Length);
                    byte[] data = new byte[width * height * 3 / 2];
                    for (int j = 0; j < data.Length; j++)
                        data[j] = (byte)i;
                    stream.Write(data, 0, data.Length);
                }
            }
            return path;
        }

        /// <summary>
        /// Builds Main as AppBootstrap.RunApplication does (no splash), with its settings in a file
        /// of the test's own, and shows it so that Load runs.
        /// </summary>
        public static Main ShowMain(string folder)
        {
            SettingsManager.SettingsFilePath = Path.Combine(folder, "settings.xml");
            Main main = new Main();
            main.SetSplash(null);
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>
        /// Shows Main and opens a source of its own into each slot through the open buttons and
        /// the file dialog.
        /// </summary>
        public static Main OpenBoth(string folder, int leftFrames, int rightFrames, out string left, out string right)
        {
            left = WriteY4m(folder, "left.y4m", 16, 8, leftFrames);
            right = WriteY4m(folder, "right.y4m", 16, 8, rightFrames);
            Main main = ShowMain(folder);
            string first = left, second = right;
            AnswerDialog(() => Get<Button>(main, "openFirstButton").PerformClick(), d => ChooseFile(d, first));
            AnswerDialog(() => Get<Button>(main, "openSecondButton").PerformClick(), d => ChooseFile(d, second));
            return main;
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Field(target, name).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            Field(target, name).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, Array.ConvertAll(args, a => a.GetType()), null);
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static FieldInfo Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        /// <summary>
        /// Runs trigger, which shows a modal dialog, and hands that dialog to answer once it is up
        /// (a timer of the dialog's own message loop finds it).
        /// </summary>
        public static void AnswerDialog(Action trigger, Action<Form> answer)
        {
            Form[] before = new Form[Application.OpenForms.Count];
            ((System.Collections.ICollection)Application.OpenForms).CopyTo(before, 0);
            bool answered = false;
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (!answered && form.Visible && Array.IndexOf(before, form) < 0)
                        {
                            answered = true;
                            timer.Stop();
                            answer(form);
                            return;
                        }
                    }
                };
                timer.Start();
                trigger();
            }
            Assert.True(answered, "no dialog was shown");
        }

        /// <summary>
        /// Chooses a file in the system's file dialog the way a user does: types the name and
        /// presses the dialog's accept button.
        /// </summary>
        public static void ChooseFile(Form dialog, string path)
        {
            Control nameBox = Find(dialog, c => c is ComboBox && c.Visible && c.Enabled && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown);
            nameBox.Text = path;
            ((Button)Find(dialog, c => c is Button && dialog.AcceptButton == c)).PerformClick();
        }

        public static Control Find(Control parent, Predicate<Control> match)
        {
            foreach (Control child in parent.Controls)
            {
                if (match(child))
                    return child;
                Control found = Find(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
