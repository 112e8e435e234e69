/*
 * Serializable view metadata for a toolbar view. It passes its arguments to ViewMetaData with the
 * view type fixed to ViewType.ToolBarView and adds where the toolbar area sits.
 */
using System;
using System.Windows.Controls;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace
{
    /// <summary>
    /// ViewMetaData for toolbar tile
    /// </summary>
    [Serializable]
    public class ToolBarViewMetaData : ViewMetaData
    {
        #region Constructor
        /// <summary>
        /// Callers cannot choose the view type; it is always ToolBarView.
        /// </summary>
        public ToolBarViewMetaData(Page window, Type type, string id, IViewbase view, ToolBarsAreaLocation toolBarsAreaLocation)
            : base(window, type, id, view, ViewType.ToolBarView)
        {
            ToolBarsAreaLocation = toolBarsAreaLocation;
        }
        #endregion Constructor

        #region Properties
        /// <summary>
        /// Gets or sets the location of toolbar tile
        /// </summary>
        public ToolBarsAreaLocation ToolBarsAreaLocation { get; set; }
        #endregion Properties
    }
}
