/*
 * Subclass of UIFriendGrid that adds no members and keeps all inherited behavior.
 */
using UnityEngine;

public class UIFriendGrid_104 : UIFriendGrid {
}
