using System.Windows.Controls.Primitives;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Modularity;
using VeltaLor.Infrastructure.Constants;
using VeltaLor.Infrastructure.Controls.Grid;
using VeltaLor.Infrastructure.ContextMenu;
using VeltaLor.Infrastructure.DataStructures;
using VeltaLor.Infrastructure.Exceptions;
using VeltaLor.WindowsManagerServiceFacade;

namespace VeltaLor.Infrastructure.PrismExtensions
{
    /// <summary>
    /// The base module to be inherit from Framework Modules
    /// </summary>
    public abstract class IModuleBase : IModule
    {
        /// <summary>
        /// Initializes the module.
        /// </summary>
        public abstract void Initialize();
    }
}
