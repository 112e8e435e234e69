using System;
using System.Collections.Generic;

namespace VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace
{
    /// <summary>
    /// A workspace together with the saved state of each of its views, keyed by view ID, as exported
    /// to and imported from a workspace file.
    /// </summary>
    [Serializable]
    public class SolidWorkSpace
    {
        private Dictionary<string, object> _data = new Dictionary<string, object>();

        public WorkSpace WorkSpace { get; set; }

        public Dictionary<string, object> Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
