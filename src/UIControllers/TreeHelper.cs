namespace Nester.UIControllers
{
    using System;
    using System.Windows.Forms;

    public static class TreeHelper
    {
        /// <summary>Visits every node of the tree, each before its children.</summary>
        public static void TravelAroundTree(TreeView tree, Action<TreeNode> visit)
        {
            foreach (TreeNode node in tree.Nodes)
                TravelAroundNode(node, visit);
        }

        private static void TravelAroundNode(TreeNode node, Action<TreeNode> visit)
        {
            visit(node);
            foreach (TreeNode child in node.Nodes)
                TravelAroundNode(child, visit);
        }

        /// <summary>Visits the node and each of its parents.</summary>
        public static void TravelAroundAncestors(TreeNode node, Action<TreeNode> visit)
        {
            for (; node != null; node = node.Parent)
                visit(node);
        }
    }
}
