// Stand-in for the real-name (ID card) verification service: no registry is reachable. It checks what can be
// checked offline, the ID number's form, birth date and check digit (GB 11643), and answers with the age.
using System;
using System.Globalization;

namespace com.bribevex.SDK
{
    public static class RealNameVerifier
    {
        private static readonly int[] Weights = { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 };
        private const string CheckCodes = "10X98765432";

        /// <summary>
        /// Callback (passed, age); age is -1 when not passed.
        /// </summary>
        public static void Verify(string name, string idNumber, DateTime today, Action<bool, int> callback)
        {
            DateTime birth;
            if (string.IsNullOrEmpty(name) || idNumber == null || idNumber.Length != 18
                || !DateTime.TryParseExact(idNumber.Substring(6, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out birth)
                || birth > today)
            {
                callback(false, -1);
                return;
            }
            int sum = 0;
            for (int i = 0; i < 17; i++)
            {
                if (!char.IsDigit(idNumber[i]))
                {
                    callback(false, -1);
                    return;
                }
                sum += (idNumber[i] - '0') * Weights[i];
            }
            if (char.ToUpperInvariant(idNumber[17]) != CheckCodes[sum % 11])
            {
                callback(false, -1);
                return;
            }
            int age = today.Year - birth.Year;
            if (birth.AddYears(age) > today)
            {
                age--;
            }
            callback(true, age);
        }
    }
}
