// The gem game's settings dialog referenced by GameUIManager_12000100.Obj_GameSet (the dialog itself is loaded from Set_group.u3d).
using UnityEngine;

public class UIGameSet12000100 : MonoBehaviour
{
}
