// Stand-in for PowerPoint's file format: a plain text file, one record a line, fields split by tabs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    internal static class Store
    {
        const string Magic = "POWERPOINT-STANDIN 1";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// Write saves this tab-separated text, not the package format that PowerPoint writes, so
        /// PowerPoint and other programs cannot open the file.
        /// </summary>
        internal static void Write(Presentation p, string file)
        {
            var w = new List<string> { Magic };
            lock (Sync.Lock)
            {
                w.Add(Line("NEXTSLIDEID", p.NextSlideID, "SIZE", p.PageSetup.SlideWidth, p.PageSetup.SlideHeight));
                Tags(w, p.Tags);
                foreach (var s in p.list)
                {
                    w.Add(Line("SLIDE", s.SlideID, s.nextShape));
                    Tags(w, s.Tags);
                    foreach (var sh in s.Shapes.list)
                    {
                        w.Add(Line("SHAPE", sh.Type, sh.Name, sh.Left, sh.Top, sh.Width, sh.Height, sh.PictureFile,
                            sh.AnimationSettings.AdvanceMode, sh.AnimationSettings.AdvanceTime, sh.AnimationSettings.EntryEffect));
                        Tags(w, sh.Tags);
                        Text(w, sh.TextFrame, 0, 0);
                        if (sh.Table != null)
                        {
                            w.Add(Line("TABLE", sh.Table.Rows.Count, sh.Table.Columns.Count));
                            for (int r = 1; r <= sh.Table.Rows.Count; r++)
                            {
                                for (int c = 1; c <= sh.Table.Columns.Count; c++)
                                {
                                    Text(w, sh.Table.Cell(r, c).Shape.TextFrame, r, c);
                                }
                            }
                        }
                        if (sh.OLEFormat != null)
                        {
                            var ch = sh.OLEFormat.Object as Graph.Chart;
                            w.Add(Line("OLE", sh.OLEFormat.ProgID));
                            if (ch != null)
                            {
                                var cells = ch.Application.DataSheet.Cells;
                                w.Add(Line("CHART", ch.ChartType, ch.HasLegend, ch.HasTitle, ch.ChartTitle.Text,
                                    ch.CategoryAxis.ReversePlotOrder, cells.NumberFormat));
                                foreach (var v in cells.values)
                                {
                                    w.Add(Line("DATA", v.Key.Item1, v.Key.Item2, v.Value is string ? "s" : v.Value is int ? "i" : "d", v.Value));
                                }
                                foreach (var se in ch.series)
                                {
                                    w.Add(Line("SERIES", se.Key, se.Value.HasDataLabels));
                                    foreach (var pt in se.Value.points)
                                    {
                                        w.Add(Line("POINT", pt.Key, pt.Value.Fill.ForeColor.SchemeColor));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            File.WriteAllLines(file, w, new UTF8Encoding(false));
        }

        internal static void Read(Presentation p, string file)
        {
            var lines = File.ReadAllLines(file, Encoding.UTF8);
            // Only files made by Write are accepted; a presentation saved by PowerPoint itself
            // fails here with InvalidDataException, while PowerPoint would open it.
            if (lines.Length == 0 || lines[0] != Magic)
            {
                throw new InvalidDataException(file + " is not a presentation saved by this stand-in.");
            }
            Tags tags = p.Tags;
            Slide slide = null;
            Shape shape = null;
            Graph.Chart chart = null;
            Graph.Series series = null;
            lock (Sync.Lock)
            {
                foreach (var line in lines.Skip(1))
                {
                    var f = line.Split('\t').Select(Unescape).ToArray();
                    switch (f[0])
                    {
                        case "NEXTSLIDEID":
                            p.NextSlideID = int.Parse(f[1], Inv);
                            p.PageSetup.SlideWidth = F(f[3]);
                            p.PageSetup.SlideHeight = F(f[4]);
                            break;
                        case "TAG":
                            tags.list.Add(new KeyValuePair<string, string>(f[1], f[2]));
                            break;
                        case "SLIDE":
                            slide = new Slide(p, int.Parse(f[1], Inv)) { nextShape = int.Parse(f[2], Inv) };
                            p.list.Add(slide);
                            tags = slide.Tags;
                            break;
                        case "SHAPE":
                            shape = new Shape(slide, E<MsoShapeType>(f[1]), f[2], F(f[3]), F(f[4]), F(f[5]), F(f[6])) { PictureFile = f[7] };
                            shape.AnimationSettings.AdvanceMode = E<PpAdvanceMode>(f[8]);
                            shape.AnimationSettings.AdvanceTime = F(f[9]);
                            shape.AnimationSettings.EntryEffect = E<PpEntryEffect>(f[10]);
                            slide.Shapes.list.Add(shape);
                            tags = shape.Tags;
                            break;
                        case "TEXT":
                            int row = int.Parse(f[1], Inv), col = int.Parse(f[2], Inv);
                            var frame = row == 0 ? shape.TextFrame : shape.Table.Cell(row, col).Shape.TextFrame;
                            frame.text = f[3];
                            frame.Paragraph.Alignment = E<PpParagraphAlignment>(f[4]);
                            frame.Paragraph.Bullet.Type = E<PpBulletType>(f[5]);
                            frame.Font.Color.RGB = int.Parse(f[6], Inv);
                            break;
                        case "TABLE":
                            shape.Table = new Table(shape, int.Parse(f[1], Inv), int.Parse(f[2], Inv));
                            break;
                        case "OLE":
                            chart = f[1].StartsWith("MSGraph.Chart") ? new Graph.Chart() : null;
                            shape.OLEFormat = new OLEFormat(f[1], chart);
                            break;
                        case "CHART":
                            chart.ChartType = E<Graph.XlChartType>(f[1]);
                            chart.HasLegend = bool.Parse(f[2]);
                            chart.HasTitle = bool.Parse(f[3]);
                            chart.ChartTitle.Text = f[4];
                            chart.CategoryAxis.ReversePlotOrder = bool.Parse(f[5]);
                            chart.Application.DataSheet.Cells.NumberFormat = f[6];
                            break;
                        case "DATA":
                            object v = f[3] == "s" ? f[4] : f[3] == "i" ? (object)int.Parse(f[4], Inv) : double.Parse(f[4], Inv);
                            chart.Application.DataSheet.Cells.values[(int.Parse(f[1], Inv), int.Parse(f[2], Inv))] = v;
                            break;
                        case "SERIES":
                            series = chart.SeriesCollection(int.Parse(f[1], Inv));
                            series.HasDataLabels = bool.Parse(f[2]);
                            break;
                        case "POINT":
                            series.Points(int.Parse(f[1], Inv)).Fill.ForeColor.SchemeColor = int.Parse(f[2], Inv);
                            break;
                    }
                }
            }
        }

        static void Tags(List<string> w, Tags tags)
        {
            foreach (var t in tags.list)
            {
                w.Add(Line("TAG", t.Key, t.Value));
            }
        }

        static void Text(List<string> w, TextFrame t, int row, int col)
        {
            w.Add(Line("TEXT", row, col, t.text, t.Paragraph.Alignment, t.Paragraph.Bullet.Type, t.Font.Color.RGB));
        }

        static string Line(params object[] fields)
        {
            return string.Join("\t", fields.Select(o => Escape(o is double d ? d.ToString("R", Inv) : o is float x ? x.ToString("R", Inv) : Convert.ToString(o, Inv))));
        }

        static float F(string s) => float.Parse(s, Inv);

        static T E<T>(string s) => (T)Enum.Parse(typeof(T), s);

        static string Escape(string s)
        {
            return (s ?? "").Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\v", "\\v");
        }

        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    b.Append(c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c == 'v' ? '\v' : c);
                }
                else
                {
                    b.Append(s[i]);
                }
            }
            return b.ToString();
        }
    }
}
