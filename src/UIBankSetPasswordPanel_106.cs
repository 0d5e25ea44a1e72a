/*
 * Adds nothing to UIBankSetPasswordPanel; all behavior comes from the base class.
 */
using UnityEngine;

public class UIBankSetPasswordPanel_106 : UIBankSetPasswordPanel {

}
