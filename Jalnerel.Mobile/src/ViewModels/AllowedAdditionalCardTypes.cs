namespace Jalnerel.Mobile.ViewModels
{
	/// <summary>
	/// Card.CollaborationType of an additional card, numbered as
	/// AccountService.UpdateAllowAdditionalCard writes it from the card's two switches: 1 only
	/// bonus reduction on, 2 only bonus accrual on, 3 both.
	/// </summary>
	public enum AllowedAdditionalCardTypes
	{
		Accrual = 1,
		Reduction = 2,
		Both = 3
	}
}
