/*
 * Declares a desk item type that adds nothing to DeskItem_104 and inherits all its behavior.
 */
using UnityEngine;

public class DeskItem_114 : DeskItem_104
{
}
