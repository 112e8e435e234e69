/*
 * Theme model whose ThemeKey identifies a theme; VeltaLorTheme compares themes by it.
 */
namespace VeltaLor.Infrastructure.Theming.Models
{
    using VeltaLor.Infrastructure.Models;

    public class FoxXTheme : BaseModel
    {
        public string ThemeKey { get; set; }
    }
}
