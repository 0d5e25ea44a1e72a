/*
 * Declares an empty MonoBehaviour component that has no fields or methods of its own.
 */
using UnityEngine;

public class CorouineUnit : MonoBehaviour
{
}
