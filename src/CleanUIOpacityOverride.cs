/*
 * Abstract base component holding a settable opacity value for other code.
 */
using UnityEngine;

public abstract class CleanUIOpacityOverride : MonoBehaviour
{
    public float OpacityOverride { get; set; }
}
