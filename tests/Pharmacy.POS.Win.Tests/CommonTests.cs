/*
 * Checks that StringCipher's output differs from its input and decrypts back to it. It also checks
 * that ToDescription takes a Description attribute first, then the member name, then the bare
 * number, and that GenerateSource lists the defined members as Cash, Card.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Pharmacy.POS.Win.Common;
using Xunit;

namespace Pharmacy.POS.Win.Tests
{
    public class CommonTests
    {
        [Fact]
        public void StringCipherRoundTripsAndHidesText()
        {
            string secret = "token: Ключ-123";
            string cipher = StringCipher.EncryptString(secret);

            Assert.NotEqual(secret, cipher);
            Assert.Equal(secret, StringCipher.DecryptString(cipher));
        }

        private enum Caption
        {
            [Description("Наличные")]
            Cash = 1,
            Card = 2
        }

        [Fact]
        public void EnumCaptionsUseDescriptionThenNameThenNumber()
        {
            Assert.Equal("Наличные", Caption.Cash.ToDescription());
            Assert.Equal("Card", Caption.Card.ToDescription());
            // 7 names no member, so there is neither an attribute nor a name to show, and the
            // number's text is expected.
            Assert.Equal("7", ((Caption)7).ToDescription());

            var source = EnumHelper.GenerateSource<Caption>();
            Assert.Equal(new[] { "Наличные", "Card" }, source.Select(s => s.Name));
            Assert.Equal(new[] { Caption.Cash, Caption.Card }, source.Select(s => s.Type).ToArray());
        }
    }
}
