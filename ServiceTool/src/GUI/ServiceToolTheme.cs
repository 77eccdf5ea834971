using WeifenLuo.WinFormsUI.Docking;

namespace ServiceTool.GUI
{
    /// <summary>
    /// The dock panel's theme: the skin that the main form builds, with the library's own default
    /// window, pane and strip factories. The auto-hide strip is kept hidden, because under Mono,
    /// which ignores a control's Region, the full-size strip would cover the docked windows.
    /// </summary>
    public class ServiceToolTheme : ThemeBase
    {
        public ServiceToolTheme(DockPanelSkin skin)
        {
            Skin = skin;
            DockPanelExtender defaults;
            using (DockPanel fresh = new DockPanel())
            {
                defaults = fresh.Theme.Extender;
            }
            Extender.DockPaneFactory = defaults.DockPaneFactory;
            Extender.DockPaneSplitterControlFactory = defaults.DockPaneSplitterControlFactory;
            Extender.WindowSplitterControlFactory = defaults.WindowSplitterControlFactory;
            Extender.FloatWindowFactory = defaults.FloatWindowFactory;
            Extender.DockWindowFactory = defaults.DockWindowFactory;
            Extender.DockPaneCaptionFactory = defaults.DockPaneCaptionFactory;
            Extender.DockPaneStripFactory = defaults.DockPaneStripFactory;
            Extender.AutoHideStripFactory = new HiddenAutoHideStripFactory(defaults.AutoHideStripFactory);
            Extender.AutoHideWindowFactory = defaults.AutoHideWindowFactory;
            Extender.PaneIndicatorFactory = defaults.PaneIndicatorFactory;
            Extender.PanelIndicatorFactory = defaults.PanelIndicatorFactory;
            Extender.DockOutlineFactory = defaults.DockOutlineFactory;
            Extender.DockIndicatorFactory = defaults.DockIndicatorFactory;
        }

        private class HiddenAutoHideStripFactory : DockPanelExtender.IAutoHideStripFactory
        {
            private readonly DockPanelExtender.IAutoHideStripFactory inner;

            public HiddenAutoHideStripFactory(DockPanelExtender.IAutoHideStripFactory inner)
            {
                this.inner = inner;
            }

            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel)
            {
                AutoHideStripBase strip = inner.CreateAutoHideStrip(panel);
                strip.Visible = false;
                strip.VisibleChanged += (s, e) => { if (strip.Visible) strip.Visible = false; };
                return strip;
            }
        }
    }
}
