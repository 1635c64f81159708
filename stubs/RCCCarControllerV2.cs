// Stand-in for the car controller RCCCarControllerV2: a component on the car that Strelka switches off
// once the car is parked. Driving is not simulated.
using UnityEngine;

/// <summary>
/// Drives the car while enabled.
/// </summary>
public class RCCCarControllerV2 : MonoBehaviour {
}
