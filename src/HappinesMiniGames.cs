using UnityEngine;

public class HappinesMiniGames : MonoBehaviour {
    public float value;
    
    
   
    
    
    
    public static float  ValueAdd;
    private float ValueGlobal;
	// Use this for initialization
	void Start () {
		// Keys differ: playValue holds the accumulated total and valuePlay the last session value.
		ValueGlobal = PlayerPrefs.GetFloat ("playValue",ValueGlobal);
        ValueAdd = PlayerPrefs.GetFloat("valuePlay", ValueAdd );
        value += Time.fixedTime / 8;
    }
	
	// Update is called once per frame
	void Update () {
       
        // Saved every frame, so the last value survives even if OnDisable never runs.
        ValueAdd =Mathf.Round(value);
        PlayerPrefs.SetFloat("valuePlay", ValueAdd);
    }

	void OnDisable (){
		// Session value is folded into the total when disabled, then cleared, so a later disable
		// does not add it again.
		ValueGlobal += ValueAdd;
		PlayerPrefs.SetFloat ("playValue", ValueGlobal);
		PlayerPrefs.Save();
		value = ValueAdd = 0;
	}
}
