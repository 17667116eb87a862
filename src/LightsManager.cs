/*
 * Keeps the scene's ambient light intensity matched to whether the player is awake, using
 * LightToggle's on and off levels. Start sets it once for the first frame, and Update reapplies it
 * every frame so a sleep change shows at once.
 */
using UnityEngine;

public class LightsManager : MonoBehaviour
{
    public GameObject LightLivingRoom;
    public GameObject LightKitchen;
    public GameObject LightWC;
    public GameObject LightBedRoom;
    void Awake()
    {
       
    }
    void Start()
    {
         if (Managers.Player.isAwake)
        {
            RenderSettings.ambientIntensity = LightToggle.ambientIntensityON;
        }
        else
        {
            RenderSettings.ambientIntensity = LightToggle.ambientIntensityOFF;
        }
    }

 
    void Update()
    {
        
        

        if (Managers.Player.isAwake)
        {
            RenderSettings.ambientIntensity = LightToggle.ambientIntensityON;
        }
        else
        {
            RenderSettings.ambientIntensity = LightToggle.ambientIntensityOFF;
        }
    }
}
