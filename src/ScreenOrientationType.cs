using UnityEngine;

/// <summary>
/// Two orientations; Landscape is first, so it is the default value.
/// </summary>
public enum ScreenOrientationType {
	Landscape,
	Portrait
}
