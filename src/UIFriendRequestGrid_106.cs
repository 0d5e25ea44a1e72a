/*
 * Adds nothing to UIFriendRequestGrid; all behavior comes from the base class.
 */
using UnityEngine;

public class UIFriendRequestGrid_106 : UIFriendRequestGrid
{

}
