using System.Collections.Generic;
using VeltaLor.Infrastructure.Theming.Models;

namespace VeltaLor.Infrastructure.Theming.Interfaces
{
    /// <summary>
    /// Keeps the registered themes and the one applied.
    /// </summary>
    public interface IThemingManager
    {
        VeltaLorTheme CurrentTheme { get; }

        List<VeltaLorTheme> RegisteredThemes { get; }

        void RegisterTheme(VeltaLorTheme theme);
    }
}
