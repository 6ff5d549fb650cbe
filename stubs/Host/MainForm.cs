// Host example: plays PowerPoint's part for the add-in under Mono (window, slide list, slide view, slide show).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Core = Microsoft.Office.Core;
using Graph = Microsoft.Office.Interop.Graph;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Host
{
    /// <summary>PowerPoint's window: its own bar, the add-in's ribbon, the slide list and the current slide.</summary>
    class MainForm : Form
    {
        readonly PowerPoint.Application app;
        readonly ListBox list = new ListBox { Dock = DockStyle.Left, Width = 150, IntegralHeight = false };
        readonly SlideView view = new SlideView { Dock = DockStyle.Fill };
        readonly TextBox editor = new TextBox { Multiline = true, AcceptsReturn = true, Visible = false };
        /// <summary>
        /// The window follows the presentation by polling PowerPoint.Sync.Version every 300 ms, so
        /// changes made by the add-in show up to that long later, where PowerPoint redraws as they
        /// happen.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 300 };
        PowerPoint.Shape editing;
        int version = -1;
        bool syncing;

        public MainForm(PowerPoint.Application app, Core.IRibbonExtensibility ribbon)
        {
            this.app = app;
            Size = new Size(1200, 820);
            var bar = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            bar.Items.Add("Save", null, (s, e) => Save(false));
            bar.Items.Add("Save As...", null, (s, e) => Save(true));
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add("New Slide", null, (s, e) => Do(p => p.Slides.Add(Current == null ? p.Slides.Count + 1 : Current.SlideIndex + 1).Select()));
            bar.Items.Add("Duplicate Slide", null, (s, e) => Do(p => Current?.Duplicate().Select()));
            bar.Items.Add("Delete Slide", null, (s, e) => Do(p => DeleteSlide(p)));
            bar.Items.Add(new ToolStripSeparator());
            bar.Items.Add("Slide Show", null, (s, e) => Do(p => new ShowForm(p.SlideShowSettings.Run()).Show()));
            var ribbonBar = new RibbonBar(ribbon, ribbon?.GetCustomUI("Microsoft.PowerPoint.Presentation"));
            view.Controls.Add(editor);
            Controls.AddRange(new Control[] { view, list, ribbonBar, bar });

            list.SelectedIndexChanged += (s, e) =>
            {
                if (!syncing && list.SelectedIndex >= 0)
                {
                    Do(p => p.Slides[list.SelectedIndex + 1].Select());
                }
            };
            view.MouseDown += (s, e) =>
            {
                Commit();
                var shape = view.HitTest(e.Location);
                Do(p => shape?.Select((ModifierKeys & Keys.Control) != 0 ? Core.MsoTriState.msoFalse : Core.MsoTriState.msoTrue));
                if (shape == null)
                {
                    Do(p => Current?.Select());
                }
            };
            view.MouseDoubleClick += (s, e) => BeginEdit(view.HitTest(e.Location));
            editor.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape || (e.KeyCode == Keys.Enter && e.Control))
                {
                    // Escape throws the typed text away, because clearing editing first leaves
                    // Commit nothing to write back. In PowerPoint, typing changes the shape as it
                    // goes and Escape keeps it.
                    if (e.KeyCode == Keys.Escape)
                    {
                        editing = null;
                    }
                    Commit();
                    e.SuppressKeyPress = true;
                }
            };
            editor.Leave += (s, e) => Commit();
            timer.Tick += (s, e) => Sync();
            timer.Start();
        }

        PowerPoint.Presentation Pres => app.ActivePresentation;
        PowerPoint.Slide Current => Pres?.Window.View.Slide;

        /// <summary>Runs a user action on the active presentation; errors are shown, as PowerPoint would.</summary>
        void Do(Action<PowerPoint.Presentation> action)
        {
            try
            {
                if (Pres != null)
                {
                    action(Pres);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "PowerPoint stand-in");
            }
            Sync();
        }

        void DeleteSlide(PowerPoint.Presentation p)
        {
            var slide = Current;
            if (slide == null)
            {
                return;
            }
            int index = slide.SlideIndex;
            slide.Delete();
            if (p.Slides.Count > 0)
            {
                p.Slides[Math.Min(index, p.Slides.Count)].Select();
            }
            else
            {
                p.Window.Selection.Unselect();
            }
        }

        void Save(bool choose)
        {
            Do(p =>
            {
                if (choose || p.FullName == "")
                {
                    // Only the .ppt format is offered, whereas PowerPoint's Save As also lists
                    // .pptx and many other formats.
                    using (var dialog = new SaveFileDialog { FileName = p.Name, Filter = "Presentation (*.ppt)|*.ppt|All files (*.*)|*.*" })
                    {
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            p.SaveAs(dialog.FileName);
                        }
                    }
                }
                else
                {
                    p.Save();
                }
            });
        }

        /// <summary>Double-click: selects the shape's text (ppSelectionText) and edits it in a text box.</summary>
        void BeginEdit(PowerPoint.Shape shape)
        {
            if (shape == null || shape.HasTextFrame != Core.MsoTriState.msoTrue)
            {
                return;
            }
            Do(p => shape.TextFrame.TextRange.Select());
            editing = shape;
            // The text is edited in a plain box laid over the shape at a fixed 18-point size, not
            // in place in the shape's own font and alignment as in PowerPoint.
            editor.Bounds = Rectangle.Round(view.ShapeRect(shape));
            editor.Font = new Font(FontFamily.GenericSansSerif, Math.Max(6, 18 * view.Zoom), GraphicsUnit.Pixel);
            // Each paragraph becomes a line of the box, and a line break shows as the two
            // characters \v, where PowerPoint shows it as a break. So A\vB\rC reads as the lines
            // A\vB and C; Commit turns both back, so typing \v makes a line break.
            editor.Text = shape.TextFrame.TextRange.Text.Replace("\v", "\\v").Replace("\r", Environment.NewLine);
            editor.Visible = true;
            editor.Focus();
        }

        /// <summary>Writes the edit back (paragraphs are lines; "\v" is a line break) and selects the text again.</summary>
        void Commit()
        {
            var shape = editing;
            editing = null;
            editor.Visible = false;
            if (shape != null)
            {
                Do(p =>
                {
                    shape.TextFrame.TextRange.Text = editor.Text.Replace("\r\n", "\n").Replace('\n', '\r').Replace("\\v", "\v");
                    shape.TextFrame.TextRange.Select();
                });
            }
        }

        void Sync()
        {
            if (version == PowerPoint.Sync.Version)
            {
                return;
            }
            version = PowerPoint.Sync.Version;
            syncing = true;
            var p = Pres;
            var items = p == null ? new string[0] : p.Slides.Select(s => "Slide " + s.SlideIndex + "  (ID " + s.SlideID + ")").ToArray();
            if (!items.SequenceEqual(list.Items.Cast<string>()))
            {
                list.Items.Clear();
                list.Items.AddRange(items);
            }
            list.SelectedIndex = Current == null ? -1 : Current.SlideIndex - 1;
            view.Slide = Current;
            view.Selected = p == null ? new PowerPoint.Shape[0] : p.Window.Selection.ShapeRange.ToArray();
            view.Invalidate();
            Text = (p == null ? "" : p.Name + " - ") + "PowerPoint stand-in";
            syncing = false;
        }
    }

    /// <summary>The slide show: a full window; Right/Space/Enter/PageDown next, Left/PageUp/Backspace previous, Escape ends.</summary>
    class ShowForm : Form
    {
        /// <summary>Mono's own switch for a window, which its modal loop turns off beside the Enabled property.</summary>
        static readonly System.Reflection.MethodInfo enableWindow = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI")
            ?.GetMethod("EnableWindow", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        readonly PowerPoint.SlideShowWindow window;
        readonly SlideView view = new SlideView { Dock = DockStyle.Fill, ShowMode = true };
        readonly Timer timer = new Timer { Interval = 200 };
        readonly Label status = new Label { ForeColor = Color.Gray, AutoSize = true, Padding = new Padding(6, 3, 6, 3) };
        int version = -1;

        public ShowForm(PowerPoint.SlideShowWindow window)
        {
            this.window = window;
            Text = "Slide Show - " + window.Presentation.Name;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            // The show always covers the primary screen, where PowerPoint lets the presenter
            // choose the monitor.
            Bounds = Screen.PrimaryScreen.Bounds;
            BackColor = Color.Black;
            KeyPreview = true;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30, FlowDirection = FlowDirection.RightToLeft };
            // Labels rather than buttons: they never take the keyboard focus from the show.
            foreach (var b in new[] { ("End", (Action)window.View.Exit), ("Next", window.View.Next), ("Previous", window.View.Previous) })
            {
                var label = new Label { Text = b.Item1, ForeColor = Color.White, BorderStyle = BorderStyle.FixedSingle, AutoSize = true, Padding = new Padding(6, 3, 6, 3) };
                label.Click += (s, e) => Act(b.Item2);
                buttons.Controls.Add(label);
            }
            buttons.Controls.Add(status);
            Controls.AddRange(new Control[] { view, buttons });
            timer.Tick += (s, e) =>
            {
                // Mono's modal windows disable every window of the program, also those of other
                // threads. In PowerPoint the add-in's windows on threads of their own (the MultiSite
                // window) leave the show usable.
                Enabled = true;
                enableWindow?.Invoke(null, new object[] { Handle, true });
                Act(null);
            };
            timer.Start();
            Shown += (s, e) =>
            {
                Activate();
                Focus();
            };
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only keys step the show: a mouse click on the slide does nothing here, where
            // PowerPoint advances. Typing a slide number then Enter, B and W are not handled
            // either.
            switch (e.KeyCode)
            {
                case Keys.Right: case Keys.Down: case Keys.Space: case Keys.Enter: case Keys.PageDown: case Keys.N:
                    Act(window.View.Next);
                    break;
                case Keys.Left: case Keys.Up: case Keys.Back: case Keys.PageUp: case Keys.P:
                    Act(window.View.Previous);
                    break;
                case Keys.Escape:
                    Act(window.View.Exit);
                    break;
            }
            base.OnKeyDown(e);
        }

        void Act(Action action)
        {
            try
            {
                action?.Invoke();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
            }
            if (window.View.State == PowerPoint.PpSlideShowState.ppSlideShowDone)
            {
                timer.Stop();
                Close();
            }
            else if (action != null || version != PowerPoint.Sync.Version)
            {
                version = PowerPoint.Sync.Version;
                view.Slide = window.View.Slide;
                view.Invalidate();
                status.Text = "Slide " + view.Slide?.SlideIndex + " of " + window.Presentation.Slides.Count;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Stop();
            window.View.Exit();
            base.OnFormClosed(e);
        }
    }

    /// <summary>Draws a slide's shapes scaled to the control: text, rectangles, tables, pictures and MSGraph charts.</summary>
    class SlideView : Panel
    {
        static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();
        static readonly Color[] palette = { Color.SteelBlue, Color.Orange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod };
        float scale, x0, y0;

        public SlideView()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public PowerPoint.Slide Slide { get; set; }
        public PowerPoint.Shape[] Selected { get; set; } = new PowerPoint.Shape[0];
        public bool ShowMode { get; set; }
        public float Zoom => scale;

        public RectangleF ShapeRect(PowerPoint.Shape s) => new RectangleF(x0 + s.Left * scale, y0 + s.Top * scale, s.Width * scale, s.Height * scale);

        /// <summary>The topmost shape under the point, or null.</summary>
        public PowerPoint.Shape HitTest(Point p) => Slide?.Shapes.Reverse().FirstOrDefault(s => ShapeRect(s).Contains(p));

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            g.Clear(ShowMode ? Color.Black : Color.DimGray);
            var slide = Slide;
            if (slide == null)
            {
                return;
            }
            var page = slide.pres.PageSetup;
            scale = Math.Min((Width - 20) / page.SlideWidth, (Height - 20) / page.SlideHeight);
            if (scale <= 0)
            {
                return;
            }
            x0 = (Width - page.SlideWidth * scale) / 2;
            y0 = (Height - page.SlideHeight * scale) / 2;
            g.FillRectangle(Brushes.White, x0, y0, page.SlideWidth * scale, page.SlideHeight * scale);
            foreach (var shape in slide.Shapes)
            {
                var r = ShapeRect(shape);
                // Shapes get fixed fills and text sizes: 14 points in table cells, 32 in
                // placeholders and 18 elsewhere. Only the text color and alignment come from the
                // shape, where PowerPoint renders each shape's own fill, line, font and size.
                switch (shape.Type)
                {
                    case Core.MsoShapeType.msoPicture:
                        var image = LoadImage(shape.PictureFile);
                        if (image != null)
                        {
                            g.DrawImage(image, r);
                        }
                        else
                        {
                            g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                        }
                        break;
                    case Core.MsoShapeType.msoEmbeddedOLEObject:
                        // Other embedded objects draw nothing, where PowerPoint shows their
                        // preview picture.
                        if (shape.OLEFormat.Object is Graph.Chart chart)
                        {
                            DrawChart(g, chart, r);
                        }
                        break;
                    case Core.MsoShapeType.msoTable:
                        var table = shape.Table;
                        float w = r.Width / table.Columns.Count, h = r.Height / table.Rows.Count;
                        for (int row = 1; row <= table.Rows.Count; row++)
                        {
                            for (int col = 1; col <= table.Columns.Count; col++)
                            {
                                var cell = new RectangleF(r.X + (col - 1) * w, r.Y + (row - 1) * h, w, h);
                                g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                                DrawText(g, table.Cell(row, col).Shape.TextFrame, cell, 14);
                            }
                        }
                        break;
                    case Core.MsoShapeType.msoAutoShape:
                        g.FillRectangle(Brushes.LightSteelBlue, r);
                        g.DrawRectangle(Pens.SteelBlue, r.X, r.Y, r.Width, r.Height);
                        DrawText(g, shape.TextFrame, r, 18);
                        break;
                    default:
                        if (!ShowMode)
                        {
                            using (var pen = new Pen(Color.LightGray) { DashStyle = DashStyle.Dash })
                            {
                                g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                            }
                        }
                        DrawText(g, shape.TextFrame, r, shape.Type == Core.MsoShapeType.msoPlaceholder ? 32 : 18);
                        break;
                }
                if (!ShowMode && Selected.Contains(shape))
                {
                    using (var pen = new Pen(Color.RoyalBlue, 2))
                    {
                        g.DrawRectangle(pen, r.X - 2, r.Y - 2, r.Width + 4, r.Height + 4);
                    }
                }
            }
        }

        void DrawText(Graphics g, PowerPoint.TextFrame frame, RectangleF r, float points)
        {
            int bgr = frame.Font.Color.RGB;
            var align = frame.Paragraph.Alignment;
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(4, points * scale), GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(Color.FromArgb(bgr & 0xFF, (bgr >> 8) & 0xFF, (bgr >> 16) & 0xFF)))
            using (var format = new StringFormat())
            {
                format.Alignment = align == PowerPoint.PpParagraphAlignment.ppAlignCenter ? StringAlignment.Center
                    : align == PowerPoint.PpParagraphAlignment.ppAlignRight ? StringAlignment.Far : StringAlignment.Near;
                g.DrawString(frame.TextRange.Text.Replace('\v', '\n').Replace('\r', '\n'), font, brush, r, format);
            }
        }

        /// <summary>Bars (or a pie) straight from the datasheet: row 1 the categories, column 1 the series names.</summary>
        void DrawChart(Graphics g, Graph.Chart chart, RectangleF r)
        {
            var cells = chart.Application.DataSheet.Cells;
            int rows = cells.MaxRow, cols = cells.MaxColumn;
            bool percent = cells.NumberFormat.Contains("%");
            Func<int, int, double> value = (row, col) =>
            {
                double.TryParse(Convert.ToString(cells[row, col], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double v);
                return v;
            };
            Func<double, string> text = v => percent ? (v * 100).ToString("0") + "%" : v.ToString("0.##");
            Func<int, int, Color> color = (series, point) =>
            {
                int scheme = chart.series.TryGetValue(series, out var s) && s.points.TryGetValue(point, out var p) ? p.Fill.ForeColor.SchemeColor : 0;
                return scheme == 27 ? Color.LimeGreen : scheme == 3 ? Color.Red : palette[(series - 1) % palette.Length];
            };
            g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
            using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(4, 10 * scale), GraphicsUnit.Pixel))
            {
                if (chart.HasTitle)
                {
                    g.DrawString(chart.ChartTitle.Text, font, Brushes.Black, r.X + 4, r.Y + 2);
                    r = new RectangleF(r.X, r.Y + font.Height * 1.5f, r.Width, Math.Max(1, r.Height - font.Height * 1.5f));
                }
                int categories = cols - 1, seriesCount = rows - 1;
                if (categories < 1 || seriesCount < 1)
                {
                    return;
                }
                // Only pies and bars are drawn. Every other chart type comes out as flat columns
                // and 3D bars as flat horizontal bars, with no axes or gridlines, where MSGraph
                // draws each type in its own form.
                if (chart.ChartType == Graph.XlChartType.xlPie)
                {
                    double total = Enumerable.Range(2, categories).Sum(c => Math.Max(0, value(2, c)));
                    float size = Math.Min(r.Width / 2, r.Height) - 8, angle = -90;
                    for (int c = 2; c <= cols && total > 0; c++)
                    {
                        float sweep = (float)(Math.Max(0, value(2, c)) / total * 360);
                        using (var brush = new SolidBrush(palette[(c - 2) % palette.Length]))
                        {
                            g.FillPie(brush, r.X + 4, r.Y + 4, size, size, angle, sweep);
                            g.FillRectangle(brush, r.X + size + 12, r.Y + 4 + (c - 2) * font.Height, font.Height * 0.8f, font.Height * 0.8f);
                        }
                        g.DrawString(cells[1, c] + " " + text(value(2, c)), font, Brushes.Black, r.X + size + 14 + font.Height, r.Y + 4 + (c - 2) * font.Height);
                        angle += sweep;
                    }
                    return;
                }
                // Bars: horizontal for bar charts (first category on top when the plot order is reversed), else columns.
                bool horizontal = chart.ChartType == Graph.XlChartType.xl3DBarClustered;
                bool reverse = chart.Axes(Graph.XlAxisType.xlCategory).ReversePlotOrder;
                double max = Math.Max(1e-9, Enumerable.Range(2, seriesCount).SelectMany(row => Enumerable.Range(2, categories).Select(c => value(row, c))).Max());
                float labelSpace = horizontal ? r.Width / 3 : font.Height * 1.5f;
                float slot = (horizontal ? r.Height : r.Width) / categories, bar = slot * 0.8f / seriesCount;
                for (int c = 2; c <= cols; c++)
                {
                    int position = horizontal && !reverse ? cols - c : c - 2;
                    for (int row = 2; row <= rows; row++)
                    {
                        double v = value(row, c);
                        float along = position * slot + slot * 0.1f + (row - 2) * bar;
                        // Negative values get a bar of length 0, where MSGraph draws them on the
                        // other side of the axis.
                        float length = (float)(Math.Max(0, v) / max) * ((horizontal ? r.Width : r.Height) - labelSpace - font.Height * 3);
                        var rect = horizontal ? new RectangleF(r.X + labelSpace, r.Y + along, length, bar) : new RectangleF(r.X + along, r.Bottom - labelSpace - length, bar, length);
                        using (var brush = new SolidBrush(color(row - 1, c - 1)))
                        {
                            g.FillRectangle(brush, rect);
                        }
                        if (chart.series.TryGetValue(row - 1, out var series) && series.HasDataLabels)
                        {
                            g.DrawString(text(v), font, Brushes.Black, horizontal ? rect.Right + 2 : rect.X, horizontal ? rect.Y : rect.Y - font.Height);
                        }
                    }
                    string category = Convert.ToString(cells[1, c]);
                    if (horizontal)
                    {
                        g.DrawString(category, font, Brushes.Black, new RectangleF(r.X + 2, r.Y + position * slot, labelSpace - 4, slot));
                    }
                    else
                    {
                        g.DrawString(category, font, Brushes.Black, new RectangleF(r.X + position * slot, r.Bottom - labelSpace, slot, labelSpace));
                    }
                }
            }
        }

        static Image LoadImage(string file)
        {
            if (!images.TryGetValue(file, out var image))
            {
                try
                {
                    image = Image.FromFile(file);
                }
                catch (Exception)
                {
                    image = null;
                }
                images[file] = image;
            }
            return image;
        }
    }
}
