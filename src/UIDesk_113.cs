/*
 * Declares a desk panel variant that adds nothing to UIDesk_112's behavior.
 */
using UnityEngine;

public class UIDesk_113 : UIDesk_112
{


}
