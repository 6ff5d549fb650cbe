/*
 * Drives the add-in's Users window end to end: each test opens it from the ribbon with Users,
 * which queues an answer with Dialogs and then makes the ribbon call that blocks while the window
 * is shown. Answers run on the window's UI thread, fill controls through private fields, open
 * nested dialogs with Open (answer queued first, then the click) and read results into captured
 * locals. An answer that throws cancels its dialog and is rethrown by Users once the ribbon call
 * returns. Assertions then check the listed rows, the presentation's state, and that no dialog
 * went unanswered.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelnoRa.Tests
{
    public class UsersTests
    {
        /// <summary>
        /// The first exception thrown by an answer since the last Users call; static because the
        /// answers run as lambdas on the UI thread, and one field is enough since the assembly
        /// disables test parallelization.
        /// </summary>
        static Exception s_error;

        /// <summary>
        /// Answers the next dialog of that type; an answer that throws cancels the dialog and the
        /// exception is thrown again once the Users window is closed.
        /// </summary>
        static void Answer<T>(Action<T> answer) where T : Form
        {
            Dialogs.Answer<T>(form =>
            {
                try
                {
                    answer(form);
                }
                catch (Exception e)
                {
                    // Only the first failure is kept, since later ones may follow from it.
                    s_error = s_error ?? e;
                    // Cancelling closes the failed dialog, so the blocked ribbon call or click
                    // returns and the test goes on to rethrow.
                    form.DialogResult = DialogResult.Cancel;
                }
            });
        }

        /// <summary>
        /// Opens the Users window from the ribbon, lets answer fill it, then clicks button.
        /// </summary>
        static void Users(Action<UsersForm> answer, string button = "bt_validate")
        {
            // Cleared first so a failure left from an earlier window is not reported here.
            s_error = null;
            // Queued before UsersClick, which shows the window modally and returns only after the
            // answer's final click closes it.
            Answer<UsersForm>(form =>
            {
                answer(form);
                Dialogs.Click(form, button);
            });
            AddIn.Ribbon.UsersClick(AddIn.Control);
            if (s_error != null)
            {
                // Wrapping keeps the answer's own exception, with its stack trace, as the inner
                // exception.
                throw new Exception("A dialog's answer failed", s_error);
            }
        }

        /// <summary>
        /// Clicks a button that opens a dialog, answering that dialog first.
        /// </summary>
        static void Open<T>(object owner, string button, Action<T> answer) where T : Form
        {
            // The answer is queued before the click because the click opens a modal dialog and
            // does not return until that dialog closes; owner is an object so that both forms and
            // option controls can hold the button.
            Answer(answer);
            Dialogs.Get<Button>(owner, button).PerformClick();
        }

        static List<string> Rows(UsersForm form)
        {
            // Each row's cells are joined with "|"; the tests read them as name, group, address,
            // location and weight, as in "Anna|Green|12|LOCAL|3".
            return Dialogs.Get<ListView>(form, "lv_users").Items.Cast<ListViewItem>()
                .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
        }

        /// <summary>
        /// Imports the file, typing its name in the file dialog as a person would.
        /// </summary>
        static void Import(UsersForm form, string file)
        {
            Open<Form>(form, "bt_import", dialog =>
            {
                // The file dialog's form keeps its FileDialog in a private "owner" field; the name
                // is typed into its file name combo and its open button clicked.
                FileDialog owner = Dialogs.Get<FileDialog>(dialog, "owner");
                Dialogs.Get<ComboBox>(owner, "fileNameComboBox").Text = file;
                Dialogs.Get<Button>(owner, "openSaveButton").PerformClick();
            });
        }

        static T Options<T>(UsersForm form) where T : System.Windows.Forms.Control
        {
            // The device options panel holds a single control for the current base type, and
            // selecting another base type changes it; the cast throws if T does not match.
            return (T)Dialogs.Get<Panel>(form, "panel_deviceOptions").Controls[0];
        }

        /// <summary>
        /// Starts a new session of that name with one user added through UserForm.
        /// </summary>
        static void NewSession(UsersForm form, string name, string user)
        {
            Dialogs.Click(form, "bt_newSession");
            Dialogs.Get<ComboBox>(form, "cb_sessions").Text = name;
            // Authentication mode index 1 is chosen before the user is added.
            Dialogs.Get<ComboBox>(form, "cb_authmodes").SelectedIndex = 1;
            Open<UserForm>(form, "bt_adduser", dialog =>
            {
                Dialogs.Get<TextBox>(dialog, "st_name").Text = user;
                Dialogs.Click(dialog, "bt_validate");
            });
        }

        /// <summary>
        /// Lets the window's events run until done, as they would while a person waits.
        /// </summary>
        static void Until(Func<bool> done)
        {
            // At most 100 rounds of about 20 ms each, so roughly 2 seconds; if done never becomes
            // true it returns anyway and the later assertions fail.
            for (int i = 0; i < 100 && !done(); i++)
            {
                // Runs on the UI thread inside an answer, so DoEvents lets queued window messages,
                // and work posted back to the UI thread, run while it waits.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static void BaseTab(UsersForm form)
        {
            // The base settings tab is brought to the front before its controls are used.
            Dialogs.Get<System.Windows.Forms.TabControl>(form, "tabctrl").SelectedTab = Dialogs.Get<TabPage>(form, "tab_base");
        }

        [Fact]
        public void UsersAreAddedEditedAndRemoved()
        {
            EzPresentation presentation = AddIn.NewPresentation();
            List<string> rows = null;
            object[] groups = null;
            Users(form =>
            {
                // A fresh GUID in the session name keeps each run's session apart from any other.
                Dialogs.Get<ComboBox>(form, "cb_sessions").Text = "Users " + Guid.NewGuid();
                Dialogs.Get<ComboBox>(form, "cb_authmodes").SelectedIndex = 1;
                Open<UserForm>(form, "bt_adduser", user =>
                {
                    Dialogs.Get<TextBox>(user, "st_name").Text = "Ann";
                    Dialogs.Get<TextBox>(user, "st_address").Text = "12";
                    Dialogs.Get<ComboBox>(user, "cb_groups").Text = "Blue";
                    Dialogs.Get<NumericUpDown>(user, "num_weight").Value = 3;
                    Dialogs.Click(user, "bt_validate");
                });
                // The range dialog adds two users in group Red; per the assertions they are given
                // addresses after 12, so removing the second row at 454 leaves "User 14".
                Open<UserRange>(form, "bt_addserie", range =>
                {
                    Dialogs.Get<NumericUpDown>(range, "num_count").Value = 2;
                    Dialogs.Get<ComboBox>(range, "cb_groups").Text = "Red";
                    Dialogs.Click(range, "bt_validate");
                });
                ListView list = Dialogs.Get<ListView>(form, "lv_users");
                list.Items[0].Selected = true;
                // Queued before the double-click, which opens the edit dialog for the selected
                // first row; the groups offered are read before the group is changed.
                Answer<UserForm>(user =>
                {
                    groups = Dialogs.Get<ComboBox>(user, "cb_groups").Items.Cast<object>().ToArray();
                    Dialogs.Get<TextBox>(user, "st_name").Text = "Anna";
                    Dialogs.Get<ComboBox>(user, "cb_groups").Text = "Green";
                    Dialogs.Click(user, "bt_validate");
                });
                // OnDoubleClick is protected, so it is called through reflection to raise
                // DoubleClick on the list as a person's double-click would.
                typeof(System.Windows.Forms.Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                list.Items[1].Selected = true;
                Dialogs.Click(form, "bt_remove");
                rows = Rows(form);
            });

            // The groups offered are the two already in use, Blue and Red, while Green is not yet
            // among them.
            Assert.Equal(new object[] { "Blue", "Red" }, groups);
            Assert.Equal(new[] { "Anna|Green|12|LOCAL|3", "User 14|Red|14|LOCAL|1" }, rows);
            Assert.Equal(new[] { "Anna", "User 14" }, presentation.Users.Select(u => u.Name));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void UserWithAnEmptyNameOrAnAddressInUseIsKeptAsTyped()
        {
            EzPresentation presentation = AddIn.NewPresentation();
            Users(form =>
            {
                // The first user is added with no address typed; the assertion expects address 1,
                // which the second user then reuses with an empty name.
                NewSession(form, "Same " + Guid.NewGuid(), "Ann");
                Open<UserForm>(form, "bt_adduser", user =>
                {
                    Dialogs.Get<TextBox>(user, "st_name").Text = "";
                    Dialogs.Get<TextBox>(user, "st_address").Text = "1";
                    Dialogs.Click(user, "bt_validate");
                });
            });

            Assert.Equal(new[] { "Ann:1", ":1" }, presentation.Users.Select(u => u.Name + ":" + u.Address.Value));
        }

        [Fact]
        public void CsvFileIsImported()
        {
            string file = Path.Combine(AddIn.Home, "users.csv"), bad = Path.Combine(AddIn.Home, "bad.csv");
            // The first file is written in code page 1252 so the accented name is read back from a
            // non-UTF-8 file; its rows leave out the address, the weight, or both the group and
            // the weight.
            File.WriteAllText(file, "Zoé;12;Blue;2\r\nBob;;Red\r\nCarl;7\r\n", Encoding.GetEncoding(1252));
            // The weight "heavy" in the second file stops the import there: the row before it is
            // kept and the row after it is never read.
            File.WriteAllText(bad, "Dan;8;;3\r\nEve;9;;heavy\r\nFay;10\r\n");
            EzPresentation presentation = AddIn.NewPresentation();
            List<string> rows = null;
            string message = null;
            Users(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_sessions").Text = "Import " + Guid.NewGuid();
                // The spreadsheet that wrote the file still holds it open.
                using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    Import(form, file);
                }
                // A weight that is not a number stops the import where it stands, and says so.
                Dialogs.AnswerMessageBox(DialogResult.OK, text => message = text);
                Import(form, bad);
                rows = Rows(form);
            });

            // A missing address becomes 1 and a missing weight becomes 1, and the accented name
            // survives the code page.
            Assert.Equal(new[] { "Zoé|Blue|12|LOCAL|2", "Bob|Red|1|LOCAL|1", "Carl||7|LOCAL|1", "Dan||8|LOCAL|3" }, rows);
            // Every imported user gets an Id of its own.
            Assert.Equal(4, presentation.Users.Select(u => u.Id).Distinct().Count());
            Assert.NotNull(message);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void SessionsAreCreatedSelectedDeletedAndComeBackAtTheNextStart()
        {
            // The morning name holds ';', '=', ',' and ':', so the test checks that such
            // characters survive being saved and loaded.
            string morning = "Morning; B=C, D:E " + Guid.NewGuid(), evening = "Evening " + Guid.NewGuid();
            EzPresentation presentation = AddIn.NewPresentation();
            Users(form =>
            {
                // Vote mode index 1 is what the check of VoteMode.INTERNET after the reload
                // expects.
                Dialogs.Get<ComboBox>(form, "cb_voteMode").SelectedIndex = 1;
                Dialogs.Get<TextBox>(form, "st_location").Text = "ROOM";
                Dialogs.Get<ComboBox>(form, "cb_baseType").SelectedIndex = 2;
                // Base type index 2 brings up this options control; port index 2 is read back as
                // "COM3" after the reload.
                Dialogs.Get<ComboBox>(Options<SunVoteW52OptionsControl>(form), "cb_ports").SelectedIndex = 2;
                Dialogs.Get<CheckBox>(form, "ch_simulate").Checked = true;
                NewSession(form, morning, "Ann");
            });
            Users(form => NewSession(form, evening, "Bob"));
            List<string> sessions = null, rows = null;
            Users(form =>
            {
                ComboBox combo = Dialogs.Get<ComboBox>(form, "cb_sessions");
                // The evening session is selected and deleted, and the list of session names is
                // read right after the delete.
                combo.SelectedIndex = combo.Items.IndexOf(evening);
                Dialogs.Click(form, "bt_deleteSession");
                sessions = combo.Items.Cast<string>().ToList();
                // The morning session is selected last, so it is the one validated into the
                // presentation.
                combo.SelectedIndex = combo.Items.IndexOf(morning);
            });
            string file = Path.Combine(AddIn.Home, "sessions.pptx");
            // Saving, closing and reopening makes the add-in read the session and settings back
            // from the saved presentation.
            presentation.Presentation.SaveAs(file);
            presentation.Presentation.Close();

            AddIn.Application.Presentations.Open(file);
            string session = null, location = null, port = null;
            bool simulated = false;
            Users(form =>
            {
                session = Dialogs.Get<ComboBox>(form, "cb_sessions").Text;
                rows = Rows(form);
                location = Dialogs.Get<TextBox>(form, "st_location").Text;
                port = Dialogs.Get<ComboBox>(Options<SunVoteW52OptionsControl>(form), "cb_ports").Text;
                simulated = Dialogs.Get<CheckBox>(form, "ch_simulate").Checked;
            }, "bt_cancel");

            Assert.Contains(morning, sessions);
            Assert.DoesNotContain(evening, sessions);
            Assert.Equal(morning, session);
            Assert.Equal(new[] { "Ann||1|ROOM|1" }, rows);
            Assert.Equal("ROOM", location);
            Assert.Equal("COM3", port);
            Assert.True(simulated);
            Assert.Equal(VoteMode.INTERNET, AddIn.ThisAddIn.ActiveEzPresentation.VoteMode);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void BaseTypeOptionsAreAutoDetectedAndSaved()
        {
            EzPresentation presentation = AddIn.NewPresentation();
            // A base that the combo has no item for, as a users session may hold.
            presentation.DeviceType = DeviceType.HM6000;
            List<string> messages = null;
            string port = null;
            int shown = 0;
            Users(form =>
            {
                Dialogs.Get<ComboBox>(form, "cb_sessions").Text = "Base " + Guid.NewGuid();
                BaseTab(form);
                ComboBox bases = Dialogs.Get<ComboBox>(form, "cb_baseType");
                shown = bases.SelectedIndex;
                bases.SelectedIndex = 0;
                // A port is picked on the index 0 base's options before switching away from it.
                Dialogs.Get<ComboBox>(Options<TelnoRaOptionsControl>(form), "cb_ports").SelectedIndex = 1;
                bases.SelectedIndex = 1;
                SunVoteOptionsControl sunVote = Options<SunVoteOptionsControl>(form);
                Dialogs.Get<TextBox>(sunVote, "txt_baseIDs").Text = "4";
                ListBox list = Dialogs.Get<ListBox>(sunVote, "lv_messages");
                // Each click gets its answer, without leaving the control.
                for (int click = 1; click <= 2; click++)
                {
                    // Each click is followed by a wait for its own message, so the second click
                    // starts only after the first answer has arrived, giving exactly two messages.
                    Dialogs.Get<Button>(sunVote, "bt_autodetect").PerformClick();
                    Until(() => list.Items.Count == click);
                }
                messages = list.Items.Cast<string>().ToList();
                bases.SelectedIndex = 2;
                SunVoteW52OptionsControl w52 = Options<SunVoteW52OptionsControl>(form);
                Dialogs.Get<Button>(w52, "bt_autodetect").PerformClick();
                ComboBox ports = Dialogs.Get<ComboBox>(w52, "cb_ports");
                // Waits for autodetection to fill the port combo with COM1.
                Until(() => ports.Text == "COM1");
                port = ports.Text;
                Dialogs.Get<CheckBox>(form, "ch_simulate").Checked = true;
            });

            Assert.Equal(-1, shown);
            // Both messages are the localized text with the base ID 4 typed above.
            Assert.Equal(Enumerable.Repeat(string.Format(Locale.GetString("BaseM52_Available"), 4), 2), messages);
            Assert.Equal("COM1", port);
            // The base selected last is the one saved, together with its detected port.
            Assert.Equal(DeviceType.SUNVOTEW52, presentation.DeviceType);
            Assert.Equal("COM1", presentation.DeviceOptions.Port);
            Assert.True(presentation.Simulated);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void KeypadManagersGiveEachKeypadTheNextAddress()
        {
            AddIn.NewPresentation();
            StringWriter log = new StringWriter();
            // Collects Trace output so the keypad commands the two bases send can be compared; the
            // listener is removed in finally so later tests do not write into this log.
            TextWriterTraceListener listener = new TextWriterTraceListener(log);
            Trace.Listeners.Add(listener);
            decimal[] next = new decimal[2];
            try
            {
                Users(form =>
                {
                    BaseTab(form);
                    for (int i = 0; i < 2; i++)
                    {
                        // Base type indexes 1 and 2 each bring up an options control with its own
                        // keypad button.
                        Dialogs.Get<ComboBox>(form, "cb_baseType").SelectedIndex = 1 + i;
                        // The click blocks until the keypad dialog closes, so the answer still
                        // sees the i of this pass when it stores next[i].
                        Open<Form>(Options<UserControl>(form), "bt_configureKeypads", dialog =>
                        {
                            Dialogs.Click(dialog, "bt_setAddress");
                            Dialogs.Click(dialog, "bt_setAddress");
                            // Two address clicks starting at 1 give addresses 1 and 2 and leave 3
                            // as the next address, for each of the two bases.
                            next[i] = Dialogs.Get<NumericUpDown>(dialog, "num_address").Value;
                            dialog.DialogResult = DialogResult.Cancel;
                        });
                    }
                }, "bt_cancel");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }

            Assert.Equal(new decimal[] { 3, 3 }, next);
            Assert.Equal(new[]
            {
                "SunVote stand-in: keypad ID set to 1", "SunVote stand-in: keypad 1 off",
                "SunVote stand-in: keypad ID set to 2", "SunVote stand-in: keypad 2 off",
                "SunARS stand-in: keypad 0 command 1 2,1,10", "SunARS stand-in: keypad 1 command 2 1,1",
                "SunARS stand-in: keypad 0 command 1 2,2,10", "SunARS stand-in: keypad 2 command 2 1,1",
            }, log.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Where(l => l.Contains("stand-in")));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void ValidatingUpdatesTheUsersOfResults()
        {
            EzPresentation presentation = AddIn.NewPresentation(2);
            Users(form =>
            {
                NewSession(form, "Results " + Guid.NewGuid(), "Ann");
                // A second user is added with the dialog's defaults, so the result made below has
                // two users.
                Open<UserForm>(form, "bt_adduser", user => Dialogs.Click(user, "bt_validate"));
            });
            // Both the question dialog and the result dialog are answered before the ribbon calls
            // that show them.
            Dialogs.Answer<QuestionQCMForm>(form => Dialogs.Click(form, "bt_validate"));
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
            // The result is made on the second slide, with the question made on the first
            // selected.
            presentation.Presentation.Slides[2].Select();
            Answer<ResultForm>(form =>
            {
                // User selection index 0 is chosen before every question and every user in the two
                // lists is checked.
                Dialogs.Get<ComboBox>(form, "cb_userSelection").SelectedIndex = 0;
                foreach (ListView list in new[] { Dialogs.Get<ListView>(form, "lv_questionSelection"), Dialogs.Get<ListView>(form, "lv_userSelection") })
                {
                    foreach (ListViewItem item in list.Items)
                    {
                        item.Checked = true;
                    }
                }
                Dialogs.Click(form, "bt_questionsToUsers");
                Dialogs.Click(form, "bt_usersToResultType");
                Dialogs.Get<ComboBox>(form, "cb_resultType").SelectedIndex = 0;
                Dialogs.Click(form, "bt_validate");
            });
            AddIn.Ribbon.ResultClick(AddIn.Control);
            Result result = Assert.Single(presentation.Results);
            Assert.Equal(2, result.Users.Count);

            Users(form =>
            {
                ListView list = Dialogs.Get<ListView>(form, "lv_users");
                list.Items[1].Selected = true;
                // Removing the second user and validating has to drop that user from the result's
                // users and available users.
                Dialogs.Click(form, "bt_remove");
            });

            Assert.Equal(new[] { "Ann" }, result.Users.Select(u => u.Name));
            Assert.Equal(new[] { "Ann" }, result.AvailableUsers.Select(u => u.Name));
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void GroupsOfferedFollowImportedAndSelectedUsers()
        {
            string file = Path.Combine(AddIn.Home, "groups.csv"), first = "Groups " + Guid.NewGuid();
            // The imported user carries the only group, Blue; the users added through NewSession
            // get no group.
            File.WriteAllText(file, "Ann;12;Blue\r\n");
            AddIn.NewPresentation();
            List<object[]> offered = new List<object[]>();
            Action<UsersForm> offer = form => Open<UserForm>(form, "bt_adduser", user =>
            {
                offered.Add(Dialogs.Get<ComboBox>(user, "cb_groups").Items.Cast<object>().ToArray());
                // Cancelling leaves the users unchanged after the offered groups are read.
                user.DialogResult = DialogResult.Cancel;
            });
            Users(form =>
            {
                NewSession(form, first, "Bob");
                Import(form, file);
                offer(form);
            });
            // A second session is made and validated so that another session is current before the
            // first one is selected again.
            Users(form => NewSession(form, "Groups " + Guid.NewGuid(), "Carl"));
            Users(form =>
            {
                ComboBox combo = Dialogs.Get<ComboBox>(form, "cb_sessions");
                combo.SelectedIndex = combo.Items.IndexOf(first);
                offer(form);
            }, "bt_cancel");

            // Both times the first session offers only Blue, from its imported user, when it is
            // opened right after the import and again when it is selected after the other session.
            Assert.Equal(new[] { new object[] { "Blue" }, new object[] { "Blue" } }, offered);
        }
    }
}
