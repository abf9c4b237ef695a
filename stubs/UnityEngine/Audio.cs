// stand-in for the unity engine: sound and animator state, no output
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private float end;

        // true until the clip's length has played
        public bool isPlaying => clip != null && Engine.time < end;

        public void Play()
        {
            end = Engine.time + clip.length;
            Engine.started.Add(clip.name);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// This stub stores any name without a controller, whereas Unity's Animator only keeps the
        /// parameters its controller defines and warns on others.
        /// </summary>
        private Dictionary<string, float> values = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            values[name] = value;
        }

        public float GetFloat(string name)
        {
            return values.GetValueOrDefault(name);
        }

        public void SetBool(string name, bool value)
        {
            SetFloat(name, value ? 1f : 0f);
        }

        public bool GetBool(string name)
        {
            return GetFloat(name) != 0f;
        }
    }
}
