// Stand-in for Dreamteck Splines (a renderer): nothing is built or drawn; each part keeps its clip
// range, within 0..1 as a spline's percent.
using System;
using UnityEngine;

namespace Dreamteck.Splines;

public class SplineUser : MonoBehaviour
{
    float clip;
    public float clipTo { get => clip; set => clip = Math.Clamp(value, 0, 1); }
}

public class SplineMesh : SplineUser { }

public class SplineFollower : SplineUser
{
    public bool autoFollow;
}
