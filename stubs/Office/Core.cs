// Stand-in for Office's shared types and the VSTO runtime: just enough for the add-in's code to run here; not Office.
using System;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Only two of Office's MsoTriState values are here. Office also has msoCTrue, msoTriStateMixed
    /// and msoTriStateToggle.
    /// </summary>
    public enum MsoTriState { msoFalse = 0, msoTrue = -1 }
    public enum MsoTextOrientation { msoTextOrientationHorizontal = 1 }
    public enum MsoAutoShapeType { msoShapeRectangle = 1 }
    /// <summary>
    /// Only a few of Office's MsoShapeType members are declared, with Office's values.
    /// </summary>
    public enum MsoShapeType { msoAutoShape = 1, msoEmbeddedOLEObject = 7, msoPicture = 13, msoPlaceholder = 14, msoTextBox = 17, msoTable = 19 }

    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    /// <summary>Implemented by the host.</summary>
    public interface IRibbonUI
    {
        void Invalidate();
        void InvalidateControl(string ControlID);
    }

    /// <summary>Implemented by the host.</summary>
    public interface IRibbonControl
    {
        string Id { get; }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory
    {
    }

    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory)
        {
        }
    }
}

namespace Microsoft.Office.Tools
{
    public class Factory
    {
        readonly Ribbon.RibbonFactory ribbonFactory = new Ribbon.RibbonFactory();

        public Ribbon.RibbonFactory GetRibbonFactory() => ribbonFactory;
    }

    /// <summary>The add-in's base: the host calls Load, RequestRibbon and Unload as the Office runtime would.</summary>
    public abstract class AddInBase
    {
        readonly IServiceProvider serviceProvider;

        protected AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected virtual void Initialize()
        {
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);
        protected virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);
        protected virtual Core.IRibbonExtensibility CreateRibbonExtensibilityObject() => null;
        protected T GetHostItem<T>(Type type, string primaryCookie) => (T)serviceProvider.GetService(type);

        public void Load()
        {
            Initialize();
            FinishInitialization();
            OnStartup();
        }

        public Core.IRibbonExtensibility RequestRibbon() => CreateRibbonExtensibilityObject();

        public void Unload() => OnShutdown();
    }
}

// Namespaces the add-in imports without using a type from them.
namespace Microsoft.Office.Interop.Word
{
    internal class Placeholder
    {
    }
}

namespace Microsoft.Office.Interop.Excel
{
    internal class Placeholder
    {
    }
}

namespace Microsoft.VisualStudio.Tools.Applications
{
    internal class Placeholder
    {
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    internal class Placeholder
    {
    }
}
