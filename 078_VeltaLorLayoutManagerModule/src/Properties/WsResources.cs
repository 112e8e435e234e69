/*
 * The default workspaces that WindowsManagerService reads as serialized WorkSpace bytes: defWs,
 * AquaDefWorkspace and dummyWS2. Each is a workspace holding the main shell window alone, with no
 * views, serialized the way a saved workspace is. The loader then sets its id, name, user,
 * languages and theme.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using VeltaLor.WorkspaceManagerInfrastructure.LayoutManager.WorkSpace;

namespace VeltaLor.LayoutManagerModule.Properties
{
    internal static class WsResources
    {
        internal static byte[] defWs
        {
            get { return MainShellOnlyWorkSpace(); }
        }

        internal static byte[] AquaDefWorkspace
        {
            get { return MainShellOnlyWorkSpace(); }
        }

        internal static byte[] dummyWS2
        {
            get { return MainShellOnlyWorkSpace(); }
        }

        private static byte[] MainShellOnlyWorkSpace()
        {
            WorkSpace workSpace = new WorkSpace();
            workSpace.Windows.Add(new WindowMetaData(null, null, true, null));

            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, workSpace);
                return stream.ToArray();
            }
        }
    }
}
