namespace Jalnerel.Mobile.Helpers
{
	/// <summary>
	/// Texts of the sign-in and card prompts (InfoRegView_IOS) on the office and card pages.
	/// </summary>
	public static class TextConstants
	{
		public const string InputTextPageMyOffice = "Войдите или зарегистрируйтесь, чтобы видеть свой баланс, покупки и персональные предложения.";
		public const string InputTextPageCard = "Войдите или зарегистрируйтесь, чтобы пользоваться картой клуба.";
		public const string CardTextPageCard = "К вашему профилю не привязана карта. Добавьте карту, чтобы копить и тратить бонусы.";
	}
}
