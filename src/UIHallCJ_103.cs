/*
 * Subclass of UIHallCJ that changes nothing.
 */
using UnityEngine;

public class UIHallCJ_103 : UIHallCJ{

}
