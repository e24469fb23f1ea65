/*
 * A tree node that carries its own key and value in a DictionaryEntry and also acts as an
 * IDictionaryEnumerator. MoveNext and Current step through the node's child nodes, while Key and
 * Value always return this node's own entry, never the current child's. The child enumerator is
 * created on the first MoveNext or on Reset.
 */
using System.Collections;
using System.Windows.Forms;

namespace NewVRF.CustomTool
{
    /// <summary>
    /// キーと値を保持するツリーノード
    /// </summary>
    public class TreeNodeEx : TreeNode, IDictionaryEnumerator
    {
        private DictionaryEntry nodeEntry;	// new added for IDictionaryEnumerator
        private IEnumerator enumerator;		// new added for IDictionaryEnumerator

        public TreeNodeEx()
            : base()
        {
            // The enumerator is taken from the child collection on first use, so children
            // added after construction are included.
            enumerator = null;
        }

        public string NodeKey
        {
            // Throws when no key has been set, because the null key is converted with ToString.
            get { return nodeEntry.Key.ToString(); }
            set { nodeEntry.Key = value; }
        }

        public object NodeValue
        {
            get { return nodeEntry.Value; }
            set { nodeEntry.Value = value; }
        }

        public DictionaryEntry Entry
        {
            get { return nodeEntry; }
        }

        #region IDictionaryEnumerator メンバ

        public bool MoveNext()
        {
            if (enumerator == null)
            {
                enumerator = this.Nodes.GetEnumerator();
            }
            return enumerator.MoveNext();
        }

        public object Current
        {
            // Reading this before the first MoveNext or Reset throws, because the enumerator is
            // still null.
            get { return enumerator.Current; }
        }

        public object Key
        {
            get { return nodeEntry.Key; }
        }

        public object Value
        {
            get { return nodeEntry.Value; }
        }

        public void Reset()
        {
            // A new enumerator starts before the first child, so the next MoveNext returns the
            // first child again.
            enumerator = this.Nodes.GetEnumerator();
        }
        #endregion
    }
}
