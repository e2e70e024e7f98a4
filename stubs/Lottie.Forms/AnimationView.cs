// Stand-in for Com.Airbnb.Xamarin.Forms.Lottie (not served here): an animation view that draws
// nothing. A playback that does not loop ends one second after it starts, and then runs
// PlaybackFinishedCommand on the UI thread.
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        string animation;
        bool loop = true;
        bool isPlaying;
        int playback;

        public string Animation { get => animation; set { animation = value; Restart(); } }
        public bool Loop { get => loop; set { loop = value; Restart(); } }
        public bool AutoPlay { get; set; }
        public bool IsPlaying { get => isPlaying; set { isPlaying = value; Restart(); } }
        public ICommand PlaybackFinishedCommand { get; set; }

        void Restart()
        {
            var current = ++playback;
            if (!isPlaying || loop)
                return;

            Device.StartTimer(TimeSpan.FromSeconds(1), () =>
            {
                // A later change of animation, loop or play state starts a new playback.
                if (current == playback && isPlaying && !loop)
                    PlaybackFinishedCommand?.Execute(null);
                return false;
            });
        }
    }
}
