/*
 * Two settings depths, Basic and Complex, with implicit values 0 and 1.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic,
        Complex
    }
}
