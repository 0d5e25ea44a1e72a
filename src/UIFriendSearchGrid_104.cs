/*
 * Subclass of UIFriendSearchGrid that adds no members and keeps all inherited behavior.
 */
using UnityEngine;

using LitJson;

public class UIFriendSearchGrid_104 : UIFriendSearchGrid
{
}
