using System;

namespace VeltaLor.FoxX.StoreServiceInfrastructure
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Runs the action on the object when it is not null.
        /// </summary>
        public static void IfNotNull<T>(this T obj, Action<T> action) where T : class
        {
            if (obj != null)
                action(obj);
        }
    }
}
