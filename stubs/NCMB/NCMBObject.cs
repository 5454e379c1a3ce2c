// Working replacement for the NCMB SDK, the client of the NIFTY Cloud mobile backend, which can't be
// had here: the server is one store of records in memory, shared by the whole process. It answers at
// once, so each callback runs before its call returns, unless a host holds the answers (NCMBServer).
using System;
using System.Collections.Generic;

namespace NCMB
{
	// The stand-in's network: a host may hold the answers and deliver them later, as a real server's
	// arrive after the call has returned.
	public static class NCMBServer
	{
		public static bool Deferred;

		static readonly Queue<Action> answers = new Queue<Action>();

		internal static void Reply(Action answer)
		{
			if (Deferred)
			{
				answers.Enqueue(answer);
			}
			else
			{
				answer();
			}
		}

		// Delivers the held answers in the order of their calls.
		public static void Answer()
		{
			while (answers.Count > 0)
			{
				answers.Dequeue()();
			}
		}
	}

	public class NCMBException : Exception
	{
		public NCMBException(string message) : base(message)
		{
		}
	}

	public class NCMBObject
	{
		// The saved records by class name, each list in the order of the first saves.
		internal static readonly Dictionary<string, List<NCMBObject>> Store = new Dictionary<string, List<NCMBObject>>();

		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		public NCMBObject(string className)
		{
			ClassName = className;
		}

		public string ClassName { get; }
		public string ObjectId { get; private set; }
		public DateTime? CreateDate { get; private set; }
		public DateTime? UpdateDate { get; private set; }

		// Reading a field that the record lacks throws.
		public object this[string key]
		{
			get { return fields[key]; }
			set { fields[key] = value; }
		}

		public bool ContainsKey(string key)
		{
			return fields.ContainsKey(key);
		}

		// Writes the record into the store: a new one gets its id and creation date.
		public void SaveAsync()
		{
			List<NCMBObject> records;
			if (!Store.TryGetValue(ClassName, out records))
			{
				records = Store[ClassName] = new List<NCMBObject>();
			}
			UpdateDate = DateTime.Now;
			int index = ObjectId == null ? -1 : records.FindIndex(r => r.ObjectId == ObjectId);
			if (index < 0)
			{
				ObjectId = Guid.NewGuid().ToString("N").Substring(0, 16);
				CreateDate = UpdateDate;
				records.Add(Copy());
			}
			else
			{
				records[index] = Copy();
			}
		}

		internal NCMBObject Copy()
		{
			NCMBObject copy = new NCMBObject(ClassName);
			copy.ObjectId = ObjectId;
			copy.CreateDate = CreateDate;
			copy.UpdateDate = UpdateDate;
			foreach (KeyValuePair<string, object> field in fields)
			{
				copy.fields[field.Key] = field.Value;
			}
			return copy;
		}

		// The record's own fields stand beside the others in conditions and orders.
		internal object Field(string key)
		{
			object value;
			if (key == "objectId")
			{
				return ObjectId;
			}
			if (key == "createDate")
			{
				return CreateDate;
			}
			if (key == "updateDate")
			{
				return UpdateDate;
			}
			fields.TryGetValue(key, out value);
			return value;
		}
	}

	public class NCMBUser
	{
		// A sign-in stand-in: the user is a record of class "user" with that userName and password.
		public static void LogInAsync(string userName, string password, Action<NCMBException> callback)
		{
			NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject>("user");
			query.WhereEqualTo("userName", userName);
			query.WhereEqualTo("password", password);
			query.FindAsync((List<NCMBObject> users, NCMBException e) => {
				callback(e ?? (users.Count == 0 ? new NCMBException("Wrong user name or password.") : null));
			});
		}
	}
}
