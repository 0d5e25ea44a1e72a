/*
 * On Awake, swaps each material's shader on the renderers gathered by CommonManager for the one
 * Shader.Find returns under the same name. The old shader stays when none is found.
 */
using UnityEngine;

public class ShaderFinder : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
	    BetterList<Renderer> groupList = new BetterList<Renderer>();
		CommonManager.GetSelfComponent<Renderer>(transform,groupList);
		for (int i =0;i<groupList.size;i++)
		{
			Material[] materials = groupList[i].materials;
			for(int j =0;j < materials.Length;j++)
			{
				string shaderName = materials[j].shader.name;
				Shader shader = Shader.Find(shaderName);
				if(null != shader)
				{
					materials[j].shader = shader;
				}
			}
	    }
	}

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
