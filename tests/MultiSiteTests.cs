/*
 * Runs internet-mode votes between the add-in and a relay program started under mono on a loopback
 * port. Each test instance takes a free port, writes it to the Servers registry value, starts the
 * relay and waits for its "Relay listening" line; Dispose removes the value and kills the relay.
 * Remote sites are further runs of the same program with --site, fed commands on their input. The
 * output of every process goes into one shared list that Printed searches, and the status window's
 * lights are read back through Leds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using Graph = Microsoft.Office.Interop.Graph;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace TelnoRa.Tests
{
    /// <summary>
    /// Internet votes through the relay stand-in (Relay.exe) on a free port, named by the Servers
    /// value; another site is acted by a person through Relay.exe --site, fed on its input.
    /// </summary>
    public class MultiSiteTests : IDisposable
    {
        /// <summary>
        /// Created for each test instance; xUnit makes a new instance per test and disposes it
        /// afterwards.
        /// </summary>
        readonly RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Dalvavio\TelnoRa");
        readonly int port;
        readonly Process relay;
        readonly List<string> printed = new List<string>();

        public MultiSiteTests()
        {
            // Binding port 0 and stopping at once leaves the system-chosen port number for the
            // relay to listen on.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            key.SetValue("Servers", "127.0.0.1:" + port);
            relay = Relay(port.ToString());
            ShowTests.WaitFor(() => Printed("Relay listening"));
        }

        public void Dispose()
        {
            key.DeleteValue("Servers");
            // Kill is only called on a relay that is still running, since a test may already have
            // killed it.
            if (!relay.HasExited) relay.Kill();
        }

        /// <summary>
        /// The relay, or a site with "--site LOCATION"; what it prints goes to Printed.
        /// </summary>
        Process Relay(string arguments)
        {
            // The relay and the sites run the same executable; the arguments choose the role.
            Process process = Process.Start(new ProcessStartInfo("mono", Path.Combine(AddIn.Root, "stubs/Relay/bin/Debug/net48/Relay.exe") + " " + arguments) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            // Lines from every started process go into one list under a lock, so Printed cannot
            // tell which process printed a line.
            process.OutputDataReceived += (sender, e) => { lock (printed) printed.Add(e.Data); };
            process.BeginOutputReadLine();
            return process;
        }

        Process Site(string location)
        {
            Process site = Relay("--site " + location + " --port " + port);
            // A site is ready once its "Logged in as LOCATION" line has appeared.
            ShowTests.WaitFor(() => Printed("Logged in as " + location));
            return site;
        }

        bool Printed(string text)
        {
            // Matches text anywhere in a line; null lines from the end of a stream are skipped.
            lock (printed) return printed.Any(line => line != null && line.Contains(text));
        }

        /// <summary>
        /// A simulated QCM in internet mode, with users given as "LOCATION:keypad".
        /// </summary>
        static EzPresentation Presentation(params string[] users)
        {
            // Two slides; the question goes on the selected first one.
            EzPresentation presentation = AddIn.NewPresentation(2);
            Dialogs.Answer<QuestionQCMForm>(form => Dialogs.Click(form, "bt_validate"));
            AddIn.Ribbon.QuestionQCMClick(AddIn.Control);
            presentation.Simulated = true;
            presentation.VoteMode = VoteMode.INTERNET;
            // Removes the users the presentation started with, so only the given ones remain.
            presentation.Users.Clear();
            foreach (string[] user in users.Select(u => u.Split(':')))
            {
                // "PARIS:7" splits into location PARIS and keypad 7, which is also the user's
                // name; a string without ':' makes user[1] throw.
                presentation.Users.Add(new User { Id = User.UniqueID(), Name = user[1], Address = new Address(AddressType.SUNVOTE, user[0], user[1]) });
            }
            return presentation;
        }

        static EzPresentation Run(EzPresentation presentation)
        {
            Dialogs.Answer<AskResultNameForm>(form => Dialogs.Click(form, "bt_validate"));
            presentation.Presentation.SlideShowSettings.Run();
            return presentation;
        }

        /// <summary>
        /// The sites' lights in the status window, master first; null while it is not up.
        /// </summary>
        static string Leds()
        {
            // The form is read once; Invoke runs the read on the form's thread. A null or closed
            // form makes the call throw, and null then means the window is not up.
            MultiSiteStatusForm form = MultiSite.MultiSiteStatusForm;
            try
            {
                // Lights are found by the type name NodeLed, and their texts are joined with
                // spaces in control order.
                return (string)form.Invoke(new Func<string>(() => string.Join(" ", form.Controls.Cast<System.Windows.Forms.Control>().Where(c => c.GetType().Name == "NodeLed").Select(c => c.Text))));
            }
            catch (Exception)
            {
                return null;
            }
        }

        [Fact]
        public void ShowLogsInAsMasterAndItsStatusWindowShowsSitesJoiningAndLeaving()
        {
            EzPresentation presentation = Run(Presentation("PARIS:7"));
            // The relay prints this once the show has logged in.
            ShowTests.WaitFor(() => Printed("B LOCAL logged in"));
            ShowTests.WaitFor(() => Leds() == "LOCAL");
            Process site = Site("PARIS");
            ShowTests.WaitFor(() => Leds() == "LOCAL PARIS");

            MultiSite.MultiSiteStatusForm.CrossThreadClose();  // closed by the person, reopened by R
            ShowTests.WaitFor(() => MultiSite.MultiSiteStatusForm == null);
            // The "r" key must bring the closed status window back with both lights.
            ShowTests.Key("r");
            ShowTests.WaitFor(() => Leds() == "LOCAL PARIS");
            // "quit" ends the site, whose light must then go.
            site.StandardInput.WriteLine("quit");
            ShowTests.WaitFor(() => Leds() == "LOCAL");
            presentation.Presentation.SlideShowWindow.View.Exit();
            Assert.Null(MultiSite.MultiSiteStatusForm);
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void VoteOpensAndClosesAtTheSiteAndItsAnswersCountInTheVoteAndTheResult()
        {
            EzPresentation presentation = Presentation("LOCAL:1", "PARIS:7", "PARIS:12");
            PowerPoint.Slide slide = presentation.Presentation.Slides[2];
            // A histogram is put on slide 2, which the show reaches after the vote and where the
            // counts are checked.
            AddIn.Histogram(slide);
            Run(presentation);
            Process site = Site("PARIS");

            ShowTests.Key("q");
            ShowTests.WaitFor(() => Printed("Vote opened: QCM") && Printed("keypads here: 7 12"));
            // Keypad 7 answers 2 after 1.5 seconds, which must come through as exactly 1500 ms.
            site.StandardInput.WriteLine("7 2 1.5");
            site.StandardInput.WriteLine("12 2");
            site.StandardInput.WriteLine("3 1");  // no user 3 at PARIS
            UserAnswers answers = presentation.Answers.Single();
            // Three answers: PARIS 7 and 12 plus the LOCAL user's; the unknown keypad 3 is not
            // counted.
            ShowTests.WaitFor(() => answers.Answers.Count == 3 && AddIn.Texts(presentation.Presentation.SlideShowWindow.View.Slide).Contains("3"));
            Assert.Equal(1500, answers.Answers.Single(a => a.Address.Location == "PARIS" && a.Address.Value == "7").ResponseTime);
            ShowTests.Key("w");
            ShowTests.WaitFor(() => Printed("Vote closed"));

            // Going to the next slide shows the histogram, whose data sheet is read below.
            presentation.Presentation.SlideShowWindow.View.Next();
            Graph.Range cells = slide.Shapes.Cast<PowerPoint.Shape>().Select(s => s.OLEFormat?.Object).OfType<Graph.Chart>().Single().Application.DataSheet.Cells;
            // Row 1 of columns 2 onward holds headings; the row-2 values are summed until the
            // first empty heading, at most 20 columns, and must total the 3 answers.
            Assert.Equal(3, Enumerable.Range(2, 20).TakeWhile(c => cells[1, c] != null).Sum(c => Convert.ToDouble(cells[2, c])));
            Assert.True(Convert.ToDouble(cells[2, 3]) >= 2);  // answer 2, and the local user's random one
            presentation.Presentation.SlideShowWindow.View.Exit();
            Assert.Empty(Dialogs.Unexpected);
        }

        [Fact]
        public void EndOfShowLeavesTheRelayAndAServerOutOfReachIsToldWhileTheShowGoesOn()
        {
            EzPresentation presentation = Run(Presentation("LOCAL:1"));
            ShowTests.WaitFor(() => Printed("B LOCAL logged in"));
            Site("PARIS");
            presentation.Presentation.SlideShowWindow.View.Exit();
            // Ending the show must produce all of these relay lines.
            ShowTests.WaitFor(() => Printed("A LOCAL: E") && Printed("A LOCAL left") && Printed("B LOCAL left") && Printed("Site LOCAL left"));

            // The relay is killed and waited for, so the next show finds no server.
            relay.Kill();
            relay.WaitForExit();
            string message = null;
            // The handler keeps the message box's text for the check below.
            Dialogs.AnswerMessageBox(DialogResult.OK, text => message = text);
            Run(presentation);
            ShowTests.WaitFor(() => message != null);
            Assert.Contains("Connexion au serveur impossible", message);
            ShowTests.Key("q");
            // The vote still runs locally, and the one LOCAL user's answer is counted.
            ShowTests.WaitFor(() => presentation.Answers.Single().Answers.Count == 1);
            ShowTests.Key("w");
            presentation.Presentation.SlideShowWindow.View.Exit();
            Assert.Empty(Dialogs.Unexpected);
        }
    }
}
