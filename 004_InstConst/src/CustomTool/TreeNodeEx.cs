using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Inst_Const.CustomTool
{
    /// <summary>
    /// Class TreeNodeEx 
    /// TreeNodeを独自拡張したクラス
    /// </summary>
    /// <remarks>
    /// TreeNodeExクラスの項目を呼び出す
    /// 
    /// </remarks>
    public class TreeNodeEx : TreeNode, IDictionaryEnumerator
    {

        /// <summary>
        /// An initial enumerator is taken from Nodes when the node is created; the first MoveNext
        /// takes a fresh one over the child nodes that exist at that time.
        /// </summary>
        public TreeNodeEx()
        {
            enumerator = Nodes.GetEnumerator();
        }

        #region TreeNode独自拡張

        private DictionaryEntry nodeEntry;
        /// <summary>
        /// Node データKEY
        /// </summary>
        public string NodeKey
        {
            // This throws if NodeKey is read before it has ever been set, because Key is still
            // null.
            get { return nodeEntry.Key.ToString(); }
            set { nodeEntry.Key = value; }
        }

        /// <summary>
        /// Node データValue
        /// </summary>
        public object NodeValue
        {
            get { return nodeEntry.Value; }
            set { nodeEntry.Value = value; }
        }

        /// <summary>
        /// Entry
        /// </summary>
        public DictionaryEntry Entry
        {
            get
            {
                return nodeEntry;
            }
        }

        #endregion

        #region IDictionaryEnumerator メンバ

        /// <summary>
        /// MoveNext, Current and Reset walk the child Nodes. Key and Value instead return this
        /// node's own entry and do not change as the enumerator moves.
        /// </summary>
        private IEnumerator enumerator;
        private bool enumerationStarted;
        /// <summary>
        /// MoveNext
        /// </summary>
        public bool MoveNext()
        {
            if (!enumerationStarted)
            {
                enumerator = Nodes.GetEnumerator();
                enumerationStarted = true;
            }
            return enumerator.MoveNext();
        }

        /// <summary>
        /// Current
        /// </summary>
        public object Current
        {
            get { return enumerator.Current; }
        }

        /// <summary>
        /// Key
        /// </summary>
        public object Key
        {
            get
            {
                return nodeEntry.Key;
            }
        }

        /// <summary>
        /// Value
        /// </summary>
        public object Value
        {
            get
            {
                return nodeEntry.Value;
            }
        }

        /// <summary>
        /// Reset
        /// </summary>
        public void Reset()
        {
            enumerationStarted = false;
            enumerator.Reset();
        }

        #endregion
    }
}
