namespace Jalnerel.Mobile.Helpers
{
	/// <summary>
	/// Contact.CommunicationMethod values as the profile reads them back into its e-mail and SMS
	/// switches. The numbers are those AccountService.UpdateCommunicationMethod writes: 2 for
	/// e-mail only, 3 for phone only, 6 for both; 5 is mail (CommunicationMethodEnum.Mail).
	/// </summary>
	public enum CommunicationMethodType
	{
		SMS = 2,
		SmsEmail = 3,
		Mailing = 5,
		Email = 6
	}
}
