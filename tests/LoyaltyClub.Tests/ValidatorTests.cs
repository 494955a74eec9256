/*
 * Each theory row gives an input and whether the validator's IsValid should accept it. The null
 * and empty rows expect false rather than an exception.
 */
using Jalnerel.Mobile.Validators;
using Xunit;

namespace LoyaltyClub.Tests
{
    /// <summary>
    /// The rules the registration, login and profile forms check input with.
    /// </summary>
    public class ValidatorTests
    {
        /// <summary>
        /// Only "+7" followed by exactly ten digits passes. "+7900123456" has nine digits and
        /// "+790012345678" has eleven; a leading 8, brackets or a letter also fail.
        /// </summary>
        [Theory]
        [InlineData("+79001234567", true)]
        [InlineData("+70001112233", true)]
        [InlineData("89001234567", false)]
        [InlineData("+7900123456", false)]
        [InlineData("+790012345678", false)]
        [InlineData("+7(900)1234567", false)]
        [InlineData("+7900123456a", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void PhoneIsPlusSevenAndTenDigits(string text, bool valid)
        {
            Assert.Equal(valid, new PhoneValidator().IsValid(text));
        }

        /// <summary>
        /// Requires name@domain with a dot in the domain. Dots and '+' are allowed in the name; a
        /// space, an empty name, a doubled '@' or a trailing dot fail.
        /// </summary>
        [Theory]
        [InlineData("ivan@mail.ru", true)]
        [InlineData("i.petrov+club@shop.example.com", true)]
        [InlineData("ivan@mail", false)]
        [InlineData("ivan mail@mail.ru", false)]
        [InlineData("@mail.ru", false)]
        [InlineData("ivan@@mail.ru", false)]
        [InlineData("ivan@mail.", false)]
        [InlineData(null, false)]
        public void EmailHasNameAtDomainWithDot(string text, bool valid)
        {
            Assert.Equal(valid, new EmailValidator().IsValid(text));
        }

        /// <summary>
        /// Two or more Cyrillic (including ё) or Latin letters, with a hyphen only between letters.
        /// A single letter, a digit, a leading hyphen or a trailing space fail.
        /// </summary>
        [Theory]
        [InlineData("Ян", true)]
        [InlineData("Анна-Мария", true)]
        [InlineData("Артём", true)]
        [InlineData("Anna", true)]
        [InlineData("А", false)]
        [InlineData("Иван1", false)]
        [InlineData("-Иван", false)]
        [InlineData("Иван ", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void NameIsTwoOrMoreLetters(string text, bool valid)
        {
            Assert.Equal(valid, new NameValidator().IsValid(text));
        }

        /// <summary>
        /// Exactly thirteen digits: twelve or fourteen digits fail, as do an inner space or a
        /// letter.
        /// </summary>
        [Theory]
        [InlineData("2600000000017", true)]
        [InlineData("1234567890123", true)]
        [InlineData("260000000001", false)]
        [InlineData("26000000000170", false)]
        [InlineData("26000 0000017", false)]
        [InlineData("26000000000a7", false)]
        [InlineData(null, false)]
        public void CardNumberIsThirteenDigits(string text, bool valid)
        {
            Assert.Equal(valid, new CardNubmerValidator().IsValid(text));
        }

        /// <summary>
        /// At least eight Latin letters or digits, and digits are not required: "ABCDEFGHIJ"
        /// passes. "abc1234" has seven characters and fails; '!', a space or Cyrillic letters also
        /// fail.
        /// </summary>
        [Theory]
        [InlineData("abc12345", true)]
        [InlineData("ABCDEFGHIJ", true)]
        [InlineData("abc1234", false)]
        [InlineData("abc1234!", false)]
        [InlineData("пароль123", false)]
        [InlineData("abc 12345", false)]
        [InlineData(null, false)]
        public void PasswordIsEightOrMoreLatinLettersOrDigits(string text, bool valid)
        {
            Assert.Equal(valid, new PasswordValidator().IsValid(text));
        }
    }
}
