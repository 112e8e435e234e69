using System.IO;

namespace VeltaLor.FoxX.FeedModule.Properties
{
    /// <summary>
    /// The module's resources: dbCompact is the empty local history store (dbCompact.sdf, built from dbCompact.sql).
    /// </summary>
    internal static class Resource
    {
        internal static byte[] dbCompact
        {
            get
            {
                using (var stream = typeof(Resource).Assembly.GetManifestResourceStream("VeltaLor.FoxX.FeedModule.Properties.dbCompact.sdf"))
                {
                    if (stream == null)
                        return null;
                    var memory = new MemoryStream();
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }
    }
}
