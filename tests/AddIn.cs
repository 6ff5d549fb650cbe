// Test helpers: the add-in started once in the PowerPoint stand-in as the host example starts it,
// a ribbon control for the callbacks, and a watcher that answers the add-in's dialogs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TelnoRa.Tests
{
    /// <summary>
    /// Ribbon callbacks take an IRibbonControl; this one returns the same Id for every callback the
    /// tests invoke.
    /// </summary>
    public class Control : IRibbonControl
    {
        public string Id { get { return "test"; } }
    }

    /// <summary>
    /// Static field initializers run in textual order before the static constructor, so Application
    /// already exists when Services hands it out and when the constructor loads the add-in.
    /// </summary>
    public static class AddIn
    {
        /// <summary>
        /// Four directories up from the test binary's directory; its "home" subfolder is the source
        /// of the files copied in the constructor.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        /// <summary>
        /// A new random directory under the temp path on each run, so users sessions saved by
        /// earlier runs are not read back.
        /// </summary>
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "telnora-" + Path.GetRandomFileName());
        public static readonly PowerPoint.Application Application = new PowerPoint.Application();
        public static readonly ThisAddIn ThisAddIn;
        public static readonly Ribbon Ribbon;
        public static readonly Control Control = new Control();

        /// <summary>
        /// One object serves both as the service provider the add-in is built with and as the
        /// ribbon UI it receives on load; with no ribbon to redraw, invalidation does nothing.
        /// </summary>
        class Services : IServiceProvider, IRibbonUI
        {
            /// <summary>
            /// Only the PowerPoint application type is served; any other type gets null.
            /// </summary>
            public object GetService(Type type) { return type == typeof(PowerPoint.Application) ? Application : null; }
            public void Invalidate() { }
            public void InvalidateControl(string id) { }
        }

        static AddIn()
        {
            // cp keeps the links named "Images\X.ico" that GDI+ needs for the ribbon's icons.
            Directory.CreateDirectory(Home);
            // The two paths reach the shell script as $0 and $1, so each is quoted once;
            // WaitForExit makes the copy finish before the home directory is set and the add-in
            // loads.
            System.Diagnostics.Process.Start("sh", "-c 'cp -a \"$0\"/Images* \"$1\"' \"" + Path.Combine(Root, "home") + "\" \"" + Home + "\"").WaitForExit();
            // The home directory and the language are set before the add-in is created and loaded.
            Utilities.SetHomeDirectory(Home);
            Utilities.SetLanguage("en-US");
            Services services = new Services();
            // Load comes before RequestRibbon, and GetCustomUI before Ribbon_Load, which gets the
            // same Services object as its ribbon UI.
            ThisAddIn = new ThisAddIn(new Microsoft.Office.Tools.Factory(), services);
            ThisAddIn.Load();
            Ribbon = (Ribbon)ThisAddIn.RequestRibbon();
            Ribbon.GetCustomUI("Microsoft.PowerPoint.Presentation");
            Ribbon.Ribbon_Load(services);
        }

        /// <summary>
        /// A new presentation with that many empty slides, the first one selected, and no users.
        /// </summary>
        public static EzPresentation NewPresentation(int slides = 1)
        {
            // Each test starts with no saved users sessions, so none inherits another's users.
            if (Directory.Exists(Path.Combine(Home, "Users")))
            {
                // The recursive delete removes every users session saved by an earlier test in
                // this run.
                Directory.Delete(Path.Combine(Home, "Users"), true);
            }
            PowerPoint.Presentation presentation = Application.Presentations.Add();
            for (int i = 1; i <= slides; i++)
            {
                // PowerPoint slide indexes start at 1, so slide i is inserted at position i; with
                // slides = 2 the loop adds slides 1 and 2.
                presentation.Slides.Add(i);
            }
            // Selecting the first slide makes it the active window's slide, the one ribbon
            // commands act on.
            presentation.Slides[1].Select();
            return ThisAddIn.ActiveEzPresentation;
        }

        /// <summary>
        /// A histogram of every question on that slide, made through ResultForm.
        /// </summary>
        public static void Histogram(PowerPoint.Slide slide)
        {
            // The ribbon command works on the selected slide, so the slide is selected before the
            // call.
            slide.Select();
            // The answer is queued before ResultClick, which shows the dialog modally and returns
            // only after the answer closes it.
            Dialogs.Answer<ResultForm>(form =>
            {
                foreach (ListViewItem item in Dialogs.Get<ListView>(form, "lv_questionSelection").Items)
                {
                    item.Checked = true;
                }
                Dialogs.Click(form, "bt_questionsToUsers");
                Dialogs.Click(form, "bt_usersToResultType");
                ComboBox types = Dialogs.Get<ComboBox>(form, "cb_resultType");
                // The combo lists localized texts, so the item is found by the en-US string chosen
                // in the constructor; a missing text gives IndexOf -1, which clears the selection.
                types.SelectedIndex = types.Items.IndexOf(Locale.GetString("ResultForm_ResultType_Histogram"));
                Dialogs.Click(form, "bt_validate");
            });
            Ribbon.ResultClick(Control);
        }

        public static PowerPoint.Slide Slide
        {
            get { return Application.ActiveWindow.View.Slide; }
        }

        /// <summary>
        /// The texts of the slide's shapes, in order.
        /// </summary>
        public static List<string> Texts(PowerPoint.Slide slide)
        {
            // Only shapes with a text frame are kept, in the order of the slide's Shapes
            // collection.
            return slide.Shapes.Cast<PowerPoint.Shape>().Where(s => s.HasTextFrame == MsoTriState.msoTrue).Select(s => s.TextFrame.TextRange.Text).ToList();
        }
    }

    /// <summary>
    /// Answers the next dialog of a type as a person would, on the thread that shows it. A dialog
    /// nobody answers is cancelled after a while and counted in Unexpected.
    /// </summary>
    public static class Dialogs
    {
        /// <summary>
        /// Guards s_answers, which the test thread adds to and the watcher thread searches and
        /// removes from.
        /// </summary>
        static readonly object s_lock = new object();
        /// <summary>
        /// Queued answers in the order they were added, each a predicate that picks a form and the
        /// action that answers it.
        /// </summary>
        static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> s_answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        /// <summary>
        /// Each entry is the form's type name and title; it is locked on itself when written, and
        /// tests assert that it stays empty.
        /// </summary>
        public static readonly List<string> Unexpected = new List<string>();
        /// <summary>
        /// Windows the show keeps open on threads of their own: they are not dialogs to answer.
        /// </summary>
        static readonly Type[] s_windows = { typeof(VoteStatusForm), typeof(ResultStatusForm), typeof(MultiSiteStatusForm) };

        /// <summary>
        /// The watcher starts the first time Dialogs is used; as a background thread it does not
        /// keep the test process alive.
        /// </summary>
        static Dialogs()
        {
            Thread thread = new Thread(Watch);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Answer<T>(Action<T> answer) where T : Form
        {
            // The predicate uses "is", so a queued answer also matches a form whose type derives
            // from T.
            Answer(f => f is T, f => answer((T)f));
        }

        /// <summary>
        /// Answers the next message box with the button that gives that result.
        /// </summary>
        public static void AnswerMessageBox(DialogResult result, Action<string> text = null)
        {
            // The message box form is matched by its class name, not by a type reference.
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                if (text != null)
                {
                    // The text passed on is the Text of every child control joined by spaces, then
                    // the private msgbox_text field, so a box with an OK button and message M
                    // gives "OK M".
                    text(string.Join(" ", f.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)) + " " + Get<string>(f, "msgbox_text"));
                }
                // Setting DialogResult on a modal form closes it and becomes what its ShowDialog
                // call returns.
                f.DialogResult = result;
            });
        }

        static void Answer(Func<Form, bool> match, Action<Form> answer)
        {
            lock (s_lock)
            {
                s_answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, answer));
            }
        }

        /// <summary>
        /// Every 50 ms the watcher pairs each open modal form with the first matching queued
        /// answer, and cancels any form left unanswered for 5 seconds; seen holds when each form
        /// was first seen, with DateTime.MaxValue marking a form that has been answered.
        /// </summary>
        static void Watch()
        {
            Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
            while (true)
            {
                Thread.Sleep(50);
                Form[] forms;
                try
                {
                    // OpenForms can change while another thread enumerates it, which throws
                    // InvalidOperationException; that pass is skipped and the next tick tries
                    // again.
                    forms = Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException)
                {
                    continue;
                }
                foreach (Form form in forms)
                {
                    // A form is skipped unless it is modal and has a handle, which BeginInvoke
                    // needs; the listed status windows and forms already marked answered are
                    // skipped too.
                    if (!form.Modal || !form.IsHandleCreated || s_windows.Contains(form.GetType()) || (seen.ContainsKey(form) && seen[form] == DateTime.MaxValue))
                    {
                        continue;
                    }
                    Action<Form> answer = null;
                    lock (s_lock)
                    {
                        // FindIndex returns the earliest queued answer that matches, and removing
                        // it under the lock means each answer is used once.
                        int i = s_answers.FindIndex(a => a.Key(form));
                        if (i >= 0)
                        {
                            answer = s_answers[i].Value;
                            s_answers.RemoveAt(i);
                        }
                    }
                    if (answer == null)
                    {
                        if (!seen.ContainsKey(form))
                        {
                            seen[form] = DateTime.Now;
                        }
                        // For 5 seconds after a form is first seen it waits, giving the test time
                        // to queue its answer; a form seen first at t is cancelled on the first
                        // pass at or after t + 5 s.
                        if (DateTime.Now - seen[form] < TimeSpan.FromSeconds(5))
                        {
                            continue;
                        }
                        lock (Unexpected)
                        {
                            Unexpected.Add(form.GetType().Name + ": " + form.Text);
                        }
                        answer = f => f.DialogResult = DialogResult.Cancel;
                    }
                    // The mark prevents answering the form again during the passes before it
                    // closes and leaves OpenForms.
                    seen[form] = DateTime.MaxValue;
                    // BeginInvoke runs the answer on the form's own UI thread and does not wait,
                    // so an answer that opens a nested dialog does not stop the watcher from
                    // answering that dialog.
                    form.BeginInvoke(answer, form);
                }
            }
        }

        /// <summary>
        /// Walks from the runtime type up through its base classes, because GetField with these
        /// flags does not find private fields declared in a base class; gives default(T) when no
        /// class has the field, and the cast throws if the field holds another type.
        /// </summary>
        public static T Get<T>(object o, string field)
        {
            for (Type type = o.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (info != null)
                {
                    return (T)info.GetValue(o);
                }
            }
            return default(T);
        }

        public static void Click(Form form, string button)
        {
            // A button field that is not found gives null from Get, so this call throws a
            // NullReferenceException.
            Get<Button>(form, button).PerformClick();
        }
    }
}
