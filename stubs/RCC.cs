// Stand-in for Realistic Car Controller (an asset-store package that is not here): its shared
// settings and its chase camera, which draws nothing here.
using UnityEngine;

public class RCC_Settings
{
    public static RCC_Settings Instance { get; } = new RCC_Settings();

    public enum BehaviorType
    {
        Racing
    }

    public BehaviorType behaviorType;
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

public class RCC_Camera : MonoBehaviour { }
