using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// The nodes, links and sticky notes of one diagram.
    /// </summary>
    public class ElementsContainer
    {
        private readonly List<Node> nodes = new List<Node>();
        private readonly List<Link> links = new List<Link>();
        private readonly List<PostIt> postIts = new List<PostIt>();

        public IEnumerable<Node> Nodes => nodes;

        public IEnumerable<Link> Links => links;

        public IEnumerable<PostIt> PostIts => postIts;

        /// <summary>
        /// Nodes and sticky notes together.
        /// </summary>
        public IEnumerable<RectangularObject> RectangularObjects => nodes.Cast<RectangularObject>().Concat(postIts);

        public int NodesCount => nodes.Count;

        public bool HasAnyNodes => nodes.Count > 0;

        public void AddNode(Node node)
        {
            nodes.Add(node);
        }

        public void AddLink(Link link)
        {
            links.Add(link);
        }

        public void AddPostIt(PostIt postIt)
        {
            postIts.Add(postIt);
        }

        public Node GetNode(int key)
        {
            return nodes.FirstOrDefault(x => x.Key == key);
        }

        /// <summary>
        /// Takes a node off the diagram together with the links that end at it.
        /// </summary>
        public void RemoveNode(Node node)
        {
            nodes.Remove(node);
            links.RemoveAll(link => link.FromNode == node || link.ToNode == node);
        }

        public void ClearLinks()
        {
            links.Clear();
        }

        public void ClearElements()
        {
            nodes.Clear();
            links.Clear();
            postIts.Clear();
        }
    }
}
