using System;

namespace VeltaLor.Infrastructure.DataStructures
{
    /// <summary>
    /// Identifies the workspace whose state the save and load workspace commands act on.
    /// </summary>
    [Serializable]
    public class WorkSpaceIdentifier
    {
        public int WorkSpaceId { get; set; }
    }
}
