/*
 * Lightens or darkens a colour by blending each RGB channel toward white or black, keeping its
 * alpha channel unchanged.
 */
using System;
using System.Drawing;

namespace GUILibrary.Controls.Monitoring
{
    internal static class ColorUtils
    {
        internal static double BlendColour(double fg, double bg, double alpha)
        {
            // This interpolates from bg at alpha 0 to fg at alpha 1, then clamps to 0–255 so the
            // later byte cast cannot wrap.
            var result = bg + (alpha * (fg - bg));

            if (result < 0.0) result = 0.0;
            if (result > 255) result = 255;

            return result;
        }

        internal static Color StepColor(Color clr, int alpha)
        {
            if (alpha == 100) return clr;

            var a = clr.A;
            var r = clr.R;
            var g = clr.G;
            var b = clr.B;

            float bg = 0;
            alpha = Math.Min(alpha, 200);
            // The percentage is clamped to 0–200. For example, 150 gives amnt 0.5 toward white, so
            // R 100 becomes 177; 50 blends halfway to black, giving 50.
            var amnt = (System.Math.Max(alpha, 0) - 100.0) / 100.0;

            if (amnt > 0)
            {
                bg = 255; amnt = 1.0 - amnt;
            }
            else
            {
                bg = 0;
                amnt = 1.0 + amnt;
            }

            r = (byte)BlendColour(r, bg, amnt);
            g = (byte)BlendColour(g, bg, amnt);
            b = (byte)BlendColour(b, bg, amnt);

            return Color.FromArgb(a, r, g, b);
        }

    }
}
