/*
 * Subclass of UIFriendRequestGrid that adds no members and keeps all inherited behavior.
 */
using UnityEngine;

public class UIFriendRequestGrid_104 : UIFriendRequestGrid
{
}
