/*
 * Builds the publish menu item with a fixed name and a caption set through the compiler's string
 * resources.
 */
using System.Windows.Forms;
using PascalABCCompiler;

namespace VisualPascalABCPlugins
{
    internal static class Net10MenuItems
    {
        internal static ToolStripMenuItem CreatePublishItem()
        {
            var item = new ToolStripMenuItem("PUBLISH_NET10") { Name = "CompileNet10Publish" };
            StringResources.SetTextForObject(item, "VP_VEC_");
            return item;
        }
    }
}
