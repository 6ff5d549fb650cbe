/*
 * Drives the add-in end to end against keypad bases. Each test builds a presentation on a UI
 * thread with one question and registered keypads, starts its slide show, posts start and stop
 * vote events, feeds key presses, and checks the stored answers and the count shown on the slide.
 * Handlers for every dialog are registered with Dialogs.Answer before the call that opens that
 * form, and WaitFor pumps the message loop so work posted by the bases runs while the test waits.
 * Tests that need a server or a serial line set the Servers registry value or the
 * TELNORA_SERIAL_DIR variable and undo it in finally. Each test ends by asserting that
 * Dialogs.Unexpected is empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Devices;
using Microsoft.Win32;
using Xunit;

namespace TelnoRa.Tests
{
    /// <summary>
    /// Votes through the keypad bases' stand-ins, with presses given as a person gives them.
    /// </summary>
    public class BaseTests
    {
        /// <summary>
        /// Waits as the host's UI thread does, handling the events the bases post to it.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            // Polls at most 100 times with a 50 ms sleep each, so about five seconds plus handling
            // time, and stops as soon as the condition holds.
            for (int i = 0; i < 100 && !condition(); i++)
            {
                // DoEvents handles pending messages, so work posted to the UI synchronization
                // context runs during the wait; sleeping alone would leave it queued.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // The condition is checked once more, so a timeout fails the test instead of letting
            // it go on.
            Assert.True(condition());
        }

        /// <summary>
        /// A presentation made on a UI thread, with one question from its ribbon button and form and
        /// keypads of the device's address type.
        /// </summary>
        static EzPresentation Presentation(string question, DeviceType device, AddressType type, string port, params string[] keypads)
        {
            // Installs a Windows Forms synchronization context on the test thread, so work posted
            // through it comes back to this thread, which WaitFor pumps.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            EzPresentation presentation = AddIn.NewPresentation();
            // Registered before the ribbon call so the question form it opens is validated with
            // its defaults; Answer<Form> matches any form type.
            Dialogs.Answer<Form>(form => Dialogs.Click(form, "bt_validate"));
            // The ribbon handler is found by name, e.g. "QCM" gives QuestionQCMClick; a name with
            // no such method makes GetMethod return null and Invoke throw.
            typeof(Ribbon).GetMethod("Question" + question + "Click").Invoke(AddIn.Ribbon, new object[] { AddIn.Control });
            presentation.DeviceType = device;
            presentation.DeviceOptions.Port = port;
            foreach (string keypad in keypads)
            {
                // Each keypad text becomes a user named after it, with an address of the given
                // type at the presentation's location; User.UniqueID gives each user its Id.
                presentation.Users.Add(new User { Id = User.UniqueID(), Name = keypad, Address = new Address(type, presentation.Location, keypad) });
            }
            return presentation;
        }

        /// <summary>
        /// Starts the show; the result name is given after that many seconds.
        /// </summary>
        static EzPresentation Show(EzPresentation presentation, double seconds = 0)
        {
            // The result-name form opens when the show starts, so its handler is registered first;
            // it waits the given seconds, pumping messages, before validating.
            Dialogs.Answer<AskResultNameForm>(form =>
            {
                DateTime start = DateTime.Now;
                // This wait goes through WaitFor, so it is bounded by its 100 polls; a delay well
                // past five seconds would fail inside it.
                WaitFor(() => DateTime.Now - start >= TimeSpan.FromSeconds(seconds));
                Dialogs.Click(form, "bt_validate");
            });
            presentation.Presentation.SlideShowSettings.Run();
            return presentation;
        }

        /// <summary>
        /// What the show's start and stop keys post.
        /// </summary>
        static void Post(EzPresentation presentation, EventType type)
        {
            // The event carries no data; start and stop differ only by EventType.
            presentation.EventManager.PostEvent(new Event(type, null));
            // After START_VOTE this waits for a vote that is active; after STOP_VOTE, for no vote
            // or an inactive one. The null-conditional counts a missing vote as inactive.
            WaitFor(() => (presentation.Vote?.Active == true) == (type == EventType.START_VOTE));
        }

        /// <summary>
        /// Each row gives the device, the question type, the keys pressed and keypad 7's expected
        /// response time in ms; a negative time skips that check, while 0 for Grade expects zero.
        /// </summary>
        [Theory]
        [InlineData(DeviceType.SUNVOTE, "QCM", "B", 1500)]
        [InlineData(DeviceType.SUNVOTE, "SortedQCM", "BA", 1500)]
        [InlineData(DeviceType.SUNVOTE, "Rank", "CAB", 1500)]
        [InlineData(DeviceType.SUNVOTE, "Value", "42", 1500)]
        [InlineData(DeviceType.SUNVOTE, "Grade", "3", 0)]
        [InlineData(DeviceType.SUNVOTE, "Assembly", "A", 1500)]
        [InlineData(DeviceType.SUNVOTEW52, "QCM", "B", 1500)]
        [InlineData(DeviceType.SUNVOTEW52, "Rank", "CAB", 1500)]
        [InlineData(DeviceType.SUNVOTEW52, "Value", "42", -1)]
        [InlineData(DeviceType.SUNVOTEW52, "Grade", "3", -1)]
        [InlineData(DeviceType.SUNVOTEW52, "Assembly", "A", -1)]
        public void ShowVoteCountsThePressesOfRegisteredKeypads(DeviceType device, string question, string keys, int time)
        {
            // The W52 device uses its own address type, the serial port "COM3" and its base's
            // Online flag; the other device uses port "1".
            bool w52 = device == DeviceType.SUNVOTEW52;
            // Three keypads are registered: 7, 12 and 20.
            EzPresentation presentation = Show(Presentation(question, device, w52 ? AddressType.SUNVOTEW52 : AddressType.SUNVOTE, w52 ? "COM3" : "1", "7", "12", "20"));
            WaitFor(() => w52 ? presentation.Bases.SunVoteW52Base.Online : presentation.Bases.SunVoteBase.Online);
            // Keypad 20 presses before the vote starts, so this press must not count.
            KeypadInput.Press(20, keys);
            Post(presentation, EventType.START_VOTE);
            // Keypad 7 presses with a 1.5 delay, which gives the 1500 ms that most rows expect.
            KeypadInput.Press(7, keys, 1.5);
            KeypadInput.Press(12, keys);
            // Keypad 99 is not registered. With 20's press made before the vote, only 7 and 12
            // count, hence the 2 below.
            KeypadInput.Press(99, keys);
            // Single requires exactly one UserAnswers, the one for this presentation's only
            // question.
            UserAnswers answers = presentation.Answers.Single();
            // Waits both for the stored answers and for "2" in the slide's texts, since the
            // slide's counter is updated apart from the answer list.
            WaitFor(() => answers.Answers.Count == 2 && AddIn.Texts(AddIn.Slide).Contains("2"));
            // time < 0 short-circuits, so rows without a fixed time skip the ResponseTime check.
            Assert.True(time < 0 || answers.Answers.Single(a => a.Address.Value == "7").ResponseTime == time);
            Post(presentation, EventType.STOP_VOTE);
            // A press after STOP_VOTE; the sleep and DoEvents let it arrive and be handled before
            // the count is checked again at 2.
            KeypadInput.Press(20, keys);
            Thread.Sleep(200);
            Application.DoEvents();
            presentation.Presentation.SlideShowWindow.View.Exit();
            Assert.Equal(2, answers.Answers.Count);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void SunVoteModelReplyStartsTheInternetVoteWithTheBaseSerialNumber()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Dalvavio\TelnoRa");
            key.SetValue("Servers", "127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port);
            try
            {
                // One message box is expected in this test and is answered with OK.
                Dialogs.AnswerMessageBox(DialogResult.OK);
                EzPresentation presentation = Presentation("QCM", DeviceType.SUNVOTE, AddressType.SUNVOTE, "1", "7");
                presentation.VoteMode = VoteMode.INTERNET;
                // The result-name form stays open for one second before it is validated.
                Show(presentation, 1);
                // server.Pending is passed as the condition and turns true once the add-in has
                // connected.
                WaitFor(server.Pending);
                byte[] login = new byte[1024];
                using (Socket site = server.AcceptSocket())
                {
                    // Take keeps only the bytes the first Receive returned and drops the unused
                    // rest of the 1024-byte buffer.
                    login = login.Take(site.Receive(login)).ToArray();
                    Thread.Sleep(500);  // till the add-in's status window is up
                }
                // The serial number the presentation holds must also appear, between semicolons,
                // in the ASCII login sent to the server.
                Assert.Equal("SV00000001", presentation.SerialNumber);
                Assert.Contains(";SV00000001;", Encoding.ASCII.GetString(login));
                presentation.Presentation.SlideShowWindow.View.Exit();
                Assert.Empty(Dialogs.Unexpected);
            }
            finally
            {
                // Cleanup runs even when an assertion fails, so later tests don't find Servers
                // pointing at a closed port.
                key.DeleteValue("Servers");
                server.Stop();
            }
        }
    
        /// <summary>
        /// Runs only where socat is installed.
        /// </summary>
        public class SocatFactAttribute : FactAttribute
        {
            /// <summary>
            /// Runs when xUnit builds the attribute. Each PATH entry, split on the Unix ':'
            /// separator, is searched for a file named socat; if none has it, setting Skip makes
            /// xUnit skip the test.
            /// </summary>
            public SocatFactAttribute()
            {
                if (!Environment.GetEnvironmentVariable("PATH").Split(':').Any(dir => File.Exists(Path.Combine(dir, "socat"))))
                {
                    Skip = "socat is not installed";
                }
            }
        }

        /// <summary>
        /// Input and output are redirected, and that needs UseShellExecute set to false.
        /// </summary>
        static Process Start(string file, string arguments)
        {
            return Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
        }

        /// <summary>
        /// A room of keypads answering at once, after a stray byte on the line: more frames come in one read than the base's buffer holds.
        /// </summary>
        [SocatFact]
        public void SerialBaseCountsThePressesTypedIntoTheKeypadsDevice()
        {
            // A random temp directory per run keeps the pty links of separate runs apart.
            string dir = Path.Combine(Path.GetTempPath(), "telnora-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // The directory that holds both link names is handed to the add-in in this variable,
            // which is cleared again in finally.
            Environment.SetEnvironmentVariable("TELNORA_SERIAL_DIR", dir);
            // socat joins two pseudo-terminals and links one at dir/COM3 and the other at
            // dir/keypads; raw with echo=0 passes bytes unchanged and echoes nothing back.
            Process socat = Start("socat", "pty,raw,echo=0,link=" + dir + "/COM3 pty,raw,echo=0,link=" + dir + "/keypads");
            Process keypads = null;
            try
            {
                // socat creates the links after it starts, so the test waits until both exist.
                WaitFor(() => File.Exists(dir + "/keypads") && File.Exists(dir + "/COM3"));
                keypads = Start("mono", Path.Combine(AddIn.Root, "stubs/Devices/SerialKeypads/bin/Debug/net48/SerialKeypads.exe") + " " + dir + "/keypads");
                List<string> lines = new List<string>();
                // Output lines arrive on another thread, hence the lock on the list that printed
                // also reads.
                keypads.OutputDataReceived += (sender, e) => { lock (lines) lines.Add(e.Data); };
                keypads.BeginOutputReadLine();
                // e.Data is null at the end of the stream, so null lines are skipped.
                Func<string, bool> printed = text => { lock (lines) return lines.Any(l => l != null && l.StartsWith(text)); };
                WaitFor(() => printed("Listening"));
                // Forty keypads named 1 to 40; with "2:5" added below there are 41 users.
                string[] room = Enumerable.Range(1, 40).Select(i => i.ToString()).ToArray();
                EzPresentation presentation = Show(Presentation("QCM", DeviceType.TELNORA, AddressType.TELNORA, "COM3", room.Concat(new[] { "2:5" }).ToArray()));
                // A press before any vote; the program reports "no vote running" and nothing is
                // counted.
                keypads.StandardInput.WriteLine("7 1");
                WaitFor(() => printed("no vote running"));
                // A single zero byte is written straight onto the line ahead of the vote, so the
                // base has to get past it.
                using (FileStream line = new FileStream(dir + "/keypads", FileMode.Open, FileAccess.Write))
                {
                    line.WriteByte(0);
                }
                Post(presentation, EventType.START_VOTE);
                // The keypads program prints the vote setup it received from the base.
                WaitFor(() => printed("VOTE_START: numeric, answers 1-3, accepted 1"));
                // Everything goes in one write: "2:5" answers 2 after 1.5 seconds, the
                // unregistered 99 answers 1, then each of the forty answers 3. That is 41
                // registered answers.
                keypads.StandardInput.Write("2:5 2 1.5\n99 1\n" + string.Concat(room.Select(keypad => keypad + " 3\n")));
                keypads.StandardInput.Flush();
                UserAnswers answers = presentation.Answers.Single();
                WaitFor(() => answers.Answers.Count == 41 && AddIn.Texts(AddIn.Slide).Contains("41"));
                // The delayed press must give 1480 to 1500 ms for the answer whose address value
                // is 131077.
                Assert.InRange(answers.Answers.Single(a => a.Address.Value == "131077").ResponseTime, 1480, 1500);
                Post(presentation, EventType.STOP_VOTE);
                WaitFor(() => printed("VOTE_STOP"));
                presentation.Presentation.SlideShowWindow.View.Exit();
                Assert.Empty(Dialogs.Unexpected);
            }
            finally
            {
                // keypads is still null if the test failed before starting it, hence the
                // null-conditional.
                keypads?.Kill();
                socat.Kill();
                Environment.SetEnvironmentVariable("TELNORA_SERIAL_DIR", null);
            }
        }

        [Fact]
        public void BaseOptionsFindTheStandInBasesAndKeypadManagersSetAddresses()
        {
            AddIn.NewPresentation();
            List<string> seen = new List<string>();
            // Used for both keypad manager forms: clicks bt_setAddress twice, records the
            // num_address value and closes the form.
            Action<Form> manager = form =>
            {
                Dialogs.Click(form, "bt_setAddress");
                Dialogs.Click(form, "bt_setAddress");
                seen.Add(Dialogs.Get<NumericUpDown>(form, "num_address").Value.ToString());
                form.Close();
            };
            Dialogs.Answer<UsersForm>(form =>
            {
                // The second tab holds the device options panel; its first control is the options
                // control of the selected base type.
                Dialogs.Get<TabControl>(form, "tabctrl").SelectedIndex = 1;
                System.Windows.Forms.Control options = Dialogs.Get<Panel>(form, "panel_deviceOptions").Controls[0];
                Dialogs.Get<Button>(options, "bt_autodetect").PerformClick();
                ListBox messages = Dialogs.Get<ListBox>(options, "lv_messages");
                // Autodetect fills the message list afterwards, so the test waits for at least one
                // item.
                WaitFor(() => messages.Items.Count > 0);
                seen.Add(string.Join("|", messages.Items.Cast<object>()));
                Dialogs.Answer<SunVoteKeypadManagerForm>(manager);
                Dialogs.Get<Button>(options, "bt_configureKeypads").PerformClick();
                // Index 2 picks another base type and replaces the options control, so the panel's
                // first control is fetched again.
                Dialogs.Get<ComboBox>(form, "cb_baseType").SelectedIndex = 2;
                options = Dialogs.Get<Panel>(form, "panel_deviceOptions").Controls[0];
                Dialogs.Get<Button>(options, "bt_autodetect").PerformClick();
                ComboBox ports = Dialogs.Get<ComboBox>(options, "cb_ports");
                // Autodetect selects a port when it is done; the test waits for any selection.
                WaitFor(() => ports.SelectedIndex >= 0);
                seen.Add(ports.Text);
                Dialogs.Answer<SunVoteW52KeypadManagerForm>(manager);
                Dialogs.Get<Button>(options, "bt_configureKeypads").PerformClick();
                Dialogs.Click(form, "bt_cancel");
            });

            // Opening the users form runs the handler registered above.
            AddIn.Ribbon.UsersClick(AddIn.Control);

            // In order: the first base's autodetect messages, the address from its keypad manager,
            // the detected port, and the address from the W52 keypad manager.
            Assert.Equal(new[] { "Base 1 available", "3", "COM1", "3" }, seen);
            Assert.Empty(Dialogs.Unexpected);
        }
    }
}
