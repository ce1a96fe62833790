/*
 * Holds a track piece's length and its tappable block, which Scenes.Piece leaves null for empty
 * pieces.
 */
using UnityEngine;

public class BlockPreferences : MonoBehaviour {
	public float Length;
	public BlockChange blockChange;
}
