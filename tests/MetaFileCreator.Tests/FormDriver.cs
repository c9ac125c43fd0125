using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MetaEditor;

namespace MetaFileCreator.Tests
{
    /// <summary>
    /// Starts the program's own cMain.PostInitialize (which shows frmMain modally) on an STA thread and plays
    /// the steps of a test on a timer inside the form's message loop, the way a user clicks and types.
    /// Message boxes that open are recorded and closed; a save dialog gets the file name that the test names.
    /// </summary>
    class FormDriver
    {
        public frmMain Form;
        public readonly List<string> MessageBoxes = new List<string>();
        public string SaveAs;

        const BindingFlags Instance = BindingFlags.NonPublic | BindingFlags.Instance;

        public T Get<T>(string name) where T : class
        {
            return (T)typeof(frmMain).GetField(name, Instance).GetValue(Form);
        }

        // Mono's save dialog is a form kept in CommonDialog.form: type the file name and press its Save button.
        bool AnswerSaveDialog()
        {
            var dialog = Get<SaveFileDialog>("saveFileDlg");
            var form = (Form)typeof(CommonDialog).GetField("form", Instance).GetValue(dialog);
            if (form == null || !form.Visible)
                return false;
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Instance).GetValue(dialog)).Text = SaveAs;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Instance).GetValue(dialog)).PerformClick();
            return true;
        }

        public static FormDriver Run(string saveAs, params Action<FormDriver>[] steps)
        {
            var driver = new FormDriver { SaveAs = saveAs };
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var queue = new Queue<Action<FormDriver>>(steps);
                bool busy = false;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    try
                    {
                        if (driver.Form == null)
                            driver.Form = Application.OpenForms.OfType<frmMain>().FirstOrDefault();
                        if (driver.Form == null)
                            return;
                        if (driver.AnswerSaveDialog())
                            return;
                        Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);
                        if (box != null)
                        {
                            driver.MessageBoxes.Add((string)box.GetType().GetField("msgbox_text", Instance).GetValue(box));
                            box.Close();
                            return;
                        }
                        if (busy)
                            return;
                        if (queue.Count > 0)
                        {
                            // a step runs outside the tick, so that the timer keeps ticking in the message box it opens
                            var step = queue.Dequeue();
                            busy = true;
                            driver.Form.BeginInvoke((Action)(() =>
                            {
                                try { step(driver); }
                                catch (Exception ex) { failure = failure ?? ex; queue.Clear(); }
                                busy = false;
                            }));
                        }
                        else
                        {
                            timer.Stop();
                            driver.Form.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                        timer.Stop();
                        driver.Form?.Close();
                    }
                };
                timer.Start();
                new cMain().PostInitialize();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("frmMain did not close");
            if (failure != null)
                throw new Exception("step failed", failure);
            return driver;
        }
    }
}
