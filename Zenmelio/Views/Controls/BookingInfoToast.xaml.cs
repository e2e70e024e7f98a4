/*
 * A Frame toast that slides up and fades in when shown, then slides down and fades out when
 * hidden, either on tap or through the timer that Show starts. OnSizeAllocated measures the hidden
 * offset, so Reset and Hide only move it off-screen once a real height is known. ShowAction hands
 * Show out through a binding so another object can trigger it.
 */
using Zenmelio.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Talrira.XForms.Helpers;

namespace Zenmelio.Views.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingInfoToast : Frame
    {
        /// <summary>
        /// Vertical translation that puts the toast out of sight; stays 0 until a height above 2 is
        /// allocated.
        /// </summary>
        private double positionHidden;
        /// <summary>
        /// True from Show until Hide; OnSizeAllocated reads it so a re-layout leaves a visible
        /// toast in place.
        /// </summary>
        private bool shown;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(BookingInfoToast),
                propertyChanged: (b, o, n) => (b as BookingInfoToast).TextChanged());

        void TextChanged()
        {
            this.label.Text = Text;
        }

        public Func<Task> ShowAction
        {
            get { return (Func<Task>)GetValue(ShowActionProperty); }
            private set { SetValue(ShowActionProperty, value); }
        }
        /// <summary>
        /// OneWayToSource pushes the Show delegate set in the constructor out to the bound source
        /// instead of reading one in.
        /// </summary>
        public static readonly BindableProperty ShowActionProperty =
          BindableProperty.Create(nameof(ShowAction), typeof(Func<Task>), typeof(BookingInfoToast),
              defaultBindingMode: BindingMode.OneWayToSource);

        public BookingInfoToast()
        {
            this.ShowAction = Show;

            this.Opacity = 0;

            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Skips the placeholder sizes reported before layout. The hidden offset is the height
            // plus the bottom margin, e.g. 80 + 20 = 100 units down. A toast on screen stays.
            if (height > 2)
            {
                this.positionHidden = this.Height + this.Margin.Bottom;

                if (!shown)
                    this.Reset();
            }
        }

        void Tapped(object sender, EventArgs e)
        {
            this.Hide();
        }

        public void Reset()
        {
            this.TranslationY = positionHidden;
            this.Opacity = 0;
            this.IsVisible = false;
        }

        public Task Show()
        {
            StartTimer();

            shown = true;
            this.IsVisible = true;
            return Task.WhenAll(
                this.TranslateTo(0, 0, 250),
                this.FadeTo(1, 250)
            );
        }

        Timer timer;
        void StartTimer()
        {
            // Stopping and disposing the previous timer makes a repeated Show restart the
            // 10-second countdown rather than add a second Hide.
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
            }

            timer = new Timer(TimeSpan.FromSeconds(10), () => 
            {
                Hide();
            });

            timer.Start();
        }

        public async Task Hide()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
            }

            shown = false;
            // Visible before animating so the slide-out can be seen; it is set false only after
            // both animations finish.
            this.IsVisible = true;
            await Task.WhenAll(
                this.TranslateTo(0, positionHidden, 250),
                this.FadeTo(0, 250)
            );
            this.IsVisible = false;
        }
    }
}
