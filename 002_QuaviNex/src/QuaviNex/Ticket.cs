/*
 * Turns a JSON reply into a list of Ticket objects, one for each element of its "tickets" array,
 * each built from that element's table.
 */
using System.Collections;
using System.Collections.Generic;
using GGLVendor;

namespace QuaviNex
{
	/// <summary>
	/// Status of one ticket, as answered by queryTicketStatus.
	/// </summary>
	public class Ticket : PluginObjectBase
	{
		// json keys
		private const string KEY_TICKETS = "tickets";

		public Ticket(Hashtable jsonData) : base(jsonData)
		{
		}

		public static List<Ticket> parseList(string json)
		{
			List<Ticket> tickets = new List<Ticket>();
			Hashtable table = MiniJSON.JsonDecode(json) as Hashtable;
			ArrayList ts = table[KEY_TICKETS] as ArrayList;
			// A missing or non-array "tickets" value gives an empty list.
			if (ts != null)
			{
				foreach (object t in ts)
				{
					tickets.Add(new Ticket(t as Hashtable));
				}
			}
			return tickets;
		}
	}
}
