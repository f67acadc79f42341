using System;
using System.Text;

namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// A non-negative whole number of any length, kept as its decimal digits, as in the digit
    /// runs of batch names ("Batch 0099").
    /// </summary>
    public class BigInteger
    {
        /// <summary>
        /// The digits, most significant first, with no leading zeros ("0" for zero).
        /// </summary>
        private readonly string _digits;

        /// <summary>
        /// digits must be decimal digits only; leading zeros are dropped.
        /// </summary>
        public BigInteger(string digits)
        {
            if (string.IsNullOrEmpty(digits))
                throw new ArgumentException("No digits.", "digits");
            foreach (char digit in digits)
            {
                if (digit < '0' || digit > '9')
                    throw new ArgumentException("Not a decimal digit: " + digit, "digits");
            }
            _digits = digits.TrimStart('0');
            if (_digits.Length == 0)
                _digits = "0";
        }

        public static BigInteger operator ++(BigInteger value)
        {
            StringBuilder digits = new StringBuilder(value._digits);
            int position = digits.Length - 1;
            while (position >= 0 && digits[position] == '9')
            {
                digits[position] = '0';
                position--;
            }
            if (position < 0)
                digits.Insert(0, '1');
            else
                digits[position]++;
            return new BigInteger(digits.ToString());
        }

        /// <summary>
        /// The number padded with leading zeros to at least digitCount digits.
        /// </summary>
        public string ToStringWithLeading(int digitCount)
        {
            return _digits.PadLeft(digitCount, '0');
        }

        public override string ToString()
        {
            return _digits;
        }
    }
}
