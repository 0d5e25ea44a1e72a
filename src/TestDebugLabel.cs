using UnityEngine;

public class TestDebugLabel : MonoBehaviour
{
    public static TestDebugLabel instance;
    private UILabel _label;

    // Use this for initialization
    void Start()
    {
        // The last loaded instance replaces any earlier one; it stays across scene loads.
        instance = this;
        _label = this.GetComponent<UILabel>();
        DontDestroyOnLoad(this.gameObject);
    }
    public void AddText(string str)
    {
        // Text only grows, one line per call.
        _label.text += str + "\n";
    }
    // Update is called once per frame
    void Update()
    {
    
    }
}
