/*
 * Creates one Unity container the first time Container is read and returns that same instance
 * afterwards.
 */
using Microsoft.Practices.Unity;

namespace VeltaLor.Infrastructure
{
    public partial class InfrastructureFacade
    {
        #region Unity Container

        public IUnityContainer Container
        {
            get { return _sharedContainer ?? (_sharedContainer = new UnityContainer()); }
            set { _sharedContainer = value; }
        }

        #endregion   
    }
}
