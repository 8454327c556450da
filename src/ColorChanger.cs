/*
 * Component with no fields or methods, so adding it to an object has no effect.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour
{
  



}
