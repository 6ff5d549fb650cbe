// Host example: plays PowerPoint's part for the add-in under Mono.
using System;
using System.Windows.Forms;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Host
{
    static class Program
    {
        /// <summary>What the add-in's GetHostItem asks for: the PowerPoint Application.</summary>
        class Services : IServiceProvider
        {
            readonly PowerPoint.Application app;

            public Services(PowerPoint.Application app)
            {
                this.app = app;
            }

            public object GetService(Type serviceType) => serviceType == typeof(PowerPoint.Application) ? app : null;
        }

        /// <summary>Usage: Host.exe [presentation file]. Without a file a new presentation with one slide is made.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.ThreadException += (s, e) => Console.Error.WriteLine(e.Exception);

            // As Office does: load the add-in, ask for its ribbon, then open the presentation, so the
            // add-in sees the open (or new) presentation through its events.
            var app = new PowerPoint.Application();
            var addIn = new TelnoRa.ThisAddIn(new Microsoft.Office.Tools.Factory(), new Services(app));
            addIn.Load();
            var form = new MainForm(app, addIn.RequestRibbon());
            form.Shown += (s, e) =>
            {
                PowerPoint.Presentation pres = null;
                try
                {
                    pres = args.Length > 0 ? app.Presentations.Open(args[0]) : null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(form, ex.Message, "PowerPoint stand-in");
                }
                if (pres == null)
                {
                    pres = app.Presentations.Add();
                    pres.Slides.Add(1);
                }
                if (pres.Slides.Count > 0)
                {
                    pres.Slides[1].Select();
                }
            };
            Application.Run(form);
            addIn.Unload();
        }
    }
}
