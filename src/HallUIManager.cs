/*
 * Declares a hall panel that adds nothing to BaseUIPanel.
 */
using UnityEngine;
using LitJson;

public class HallUIManager : BaseUIPanel
{
}
