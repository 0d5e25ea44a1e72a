/*
 * Adds nothing to UIFriendSearchGrid; all behavior comes from the base class.
 */
using UnityEngine;

public class UIFriendSearchGrid_106 : UIFriendSearchGrid
{

}
