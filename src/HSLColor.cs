/*
 * Holds a color as hue in degrees, saturation, lightness and alpha, and converts to and from
 * Unity's RGBA Color. The implicit operators make the two types interchangeable, and the Color
 * constructor goes through FromRGBA.
 */
using UnityEngine;

public struct HSLColor {
    public float h;
    public float s;
    public float l;
    public float a;

    public HSLColor(float h, float s, float l, float a) {
        this.h = h;
        this.s = s;
        this.l = l;
        this.a = a;
    }

    public HSLColor(float h, float s, float l) {
        this.h = h;
        this.s = s;
        this.l = l;
        this.a = 1f;
    }

    public HSLColor(Color c) {
        HSLColor temp = FromRGBA(c);
        h = temp.h;
        s = temp.s;
        l = temp.l;
        a = temp.a;
    }

    public static HSLColor FromRGBA(Color c) {
        float h;
        float s;
        float l;
        float a = c.a;

        float cmin = Mathf.Min(Mathf.Min(c.r, c.g), c.b);
        float cmax= Mathf.Max(Mathf.Max(c.r, c.g), c.b);

        l = (cmin + cmax) / 2f;

        // Grey input, with all channels equal, gets no hue or saturation, which also avoids
        // dividing by a zero delta below.
        if(cmin == cmax) {
            s = 0;
            h = 0;
        }
        else {
            float delta = cmax - cmin;
            s = l <= 0.5f ? delta / (cmax + cmin) : delta / (2f - (cmax + cmin));

            // The largest channel picks the hue sector; e.g. (1, 0.5, 0) gives l 0.5, s 1 / 1 = 1
            // and h (0.5 - 0) / 1 = 0.5, times 60 = 30 degrees.
            h = 0;
            if(c.r == cmax) {
                h = (c.g - c.b) / delta;
            }
            else if(c.g == cmax) {
                h = 2f + (c.b - c.r) / delta;
            }
            else if(c.b == cmax) {
                h = 4f + (c.r - c.g) / delta;
            }

            // Repeat wraps negative results; e.g. (1, 0, 0.5) gives -0.5 * 60 = -30, which becomes
            // 330.
            h = Mathf.Repeat(h * 60f, 360f);
        }

        return new HSLColor(h, s, l, a);
    }

    public Color ToRGBA() {
        float r;
        float g;
        float b;
        float a = this.a;

        // m2 and m1 are the upper and lower channel levels; for (30, 1, 0.5) they are 1 and 0, and
        // red, green and blue sample hues 150, 30 and -90, giving 1, 0.5 and 0.
        float m2 = l <= 0.5f ? l * (1f + s) : l + s - l * s;
        float m1 = 2f * l - m2;

        if(s == 0) {
            r = l;
            g = l;
            b = l;
        }
        else {
            r = Value(m1, m2, h + 120f);
            g = Value(m1, m2, h);
            b = Value(m1, m2, h - 120f);
        }

        return new Color(r, g, b, a);
    }

    /// <summary>
    /// Piecewise ramp over the wrapped hue: rises from n1 to n2 across 0-60 degrees, holds n2 until
    /// 180, falls back to n1 by 240, then holds n1.
    /// </summary>
    private static float Value(float n1, float n2, float hue) {
        hue = Mathf.Repeat(hue, 360f);

        if(hue < 60f) {
            return n1 + (n2 - n1) * hue / 60f;
        }
        else if(hue < 180f) {
            return n2;
        }
        else if(hue < 240f) {
            return n1 + (n2 - n1) * (240f - hue) / 60;
        }
        else {
            return n1;
        }
    }

    public static implicit operator HSLColor(Color src) {
        return FromRGBA(src);
    }

    public static implicit operator Color(HSLColor src) {
        return src.ToRGBA();
    }
}
