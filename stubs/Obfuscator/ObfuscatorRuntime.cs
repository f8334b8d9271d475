// Stand-in for the obfuscator's runtime, which the decompiled files call but which is not part of
// this source. The initializer does nothing; the string calls never give the hidden text: each
// returns a placeholder, the key written as 32 hexadecimal digits.
namespace GQDo1JHu0SZaSVZYoH
{
    internal static class y9QxMPcmpsyFBxX5WF
    {
        internal static void lTTjBftzJdyxG()
        {
        }
    }
}

namespace j5wkyNJoEQPLa8Rspw
{
    internal static class HRi1oSK7k1NQfXUmwB
    {
        internal static string jaF3pdf1Vb(int key) => key.ToString("x32");
    }
}

internal static class StringTable
{
    internal static string Get(int key) => j5wkyNJoEQPLa8Rspw.HRi1oSK7k1NQfXUmwB.jaF3pdf1Vb(key);
}
