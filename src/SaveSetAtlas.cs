using UnityEngine;

public class SaveSetAtlas : MonoBehaviour
{
    public string mUIResName;
	// Use this for initialization
	public void SaveName(string m_Atlas) 
    {
        // Only stores the name; other code must read mUIResName.
        mUIResName = m_Atlas;
	}
}
