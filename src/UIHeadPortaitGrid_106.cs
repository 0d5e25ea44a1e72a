/*
 * Head portrait grid variant that adds nothing to the base grid.
 */
using UnityEngine;

public class UIHeadPortaitGrid_106: UIHeadPortaitGrid
{
}
