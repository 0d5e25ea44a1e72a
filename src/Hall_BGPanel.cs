/*
 * Declares a hall background panel that adds nothing to the BaseUIPanel behaviour it inherits.
 */
using UnityEngine;

public class Hall_BGPanel : BaseUIPanel
{
}
