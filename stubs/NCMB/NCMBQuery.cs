// Working replacement for the NCMB SDK's query: conditions, order, skip and limit, run on the
// in-memory store of NCMBObject.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NCMB
{
	public class NCMBQuery<T> where T : NCMBObject
	{
		readonly string className;
		readonly List<KeyValuePair<string, object>> conditions = new List<KeyValuePair<string, object>>();
		readonly List<KeyValuePair<string, bool>> orders = new List<KeyValuePair<string, bool>>();

		public NCMBQuery(string className)
		{
			this.className = className;
		}

		public int Skip { get; set; }
		public int Limit { get; set; } = int.MaxValue;

		// Every condition must hold.
		public NCMBQuery<T> WhereEqualTo(string key, object value)
		{
			conditions.Add(new KeyValuePair<string, object>(key, value));
			return this;
		}

		public NCMBQuery<T> OrderByAscending(string key)
		{
			orders.Clear();
			return AddAscendingOrder(key);
		}

		public NCMBQuery<T> OrderByDescending(string key)
		{
			orders.Clear();
			return AddDescendingOrder(key);
		}

		public NCMBQuery<T> AddAscendingOrder(string key)
		{
			orders.Add(new KeyValuePair<string, bool>(key, true));
			return this;
		}

		public NCMBQuery<T> AddDescendingOrder(string key)
		{
			orders.Add(new KeyValuePair<string, bool>(key, false));
			return this;
		}

		// Calls back with copies of the matching records, so a change is kept only by a save.
		public void FindAsync(Action<List<T>, NCMBException> callback)
		{
			if (string.IsNullOrEmpty(className))
			{
				NCMBServer.Reply(() => callback(null, new NCMBException("No class name.")));
				return;
			}
			List<NCMBObject> records;
			NCMBObject.Store.TryGetValue(className, out records);
			IEnumerable<NCMBObject> found = (records ?? new List<NCMBObject>()).Where(r => conditions.All(c => Same(r.Field(c.Key), c.Value)));
			// OrderBy is stable, so records equal on every key keep the order they were saved in.
			IOrderedEnumerable<NCMBObject> sorted = found.OrderBy(r => 0);
			foreach (KeyValuePair<string, bool> order in orders)
			{
				string key = order.Key;
				sorted = order.Value ? sorted.ThenBy(r => r.Field(key), Comparer<object>.Create(Compare)) : sorted.ThenByDescending(r => r.Field(key), Comparer<object>.Create(Compare));
			}
			List<T> result = sorted.Skip(Skip).Take(Limit).Select(r => (T)r.Copy()).ToList();
			NCMBServer.Reply(() => callback(result, null));
		}

		static bool IsNumber(object value)
		{
			return value is int || value is long || value is float || value is double || value is decimal;
		}

		// Numbers are equal by value, whatever their type.
		static bool Same(object stored, object wanted)
		{
			if (IsNumber(stored) && IsNumber(wanted))
			{
				return Convert.ToDouble(stored) == Convert.ToDouble(wanted);
			}
			return Equals(stored, wanted);
		}

		// A missing field comes first; numbers by value, text by ordinal, dates by time.
		static int Compare(object a, object b)
		{
			if (a == null || b == null)
			{
				return (a == null ? 0 : 1) - (b == null ? 0 : 1);
			}
			if (IsNumber(a) && IsNumber(b))
			{
				return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
			}
			if (a is string || b is string)
			{
				return string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
			}
			return Comparer<object>.Default.Compare(a, b);
		}
	}
}
