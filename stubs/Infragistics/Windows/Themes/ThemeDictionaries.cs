// Stand-in for the Infragistics WPF theme dictionaries of Infragistics.Windows.Themes, written for this project from its callers.
// The stand-in ships no look of its own: each dictionary is empty, so the controls keep the
// templates of the stand-in assemblies.
using System.Windows;

namespace Infragistics.Windows.Themes
{
    /// <summary>
    /// A theme dictionary shared by the whole application through its Instance.
    /// </summary>
    public abstract class SharedThemeDictionary<T> : ResourceDictionary where T : SharedThemeDictionary<T>, new()
    {
        private static T instance;

        public static T Instance
        {
            get { return instance ?? (instance = new T()); }
        }
    }

    public class DockManagerOffice2k7Black : SharedThemeDictionary<DockManagerOffice2k7Black> { }
    public class DockManagerOffice2k7Blue : SharedThemeDictionary<DockManagerOffice2k7Blue> { }
    public class DockManagerOffice2k7Silver : SharedThemeDictionary<DockManagerOffice2k7Silver> { }
    public class EditorsOffice2k7Black : SharedThemeDictionary<EditorsOffice2k7Black> { }
    public class EditorsOffice2k7Blue : SharedThemeDictionary<EditorsOffice2k7Blue> { }
    public class EditorsOffice2k7Silver : SharedThemeDictionary<EditorsOffice2k7Silver> { }
    public class PrimitivesOffice2k7Black : SharedThemeDictionary<PrimitivesOffice2k7Black> { }
    public class PrimitivesOffice2k7Blue : SharedThemeDictionary<PrimitivesOffice2k7Blue> { }
    public class PrimitivesOffice2k7Silver : SharedThemeDictionary<PrimitivesOffice2k7Silver> { }
    public class RibbonOffice2k7Black : SharedThemeDictionary<RibbonOffice2k7Black> { }
    public class RibbonOffice2k7Blue : SharedThemeDictionary<RibbonOffice2k7Blue> { }
    public class RibbonOffice2k7Silver : SharedThemeDictionary<RibbonOffice2k7Silver> { }
    public class TilesOffice2k7Black : SharedThemeDictionary<TilesOffice2k7Black> { }
    public class TilesOffice2k7Blue : SharedThemeDictionary<TilesOffice2k7Blue> { }
    public class TilesOffice2k7Silver : SharedThemeDictionary<TilesOffice2k7Silver> { }
}
