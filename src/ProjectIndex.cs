using UnityEngine;

/// <summary>
/// Holds no code, so attaching it changes no behaviour.
/// </summary>
public class ProjectIndex : MonoBehaviour {
	// Index for displaying contents in overall projects such as scripts
}
