namespace Jalnerel.Mobile.Validators
{
	/// <summary>
	/// A validator is a pattern the whole text must match; null never matches.
	/// </summary>
	internal abstract class Validator
	{
		protected abstract string Regex { get; }

		public abstract bool IsValid(string text);

		protected bool IsValidBase(string text)
		{
			return text != null && System.Text.RegularExpressions.Regex.IsMatch(text, Regex);
		}
	}
}
