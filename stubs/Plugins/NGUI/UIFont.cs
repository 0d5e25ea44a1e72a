// Replaces NGUI's UIFont: a placeholder bitmap font (no glyphs); labels only keep the reference.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
