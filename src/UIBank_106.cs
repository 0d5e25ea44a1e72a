/*
 * Adds nothing to UIBank; all behavior comes from the base class.
 */
using UnityEngine;

public class UIBank_106 : UIBank {

}
