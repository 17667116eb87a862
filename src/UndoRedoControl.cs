using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The picture's states for undo: the prepared picture first, then a copy of the pixels after each
/// action that changed it. Opening another picture clears it.
/// </summary>
public static class UndoRedoControl
{
    public static List<Color[]> actions = new List<Color[]>();

    public static void ClearActions()
    {
        actions.Clear();
    }

    public static void AddInitialStack(Texture2D tex)
    {
        actions.Clear();
        actions.Add(tex.GetPixels());
    }

    public static void AddActionToStack(Texture2D tex)
    {
        actions.Add(tex.GetPixels());
    }
}
