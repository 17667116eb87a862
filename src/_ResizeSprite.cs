/*
 * Widens this object once on start by camera aspect: aspects strictly between 0.58 and 0.64 scale
 * x by 1.15, and aspects above 0.72 scale it by 1.25.
 */
using UnityEngine;

public class _ResizeSprite : MonoBehaviour  
{

    void Start()
    {
        Resize();
    }

    void Resize()
    {
        // Aspects below 0.58, exactly 0.58, and from 0.64 to 0.72 leave the scale unchanged.
        if (Camera.main.aspect < 0.58f) 
        { 

        }
        else if (Camera.main.aspect < 0.64f && Camera.main.aspect > 0.58f)
        { 
            transform.localScale = new Vector2 (transform.localScale.x * 1.15f, transform.localScale.y);
        }
        else if (Camera.main.aspect > 0.72f) 
        { 
            transform.localScale = new Vector2(transform.localScale.x * 1.25f, transform.localScale.y);
        }
        else 
        { 
            // iPhone
        }
    }
}
