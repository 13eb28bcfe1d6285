namespace ATV320Personalisation
{
    using System.Drawing;
    using System.Windows.Forms;
    using ParametersManager.Valorizations.Parameters;

    /// <summary>
    /// A node of the keypad's menu trees, for a menu or a parameter (ParamStatusPty); hidden entries are drawn in
    /// grey. A node is found by the id it was made with (or its name) or by its rank.
    /// </summary>
    public class HMINode : TreeNode
    {
        private readonly string id;

        public HMINode(string id)
        {
            this.id = id;
            Name = id;
            Text = id;
            ParamStatusPty = new HMIData();
        }

        public HMIData ParamStatusPty { get; private set; }

        public void SetHMIParam(IParameter hmiParameter)
        {
            ParamStatusPty.SetHMIParam(hmiParameter);
        }

        /// <summary>The drive parameter the node shows.</summary>
        public void SetParameters(IParameter parameter)
        {
            ParamStatusPty.Param = parameter;
        }

        /// <summary>The rank that orders the node among its siblings.</summary>
        public int GetTreePosition()
        {
            return ParamStatusPty.GetRank();
        }

        public bool IsShared()
        {
            return ParamStatusPty.IsShared();
        }

        public void SetShared(bool shared)
        {
            ParamStatusPty.SetShared(shared);
        }

        /// <summary>Whether the node shows the same drive parameter as another entry.</summary>
        public bool CanBeShared(string identName)
        {
            return !ParamStatusPty.IsMenu() && ParamStatusPty.GetIdentName() == identName;
        }

        /// <summary>The node, or a node below it, made with the id or named so.</summary>
        public HMINode FindHMI(string name)
        {
            if (id == name || Name == name)
            {
                return this;
            }
            foreach (TreeNode child in Nodes)
            {
                HMINode found = child is HMINode ? ((HMINode)child).FindHMI(name) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>The node, or a node below it, of the rank.</summary>
        public HMINode FindHMI(int rank)
        {
            if (GetTreePosition() == rank)
            {
                return this;
            }
            foreach (TreeNode child in Nodes)
            {
                HMINode found = child is HMINode ? ((HMINode)child).FindHMI(rank) : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Hides the node (and, with recursive, the nodes below it).</summary>
        public void SetInvisibleAspect(bool recursive)
        {
            SetAspect(true, recursive);
        }

        /// <summary>Shows the node (and, with recursive, the nodes below it).</summary>
        public void SetVisibleAspect(bool recursive)
        {
            SetAspect(false, recursive);
        }

        private void SetAspect(bool hidden, bool recursive)
        {
            ParamStatusPty.Hide = hidden;
            ForeColor = hidden ? Color.Gray : Color.Black;
            if (recursive)
            {
                foreach (TreeNode child in Nodes)
                {
                    HMINode node = child as HMINode;
                    if (node != null)
                    {
                        node.SetAspect(hidden, true);
                    }
                }
            }
        }
    }
}
