using WeifenLuo.WinFormsUI.Docking;

namespace ServiceTool.GUI_Forms
{
    /// <summary>A window that docks to the sides of the main window's dock panel.</summary>
    public class ToolWindow : DockContent
    {
    }
}
