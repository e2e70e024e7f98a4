/*
 * Runs a callback once after a delay, unless Stop is called first.
 */
using System;
using System.Threading;
using Zenmelio.Abstractions;
using Zenmelio.Localization;
using Xamarin.Essentials;
using Xamarin.Forms;
using Talrira.XForms.Helpers;

namespace Zenmelio.Helpers {
    public class Timer {
        TimeSpan timespan;
        Action callback;
        CancellationTokenSource cancellation;

        public Timer(TimeSpan timespan, Action callback) {
            this.timespan = timespan;
            this.callback = callback;
            cancellation = new CancellationTokenSource();
        }

        public void Start()
        {
            // Captures the source that is current now. A later Stop swaps in a fresh source and
            // cancels this one, so this pending tick then skips the callback.
            CancellationTokenSource cts = cancellation; // safe copy
            Device.StartTimer(timespan, () =>
            {
                if (cts.IsCancellationRequested) return false;
                callback.Invoke();
                // Returning false keeps Device.StartTimer from repeating.
                return false;
            });
        }

        public void Stop()
        {
            // A Start after Stop captures the new, uncancelled source and fires normally.
            Interlocked.Exchange(ref cancellation, new CancellationTokenSource()).Cancel();
        }

        public void Dispose() {
            this.Stop();
        }
    }
}
