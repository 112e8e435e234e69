using System;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.Infrastructure;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.PrismExtensions;
using VeltaLor.WorkspaceManagerInfrastructure.Linking.Events;

namespace VeltaLor.WorkspaceManagerInfrastructure.Linking
{
    public class DraggingData : IDisposable
    {
        private FoxViewBase _sourceView;

        private LinkContext _linkPath;

        /// <summary>
        /// Constructor
        /// </summary>
        public DraggingData(FoxViewBase viewBase, LinkContext linkContext)
        {
            SourceView = viewBase;
            LinkPath = linkContext;
        }

        public DraggingData(FoxViewBase viewBase)
        {
            SourceView = viewBase;
        }

        public FoxViewBase SourceView
        {
            get
            {
                return _sourceView;
            }
            set
            {
                _sourceView = value;
            }
        }

        public LinkContext LinkPath
        {
            get
            {
                return _linkPath;
            }
            set
            {
                _linkPath = value;
            }
        }

        /// <summary>
        /// Drop handler of the panes that hold the screens: the screen of the pane dropped on joins the
        /// link context of the screen whose linking handle was dragged, and the linking manager hears of
        /// it through LinkContextChangedEvent. A dragged screen with no link context is first given a new
        /// one the same way.
        /// </summary>
        public static void LinkOnDrop(object sender, DragEventArgs e)
        {
            var data = e.Data.GetData("Data") as DraggingData;
            var target = (sender as ContentControl) == null ? null : (sender as ContentControl).Content as FoxViewBase;
            if (data == null || data.SourceView == null || data.SourceView.Model == null || target == null || target.Model == null
                || ReferenceEquals(data.SourceView, target))
                return;

            var linkContextChanged = InfrastructureFacade.Instance.EventAggregatorService.GetEvent<LinkContextChangedEvent>();
            if (data.LinkPath == null)
            {
                linkContextChanged.Publish(data.SourceView.Model);
                data.LinkPath = data.SourceView.Model.SelectedLinkContext;
            }
            target.Model.SelectedLinkContext = data.LinkPath;
            linkContextChanged.Publish(target.Model);
            e.Handled = true;
        }

        #region IDisposable Members

        public void Dispose()
        {
            _sourceView = null;
            _linkPath = null;
        }

        #endregion
    }
}
