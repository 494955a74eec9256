namespace Jalnerel.Mobile.Enums
{
	/// <summary>
	/// The numeric values may be stored or sent, so keep them fixed.
	/// </summary>
	public enum ConfimCode
	{
		/// <summary>
		/// Авторизация и окончание регистрации
		/// </summary>
		EndRegister = 0,

		/// <summary>
		/// проверка одноразового пороля
		/// </summary>
		ValidateTempPassword = 1,

		/// <summary>
		/// проверка смены пароля
		/// </summary>
		ChangePassword = 2,

		/// <summary>
		/// Подтверждение email при входе
		/// </summary>
		InputLogin = 3,

		/// <summary>
		/// Валидация нового пороля
		/// </summary>
		NewPassword = 4
	}
}
