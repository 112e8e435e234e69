using System;
using VeltaLor.Infrastructure.Linking;
using VeltaLor.Infrastructure.PrismExtensions;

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

        #region IDisposable Members

        public void Dispose()
        {
            _sourceView = null;
            _linkPath = null;
        }

        #endregion
    }
}
