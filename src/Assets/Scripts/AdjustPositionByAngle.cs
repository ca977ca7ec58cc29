using UnityEngine;

/// <summary>
/// Moves points along a heading: gate stops and parked positions by the aircraft's length (a longer aircraft
/// stops short of the gate so its nose is at the bridge), and base-leg waypoints out along the runway to extend an approach.
/// </summary>
public static class AdjustPositionByAngle {

    // how far an approach is extended, in world units (about a nautical mile)
    private const float approachExtension = 2850f;
    // world units per metre
    private const float unitsPerMetre = 1.54f;

    /// <summary>
    /// How far back from the reference (an A320's stop) the aircraft's centre stops: half its extra length.
    /// </summary>
    private static float lengthOffset(AircraftType type) {
        float length;
        switch (type) {
            case AircraftType.A380: length = 72.7f; break;
            case AircraftType.B747: length = 70.7f; break;
            case AircraftType.B777: length = 73.9f; break;
            case AircraftType.B787: length = 57f; break;
            case AircraftType.MD11: length = 61.6f; break;
            case AircraftType.A330: case AircraftType.A340: length = 63.7f; break;
            case AircraftType.Concorde: case AircraftType.TU144: length = 61.7f; break;
            case AircraftType.B767: length = 54.9f; break;
            case AircraftType.DC10: length = 55.5f; break;
            case AircraftType.B757: length = 47.3f; break;
            case AircraftType.B727: length = 46.7f; break;
            case AircraftType.MD80: length = 45f; break;
            case AircraftType.B737: length = 39.5f; break;
            case AircraftType.DC6: length = 32.2f; break;
            case AircraftType.BER2: length = 32f; break;
            case AircraftType.GLF4: length = 26.9f; break;
            case AircraftType.DH8C: length = 25.7f; break;
            case AircraftType.DH8: length = 22.3f; break;
            case AircraftType.CL215: case AircraftType.CL215F: case AircraftType.CL215L: length = 19.8f; break;
            case AircraftType.SW4: case AircraftType.SF340: length = 19f; break;
            case AircraftType.DHC6: case AircraftType.DHC6F: length = 15.8f; break;
            case AircraftType.DHC3: case AircraftType.DHC3F: length = 12.8f; break;
            case AircraftType.DHC2: case AircraftType.DHC2F: length = 9.2f; break;
            case AircraftType.C172: case AircraftType.C172F: length = 8.3f; break;
            default: length = 37.6f; break;
        }
        return (length - 37.6f) * 0.5f * unitsPerMetre;
    }

    public static float adjustGateStopX(float x, AircraftType type, float angle) {
        return x - lengthOffset(type) * Mathf.Sin(angle * Mathf.Deg2Rad);
    }

    public static float adjustGateStopZ(float z, AircraftType type, float angle) {
        return z - lengthOffset(type) * Mathf.Cos(angle * Mathf.Deg2Rad);
    }

    public static float adjustInstantiationX(float x, AircraftType type, float angle) {
        return adjustGateStopX(x, type, angle);
    }

    public static float adjustInstantiationZ(float z, AircraftType type, float angle) {
        return adjustGateStopZ(z, type, angle);
    }

    /// <summary>
    /// Moves a waypoint back along the runway's heading, away from the threshold.
    /// </summary>
    public static float adjustWaypointX(float x, float runwayAlignment) {
        return x - approachExtension * Mathf.Sin(runwayAlignment * Mathf.Deg2Rad);
    }

    public static float adjustWaypointZ(float z, float runwayAlignment) {
        return z - approachExtension * Mathf.Cos(runwayAlignment * Mathf.Deg2Rad);
    }
}
