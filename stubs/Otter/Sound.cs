// Stand-in for Otter's Sound. There is no audio device: a sound file is looked for as the real
// loader would, but nothing plays.
namespace Otter
{
    public class Sound
    {
        public float Volume = 1;

        public Sound(string path, bool loop = false) => Graphic.Load(path);

        public bool IsPlaying => false;

        public void Play() { }
    }
}
