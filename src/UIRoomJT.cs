/*
 * Shows a game's room backdrop. ShowInfo requests four textures from asset bundles whose names are
 * built from the game ID and a suffix; the single blur texture is applied to both the left and
 * right blur slots. DestroyObjs clears all five texture references.
 */
using UnityEngine;

public class UIRoomJT : MonoBehaviour
{
	public UITexture UITexture_Middle;
	public UITexture UITexture_Left;
	public UITexture UITexture_Right;
	public UITexture UITexture_BlurLeft;
	public UITexture UITexture_BlurRight;
	
    void Start()
    {

    }
	
	public void ShowInfo(uint gameID)
	{
		    // For example, gameID 12101100 requests "/Image/Room/12101100_Middle.u3d"; each
		    // callback assigns its texture when the loader delivers it.
		    CommonManager.CreateTextureFromAssetsBundleImmediate(false, "/Image/Room/" + gameID + "_Middle.u3d", go_ =>
			    UITexture_Middle.mainTexture = go_);
		    CommonManager.CreateTextureFromAssetsBundleImmediate(false, "/Image/Room/" + gameID + "_Left.u3d", go_ =>
			    UITexture_Left.mainTexture = go_);
		    CommonManager.CreateTextureFromAssetsBundleImmediate(false, "/Image/Room/" + gameID + "_Right.u3d", go_ =>
			    UITexture_Right.mainTexture = go_);
			CommonManager.CreateTextureFromAssetsBundleImmediate(false, "/Image/Room/" + gameID + "_Blur.u3d", go_ => {
					UITexture_BlurLeft.mainTexture = go_;
					UITexture_BlurRight.mainTexture = go_;
				});
	}
	
	public void InitTipsUI (string mpath, bool isCommon)
	{
		
	}
	
	public void DestroyObjs()
	{
		// Only the references are cleared here; nothing in this method unloads the textures.
		UITexture_Middle.mainTexture = null;
		UITexture_Left.mainTexture = null;
		UITexture_Right.mainTexture = null;
        UITexture_BlurLeft.mainTexture = null;
        UITexture_BlurRight.mainTexture = null;
    }
}
