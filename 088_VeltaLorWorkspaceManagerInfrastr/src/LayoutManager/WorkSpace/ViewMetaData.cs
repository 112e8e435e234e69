/*
 * Describes one view in a workspace: its identifier, type, kind and visibility, plus live page and
 * view references that are excluded from binary serialization. The full constructor links the view
 * to its page by giving the view the same page. Only Visibility changes are announced. Equality
 * and hashing use ID alone, so ID must be set before use in hash collections and kept stable while
 * the object is in one.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using VeltaLor.Infrastructure.PrismExtensions;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace
{
  /// <summary>
  /// Holds information about a view in this Workspace object.
  /// </summary>
  [System.Serializable]
  public class ViewMetaData : INotifyPropertyChanged
  {
    #region fields

    /// <summary>
    /// String that identifies a View within a Workspace.
    /// </summary>
    private string _iD;

    /// <summary>
    /// Type that identifies the type of View being represented in a Workspace
    /// </summary>
    private System.Type _type;

    private Visibility _visibility;

    private ViewType _viewType;
    
    [System.NonSerialized]
    private Page _window;

    // This object is more 'runtime' data than design time (like .Type), so
    //   we don't want it to be Serialized
    [System.NonSerialized]
    private IViewbase _view;

    #endregion fields

    #region constructor

    /// <summary>
    /// Leaves ID null, so Equals and GetHashCode throw until ID is assigned.
    /// </summary>
    public ViewMetaData()
    {
    }

    /// <summary>
    /// Create a new View Metadata object.
    /// </summary>
    /// <param name="window">The actual view control object that we're loading.</param>
    /// <param name="type">The type of the control.</param>
    /// <param name="id">a string identifying the control's position for future manipulation.</param>
    /// <param name="view">the actual IViewbase implementation</param>
    public ViewMetaData(Page window, System.Type type, string id, IViewbase view, ViewType viewType)
    {
      Window = window;
      _iD = id;
      _type = type;
      _view = view;
      _viewType = viewType;
      // The view is dereferenced here, so it must not be null.
      _view.Window = window;
    }

    #endregion constructor

    #region properties

    public string ID
    {
      get { return _iD; }
      set { _iD = value; }
    }

    public Page Window
    {
      get { return _window; }
      set { _window = value; }
    }

    public System.Type Type
    {
      get { return _type; }
      set { _type = value; }
    }

    public IViewbase View
    {
      get { return _view; }
      set { _view = value; }
    }

    public Visibility Visibility
    {
      get { return _visibility; }
      set
      {
        _visibility = value;
        // Raised on every set, even when the value is unchanged.
        OnPropertyChanged("Visibility");
      }
    }

    public ViewType ViewType
    {
      get { return _viewType; }
      set
      {
        // Unlike Visibility, changing the kind raises no notification.
        _viewType = value;
      }
    }

    #endregion properties

    #region methods

    public override int GetHashCode()
    {
      return ID.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      if (obj == null || !(obj is ViewMetaData))
      {
        return false;
      }

      // Ordinal, case-sensitive comparison: "Chart1" and "chart1" count as different views.
      return ID.Equals(((ViewMetaData)obj).ID);
    }

    public override string ToString()
    {
      // Shows the kind, so two views of the same kind display identically.
      return this.ViewType.ToString();
    }

    /// <summary>
    /// Keeps subscribers out of the serialized data.
    /// </summary>
    [field: System.NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      // The local copy stops a handler removed after the null check from causing a null call.
      PropertyChangedEventHandler pc = PropertyChanged;
      if(pc != null)
      {
        pc(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion methods
  } // end ViewMetaData

} // end namespace
