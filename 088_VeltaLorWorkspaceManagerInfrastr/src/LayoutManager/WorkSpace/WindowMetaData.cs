using Microsoft.Practices.Prism.Regions;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Enums;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace
{
    /// <summary>
    /// Define Meta data of windows (Shell)
    /// </summary>
    [Serializable]
    public class WindowMetaData
    {
        #region Fields
        private string _id;
        private string _EnTitle;
        private string _arTitle;
        private Rect _location;
        private WindowState _windowState;
        private bool _navAreaCollapsed;
        private object _savedLayout;
        private bool _isMainShell;
        private LayoutType _layoutType;
        [NonSerialized]
        private IRegionManager _regionManager;
        [NonSerialized]
        private Page _window;
        private BindingList<ViewMetaData> _views = new BindingList<ViewMetaData>();
        #endregion Fields

        #region Constructor
        public WindowMetaData(Page window, IRegionManager regionManager, bool isMainShell, string id)
        {
            Id = id;
            _window = window;
            _regionManager = regionManager;
            _isMainShell = isMainShell;
        }
        #endregion Constructor

        #region ManagedProperties
        /// <summary>
        /// Gets or sets the location of window
        /// </summary>
        public Rect Location
        {
            get
            {
                return _location;
            }

            set
            {
                _location = value;
            }
        }
        /// <summary>
        /// Gets or sets the state of window
        /// </summary>
        public WindowState WindowState
        {
            get
            {
                return _windowState;
            }

            set
            {
                _windowState = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the side navigation area is collapsed or not.
        /// </summary>
        public bool NavAreaCollapsed
        {
            get
            {
                return _navAreaCollapsed;
            }

            set
            {
                _navAreaCollapsed = value;
            }
        }
        public BindingList<ViewMetaData> Views
        {
            get { return _views; }
            set { _views = value; }
        }
        public object SavedLayout
        {
            get { return _savedLayout; }
            set { _savedLayout = value; }
        }
        public IRegionManager RegionManager
        {
            get { return _regionManager; }
            set { _regionManager = value; }
        }

        /// <summary>
        /// Gets or sets the english title of window
        /// </summary>
        public String EnTitle
        {
            get
            {
                return _EnTitle;
            }

            set
            {
                _EnTitle = value;
            }
        }

        /// <summary>
        /// Gets or sets the arabic title of window
        /// </summary>
        public String ArTitle
        {
            get
            {
                return _arTitle;
            }

            set
            {
                _arTitle = value;
            }
        }
        /// <summary>
        /// Gets the title based on current language
        /// </summary>
        public String Title
        {
            get
            {
                if (Thread.CurrentThread.CurrentUICulture.IetfLanguageTag == "ar-AE")
                    return ArTitle;
                else
                    return EnTitle;
            }
        }
        /// <summary>
        /// Gets or sets the ref of window
        /// </summary>
        public Page Window
        {
            get
            {
                return _window;
            }

            set
            {
                _window = value;
            }
        }

        /// <summary>
        /// Gets or sets indecator whether the window is MainShell or not
        /// </summary>
        public bool IsMainShell
        {
            get
            {
                return _isMainShell;
            }

            set
            {
                _isMainShell = value;
            }
        }
        /// <summary>
        /// Gets or sets Type of layout
        /// </summary>
        public LayoutType LayoutType
        {
            get
            {
                return _layoutType;
            }

            set
            {
                _layoutType = value;
            }
        }
        /// <summary>
        /// Gets or sets unique window id
        /// </summary>
        public String Id
        {
            get
            {
                if (_id == null)
                    _id = "N" + Math.Abs(DateTime.Now.GetHashCode()).ToString() +
                          Math.Abs(DateTime.Now.AddDays(DateTime.Now.Millisecond).
                          GetHashCode()).ToString();
                return _id;
            }
            set { _id = value; }
        }
        #endregion ManagedProperties

        #region HelperFunctions
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        public override bool Equals(Object obj)
        {
            if (obj == null || !(obj is WindowMetaData))
                return false;
            return Id.Equals((obj as WindowMetaData).Id);
        }
        #endregion HelperFunctions
    }
}
