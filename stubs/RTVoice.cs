// Stand-in for the text-to-speech engine (Crosstales.RTVoice), a device: it writes the line it would
// speak to the log.
using UnityEngine;

namespace Crosstales.RTVoice
{
    public static class Speaker
    {
        public static void Speak(string text, AudioSource source, Model.Voice voice, bool speakImmediately,
            float rate, float pitch, string outputFile, float volume) => Debug.Log("Speaker: " + text);
    }
}

namespace Crosstales.RTVoice.Model
{
    public class Voice { }
}

// A namespace exists in a built assembly only through a type in it, so this one holds an empty one.
namespace Crosstales.RTVoice.Model.Enum
{
    internal static class Placeholder { }
}
