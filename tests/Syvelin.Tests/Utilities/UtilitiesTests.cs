/*
 * Unit tests for the utility helpers: check-digit validators for IBAN, NIB and NIF, salted
 * hashing, member-name extraction from lambda expressions, and adding working days to a date.
 */
using System;
using System.Linq.Expressions;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;
using Syvelin.Utilities.Security;
using Syvelin.Utilities.Validacao;
using Xunit;

namespace Syvelin.Tests.Utilities
{
    public class ValidacaoTests
    {
        [Fact]
        public void Iso7064Mod9710_ValidaIban()
        {
            Assert.True(Iso7064Mod9710Validador.Valida("PT50000201231234567890154"));
            // Changing only the final digit must make the mod 97-10 check fail.
            Assert.False(Iso7064Mod9710Validador.Valida("PT50000201231234567890155"));
        }

        [Fact]
        public void Iso7064Mod9710_RecalculaCheckDigito()
        {
            // The XX placeholder is replaced by the computed digits, here 91.
            Assert.Equal("ES9121000418450200051332", Iso7064Mod9710Validador.RecalculaCheckDigito("ESXX21000418450200051332"));
        }

        [Fact]
        public void NIB_Valida()
        {
            // This NIB is the IBAN from the first test without its PT50 prefix, so both validators
            // are checked against the same account digits.
            Assert.True(NIBCheckDigitoValidador.Valida("000201231234567890154"));
            Assert.False(NIBCheckDigitoValidador.Valida("000201231234567890155"));
        }

        [Fact]
        public void NIF_Valida()
        {
            Assert.True(NIFPortugualCheckDigitValidador.Valida("123456789"));
            Assert.False(NIFPortugualCheckDigitValidador.Valida("123456788"));
        }
    }

    public class SaltEncoderTests
    {
        [Fact]
        public void Encode_DeterministicoEDependeDoSalt()
        {
            string salt = SaltEncoder.NewSalt();
            string hash = SaltEncoder.Encode(3, salt, "Admin");
            Assert.Equal(hash, SaltEncoder.Encode(3, salt, "Admin"));
            // A fresh salt must change the hash for the same input.
            Assert.NotEqual(hash, SaltEncoder.Encode(3, SaltEncoder.NewSalt(), "Admin"));
            // Both values must fit in 256 characters.
            Assert.True(hash.Length <= 256 && salt.Length <= 256);
        }
    }

    public class MemberExtensionsTests
    {
        private class Exemplo
        {
            public string Nome { get; set; }
            public int Numero { get; set; }
        }

        [Fact]
        public void NameOf_PropriedadeETipoValorComCast()
        {
            var x = new Exemplo();
            Assert.Equal("Nome", Member.NameOf(() => x.Nome));
            // Casting to Func<object> boxes the int, which wraps the member access in a Convert
            // node; NameOf must look through it to find Numero.
            Assert.Equal("Numero", Member.NameOf((Expression<Func<object>>)(() => x.Numero)));
        }

        [Fact]
        public void AddWorkdays_SaltaFimDeSemana()
        {
            // Sexta-feira 2024-03-01 + 1 dia útil = segunda-feira 2024-03-04
            Assert.Equal(new DateTime(2024, 3, 4), new DateTime(2024, 3, 1).AddWorkdays(1));
            // Friday plus three working days skips Saturday and Sunday: Monday 4, Tuesday 5,
            // Wednesday 6.
            Assert.Equal(new DateTime(2024, 3, 6), new DateTime(2024, 3, 1).AddWorkdays(3));
        }
    }
}
