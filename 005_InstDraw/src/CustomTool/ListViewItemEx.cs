/*
 * A ListViewItem that also carries a key/value pair and the indoor and outdoor unit identifiers
 * for its row. The pair lives in one DictionaryEntry field: ItemKey and ItemValue write it, and
 * Entry, Key and Value read it.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Inst_Draw.CustomTool
{
	public class ListViewItemEx : ListViewItem
	{
		public ListViewItemEx()
		{
		}

		/// <summary>
		/// DictionaryEntry is a struct, so the setters change this field in place, while Entry
		/// returns a copy whose changes never reach the item.
		/// </summary>
		private DictionaryEntry nodeEntry = new DictionaryEntry();
		private int g_INDR_Type;
		private int g_INDR_Model;
		private int g_cnctNode;
		private string g_Outdr_UName = "";
		private string g_OutDR_Name = "";
		private string g_INDR_UName = "";
		private string g_INDR_Name = "";

		/// <summary>
		/// Returns an empty string instead of null when no key is set; Key returns the raw object,
		/// null included.
		/// </summary>
		public string ItemKey
		{
			get
			{
				if (this.nodeEntry.Key == null)
				{
					return "";
				}
				else
				{
					return this.nodeEntry.Key.ToString();
				}
			}
			set
			{
				this.nodeEntry.Key = value;
			}
		}

		public Object ItemValue
		{
			get
			{
				return this.nodeEntry.Value;
			}
			set
			{
				this.nodeEntry.Value = value;
			}
		}

		public DictionaryEntry Entry
		{
			get
			{
				return this.nodeEntry;
			}
		}

		public Object Key
		{
			get
			{
				return this.nodeEntry.Key;
			}
		}

		public Object Value
		{
			get
			{
				return this.nodeEntry.Value;
			}
		}

		public int INDR_Model
		{
			get
			{
				return this.g_INDR_Model;
			}
			set
			{
				this.g_INDR_Model = value;
			}
		}

		public int INDR_Type
		{
			get
			{
				return this.g_INDR_Type;
			}
			set
			{
				this.g_INDR_Type = value;
			}
		}

		public int CnctNode
		{
			get
			{
				return this.g_cnctNode;
			}
			set
			{
				this.g_cnctNode = value;
			}
		}

		public string Outdr_UName
		{
			get
			{
				return this.g_Outdr_UName;
			}
			set
			{
				this.g_Outdr_UName = value;
			}
		}

		public string OutDR_Name
		{
			get
			{
				return this.g_OutDR_Name;
			}
			set
			{
				this.g_OutDR_Name = value;
			}
		}

		public string INDR_UName
		{
			get
			{
				return this.g_INDR_UName;
			}
			set
			{
				this.g_INDR_UName = value;
			}
		}

		public string INDR_Name
		{
			get
			{
				return this.g_INDR_Name;
			}
			set
			{
				this.g_INDR_Name = value;
			}
		}

	}

}
