/*
 * Carries the session id and contact id produced by a sign-in.
 */
using System;

namespace Jalnerel.Mobile.SharedServices.Models
{
	public class SignInResult
	{
		public SignInResult()
		{
		}

		public Guid SessionId { get; set; }
		public Guid ContactId { get; set; }
	}
}
