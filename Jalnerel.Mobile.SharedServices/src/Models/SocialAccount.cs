/*
 * Serializable link between a contact and a social network account: the network type, the
 * account's string id and its token.
 */
using Jalnerel.Mobile.SharedServices.Enums;
using System;

namespace Jalnerel.Mobile.SharedServices.Models
{
    [Serializable]
    public class SocialAccount
	{
		public SocialAccount()
		{
		}

		public SocialType Type { get; set; }
		public Guid ContactId { get; set; }
		public string Id { get; set; }
		public string Token { get; set; }
	}
}
