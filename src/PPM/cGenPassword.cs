/*
 * Builds random passwords from a cryptographic random source: each character first picks one of
 * four character groups at random, then a code inside that group; a length of zero yields an empty
 * string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace PPM
{
    static class cGenPassword
    {
        public static string GenPassword(byte length)
        {
            using (RNGCryptoServiceProvider r = new RNGCryptoServiceProvider())
            {
                string pass = "";

                for (byte i = 0; i < length; i++)
                {
                    pass += GetRandomSymbol(r);
                }

                return pass;
            }
        }

        private static int NextRandom(RNGCryptoServiceProvider ran, int minValue, int maxValue)
        {
            byte[] buffer = new byte[4];
            ran.GetBytes(buffer);
            uint value = BitConverter.ToUInt32(buffer, 0);
            // Maps four random bytes to the half-open range from minValue up to but not including
            // maxValue; for 48 and 58 the width is 10, so a value of 1234567 gives 7, plus 48, the
            // character '7'.
            return minValue + (int)(value % (uint)(maxValue - minValue));
        }

        private static char GetRandomSymbol(RNGCryptoServiceProvider ran)
        {
            char r='a';
            // The result is 0 to 3, so one of the four cases always replaces the initial 'a'.
            switch(NextRandom(ran, 0, 4))
            {
                case 0:
                    r = (char)NextRandom(ran, 33, 38);
                    break;
                case 1:
                    r = (char)NextRandom(ran, 48, 58);
                    break;
                case 2:
                    r = (char)NextRandom(ran, 65, 91);
                    break;
                case 3:
                    r = (char)NextRandom(ran, 97, 123);
                    break;
            }
            return r;
        }
    }
}
