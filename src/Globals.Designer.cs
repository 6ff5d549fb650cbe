namespace TelnoRa
{
    using TelnoRa.Properties;
    using System;
    using System.Diagnostics;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed partial class Globals
    {
        
        private Globals()
        {
        }
        
        internal static ThisAddIn ThisAddIn
        {
            get
            {
                return Globals._ThisAddIn;
            }
            set
            {
                if ((Globals._ThisAddIn == null))
                {
                    Globals._ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static Microsoft.Office.Tools.Factory Factory
        {
            get
            {
                return Globals._factory;
            }
            set
            {
                if ((Globals._factory == null))
                {
                    Globals._factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((Globals._ThisRibbonCollection == null))
                {
                    Globals._ThisRibbonCollection = new ThisRibbonCollection(Globals._factory.GetRibbonFactory());
                }
                return Globals._ThisRibbonCollection;
            }
        }
    }
}
