/*
 * Computes font sizes as one shared base size, set by Initialize from display metrics, times
 * per-size factors that callers may change. Sizes are rounded on each read, and all are 0 until
 * Initialize runs.
 */
using System;
using Xamarin.Essentials;

namespace Talrira.XForms.Helpers
{
    public static class FontHelper
    {
        private static double BaseSize;

        public static float NanoFactor { get; set; } = 0.4f;
        public static double Nano { get => Math.Round(BaseSize * NanoFactor); }

        public static float TinyFactor { get; set; } = 0.6f;
        public static double Tiny { get => Math.Round(BaseSize * TinyFactor); }

        public static float SmallFactor { get; set; } = 0.8f;
        public static double Small { get => Math.Round(BaseSize * SmallFactor); }

        public static float NormalFactor { get; set; } = 1f;
        public static double Normal { get => Math.Round(BaseSize * NormalFactor); }

        public static float LargeFactor { get; set; } = 1.2f;
        public static double Large { get => Math.Round(BaseSize * LargeFactor); }

        public static float HugeFactor { get; set; } = 1.4f;
        public static double Huge { get => Math.Round(BaseSize * HugeFactor); }

        public static float TeraFactor { get; set; } = 1.6f;
        public static double Tera { get => Math.Round(BaseSize * TeraFactor); }

        public static void Initialize(float charsPerLineFactor = 9.7f, float charWidthFactor = 0.55f)
        {
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            var width = displayInfo.Width / displayInfo.Density;
            var baseSize = width / charsPerLineFactor;
            // The two divisions reduce to charsPerLineFactor / charWidthFactor. With the defaults
            // that is 9.7 / 0.55 ≈ 17.64, so Normal is 18, Small is round(14.11) = 14 and Nano is
            // round(7.05) = 7.
            BaseSize = width / baseSize / charWidthFactor;
        }
    }
}
