namespace VeltaLor.Infrastructure.PrismExtensions
{
    /// <summary>
    /// Region of the shell a view asks to be shown in.
    /// </summary>
    public enum LogicalRegion
    {
        BadgesRegion,
        Bottom,
        BottomLeft,
        BottomWindowDialog,
        Center,
        ClientStatmentReportRegion,
        Content,
        DockView,
        DockedRight,
        DocumentRegion,
        EastNavigation,
        FloatingPartiallyDockable,
        Foreground,
        FullScreenPopup,
        FullWindow,
        LeftBottom,
        LeftPane,
        Main,
        MainContentArea,
        MainRegion,
        MainWindowLeft,
        MarketData,
        MarketMainViews,
        NavigatlbeContent,
        OrderManagement,
        PaneCenter,
        Pricing,
        ReportView,
        Right,
        RightRegion,
        RightTop,
        Sidebar,
        Theme,
        ThirdPaneRegion,
        Tools,
        Top,
        TopRight,
        WorkSpaceContent,
        Workspace
    }
}
