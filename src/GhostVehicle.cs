/*
 * Holds two public flags, record and play, with no behaviour of its own.
 */
using UnityEngine;
public class GhostVehicle : MonoBehaviour
{
    public bool record;
    public bool play;
}
