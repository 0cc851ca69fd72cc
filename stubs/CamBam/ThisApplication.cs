// Stand-in for CamBam's plug-in API (CamBam, CamBam.Util), not CamBam: only what the DragKnife plug-in calls.
using System;

namespace CamBam
{
    public static class ThisApplication
    {
        // CamBam's message log
        public static void AddLogMessage(string message) => Console.WriteLine(message);
    }
}

namespace CamBam.Util
{
    public static class TextTranslation
    {
        // no language files: the text as it is
        public static string Translate(string text) => text;
    }
}
