namespace VeltaLor.Infrastructure.PrismExtensions
{
    /// <summary>
    /// Why a saved state is being applied to a screen.
    /// </summary>
    public enum PopulateStateMode
    {
        WorkSpaceLoading,
        LoadDefaultSettings,
        ResetSettings,
        All,
        Create,
        Default,
        FavoriteScreen,
        GridLayout,
        InitialLoadLayout,
        LayoutExportImport,
        LinkingGroupChange,
        Load,
        LoadingFromLayout,
        Normal,
        RestorePersistentView,
        Roaming,
        Save,
        UserActivation,
        ViewOpeningOrDocking,
        WeakOpen,
        Workspace
    }
}
