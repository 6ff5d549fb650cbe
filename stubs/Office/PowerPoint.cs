// Stand-in for PowerPoint's object model: just enough for the add-in's code to run here; not Office.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.Office.Core;

[assembly: InternalsVisibleTo("Host")]

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSelectionType { ppSelectionNone = 0, ppSelectionSlides = 1, ppSelectionShapes = 2, ppSelectionText = 3 }
    public enum PpBulletType { ppBulletNone = 0, ppBulletUnnumbered = 1, ppBulletNumbered = 2 }
    public enum PpParagraphAlignment { ppAlignLeft = 1, ppAlignCenter = 2, ppAlignRight = 3 }
    public enum PpAdvanceMode { ppAdvanceOnClick = 1, ppAdvanceOnTime = 2 }
    public enum PpEntryEffect { ppEffectNone = 0, ppEffectAppear = 3844 }
    public enum PpSlideShowState { ppSlideShowRunning = 1, ppSlideShowDone = 5 }

    public delegate void EApplication_NewPresentationEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationOpenEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationCloseEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationBeforeSaveEventHandler(Presentation Pres, ref bool Cancel);
    public delegate void EApplication_PresentationSaveEventHandler(Presentation Pres);
    public delegate void EApplication_WindowActivateEventHandler(Presentation Pres, DocumentWindow Wn);
    public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);
    public delegate void EApplication_SlideShowBeginEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowNextSlideEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowEndEventHandler(Presentation Pres);

    /// <summary>One lock for the whole model (COM would serialise the add-in's threads); Version counts changes for the host.</summary>
    internal static class Sync
    {
        internal static readonly object Lock = new object();
        internal static int Version;

        internal static void Touch()
        {
            System.Threading.Interlocked.Increment(ref Version);
        }
    }

    public class Application
    {
        public Application()
        {
            Presentations = new Presentations(this);
        }

        public Presentations Presentations { get; }
        /// <summary>
        /// With no window open, ActiveWindow and ActivePresentation give null here. PowerPoint
        /// raises an error for both when there is no active window or presentation.
        /// </summary>
        public DocumentWindow ActiveWindow { get; internal set; }
        public Presentation ActivePresentation => ActiveWindow?.Presentation;

        // Events are raised outside the model lock: handlers may wait for threads that need it.
        public event EApplication_NewPresentationEventHandler NewPresentation;
        public event EApplication_PresentationOpenEventHandler PresentationOpen;
        public event EApplication_PresentationCloseEventHandler PresentationClose;
        public event EApplication_PresentationBeforeSaveEventHandler PresentationBeforeSave;
        public event EApplication_PresentationSaveEventHandler PresentationSave;
        public event EApplication_WindowActivateEventHandler WindowActivate;
        public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
        public event EApplication_SlideShowBeginEventHandler SlideShowBegin;
        public event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide;
        public event EApplication_SlideShowEndEventHandler SlideShowEnd;

        internal void OnNew(Presentation p) => NewPresentation?.Invoke(p);
        internal void OnOpen(Presentation p) => PresentationOpen?.Invoke(p);
        internal void OnClose(Presentation p) => PresentationClose?.Invoke(p);
        internal void OnBeforeSave(Presentation p, ref bool cancel) => PresentationBeforeSave?.Invoke(p, ref cancel);
        internal void OnSave(Presentation p) => PresentationSave?.Invoke(p);
        internal void OnActivate(DocumentWindow w) => WindowActivate?.Invoke(w.Presentation, w);
        internal void OnSelection(Selection s) => WindowSelectionChange?.Invoke(s);
        internal void OnShowBegin(SlideShowWindow w) => SlideShowBegin?.Invoke(w);
        internal void OnShowSlide(SlideShowWindow w) => SlideShowNextSlide?.Invoke(w);
        internal void OnShowEnd(Presentation p) => SlideShowEnd?.Invoke(p);
    }

    public class Presentations : IEnumerable<Presentation>
    {
        readonly Application app;
        internal readonly List<Presentation> list = new List<Presentation>();
        int created;

        internal Presentations(Application app)
        {
            this.app = app;
        }

        public int Count => list.Count;
        /// <summary>
        /// Takes only a 1-based number. PowerPoint's Presentations also accepts a presentation's
        /// name.
        /// </summary>
        public Presentation this[int index] => list[index - 1];
        public IEnumerator<Presentation> GetEnumerator() => list.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>A new, empty presentation: raises NewPresentation, then WindowActivate.</summary>
        public Presentation Add()
        {
            // A window is always made and activated. PowerPoint's Add takes a WithWindow argument
            // that can leave the window out.
            var p = new Presentation(app, "Presentation" + (++created), "");
            list.Add(p);
            app.ActiveWindow = p.Window;
            app.OnNew(p);
            p.Window.Activate();
            return p;
        }

        /// <summary>Reads a file written by Presentation.SaveAs: raises PresentationOpen, then WindowActivate.</summary>
        public Presentation Open(string FileName)
        {
            string full = System.IO.Path.GetFullPath(FileName);
            var p = new Presentation(app, System.IO.Path.GetFileName(full), full);
            Store.Read(p, full);
            list.Add(p);
            app.ActiveWindow = p.Window;
            app.OnOpen(p);
            p.Window.Activate();
            return p;
        }
    }

    public class Presentation
    {
        internal readonly List<Slide> list = new List<Slide>();
        internal int NextSlideID = 256;

        internal Presentation(Application app, string name, string fullName)
        {
            Application = app;
            Name = name;
            FullName = fullName;
            Slides = new Slides(this);
            Window = new DocumentWindow(this);
            SlideShowSettings = new SlideShowSettings(this);
        }

        public Application Application { get; }
        public string Name { get; private set; }
        /// <summary>The file's full path; "" until first saved.</summary>
        public string FullName { get; private set; }
        public Slides Slides { get; }
        public Tags Tags { get; } = new Tags();
        public PageSetup PageSetup { get; } = new PageSetup();
        public DocumentWindow Window { get; }
        public SlideShowSettings SlideShowSettings { get; }
        public SlideShowWindow SlideShowWindow { get; internal set; }

        public void Save()
        {
            if (FullName == "")
            {
                throw new InvalidOperationException("The presentation has no file yet: use SaveAs.");
            }
            SaveAs(FullName);
        }

        /// <summary>Raises PresentationBeforeSave (the add-in writes its tags then), writes the file, then raises PresentationSave with the new Name.</summary>
        public void SaveAs(string FileName)
        {
            bool cancel = false;
            Application.OnBeforeSave(this, ref cancel);
            if (cancel)
            {
                return;
            }
            string full = System.IO.Path.GetFullPath(FileName);
            Store.Write(this, full);
            FullName = full;
            Name = System.IO.Path.GetFileName(full);
            Application.OnSave(this);
        }

        public void Close()
        {
            SlideShowWindow?.View.Exit();
            Application.OnClose(this);
            Application.Presentations.list.Remove(this);
            if (Application.ActiveWindow == Window)
            {
                Application.ActiveWindow = null;
                Application.Presentations.list.LastOrDefault()?.Window.Activate();
            }
        }
    }

    public class PageSetup
    {
        public float SlideWidth { get; set; } = 720;
        public float SlideHeight { get; set; } = 540;
    }

    public class DocumentWindow
    {
        internal DocumentWindow(Presentation p)
        {
            Presentation = p;
            View = new View(this);
            Selection = new Selection(this, PpSelectionType.ppSelectionNone, null, new Shape[0]);
        }

        public Presentation Presentation { get; }
        public View View { get; }
        public Selection Selection { get; private set; }

        public void Activate()
        {
            Presentation.Application.ActiveWindow = this;
            Presentation.Application.OnActivate(this);
        }

        internal void Select(PpSelectionType type, Slide slide, Shape[] shapes)
        {
            Selection = new Selection(this, type, slide, shapes);
            if (slide != null)
            {
                View.slide = slide;
            }
            Sync.Touch();
            Presentation.Application.OnSelection(Selection);
        }
    }

    public class Selection
    {
        readonly DocumentWindow window;

        internal Selection(DocumentWindow window, PpSelectionType type, Slide slide, Shape[] shapes)
        {
            this.window = window;
            Type = type;
            SlideRange = new SlideRange(slide == null ? new Slide[0] : new[] { slide });
            ShapeRange = new ShapeRange(shapes);
        }

        public PpSelectionType Type { get; }
        /// <summary>Count is 0 when nothing is selected.</summary>
        public SlideRange SlideRange { get; }
        public ShapeRange ShapeRange { get; }

        public void Unselect()
        {
            window.Select(PpSelectionType.ppSelectionNone, null, new Shape[0]);
        }
    }

    public class SlideRange : IEnumerable<Slide>
    {
        readonly Slide[] items;

        internal SlideRange(Slide[] items)
        {
            this.items = items;
        }

        public int Count => items.Length;
        public Slide this[int index] => items[index - 1];
        public IEnumerator<Slide> GetEnumerator() => ((IEnumerable<Slide>)items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ShapeRange : IEnumerable<Shape>
    {
        readonly Shape[] items;

        internal ShapeRange(Shape[] items)
        {
            this.items = items;
        }

        public int Count => items.Length;
        public Shape this[int index] => items[index - 1];
        public IEnumerator<Shape> GetEnumerator() => ((IEnumerable<Shape>)items).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class View
    {
        readonly DocumentWindow window;
        internal Slide slide;

        internal View(DocumentWindow window)
        {
            this.window = window;
        }

        /// <summary>The slide shown in the normal view (the first one when the shown slide was deleted).</summary>
        public Slide Slide
        {
            get
            {
                lock (Sync.Lock)
                {
                    var list = window.Presentation.list;
                    if (slide == null || !list.Contains(slide))
                    {
                        slide = list.FirstOrDefault();
                    }
                    return slide;
                }
            }
        }

        /// <summary>Shows and selects the slide at that 1-based position.</summary>
        public void GotoSlide(int Index)
        {
            window.Presentation.Slides[Index].Select();
        }
    }

    public class Slides : IEnumerable<Slide>
    {
        readonly Presentation pres;

        internal Slides(Presentation pres)
        {
            this.pres = pres;
        }

        public int Count
        {
            get { lock (Sync.Lock) return pres.list.Count; }
        }

        public Slide this[int index]
        {
            get { lock (Sync.Lock) return pres.list[index - 1]; }
        }

        public IEnumerator<Slide> GetEnumerator()
        {
            lock (Sync.Lock)
            {
                return pres.list.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Null for an unknown id.</summary>
        public Slide FindBySlideID(int SlideID)
        {
            lock (Sync.Lock)
            {
                return pres.list.FirstOrDefault(s => s.SlideID == SlideID);
            }
        }

        /// <summary>A blank slide at that 1-based position, with a new SlideID.</summary>
        public Slide Add(int Index)
        {
            lock (Sync.Lock)
            {
                var s = new Slide(pres, pres.NextSlideID++);
                // No layout is taken, and an out-of-range Index is clamped to the start or end.
                // For example, Add(10) on three slides appends at position 4. PowerPoint's Add
                // needs a layout and raises an error for an index past Count + 1.
                pres.list.Insert(Math.Max(0, Math.Min(Index - 1, pres.list.Count)), s);
                Sync.Touch();
                return s;
            }
        }
    }

    public class Slide
    {
        internal readonly Presentation pres;
        internal int nextShape = 1;

        internal Slide(Presentation pres, int id)
        {
            this.pres = pres;
            SlideID = id;
            Shapes = new Shapes(this);
        }

        public int SlideID { get; }
        public Application Application => pres.Application;
        public Tags Tags { get; } = new Tags();
        public Shapes Shapes { get; }

        /// <summary>The current 1-based position.</summary>
        public int SlideIndex
        {
            get { lock (Sync.Lock) return pres.list.IndexOf(this) + 1; }
        }

        /// <summary>Selects this slide in the window (ppSelectionSlides) and shows it.</summary>
        public void Select()
        {
            pres.Window.Select(PpSelectionType.ppSelectionSlides, this, new Shape[0]);
        }

        /// <summary>A copy right after this slide, with a new SlideID, its shapes and every tag.</summary>
        public Slide Duplicate()
        {
            // Returns the new Slide itself. PowerPoint's Slide.Duplicate returns a SlideRange
            // holding the copy.
            lock (Sync.Lock)
            {
                var s = pres.Slides.Add(SlideIndex + 1);
                Tags.CopyTo(s.Tags);
                s.nextShape = nextShape;
                foreach (var shape in Shapes.list)
                {
                    s.Shapes.list.Add(shape.Copy(s));
                }
                return s;
            }
        }

        public void Delete()
        {
            lock (Sync.Lock)
            {
                pres.list.Remove(this);
                Sync.Touch();
            }
        }
    }

    public class Shapes : IEnumerable<Shape>
    {
        readonly Slide slide;
        internal readonly List<Shape> list = new List<Shape>();

        internal Shapes(Slide slide)
        {
            this.slide = slide;
        }

        public int Count
        {
            get { lock (Sync.Lock) return list.Count; }
        }

        public Shape this[int index]
        {
            get { lock (Sync.Lock) return list[index - 1]; }
        }

        /// <summary>Enumerates a snapshot, so shapes can be added or deleted inside the loop.</summary>
        public IEnumerator<Shape> GetEnumerator()
        {
            lock (Sync.Lock)
            {
                return list.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public MsoTriState HasTitle => Title != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;

        public Shape Title
        {
            get { lock (Sync.Lock) return list.FirstOrDefault(s => s.Type == MsoShapeType.msoPlaceholder); }
        }

        public Shape AddTitle()
        {
            lock (Sync.Lock)
            {
                return Title ?? Add(MsoShapeType.msoPlaceholder, "Title", 36, 21.6f, 648, 90, 0);
            }
        }

        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
        {
            // Orientation is ignored, so every text box is horizontal.
            return Add(MsoShapeType.msoTextBox, "TextBox", Left, Top, Width, Height, -1);
        }

        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            // Type is ignored. Every autoshape is named "Rectangle" and has no shape geometry of
            // its own, unlike PowerPoint, which draws the shape type asked for.
            return Add(MsoShapeType.msoAutoShape, "Rectangle", Left, Top, Width, Height, -1);
        }

        /// <summary>Width and Height of -1 take the image's own size (100x100 when it cannot be read).</summary>
        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
        {
            // LinkToFile and SaveWithDocument are ignored, and only the path is kept, so the image
            // is never copied into the presentation. An unreadable file still gives a 100x100
            // shape instead of the error PowerPoint raises.
            string file = FileName.Replace('\\', '/');
            if (Width < 0 || Height < 0)
            {
                float w = 100, h = 100;
                try
                {
                    using (var img = System.Drawing.Image.FromFile(file))
                    {
                        w = img.Width * 72f / (img.HorizontalResolution > 0 ? img.HorizontalResolution : 96);
                        h = img.Height * 72f / (img.VerticalResolution > 0 ? img.VerticalResolution : 96);
                    }
                }
                catch (Exception)
                {
                }
                Width = Width < 0 ? w : Width;
                Height = Height < 0 ? h : Height;
            }
            var shape = Add(MsoShapeType.msoPicture, "Picture", Left, Top, Width, Height, -1);
            shape.PictureFile = file;
            return shape;
        }

        /// <summary>ClassName "MSGraph.Chart" gives a shape whose OLEFormat.Object is a Graph Chart.</summary>
        public Shape AddOLEObject(float Left = 0, float Top = 0, float Width = -1, float Height = -1, string ClassName = "",
            string FileName = "", MsoTriState DisplayAsIcon = MsoTriState.msoFalse, string IconFileName = "", int IconIndex = 0,
            string IconLabel = "", MsoTriState Link = MsoTriState.msoFalse)
        {
            // Any ClassName not starting with "MSGraph.Chart" still gives a shape, with a null
            // Object. PowerPoint creates that object or fails. FileName, the icon arguments and
            // Link are ignored. A Width or Height of -1 is stored as -1, not replaced by the
            // object's size.
            var shape = Add(MsoShapeType.msoEmbeddedOLEObject, "Object", Left, Top, Width, Height, -1);
            shape.OLEFormat = new OLEFormat(ClassName, ClassName.StartsWith("MSGraph.Chart") ? new Graph.Chart() : null);
            return shape;
        }

        public Shape AddTable(int NumRows, int NumColumns, float Left, float Top, float Width, float Height)
        {
            var shape = Add(MsoShapeType.msoTable, "Table", Left, Top, Width, Height, -1);
            shape.Table = new Table(shape, NumRows, NumColumns);
            return shape;
        }

        internal Shape Add(MsoShapeType type, string name, float left, float top, float width, float height, int number)
        {
            lock (Sync.Lock)
            {
                int n = number >= 0 ? number : slide.nextShape++;
                var shape = new Shape(slide, type, n == 0 ? name + " 1" : name + " " + n, left, top, width, height);
                list.Add(shape);
                Sync.Touch();
                return shape;
            }
        }
    }

    public class Shape
    {
        internal Slide slide;
        float left, top, width, height;
        internal string PictureFile = "";

        internal Shape(Slide slide, MsoShapeType type, string name, float left, float top, float width, float height)
        {
            this.slide = slide;
            Type = type;
            Name = name;
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
            TextFrame = new TextFrame(this);
        }

        public MsoShapeType Type { get; }
        public string Name { get; set; }
        public Tags Tags { get; } = new Tags();
        public TextFrame TextFrame { get; }
        public AnimationSettings AnimationSettings { get; } = new AnimationSettings();
        /// <summary>Only set for AddOLEObject shapes.</summary>
        public OLEFormat OLEFormat { get; internal set; }
        /// <summary>Only set for AddTable shapes.</summary>
        public Table Table { get; internal set; }

        /// <summary>msoTrue for text boxes, titles, autoshapes and table cells; msoFalse for pictures, OLE objects and table frames.</summary>
        public MsoTriState HasTextFrame => Type == MsoShapeType.msoPicture || Type == MsoShapeType.msoEmbeddedOLEObject || Type == MsoShapeType.msoTable
            ? MsoTriState.msoFalse : MsoTriState.msoTrue;

        public float Left { get => left; set { left = value; Sync.Touch(); } }
        public float Top { get => top; set { top = value; Sync.Touch(); } }
        public float Width { get => width; set { width = value; Sync.Touch(); } }
        public float Height { get => height; set { height = value; Sync.Touch(); } }

        public void Delete()
        {
            lock (Sync.Lock)
            {
                slide?.Shapes.list.Remove(this);
                Sync.Touch();
            }
        }

        /// <summary>Selects this shape (ppSelectionShapes); with msoFalse it joins the shapes already selected on its slide.</summary>
        public void Select(MsoTriState Replace = MsoTriState.msoTrue)
        {
            var window = slide.pres.Window;
            var shapes = new List<Shape>();
            if (Replace == MsoTriState.msoFalse && window.Selection.Type == PpSelectionType.ppSelectionShapes
                && window.Selection.SlideRange.Count > 0 && window.Selection.SlideRange[1] == slide)
            {
                shapes.AddRange(window.Selection.ShapeRange.Where(s => s != this));
            }
            shapes.Add(this);
            window.Select(PpSelectionType.ppSelectionShapes, slide, shapes.ToArray());
        }

        internal Shape Copy(Slide to)
        {
            var c = new Shape(to, Type, Name, left, top, width, height) { PictureFile = PictureFile };
            Tags.CopyTo(c.Tags);
            TextFrame.CopyTo(c.TextFrame);
            c.AnimationSettings.AdvanceMode = AnimationSettings.AdvanceMode;
            c.AnimationSettings.AdvanceTime = AnimationSettings.AdvanceTime;
            c.AnimationSettings.EntryEffect = AnimationSettings.EntryEffect;
            if (OLEFormat != null)
            {
                c.OLEFormat = new OLEFormat(OLEFormat.ProgID, (OLEFormat.Object as Graph.Chart)?.Copy());
            }
            if (Table != null)
            {
                c.Table = new Table(c, Table.Rows.Count, Table.Columns.Count);
                for (int r = 1; r <= Table.Rows.Count; r++)
                {
                    for (int k = 1; k <= Table.Columns.Count; k++)
                    {
                        Table.Cell(r, k).Shape.TextFrame.CopyTo(c.Table.Cell(r, k).Shape.TextFrame);
                    }
                }
            }
            return c;
        }
    }

    public class Tags
    {
        internal readonly List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();

        public int Count
        {
            get { lock (Sync.Lock) return list.Count; }
        }

        /// <summary>1-based; names come back upper-case.</summary>
        public string Name(int Index)
        {
            lock (Sync.Lock) return list[Index - 1].Key;
        }

        public string Value(int Index)
        {
            lock (Sync.Lock) return list[Index - 1].Value;
        }

        /// <summary>"" for a missing tag.</summary>
        public string this[string Name]
        {
            get
            {
                lock (Sync.Lock)
                {
                    int i = Find(Name);
                    return i < 0 ? "" : list[i].Value;
                }
            }
        }

        /// <summary>Adds or overwrites; the name is stored upper-case.</summary>
        public void Add(string Name, string Value)
        {
            lock (Sync.Lock)
            {
                var item = new KeyValuePair<string, string>(Name.ToUpperInvariant(), Value ?? "");
                int i = Find(Name);
                if (i < 0)
                {
                    list.Add(item);
                }
                else
                {
                    list[i] = item;
                }
                Sync.Touch();
            }
        }

        /// <summary>Later indexes shift down; a missing name is ignored.</summary>
        public void Delete(string Name)
        {
            lock (Sync.Lock)
            {
                int i = Find(Name);
                if (i >= 0)
                {
                    list.RemoveAt(i);
                    Sync.Touch();
                }
            }
        }

        int Find(string name)
        {
            name = name.ToUpperInvariant();
            return list.FindIndex(p => p.Key == name);
        }

        internal void CopyTo(Tags to)
        {
            lock (Sync.Lock)
            {
                to.list.Clear();
                to.list.AddRange(list);
            }
        }
    }

    public class TextFrame
    {
        internal string text = "";

        internal TextFrame(Shape shape)
        {
            Shape = shape;
        }

        internal Shape Shape { get; }
        internal ParagraphFormat Paragraph { get; } = new ParagraphFormat();
        internal Font Font { get; } = new Font();

        /// <summary>A range over the whole text, whatever it becomes.</summary>
        public TextRange TextRange => new TextRange(this, null, 0, 0);

        internal void CopyTo(TextFrame to)
        {
            lock (Sync.Lock)
            {
                to.text = text;
                to.Paragraph.Alignment = Paragraph.Alignment;
                to.Paragraph.Bullet.Type = Paragraph.Bullet.Type;
                to.Font.Color.RGB = Font.Color.RGB;
            }
        }
    }

    /// <summary>
    /// A live range: offsets are kept relative to the parent range, and a write through a range
    /// grows or shrinks it and every range it was taken from. The root always spans the whole text.
    /// </summary>
    public class TextRange
    {
        readonly TextFrame frame;
        readonly TextRange parent;
        readonly int start;
        int length;

        internal TextRange(TextFrame frame, TextRange parent, int start, int length)
        {
            this.frame = frame;
            this.parent = parent;
            this.start = start;
            this.length = length;
        }

        int Abs => parent == null ? 0 : Math.Min(parent.Abs + start, frame.text.Length);
        int Len => parent == null ? frame.text.Length : Math.Max(0, Math.Min(length, frame.text.Length - Abs));

        public string Text
        {
            get { lock (Sync.Lock) return frame.text.Substring(Abs, Len); }
            set { lock (Sync.Lock) Replace(0, Len, value ?? ""); }
        }

        public int Length
        {
            get { lock (Sync.Lock) return Len; }
        }

        /// <summary>
        /// Every range of a frame shares the frame's single ParagraphFormat and Font. Setting
        /// alignment, bullets or colour through any part of the text therefore changes all of it,
        /// unlike PowerPoint, which formats just that range.
        /// </summary>
        public ParagraphFormat ParagraphFormat => frame.Paragraph;
        public Font Font => frame.Font;

        /// <summary>1-based; the start is kept within Length + 1 (so a range past the end appends) and the length within the range.</summary>
        public TextRange Characters(int Start, int Length)
        {
            lock (Sync.Lock)
            {
                int len = Len;
                int s = Math.Max(0, Math.Min(Start - 1, len));
                return new TextRange(frame, this, s, Math.Max(0, Math.Min(Length, len - s)));
            }
        }

        /// <summary>Lines (paragraphs split on \r or \v), 1-based.</summary>
        public TextRange Lines(int Start, int Length)
        {
            // Lines here are split only on \r and \v, with no word wrapping. PowerPoint counts the
            // lines as laid out on the slide, so a long wrapped paragraph there spans several
            // lines. Start is counted from 1, and a Length below 1 is taken as 1.
            lock (Sync.Lock)
            {
                string t = Text;
                int line = 1, s = -1, i = 0;
                for (; i <= t.Length; i++)
                {
                    if (s < 0 && line == Start)
                    {
                        s = i;
                    }
                    if (i == t.Length || t[i] == '\r' || t[i] == '\v')
                    {
                        if (s >= 0 && line == Start + Math.Max(1, Length) - 1)
                        {
                            break;
                        }
                        line++;
                    }
                }
                s = s < 0 ? t.Length : s;
                return new TextRange(frame, this, s, Math.Min(i, t.Length) - s);
            }
        }

        public TextRange InsertAfter(string NewText)
        {
            lock (Sync.Lock)
            {
                int at = Len;
                Replace(at, 0, NewText);
                return new TextRange(frame, this, at, NewText.Length);
            }
        }

        public TextRange InsertBefore(string NewText)
        {
            lock (Sync.Lock)
            {
                Replace(0, 0, NewText);
                return new TextRange(frame, this, 0, NewText.Length);
            }
        }

        /// <summary>Removes the text (the clipboard is left alone).</summary>
        public void Cut()
        {
            lock (Sync.Lock)
            {
                Replace(0, Len, "");
            }
        }

        /// <summary>Selects the shape's text in the window (ppSelectionText).</summary>
        public void Select()
        {
            // Selects the shape's text as a whole, whatever part this range covers. PowerPoint
            // selects just the range.
            var shape = frame.Shape;
            shape.slide.pres.Window.Select(PpSelectionType.ppSelectionText, shape.slide, new[] { shape });
        }

        void Replace(int offset, int count, string s)
        {
            var lengths = new List<int>();
            for (var r = this; r.parent != null; r = r.parent)
            {
                lengths.Add(r.Len);
            }
            int at = Abs + offset;
            frame.text = frame.text.Substring(0, at) + s + frame.text.Substring(at + count);
            int i = 0;
            for (var r = this; r.parent != null; r = r.parent)
            {
                r.length = lengths[i++] + s.Length - count;
            }
            Sync.Touch();
        }
    }

    public class ParagraphFormat
    {
        public PpParagraphAlignment Alignment { get; set; } = PpParagraphAlignment.ppAlignLeft;
        public BulletFormat Bullet { get; } = new BulletFormat();
    }

    public class BulletFormat
    {
        public PpBulletType Type { get; set; } = PpBulletType.ppBulletNone;
    }

    public class Font
    {
        public ColorFormat Color { get; } = new ColorFormat();
    }

    public class ColorFormat
    {
        /// <summary>BGR: 0xFF is red.</summary>
        public int RGB { get; set; }
    }

    public class AnimationSettings
    {
        public PpAdvanceMode AdvanceMode { get; set; } = PpAdvanceMode.ppAdvanceOnClick;
        public float AdvanceTime { get; set; }
        public PpEntryEffect EntryEffect { get; set; } = PpEntryEffect.ppEffectNone;
    }

    public class OLEFormat
    {
        internal OLEFormat(string progId, object obj)
        {
            ProgID = progId;
            Object = obj;
        }

        public string ProgID { get; }
        /// <summary>A Graph.Chart for "MSGraph.Chart" objects.</summary>
        public object Object { get; }
    }

    public class Table
    {
        readonly Cell[,] cells;

        internal Table(Shape shape, int rows, int cols)
        {
            cells = new Cell[rows, cols];
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    cells[r, c] = new Cell(new Shape(shape.slide, MsoShapeType.msoTextBox, shape.Name, 0, 0, 0, 0));
                }
            }
            Rows = new Rows { Count = rows };
            Columns = new Columns { Count = cols };
        }

        public Rows Rows { get; }
        public Columns Columns { get; }

        public Cell Cell(int Row, int Column) => cells[Row - 1, Column - 1];
    }

    public class Rows
    {
        public int Count { get; internal set; }
    }

    public class Columns
    {
        public int Count { get; internal set; }
    }

    public class Cell
    {
        internal Cell(Shape shape)
        {
            Shape = shape;
        }

        /// <summary>Not in Slide.Shapes; only its TextFrame matters.</summary>
        public Shape Shape { get; }
    }

    public class SlideShowSettings
    {
        readonly Presentation pres;

        internal SlideShowSettings(Presentation pres)
        {
            this.pres = pres;
        }

        /// <summary>Starts the show on slide 1: raises SlideShowBegin, then SlideShowNextSlide.</summary>
        public SlideShowWindow Run()
        {
            if (pres.SlideShowWindow != null)
            {
                return pres.SlideShowWindow;
            }
            if (pres.Slides.Count == 0)
            {
                throw new InvalidOperationException("No slides to show.");
            }
            var w = new SlideShowWindow(pres);
            pres.SlideShowWindow = w;
            pres.Application.OnShowBegin(w);
            w.View.GotoSlide(1);
            return w;
        }
    }

    public class SlideShowWindow
    {
        internal SlideShowWindow(Presentation pres)
        {
            Presentation = pres;
            View = new SlideShowView(this);
        }

        public Presentation Presentation { get; }
        public SlideShowView View { get; }
    }

    public class SlideShowView
    {
        readonly SlideShowWindow window;

        internal SlideShowView(SlideShowWindow window)
        {
            this.window = window;
        }

        public Slide Slide { get; private set; }
        public PpSlideShowState State { get; private set; } = PpSlideShowState.ppSlideShowRunning;

        /// <summary>Shows the slide at that 1-based position and raises SlideShowNextSlide.</summary>
        public void GotoSlide(int Index)
        {
            if (State != PpSlideShowState.ppSlideShowRunning)
            {
                return;
            }
            Slide = window.Presentation.Slides[Index];
            Sync.Touch();
            window.Presentation.Application.OnShowSlide(window);
        }

        /// <summary>Past the last slide the show ends.</summary>
        public void Next()
        {
            int i = Slide == null ? 0 : Slide.SlideIndex;
            if (i >= window.Presentation.Slides.Count)
            {
                Exit();
            }
            else
            {
                GotoSlide(i + 1);
            }
        }

        public void Previous()
        {
            int i = Slide == null ? 0 : Slide.SlideIndex;
            if (i > 1)
            {
                GotoSlide(i - 1);
            }
        }

        /// <summary>Raises SlideShowEnd once.</summary>
        public void Exit()
        {
            if (State == PpSlideShowState.ppSlideShowDone)
            {
                return;
            }
            State = PpSlideShowState.ppSlideShowDone;
            window.Presentation.SlideShowWindow = null;
            Sync.Touch();
            window.Presentation.Application.OnShowEnd(window.Presentation);
        }
    }
}
