using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Regions;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.Helper
{
    /// <summary>
    /// This Helper defines methods for making operations on IViewsCollection
    /// </summary>
    public static class ViewsCollectionHelper
    {
        /// <summary>
        /// Returns 0 based Index of the Given View from the specified IViewsCollection
        /// </summary>
        /// <param name="views">
        /// IViewsCollection instance for which index has to be retrieved
        /// </param>
        /// <param name="view">
        /// View for which index has to be retrieved
        /// </param>
        /// <returns>
        /// Zero based Index of the Specified View
        /// </returns>
        public static int GetIndexOfView(this IViewsCollection views, object view)
        {
            var counter = 0;

            foreach (var item in views)
            {
                if (item == view)
                    return counter;

                counter++;
            }

            return -1;
        }

        /// <summary>
        /// Returns List of Views in the specified IViewsCollection
        /// </summary>
        /// <param name="views">
        /// IViewsCollection instance for which List of Views have to be returned
        /// </param>
        public static List<object> GetViewsAsList(this IViewsCollection views)
        {
            List<object> viewList = new List<object>();
            foreach (var item in views)
            {
                viewList.Add(item);
            }

            return viewList;
        }
    }
}
