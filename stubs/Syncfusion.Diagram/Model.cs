// Stand-in for Syncfusion.Windows.Forms.Diagram.Model (part of an outside diagram library that no package
// registry serves): the document of a diagram, holding its nodes in drawing order, with its page size and
// look, and an event sink that lets a handler refuse an insertion.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Syncfusion.Windows.Forms.Diagram
{
    public class ModelEventSink
    {
        public event CollectionExEventHandler NodeCollectionChanging;

        internal bool Allow(CollectionExChangeType changeType, object element)
        {
            CollectionExEventArgs args = new CollectionExEventArgs(changeType, element);
            if (NodeCollectionChanging != null)
            {
                NodeCollectionChanging(args);
            }
            return !args.Cancel;
        }
    }

    public class Model : Component, ICompositeNode, ISupportInitialize
    {
        private readonly NodeCollection nodes = new NodeCollection();
        private int updateLevel;

        internal event EventHandler Changed;

        public Model()
        {
            EventSink = new ModelEventSink();
            BackgroundStyle = new BackgroundStyle();
            LineStyle = new LineStyle();
            ShadowStyle = new ShadowStyle();
            RenderingStyle = new RenderingStyle();
            DocumentScale = new DocumentScale();
            DocumentSize = new PageSize { Width = 800f, Height = 800f };
            LogicalSize = new SizeF(800f, 800f);
        }

        public Model(IContainer container)
            : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public ModelEventSink EventSink { get; private set; }
        public BackgroundStyle BackgroundStyle { get; private set; }
        public LineStyle LineStyle { get; private set; }
        public ShadowStyle ShadowStyle { get; private set; }
        public RenderingStyle RenderingStyle { get; private set; }
        public DocumentScale DocumentScale { get; private set; }
        public PageSize DocumentSize { get; private set; }
        public SizeF LogicalSize { get; set; }
        public bool CanUngroup { get; set; }
        public bool OptimizeLineBridging { get; set; }
        /// <summary>
        /// These routing and bridging flags are only stored and nothing reads them. Connectors stay
        /// as given, unlike Syncfusion, which routes them around obstacle nodes and bridges
        /// crossings when these are on.
        /// </summary>
        public bool LineRoutingEnabled { get; set; }
        public bool LineBridgingEnabled { get; set; }
        public bool EnableSelectionListSubstitute { get; set; }
        public bool BoundaryConstraintsEnabled { get; set; }

        public NodeCollection Nodes
        {
            get { return nodes; }
        }

        public int ChildCount
        {
            get { return nodes.Count; }
        }

        public Node GetChild(int index)
        {
            return nodes[index];
        }

        /// <summary>Adds a node on top of the others; -1 when the event sink refuses it.</summary>
        public int AppendChild(Node child)
        {
            if (child == null || !EventSink.Allow(CollectionExChangeType.Insert, child))
            {
                return -1;
            }
            child.Parent = this;
            int index = nodes.Add(child);
            OnChanged();
            return index;
        }

        /// <summary>Takes a node out; false when it is not there or the event sink refuses.</summary>
        public bool RemoveChild(Node child)
        {
            if (child == null || !nodes.Contains(child) || !EventSink.Allow(CollectionExChangeType.Remove, child))
            {
                return false;
            }
            nodes.Remove(child);
            child.Parent = null;
            OnChanged();
            return true;
        }

        public void RemoveChild(int index)
        {
            RemoveChild(nodes[index]);
        }

        public void RemoveAllChildren()
        {
            foreach (Node node in nodes.ToList())
            {
                node.Parent = null;
            }
            nodes.Clear();
            OnChanged();
        }

        public int GetChildIndex(Node child)
        {
            return nodes.IndexOf(child);
        }

        public Node GetChildByName(string name)
        {
            return nodes.FindNodeByName(name);
        }

        /// <summary>Adds the nodes under the point (model coordinates), topmost first; returns how many.</summary>
        public int GetChildrenAtPoint(NodeCollection found, PointF point)
        {
            int count = 0;
            for (int i = nodes.Count - 1; i >= 0; i--)
            {
                if (nodes[i].ContainsPoint(point))
                {
                    found.Add(nodes[i]);
                    count++;
                }
            }
            return count;
        }

        public void BringToFront(Node node)
        {
            if (nodes.Contains(node))
            {
                nodes.Remove(node);
                nodes.Add(node);
                OnChanged();
            }
        }

        /// <summary>Holds change notices back until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            updateLevel++;
        }

        public void EndUpdate()
        {
            if (updateLevel > 0 && --updateLevel == 0)
            {
                OnChanged();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void OnChanged()
        {
            if (updateLevel == 0 && Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
