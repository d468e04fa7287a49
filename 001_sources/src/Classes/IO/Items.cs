/*
 * Feed items of one channel that pass each item's change and unread flags up to the channel, and
 * that can find an item by its date string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MELSALIO.RSS.Classes.IO
{
	/// <summary>
	/// Summary description for Items.
	/// </summary>
	public partial class Items : List<Item>
	{
		public bool IsChanged
		{
			get
			{
				for(int i = 0; i < this.Count; i++) {
					if(this[i].IsChanged)
						return true;
				}

				return false;
			}
		}

		public bool IsUnread
		{
			set
			{
				for(int i = 0; i < this.Count; i++) {
					this[i].IsUnread = value;
				}
			}
		}

		public int UnreadCount
		{
			get
			{
				int nUnreadCount = 0;

				for(int i = 0; i < this.Count; i++) {
					if(this[i].IsUnread) {
						nUnreadCount++;
					}
				}

				return nUnreadCount;
			}
		}



		/// <summary>
		/// The match ignores case and returns the first index, or -1. File.AppendFile treats the
		/// date as the item's identity, so two items with the same date count as one.
		/// </summary>
		public int FindByDate(string strDate)
		{
			string str = strDate.ToLower();
			for(int i = 0; i < this.Count; i++) {
				if(this[i].Date.ToLower() == str) {
					return i;
				}
			}

			return - 1;
		}
	}
}
