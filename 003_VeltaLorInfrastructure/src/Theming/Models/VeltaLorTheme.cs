/*
 * Abstract base for an application theme. A subclass supplies its FoxXTheme through
 * ConstructVeltaLorTheme and overrides the per-area hooks, which ApplyVeltaLorTheme calls in a
 * fixed order, global first and primitives last. ResourceDictionaries records the merged
 * dictionaries a theme adds, so that ClearAllResourceDictionaries can remove them again. Two
 * themes are equal when their ThemeKey values match, ignoring case and surrounding spaces.
 */
namespace VeltaLor.Infrastructure.Theming.Models
{
    using System.Windows;
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.Commands;

    public abstract class VeltaLorTheme
    {
        public FoxXTheme Theme { get; set; }

        public HashSet<ResourceDictionary> ResourceDictionaries { get; set; }

        protected VeltaLorTheme()
        {
            // A virtual method is called from the base constructor, so a subclass override runs
            // before the subclass's own constructor body and sees only what its field initializers
            // set.
            this.Theme = ConstructVeltaLorTheme();
            this.ResourceDictionaries = new HashSet<ResourceDictionary>();
        }

        public DelegateCommand ApplyTheme
        {
            get
            {
                // Each read returns a new command instance.
                return new DelegateCommand(ApplyVeltaLorTheme, CanApplyVeltaLorTheme);
            }
        }

        private static bool CanApplyVeltaLorTheme()
        {
            return true;
        }

        public virtual void ApplyVeltaLorTheme()
        {
            ApplyVeltaLorThemeGlobal();
            ApplyVeltaLorThemeXceedDataGrid();
            ApplyVeltaLorThemeRibbon();
            ApplyVeltaLorThemeDockManager();
            ApplyVeltaLorThemeTiles();
            ApplyVeltaLorThemeEditors();
            ApplyVeltaLorThemePrimitives();
        }

        public virtual FoxXTheme ConstructVeltaLorTheme()
        {
            return null;
        }

        public virtual void ApplyVeltaLorThemeGlobal()
        {
        }

        public virtual void ApplyVeltaLorThemeXceedDataGrid()
        {
        }

        public virtual void ApplyVeltaLorThemeRibbon()
        {
        }

        public virtual void ApplyVeltaLorThemeDockManager()
        {
        }

        public virtual void ApplyVeltaLorThemeTiles()
        {
        }

        public virtual void ApplyVeltaLorThemeEditors()
        {
        }

        public virtual void ApplyVeltaLorThemePrimitives()
        {
        }

        public virtual void ClearAllResourceDictionaries()
        {
            // The tracked set is not emptied here, so the removed dictionaries stay listed in it.
            Application.Current.Resources.Remove("GridTheme");
            foreach (ResourceDictionary resourceDictionary in this.ResourceDictionaries)
            {
                Application.Current.Resources.MergedDictionaries.Remove(resourceDictionary);
            }
        }

        public override bool Equals(object obj)
        {
            VeltaLorTheme otherGrid = obj as VeltaLorTheme;

            if (otherGrid == null)
            {
                return false;
            }
            else
            {
                // Both sides need a non-null Theme and ThemeKey. Example: " Dark" and "dark"
                // compare equal.
                return this.Theme.ThemeKey.ToLower().Trim() == otherGrid.Theme.ThemeKey.ToLower().Trim();
            }
        }

        public override int GetHashCode()
        {
            // Uses the same lowered, trimmed key as Equals, so equal themes hash alike.
            return this.Theme.ThemeKey.ToLower().Trim().GetHashCode();
        }
    }
}
