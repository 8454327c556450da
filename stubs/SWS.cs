// Stand-in for Simple Waypoint System (an asset-store package that is not here): the movers of
// units along paths, without the paths.
using UnityEngine;

namespace SWS
{
    /// <summary>Moves its unit along a spline path; enabling it starts the path.</summary>
    public class splineMove : MonoBehaviour { }

    /// <summary>Walks its unit over the navigation mesh until stopped.</summary>
    public class navMove : MonoBehaviour
    {
        internal bool walking = true;

        public void Stop()
        {
            walking = false;
        }
    }
}
