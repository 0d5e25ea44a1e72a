/*
 * Adds nothing to UIDesk_111; it reuses that desk panel's behaviour under its own type name.
 */
using UnityEngine;

public class UIDesk_112 : UIDesk_111
{
}
