/*
 * Extends a list view item with a key/value pair held in a DictionaryEntry, plus indoor type,
 * model and connection node numbers.
 */
using System.Collections;
using System.Windows.Forms;

namespace Inst_Const.CustomTool
{
	public class ListViewItemEx : ListViewItem
	{
		private DictionaryEntry nodeEntry;
        private int g_INDR_Type;
        private int g_INDR_Model;
        private int g_cnctNode;
		
		public ListViewItemEx()
		{
		}

		public string ItemKey {
			get {
				// A missing key reads as an empty string instead of null.
				if (nodeEntry.Key == null){
					return "";
				}else{
					return nodeEntry.Key.ToString();
				}
			}
			set {nodeEntry.Key = value;}
		}

		public object ItemValue {
			get { return nodeEntry.Value; }
			set { nodeEntry.Value = value; }
		}

		/// <summary>
		/// DictionaryEntry is a struct, so this returns a copy, and changes made to it do not reach
		/// the item.
		/// </summary>
		public DictionaryEntry Entry {
			get { return nodeEntry; }
		}

		public object Key {
			get {	return nodeEntry.Key; }
		}

		public object Value {
			get { return nodeEntry.Value; }
		}
        public int INDR_Model { get { return g_INDR_Model; } set { g_INDR_Model = value; } }
        public int INDR_Type { get { return g_INDR_Type; } set { g_INDR_Type = value; } }
        public int CnctNode { get { return g_cnctNode; } set { g_cnctNode = value; } }

    }
}
