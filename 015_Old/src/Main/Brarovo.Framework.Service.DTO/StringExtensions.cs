/*
 * Extension that hides the middle of a string, keeping a head and tail of equal length.
 */
using System;
using System.Linq;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front
{
    public static class Util
    {
        [NotNull]
        public static string Mask([NotNull] this string stringToMask)
        {
            // Null is rejected; strings shorter than four characters come back unmasked.
            if (stringToMask == null) throw new ArgumentNullException("stringToMask");
            if (string.IsNullOrEmpty(stringToMask) || stringToMask.Length<4)
                return stringToMask;
            // Visible characters total half the length, capped at 8 and rounded up to even: length
            // 11 gives 5, then 6, start 3, so 12345678901 becomes 123*****901; length 20 keeps 4
            // plus 4 around 12 stars.
            int count = Math.Min(stringToMask.Length / 2, 8);
            count = (count%2==0) ? count : count+1;
            int start = count / 2;
            // Грязный хак для безопасного формата номера телефона при применении домешивания
            return stringToMask.Substring(0,start) 
                + new string('*', stringToMask.Length - count)
                + stringToMask.Substring(stringToMask.Length - start);
        }
    }
}
