/*
 * Holds serialized icon sprites and textures, and also runs in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]

public class AssetScript : MonoBehaviour {

    [SerializeField]
    public Sprite[] setIcons;
    [SerializeField]
    public Texture2D[] imageSet;
}
