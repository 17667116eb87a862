using UnityEngine;

/// <summary>
/// Paints strokes into a texture for Painter's brush, marker and spray. Points are texel
/// coordinates and widths are in texels. Painted colours are multiplied by Painter.grayscales2, so
/// the line art stays dark under them, and the brush keeps to Painter.paintableArea2, the area its
/// stroke began in. Whatever changes a texel marks Painter.changesMade.
/// </summary>
public static class Drawing
{
    /// <summary>
    /// Anti-aliasing: how much of a texel the tip covers is sampled on a grid, from 1 by 1 (None)
    /// to 6 by 6 (Samples32).
    /// </summary>
    public static Samples NumSamples;

    // Spray dots land within this many texels of the centre.
    const float sprayRadius = 12f;

    /// <summary>
    /// Brush: lays the colour, times the picture's grayscale, over the texels of the segment that lie
    /// in the area the stroke began in. Soft edges (hardness below 1) build up where segments meet.
    /// </summary>
    public static Texture2D PaintMultiplyOriginalPixels(Vector2 p1, Vector2 p2, float width, Color color, float hardness, Texture2D tex)
    {
        Stroke(p1, p2, width, hardness, tex, (x, y, cover) =>
        {
            if (!Painter.paintableArea2[y, x])
                return;
            tex.SetPixel(x, y, Color.Lerp(tex.GetPixel(x, y), color * Painter.grayscales2[y, x], cover));
            Painter.isPixelPainted[y, x] = true;
            Painter.changesMade = true;
        });
        return tex;
    }

    /// <summary>
    /// Marker: multiplies the texels under the tip by the colour once a stroke (Painter.isrecentlyPainted),
    /// so a stroke does not darken where it crosses itself but a new stroke over an old one does. The
    /// edge is hard: a texel counts when at least half of it lies under the tip.
    /// </summary>
    public static Texture2D PaintFlomaster(Vector2 p1, Vector2 p2, float width, Color color, float hardness, Texture2D tex)
    {
        Stroke(p1, p2, width, hardness, tex, (x, y, cover) =>
        {
            if (cover < 0.5f || Painter.isrecentlyPainted[y, x])
                return;
            tex.SetPixel(x, y, tex.GetPixel(x, y) * color);
            Painter.isrecentlyPainted[y, x] = true;
            Painter.isPixelPainted[y, x] = true;
            Painter.changesMade = true;
        });
        return tex;
    }

    /// <summary>
    /// A plain line in the colour, over lines and areas alike.
    /// </summary>
    public static Texture2D PaintLine(Vector2 p1, Vector2 p2, float width, Color color, float hardness, Texture2D tex)
    {
        Stroke(p1, p2, width, hardness, tex, (x, y, cover) =>
        {
            tex.SetPixel(x, y, Color.Lerp(tex.GetPixel(x, y), color, cover));
            Painter.changesMade = true;
        });
        return tex;
    }

    /// <summary>
    /// Spray: dots at random within sprayRadius of the centre, each laying the colour, times the
    /// grayscale, over its texel at the given strength (0 to 1).
    /// </summary>
    public static Texture2D Spray(Vector2 centre, int dots, Color color, float strength, Texture2D tex)
    {
        for (int i = 0; i < dots; i++)
        {
            float angle = Random.value * Mathf.PI * 2f;
            float r = Mathf.Sqrt(Random.value) * sprayRadius;
            int x = Mathf.FloorToInt(centre.x + 0.5f + Mathf.Cos(angle) * r);
            int y = Mathf.FloorToInt(centre.y + 0.5f + Mathf.Sin(angle) * r);
            if (x < 0 || y < 0 || x >= tex.width || y >= tex.height)
                continue;
            tex.SetPixel(x, y, Color.Lerp(tex.GetPixel(x, y), color * Painter.grayscales2[y, x], strength));
            Painter.isPixelPainted[y, x] = true;
            Painter.changesMade = true;
        }
        return tex;
    }

    /// <summary>
    /// Calls paint for each texel the segment p1-p2 covers, with how much of it the tip covers (above
    /// 0, up to 1). The tip is width across, full inside hardness of its radius and fading to its rim.
    /// </summary>
    static void Stroke(Vector2 p1, Vector2 p2, float width, float hardness, Texture2D tex, System.Action<int, int, float> paint)
    {
        float radius = Mathf.Max(width * 0.5f, 0.5f);
        // The points name texels; the tip sits at their centres.
        Vector2 a = p1 + new Vector2(0.5f, 0.5f);
        Vector2 b = p2 + new Vector2(0.5f, 0.5f);
        int n = GridSize();
        int xMin = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(a.x, b.x) - radius));
        int xMax = Mathf.Min(tex.width - 1, Mathf.FloorToInt(Mathf.Max(a.x, b.x) + radius));
        int yMin = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(a.y, b.y) - radius));
        int yMax = Mathf.Min(tex.height - 1, Mathf.FloorToInt(Mathf.Max(a.y, b.y) + radius));
        for (int y = yMin; y <= yMax; y++)
        {
            for (int x = xMin; x <= xMax; x++)
            {
                float cover = 0f;
                for (int i = 0; i < n; i++)
                {
                    for (int j = 0; j < n; j++)
                    {
                        Vector2 sample = new Vector2(x + (i + 0.5f) / n, y + (j + 0.5f) / n);
                        cover += Falloff(DistanceToSegment(sample, a, b), radius, hardness);
                    }
                }
                cover /= n * n;
                if (cover > 0f)
                    paint(x, y, cover);
            }
        }
    }

    static int GridSize()
    {
        switch (NumSamples)
        {
            case Samples.None: return 1;
            case Samples.Samples8: return 3;
            case Samples.Samples16: return 4;
            case Samples.Samples32: return 6;
            default: return 2;
        }
    }

    static float Falloff(float distance, float radius, float hardness)
    {
        if (distance >= radius)
            return 0f;
        float inner = radius * Mathf.Clamp01(hardness);
        if (distance <= inner)
            return 1f;
        return (radius - distance) / (radius - inner);
    }

    static float DistanceToSegment(Vector2 p, Vector2 a, Vector2 b)
    {
        Vector2 ab = b - a;
        float t = ab.sqrMagnitude > 0f ? Mathf.Clamp01(Vector2.Dot(p - a, ab) / ab.sqrMagnitude) : 0f;
        return (p - (a + ab * t)).magnitude;
    }
}
