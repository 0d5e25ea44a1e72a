/*
 * Uses UIDesk_101's behaviour unchanged under this class name.
 */
using UnityEngine;

public class UIDesk_103 : UIDesk_101
{
    
}
