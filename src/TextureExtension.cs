/*
 * Scanline flood fills over a texture whose outlines come from Painter.grayscales, a per-pixel
 * brightness array indexed x + y * width in the bottom-up row order of GetPixels. A pixel joins a
 * region while its grayscale is at least 0.2 and it hasn't been taken yet. Each seed walks right
 * and then left along its row, and every pixel taken adds the pixels above and below as new seeds.
 * FloodFillAreaNew tints the region with a color, GetDrawableArea only marks it in
 * Painter.paintableArea, and FloodFillWithTexture tiles another texture over it. Each clears
 * Painter.doingFloodFill when done, and the two that change pixels also set Painter.changesMade.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class TextureExtension
{
    /// <summary>
    /// Pixel coordinate used as a seed; x is the column and y the row counted from the bottom.
    /// </summary>
    public struct Point
    {
        public int x;
        public int y;
    }
    public static void FloodFillAreaNew(this Texture2D aTex, int aX, int aY, Color aFillColor)
    {
        // Pixels darker than this count as outline and stop a walk.
        float limit = 0.2f;//0.45f = an ok amount

        int w = aTex.width;
        int h = aTex.height;
        Color[] buffer = aTex.GetPixels();
        Stack<Point> stack = new Stack<Point>();

        Point p = new Point();
        p.x = aX;
        p.y = aY;

        stack.Push(p);

        int overYOne = 0;
        int underYOne = 0;
        int y = 0;
        // Marks pixels already taken so each is written once; a pixel may be pushed more than once
        // before it is taken, and reaching a taken pixel stops a walk.
        bool[] checkedPixels = new bool[buffer.Length];

        while (stack.Count > 0)
        {

            Point ap = stack.Pop();

            // Row offsets into the flat arrays: y is the start of this row, and overYOne and
            // underYOne are the rows above and below; for width 4 and row 2 they are 8, 12 and 4.
            y = ap.y * w;
            overYOne = ap.y * w + w;
            underYOne = ap.y * w - w;

            for (int i = ap.x; i < w; i++)
            {
                //Do end conditions

                if (Painter.grayscales[i + y] < limit || checkedPixels[i + y])
                    break;

                // Multiplying keeps the line art's shading, and Color * float scales alpha too: a
                // fill of (1, 0, 0, 1) on grayscale 0.5 gives (0.5, 0, 0, 0.5).
                buffer[i + y] = aFillColor * Painter.grayscales[i + y];

                checkedPixels[i + y] = true;

                // A neighbor is pushed only when its row exists and it is still unchecked.
                if (ap.y + 1 < h)
                {
                    if(!checkedPixels[i + overYOne])
                    {
                        Point addpointOver = new Point();
                        addpointOver.x = i;
                        addpointOver.y = ap.y + 1;

                        stack.Push(addpointOver);
                    }
                     
                }
                if (ap.y - 1 >= 0)
                {
                    if (!checkedPixels[i + underYOne])
                    {
                        Point addpointUnder = new Point();
                        addpointUnder.x = i;
                        addpointUnder.y = ap.y - 1;

                        stack.Push(addpointUnder);
                    }
                }

            }

        // The left walk starts one pixel left of the seed, since the right walk already handled
        // the seed column.
        for (int i = ap.x - 1; i >= 0; i--)
            {
                if (Painter.grayscales[i + y] < limit || checkedPixels[i + y])
                    break;


                buffer[i + y] = aFillColor * Painter.grayscales[i + y];

                checkedPixels[i + y] = true;

                if (ap.y + 1 < h)
                {
                    if(!checkedPixels[i + overYOne])
                    {
                        Point addpointOver = new Point();
                        addpointOver.x = i;
                        addpointOver.y = ap.y + 1;

                        stack.Push(addpointOver);
                    }
                   
                }

                if (ap.y - 1 >= 0)
                {
                    if (!checkedPixels[i + underYOne])
                    {
                        Point addpointUnder = new Point();
                        addpointUnder.x = i;
                        addpointUnder.y = ap.y - 1;

                        stack.Push(addpointUnder);
                    }
                   
                }

            }

        }

        // Every write goes to the buffer first, and the texture is updated once with SetPixels and
        // Apply.
        aTex.SetPixels(buffer);
        aTex.Apply();
        Painter.changesMade = true;

        // Cleared only after the whole fill completes; an exception before this point leaves it
        // set.
        Painter.doingFloodFill = false;
    }

    /// <summary>
    /// Uses the same row walk as FloodFillAreaNew, but breadth-first with a queue, and changes no
    /// pixels. Each region pixel is set true in Painter.paintableArea. Nothing here clears that
    /// array, so marks from earlier calls remain.
    /// </summary>
    public static void GetDrawableArea(this Texture2D aTex, int aX, int aY)
    {
        float limit = 0.2f;//0.45f = an ok amount

        int w = aTex.width;
        int h = aTex.height;
        Queue<Point> queue = new Queue<Point>();

        Point p = new Point();
        p.x = aX;
        p.y = aY;

        queue.Enqueue(p);

        int overYOne = 0;
        int underYOne = 0;
        int y = 0;
        // Sized from width and height, since this method reads no pixel buffer.
        bool[] checkedPixels = new bool[w * h];

        while (queue.Count > 0)
        {
            Point ap = queue.Dequeue();

            y = ap.y * w;
            overYOne = ap.y * w + w;
            underYOne = ap.y * w - w;

            for (int i = ap.x; i < w; i++)
            {
                //Do end conditions
                if (Painter.grayscales[i + y] < limit || checkedPixels[i + y])
                    break;

                Painter.paintableArea[i + y] = true;
                checkedPixels[i + y] = true;

                if (ap.y + 1 < h)
                {
                    if (!checkedPixels[i + overYOne])
                    {
                        Point addpointOver = new Point();
                        addpointOver.x = i;
                        addpointOver.y = ap.y + 1;

                        queue.Enqueue(addpointOver);
                    }

                }
                if (ap.y - 1 >= 0)
                {
                    if (!checkedPixels[i + underYOne])
                    {
                        Point addpointUnder = new Point();
                        addpointUnder.x = i;
                        addpointUnder.y = ap.y - 1;

                        queue.Enqueue(addpointUnder);
                    }
                }

            }

            for (int i = ap.x - 1; i >= 0; i--)
            {
                if (Painter.grayscales[i + y] < limit || checkedPixels[i + y])
                    break;

                Painter.paintableArea[i + y] = true;
                checkedPixels[i + y] = true;

                //Add all valid pixels around
                if (ap.y + 1 < h)
                {
                    if (!checkedPixels[i + overYOne])
                    {
                        Point addpointOver = new Point();
                        addpointOver.x = i;
                        addpointOver.y = ap.y + 1;

                        queue.Enqueue(addpointOver);
                    }
                }

                if (ap.y - 1 >= 0)
                {   
                    if (!checkedPixels[i + underYOne])
                    {
                        Point addpointUnder = new Point();
                        addpointUnder.x = i;
                        addpointUnder.y = ap.y - 1;
                    
                        queue.Enqueue(addpointUnder);
                    }
                }

            }

        }

        Painter.doingFloodFill = false;
    }


    public static void FloodFillWithTexture(this Texture2D aTex, int aX, int aY, Texture2D fillTex)//Not default fill type
    {
        float limit = 0.2f;//0.45f = an ok amount

        int w = aTex.width;
        int h = aTex.height;

        int fillW = fillTex.width;
        int fillH = fillTex.height;

        Color[] fillBuffer = fillTex.GetPixels();
        // Per-pixel state: 0 unvisited, 1 outline, 2 in the region; the same buffer serves as the
        // visited mark and as the mask for the paint pass.
        int[] pixelDataBuffer = new int[w * h];

        Queue<Point> queue = new Queue<Point>();
        Point p = new Point();
        p.x = aX;
        p.y = aY;

        queue.Enqueue(p);

        int overYOne = 0;
        int underYOne = 0;
        int y = 0;

        while (queue.Count > 0)
        {
            Point ap = queue.Dequeue();

            y = ap.y * w;
            overYOne = ap.y * w + w;
            underYOne = ap.y * w - w;

            for (int i = ap.x; i < w; i++)
            {

                // An outline pixel is recorded as 1, and the nonzero check below then ends the
                // walk.
                if (Painter.grayscales[i + y] < limit)
                {
                    pixelDataBuffer[i + y] = 1;
                }

                if (pixelDataBuffer[i + y] != 0)
                    break;

                pixelDataBuffer[i + y] = 2;

                if (ap.y + 1 < h)
                {
                    if (pixelDataBuffer[i + overYOne] == 0)
                    {
                        Point addpointOver = new Point();
                        addpointOver.x = i;
                        addpointOver.y = ap.y + 1;

                        queue.Enqueue(addpointOver);
                    }
                }
                if (ap.y - 1 >= 0)
                {
                    if (pixelDataBuffer[i + underYOne] == 0)
                    {
                        Point addpointUnder = new Point();
                        addpointUnder.x = i;
                        addpointUnder.y = ap.y - 1;

                        queue.Enqueue(addpointUnder);
                    }
                }

            }

            for (int i = ap.x - 1; i >= 0; i--)
            {
                if (Painter.grayscales[i + y] < limit)
                {
                    pixelDataBuffer[i + y] = 1;
                    break;
                }

                if (pixelDataBuffer[i + y] != 0)
                    break;

                pixelDataBuffer[i + y] = 2;

                if (ap.y + 1 < h)
                {
                    if (pixelDataBuffer[i + overYOne] == 0)
                    {
                        Point addpointOver = new Point();
                        addpointOver.x = i;
                        addpointOver.y = ap.y + 1;

                        queue.Enqueue(addpointOver);
                    }
                }

                if (ap.y - 1 >= 0)
                {
                    if (pixelDataBuffer[i + underYOne] == 0)
                    {
                        Point addpointUnder = new Point();
                        addpointUnder.x = i;
                        addpointUnder.y = ap.y - 1;

                        queue.Enqueue(addpointUnder);
                    }
                }

            }

        }

        // The second pass paints the marked pixels; the fill texture repeats through the modulo,
        // so with a 64-pixel-wide pattern, column 130 samples column 2.
        for (int row = 0; row < h; row++)
        {
            for (int x = 0; x < w; x++)
            {
                if (pixelDataBuffer[x + (row * w)] == 2)
                {

                    // Both textures must be CPU-readable for GetPixel and SetPixel to work.
                    Color fillUsedColor = fillTex.GetPixel(x % fillW, row % fillH);

                    aTex.SetPixel(x, row, fillUsedColor);
                }
            }
        }

        // One Apply uploads all the SetPixel changes together.
        aTex.Apply();
        Painter.changesMade = true;

        Painter.doingFloodFill = false;
    }


}
