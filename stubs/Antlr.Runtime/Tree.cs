// Stand-in for the tree adaptor of the 3.0-era C# runtime of ANTLR 3: the five calls that the
// generated ltx parsers make, on a plain tree node. Nothing in the tools reads the trees.
using System.Collections.Generic;

namespace Antlr.Runtime.Tree
{
    public interface ITreeAdaptor
    {
        object GetNilNode();
        object Create(IToken payload);
        void AddChild(object t, object child);
        object RulePostProcessing(object root);
        void SetTokenBoundaries(object t, IToken startToken, IToken stopToken);
    }

    /// <summary>
    /// A node holds its token (null for a nil node, which only groups children) and the token
    /// indexes that its rule spanned.
    /// </summary>
    public class CommonTree
    {
        public readonly IToken Token;
        public readonly List<CommonTree> Children = new List<CommonTree>();
        public int TokenStartIndex = -1;
        public int TokenStopIndex = -1;

        public CommonTree(IToken token)
        {
            Token = token;
        }
    }

    public class CommonTreeAdaptor : ITreeAdaptor
    {
        public object GetNilNode()
        {
            return new CommonTree(null);
        }

        public object Create(IToken payload)
        {
            return new CommonTree(payload);
        }

        /// <summary>
        /// A nil child gives its children instead of itself.
        /// </summary>
        public void AddChild(object t, object child)
        {
            CommonTree parent = (CommonTree)t;
            CommonTree node = (CommonTree)child;
            if (parent == null || node == null)
            {
                return;
            }
            if (node.Token == null)
            {
                parent.Children.AddRange(node.Children);
            }
            else
            {
                parent.Children.Add(node);
            }
        }

        /// <summary>
        /// A nil root with a single child becomes that child.
        /// </summary>
        public object RulePostProcessing(object root)
        {
            CommonTree node = (CommonTree)root;
            return (node != null && node.Token == null && node.Children.Count == 1) ? node.Children[0] : node;
        }

        public void SetTokenBoundaries(object t, IToken startToken, IToken stopToken)
        {
            CommonTree node = (CommonTree)t;
            if (node != null)
            {
                node.TokenStartIndex = (startToken != null) ? startToken.TokenIndex : -1;
                node.TokenStopIndex = (stopToken != null) ? stopToken.TokenIndex : -1;
            }
        }
    }
}

namespace Antlr.Runtime.Collections
{
    /// <summary>
    /// A stack over a list; LtxParser's generated parser names it only in a using alias.
    /// </summary>
    public class StackList : System.Collections.ArrayList
    {
    }
}
