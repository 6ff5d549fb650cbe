// Host example: plays PowerPoint's part for the add-in under Mono (its ribbon, built from the customUI XML).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Host
{
    /// <summary>
    /// The add-in's ribbon as a tool strip. As Office does, callbacks are called by name on the
    /// ribbon object, and Invalidate makes every get* callback run again (later, on the UI thread).
    /// </summary>
    class RibbonBar : ToolStrip, IRibbonUI
    {
        class Control : IRibbonControl
        {
            public string Id { get; set; }
        }

        readonly object target;
        readonly List<Action> refresh = new List<Action>();
        readonly string debug = Environment.GetEnvironmentVariable("HOST_DEBUG");
        bool pending, updating;

        public RibbonBar(object target, string xml)
        {
            this.target = target;
            GripStyle = ToolStripGripStyle.Hidden;
            ImageScalingSize = new Size(32, 32);
            LayoutStyle = ToolStripLayoutStyle.Flow;
            if (string.IsNullOrEmpty(xml))
            {
                Items.Add(new ToolStripLabel("(the add-in returned no ribbon XML)"));
                return;
            }
            var root = XDocument.Parse(xml).Root;
            // Every tab in the XML, at any depth, is laid out in this one strip after a bold
            // label, and each group gets only a separator with no caption. Office shows each tab
            // on its own and captions its groups.
            foreach (var tab in root.Descendants().Where(e => e.Name.LocalName == "tab"))
            {
                Items.Add(new ToolStripLabel(Attr(tab, "label") ?? "") { Font = new Font(Font, FontStyle.Bold) });
                foreach (var group in tab.Elements())
                {
                    Items.Add(new ToolStripSeparator());
                    foreach (var e in group.Elements())
                    {
                        Items.AddRange(Make(e).ToArray());
                    }
                }
            }
            Call(false, Attr(root, "onLoad"), this);
            Requery();
            if (debug != null)
            {
                Layout += (s, e) => Console.Error.WriteLine(string.Join("\n", Items.Cast<ToolStripItem>().Select(i => i.GetType().Name + " '" + i.Text + "' " + i.Visible + " " + i.Bounds + " " + i.Placement)));
            }
            HandleCreated += (s, e) => Requery();
        }

        void IRibbonUI.Invalidate()
        {
            if (!pending && IsHandleCreated)
            {
                pending = true;
                BeginInvoke((Action)Requery);
            }
        }

        /// <summary>
        /// Unlike Office, which refreshes only the named control, this reruns the get* callbacks of
        /// every control.
        /// </summary>
        void IRibbonUI.InvalidateControl(string ControlID)
        {
            ((IRibbonUI)this).Invalidate();
        }

        void Requery()
        {
            pending = false;
            updating = true;
            SuspendLayout();
            foreach (var r in refresh)
            {
                r();
            }
            ResumeLayout();
            updating = false;
        }

        IEnumerable<ToolStripItem> Make(XElement e)
        {
            var ctl = new Control { Id = Attr(e, "id") ?? "" };
            string onAction = Attr(e, "onAction");
            // Only these element kinds become items. Any other control in the XML, such as a
            // checkBox, gallery, editBox or labelControl, is left out, which Office would show.
            // The image, imageMso and getScreentip attributes are never read.
            switch (e.Name.LocalName)
            {
                case "button":
                case "toggleButton":
                    var b = new ToolStripButton();
                    Common(b, e, e, ctl);
                    if (e.Name.LocalName == "toggleButton")
                    {
                        refresh.Add(() => b.Checked = Get(e, "getPressed", ctl, false));
                        b.Click += (s, a) => Call(false, onAction, ctl, !b.Checked);
                    }
                    else
                    {
                        b.Click += (s, a) => Call(false, onAction, ctl);
                    }
                    yield return b;
                    break;
                case "splitButton":
                case "menu":
                    var main = e.Elements().FirstOrDefault(x => x.Name.LocalName == "button");
                    var menu = e.Name.LocalName == "menu" ? e : e.Elements().FirstOrDefault(x => x.Name.LocalName == "menu");
                    ToolStripDropDownItem d;
                    if (main != null)
                    {
                        var mainCtl = new Control { Id = Attr(main, "id") ?? "" };
                        var split = new ToolStripSplitButton();
                        split.ButtonClick += (s, a) => Call(false, Attr(main, "onAction"), mainCtl);
                        Common(split, main, e, mainCtl);
                        d = split;
                    }
                    else
                    {
                        d = new ToolStripDropDownButton();
                        Common(d, e, e, ctl);
                    }
                    foreach (var child in menu?.Elements() ?? Enumerable.Empty<XElement>())
                    {
                        d.DropDownItems.AddRange(Make(child).ToArray());
                    }
                    yield return d;
                    break;
                case "dropDown":
                    var label = new ToolStripLabel();
                    Common(label, e, e, ctl);
                    yield return label;
                    var combo = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 160 };
                    // Items come only from getItemCount and getItemLabel. Static item elements and
                    // getItemID are not read, which Office would use.
                    refresh.Add(() =>
                    {
                        int n = Get(e, "getItemCount", ctl, 0);
                        var items = Enumerable.Range(0, n).Select(i => (object)Get(e, "getItemLabel", ctl, "", i)).ToArray();
                        combo.Items.Clear();
                        combo.Items.AddRange(items);
                        int selected = Get(e, "getSelectedItemIndex", ctl, -1);
                        combo.SelectedIndex = selected < n ? selected : -1;
                    });
                    combo.SelectedIndexChanged += (s, a) =>
                    {
                        if (!updating && combo.SelectedIndex >= 0)
                        {
                            // The selected id passed is "item" plus the index, not the item's own
                            // id as Office gives it.
                            Call(false, onAction, ctl, "item" + combo.SelectedIndex, combo.SelectedIndex);
                        }
                    };
                    yield return combo;
                    break;
                case "separator":
                case "menuSeparator":
                    yield return new ToolStripSeparator();
                    break;
            }
        }

        /// <summary>Label, image, tooltip, visible and enabled, from static attributes or get* callbacks.</summary>
        void Common(ToolStripItem item, XElement e, XElement shown, Control ctl)
        {
            bool large = Attr(shown, "size") == "large";
            item.TextImageRelation = large ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
            item.ImageScaling = large ? ToolStripItemImageScaling.SizeToFit : ToolStripItemImageScaling.None;
            item.Text = Attr(e, "label") ?? "";
            item.ToolTipText = Attr(e, "screentip") ?? "";
            refresh.Add(() =>
            {
                if (Attr(e, "getLabel") != null)
                {
                    item.Text = Get(e, "getLabel", ctl, "");
                }
                if (Attr(e, "getImage") != null)
                {
                    var image = Get<Image>(e, "getImage", ctl, null);
                    var old = item.Image;
                    item.Image = image == null || large ? image : new Bitmap(image, 16, 16);
                    old?.Dispose();
                }
                item.Visible = Get(shown, "getVisible", ctl, Attr(shown, "visible") != "false");
                item.Enabled = Get(e, "getEnabled", ctl, Attr(e, "enabled") != "false");
            });
        }

        T Get<T>(XElement e, string attribute, Control ctl, T otherwise, params object[] more)
        {
            string name = Attr(e, attribute);
            return name != null && Call(true, name, new object[] { ctl }.Concat(more).ToArray()) is T value ? value : otherwise;
        }

        /// <summary>A failing callback is reported on stderr and gives the default, as Office ignores it.</summary>
        object Call(bool getter, string name, params object[] args)
        {
            if (name == null || target == null)
            {
                return null;
            }
            var method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null)
            {
                Console.Error.WriteLine("ribbon: no callback " + name + " with " + args.Length + " arguments");
                return null;
            }
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException) when (getter && debug == null)
            {
                // Office ignores a failing get* callback silently (set HOST_DEBUG to see them).
                return null;
            }
            catch (TargetInvocationException ex)
            {
                Console.Error.WriteLine("ribbon: " + name + ": " + ex.InnerException.GetType().Name + ": " + ex.InnerException.Message);
                return null;
            }
        }

        static string Attr(XElement e, string name) => e.Attribute(name)?.Value;
    }
}
