using EZIDWeb.Shared.Services;

namespace EZIDSharedComponents.Models
{
    /// <summary>
    /// Client-side state shared by the remote-resource pages. The tree starts empty.
    /// </summary>
    public class AppStoreModel
    {
        public List<TreeViewNode> TreeViewList { get; set; } = new List<TreeViewNode>();
    }

    /// <summary>
    /// A node of the shared tree: a group of users (Type) with its entries under SubTree.
    /// </summary>
    public class TreeViewNode
    {
        public TreeViewNodeTypes Type { get; set; }
        public List<TreeViewNode> SubTree { get; set; } = new List<TreeViewNode>();
        public bool Visible { get; set; }
        public string Username { get; set; }
    }
}
