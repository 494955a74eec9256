/*
 * Holds a social-network user's profile fields as plain settable properties. id is nullable, so a
 * profile without one is not confused with zero, and the photo lookups build their request URLs
 * from it.
 */
using System;

namespace Jalnerel.Mobile.Models
{
	public class UserData
	{
		public UserData ()
		{
		}
		public string birthday { get; set; }
		public string email { get; set; }
		public string phone { get; set; }

		public string first_name { get; set; }
		public string gender { get; set; }
		//nullable
		public long? id { get; set; }
		public string last_name { get; set; }

		public string link { get; set; }
		public string locale { get; set; }

		public string name { get; set; }

		public int timezone { get; set; }
		public DateTime? updated_time { get; set; }

		public bool verified { get; set; }
	}
}
