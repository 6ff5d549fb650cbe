/*
 * Holds serializable data locating one slide shape: its name, vertical position, line, text and a
 * prefix flag. Debug sends the position, line, text and prefix flag to Utilities.Trace.
 */
using System;


namespace TelnoRa
{
    /// <summary>
    /// A class locating a shape in a PowerPoint
    /// </summary>
    [Serializable]
    public class EzLayout
    {
        public EzLayout() { }

        public string ShapeName { get; set; }

        public float ShapeTop { get; set; }

        public int Line { get; set; }

        public string Text { get; set; }

        public bool HasPrefix { get; set; }

        public void Debug()
        {
            Utilities.Trace("Shape Top: " + ShapeTop);
            Utilities.Trace("Line: " + Line);
            Utilities.Trace("Text: " + Text);
            Utilities.Trace("HasPrefix: " + HasPrefix);
        }
    }
}
