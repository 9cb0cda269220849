// Stand-in for ArabicSupport (Arabic letter shaping for display): a plain stand-in, not the real
// library. The text is returned as it is.
namespace ArabicSupport
{
    public static class ArabicFixer
    {
        public static string Fix(string text, bool option1, bool option2)
        {
            return text;
        }
    }
}
